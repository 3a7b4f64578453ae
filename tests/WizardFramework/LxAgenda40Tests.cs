/*
 * Tests LxAgenda40 the way a host calls it, through ILxAgenda40, and through the NavigationBar
 * members it exposes. The tests build steps whose images load from an Assistent folder under
 * HtmlBaseDir, set and read per-item states, check the CanChange and ItemClicked events a click
 * raises, and check the DPI scaling that happens when the control is created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Tallatix.Common.HighDPI;
using Tallatix.WizardFramework;
using Xunit;

namespace Tallatix.Tests.WizardFramework
{
    public class LxAgenda40Tests
    {
        private static LxAgenda40 Agenda(out ILxAgenda40 com)
        {
            // The same object is returned twice, once as the control and once as the interface.
            var agenda = new LxAgenda40 { Size = new Size(200, 400) };
            com = agenda;
            return agenda;
        }

        [Fact]
        public void TheHostBuildsTheStepsWithImagesFromTheAssistentFolder()
        {
            string baseDir = Path.Combine(Path.GetTempPath(), "agenda-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(baseDir, "Assistent"));
            Ui.Solid(Color.Green, 24).Save(Path.Combine(baseDir, "Assistent", "step.png"), ImageFormat.Png);
            LxAgenda40 agenda = Agenda(out ILxAgenda40 com);

            // HtmlBaseDir is not set yet, so this item gets its image only from the later
            // SetImageName call.
            Assert.Equal(0, com.AddItemWithImage("No base dir", "step.png"));
            com.HtmlBaseDir = baseDir;
            Assert.Equal(1, com.AddItem("Second"));
            com.InsertItem(1, "Inserted");
            Assert.Equal(3, com.AddItemWithImage("With image", "step.png"));
            com.InsertItemWithImage(0, "Missing file", "none.png");
            com.SetImageName(1, "step.png");
            com.DeleteItem(2);
            com.SetName(2, "Renamed");

            // Trace: No base dir, then Second, then Inserted at 1, then With image at 3, then
            // Missing file at 0. Deleting index 2 removes Inserted, and renaming index 2 changes
            // Second, which gives four items.
            Assert.Equal(4, com.Count);
            Assert.Equal(new[] { "Missing file", "No base dir", "Renamed", "With image" }, Texts(agenda));
            // An image file that does not exist leaves ImageItem null.
            Assert.Null(agenda.Items[0].ImageItem);
            Assert.Equal(new Size(24, 24), agenda.Items[1].ImageItem.Size);
            Assert.Equal(new Size(24, 24), agenda.Items[3].ImageItem.Size);
        }

        private static IEnumerable<string> Texts(LxAgenda40 agenda)
        {
            foreach (NavigationBarItem item in agenda.Items)
            {
                yield return item.Text;
            }
        }

        [Fact]
        public void TheHostSetsAndReadsTheStates()
        {
            LxAgenda40 agenda = Agenda(out ILxAgenda40 com);
            com.AddItem("One");
            com.AddItem("Two");
            com.AddItem("Three");

            com.SetChecked(1);
            com.ActivateItem(1);
            Assert.Equal(1, com.GetActiveItem());
            // States read as a sum: removing visited from 3 leaves 1, visited alone gives 2, and
            // an untouched item gives 0.
            Assert.Equal(3, com.GetState(1));
            com.SetVisited(1, false);
            Assert.Equal(1, com.GetState(1));
            Assert.False(com.IsVisited(1));
            com.SetVisited(2, true);
            Assert.Equal(2, com.GetState(2));
            Assert.Equal(0, com.GetState(0));
            // An index past the end reports not visited instead of throwing.
            Assert.False(com.IsVisited(5));

            com.SetEnabled(0, false);
            com.SetVisible(2, false);
            com.SetNote(0, true);
            com.SetInvalid(1, true);
            Assert.False(agenda.Items[0].Enabled);
            Assert.False(com.IsVisible(2));
            Assert.True(com.IsNote(0));
            Assert.True(com.IsInvalid(1));

            com.SetImageSize(20, 30);
            com.SetDisplayImages(false);
            Assert.Equal(new Size(20, 30), agenda.ItemImageSize);
            Assert.False(agenda.DisplayImages);
        }

        [Fact]
        public void ASelectionRaisesCanChangeAndItemClicked()
        {
            LxAgenda40 agenda = Agenda(out ILxAgenda40 com);
            com.AddItem("One");
            com.AddItem("Two");
            com.AddItem("Three");
            agenda.CreateControl();
            com.ActivateItem(0);
            var events = new List<string>();
            // CanChange gets the target index and a short flag. Setting the flag to 0 refuses the
            // change, so the click on item 1 raises no ItemClicked, while the click on item 2 goes
            // through.
            agenda.CanChange += (int index, ref short allowChange) =>
            {
                events.Add("can change " + index);
                if (index == 1)
                {
                    allowChange = 0;
                }
            };
            agenda.ItemClicked += index => events.Add("clicked " + index);

            Ui.ClickSlot(agenda, 1);
            Ui.ClickSlot(agenda, 2);

            Assert.Equal(new[] { "can change 1", "can change 2", "clicked 2" }, events);
            Assert.Equal(2, com.GetActiveItem());
        }

        [Fact]
        public void CreatingTheControlScalesItsInsideByTheScreenDpi()
        {
            int dpi = HighDPIHelper.GetInstance().GetDPIX();
            // The check needs a DPI other than 96, or the scaling would not show.
            Assert.True(dpi != 96, "run the tests with the README's command, which sets 120 DPI");
            LxAgenda40 agenda = Agenda(out ILxAgenda40 com);
            agenda.Location = new Point(5, 6);

            agenda.CreateControl();

            // At 120 DPI, 35 * 120 / 96 = 43.75, which rounds to 44. The outer size and location
            // stay as set; only the inside scales.
            int side = (int)Math.Round(35 * dpi / 96.0);
            Assert.Equal(new Size(side, side), agenda.ItemImageSize);
            Assert.Equal(new Size(200, 400), agenda.Size);
            Assert.Equal(new Point(5, 6), agenda.Location);
        }
    }
}
