/*
 * Tests NavigationBar by painting it to a bitmap and sampling pixels, and by feeding mouse and key
 * input through the Ui helpers. The tests pin down the layout: one slot of Ui.Slot pixels per
 * visible item, an image column on the left, and no space for hidden items. They also cover state
 * colours, the highlight and select events with their vetoes, and keyboard moves over enabled
 * visible items. Finally they check that the active item survives inserts and removals, and cover
 * the accessible tree and the padding, spacing and rounding properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tallatix.WizardFramework;
using Xunit;

namespace Tallatix.Tests.WizardFramework
{
    public class NavigationBarTests
    {
        /// <summary>
        /// Expected background of the active item, sampled near the right edge of its slot.
        /// </summary>
        private static readonly Color ActiveBack = Color.FromArgb(0x00, 0x79, 0xD8);

        /// <summary>
        /// Counts any dark pixel as text, searching columns fromX to toX-1 over the 46 rows of one
        /// slot. For example, slot 2 covers rows 94 to 139.
        /// </summary>
        private static bool HasTextPixel(Bitmap bitmap, int fromX, int toX, int slot)
        {
            for (int x = fromX; x < toX; x++)
            {
                for (int y = slot * Ui.Slot; y < slot * Ui.Slot + 46; y++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    if (c.R < 150 && c.G < 150 && c.B < 150)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void PaintsEachVisibleItemWithItsStateColoursTextAndImage()
        {
            NavigationBar bar = Ui.Bar();
            bar.Items.Add(new NavigationBarItem("Active", Ui.Solid(Color.Red, 35)));
            bar.Items.Add(new NavigationBarItem("Disabled", Ui.Solid(Color.Red, 35)) { Enabled = false });
            bar.Items.Add(new NavigationBarItem("Hidden") { Visible = false });
            bar.Items.Add(new NavigationBarItem("Plain"));
            bar.ActiveItemIndex = 0;

            Bitmap painted = Ui.Paint(bar);

            // (190, 40) lies in the first slot away from text and image, and (20, 20) lies inside
            // its 35-pixel image.
            Assert.Equal(ActiveBack.ToArgb(), painted.GetPixel(190, 40).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), painted.GetPixel(20, 20).ToArgb());
            // The disabled item's red image is drawn grey: all channels within 2 of each other,
            // and dark.
            Color grey = painted.GetPixel(20, Ui.Slot + 20);
            Assert.True(System.Math.Abs(grey.R - grey.B) <= 2 && System.Math.Abs(grey.G - grey.B) <= 2 && grey.R < 150, grey.ToString());
            // A disabled item's background keeps the control colour.
            Assert.Equal(SystemColors.Control.ToArgb(), painted.GetPixel(190, Ui.Slot + 40).ToArgb());
            // The hidden item takes no place: the plain one sits in the third slot, the fourth is empty.
            Assert.True(HasTextPixel(painted, 50, 199, 2));
            Assert.False(HasTextPixel(painted, 0, 199, 3));
            // An item without its own image gets a cached default image; an item with its own
            // image gets none.
            Assert.NotNull(bar.Items[3].DefaultItemImageCache);
            Assert.Null(bar.Items[0].DefaultItemImageCache);
        }

        [Fact]
        public void WithoutImagesTheTextMovesIntoTheIconColumn()
        {
            NavigationBar bar = Ui.Bar();
            bar.Items.Add(new NavigationBarItem("Wide text", Ui.Solid(Color.Red, 35)));
            // With images shown, the first 45 columns hold the image, not text.
            Assert.False(HasTextPixel(Ui.Paint(bar), 0, 45, 0));

            bar.DisplayImages = false;
            Bitmap painted = Ui.Paint(bar);

            Assert.NotEqual(Color.Red.ToArgb(), painted.GetPixel(20, 20).ToArgb());
            Assert.True(HasTextPixel(painted, 0, 45, 0));
        }

        [Fact]
        public void TheFirstItemsOwnImageSetsTheIconSize()
        {
            NavigationBar bar = Ui.Bar();
            bar.Items.Add(new NavigationBarItem("Small", Ui.Solid(Color.Red, 20)));
            bar.Items.Add(new NavigationBarItem("Big", Ui.Solid(Color.Red, 30)));

            // Only the first item's image sets ItemImageSize; the 30-pixel one does not. The
            // height follows as 20 + 2*6 - 1 = 31.
            Assert.Equal(new Size(20, 20), bar.ItemImageSize);
            Assert.Equal(20 + 2 * 6 - 1, bar.ItemHeight);
        }

        [Fact]
        public void HoveringHighlightsOnlyWhenAHandlerListensAndAllowsIt()
        {
            NavigationBar bar = Ui.Bar("One", "Two", "Three");
            bar.Items[2].Enabled = false;
            // With no BeforeHighlight handler attached, hovering highlights nothing.
            Ui.Hover(bar, 100, Ui.Slot + 20);
            Assert.False(bar.Items[1].Highlighted);

            bool veto = true;
            // The handler reads veto each time it is called, so later changes to veto take effect.
            bar.BeforeHighlight += (s, e) => e.Cancel = veto;
            Ui.Hover(bar, 100, 20);
            Assert.False(bar.Items[0].Highlighted);

            veto = false;
            Ui.Hover(bar, 100, Ui.Slot + 20);
            Assert.True(bar.Items[1].Highlighted);
            Assert.Equal(StatesOfItems.Highlighted, bar.Items[1].State & StatesOfItems.Highlighted);

            // Moving onto the disabled third item clears the old highlight and does not highlight
            // the disabled one.
            Ui.Hover(bar, 100, 2 * Ui.Slot + 20);
            Assert.False(bar.Items[1].Highlighted);
            Assert.False(bar.Items[2].Highlighted);

            int moves = 0;
            // MouseMove is still raised for each of the three hovers, including the nearly
            // identical second one. Leaving clears the highlight and hovering again restores it.
            bar.MouseMove += (s, e) => moves++;
            Ui.Hover(bar, 100, Ui.Slot + 20);
            Ui.Hover(bar, 101, Ui.Slot + 20);
            Ui.Raise(bar, "OnMouseLeave", EventArgs.Empty);
            Assert.False(bar.Items[1].Highlighted);
            Ui.Hover(bar, 100, Ui.Slot + 20);
            Assert.True(bar.Items[1].Highlighted);
            Assert.Equal(3, moves);
        }

        [Fact]
        public void AClickSelectsUnlessBeforeSelectVetoes()
        {
            NavigationBar bar = Ui.Bar("One", "Two", "Three");
            bar.ActiveItemIndex = 0;
            var events = new List<string>();
            bool byIsCanChange = true, byCancel = true;
            // Either refusal, IsCanChange false or Cancel, keeps the active item. AfterSelect
            // comes only after a change went through, and it already sees the new active index.
            bar.BeforeSelect += (s, e) =>
            {
                events.Add("before " + e.NewIndex);
                if (byIsCanChange)
                {
                    e.IsCanChange = false;
                }
                else if (byCancel)
                {
                    e.Cancel = true;
                }
            };
            bar.AfterSelect += (s, e) => events.Add("after " + e.NewIndex + " active " + bar.ActiveItemIndex);

            Ui.ClickSlot(bar, 1);
            byIsCanChange = false;
            Ui.ClickSlot(bar, 2);
            Assert.Equal(0, bar.ActiveItemIndex);

            byCancel = false;
            Ui.ClickSlot(bar, 2);

            Assert.Equal(new[] { "before 1", "before 2", "before 2", "after 2 active 2" }, events);
            Assert.Same(bar.Items[2], bar.ActiveItem);
            // The item left behind is marked visited; the newly active one is not yet.
            Assert.True(bar.Items[0].Visited);
            Assert.False(bar.Items[2].Visited);
        }

        [Fact]
        public void ArrowKeysMoveToTheNextAndPreviousEnabledVisibleItem()
        {
            // Key delivery needs a handle and focus, so the bar sits on a shown form.
            using (var form = new Form())
            {
                NavigationBar bar = Ui.Bar("One", "Disabled", "Hidden", "Four");
                bar.Items[1].Enabled = false;
                bar.SetVisible(2, false);
                bar.ActiveItemIndex = 0;
                form.Controls.Add(bar);
                form.Show();
                bar.Focus();

                // Right and Down move forward and Up moves back, skipping the disabled and hidden
                // items: 0 goes to 3. Down at 3 stays there, since no eligible item follows.
                Ui.Key(bar, Keys.Right);
                Assert.Equal(3, bar.ActiveItemIndex);
                Ui.Key(bar, Keys.Down);
                Assert.Equal(3, bar.ActiveItemIndex);
                Ui.Key(bar, Keys.Up);
                Assert.Equal(0, bar.ActiveItemIndex);

                // A vetoed highlight also stops keyboard moves.
                bar.BeforeHighlight += (s, e) => e.Cancel = true;
                Ui.Key(bar, Keys.Down);
                Assert.Equal(0, bar.ActiveItemIndex);
            }
        }

        [Fact]
        public void CallsChangeAndReportTheItems()
        {
            NavigationBar bar = Ui.Bar("One", "Two", "Three");
            bar.Items[1].Enabled = false;

            // SelectItem returns false for a disabled item and leaves the selection as it was.
            Assert.False(bar.SelectItem(1));
            Assert.True(bar.SelectItem(2));
            Assert.Equal(2, bar.ActiveItemIndex);
            Assert.True(bar.IsOnLastVisiblePage());
            bar.ActiveItem = bar.Items[0];
            Assert.Equal(0, bar.ActiveItemIndex);
            Assert.False(bar.IsOnLastVisiblePage());

            bar.SetVisible(1, false);
            bar.SetNote(2, true);
            bar.SetInvalid(0, true);
            Assert.False(bar.IsVisible(1));
            Assert.True(bar.IsNote(2));
            Assert.True(bar.IsInvalid(0));
            // Index 3 is past the end, and all three queries answer false.
            Assert.False(bar.IsVisible(3) || bar.IsNote(3) || bar.IsInvalid(3));
            // With item 1 hidden, item 2 is the second visible item, so its visible index is 1.
            Assert.Equal(1, bar.GetVisibleIndex(2));
        }

        [Fact]
        public void InsertingOrRemovingBeforeTheActiveItemKeepsItActive()
        {
            NavigationBar bar = Ui.Bar("One", "Two", "Three");
            bar.ActiveItemIndex = 1;
            NavigationBarItem active = bar.ActiveItem;

            // The active index follows its item: an insert before it moves it to 2, and removing
            // two items before it brings it to 0.
            bar.Items.Insert(0, new NavigationBarItem("Zero"));
            Assert.Same(active, bar.ActiveItem);
            bar.Items.RemoveAt(0);
            bar.Items.RemoveAt(0);
            Assert.Same(active, bar.ActiveItem);
            Assert.Equal(0, bar.ActiveItemIndex);

            // Removing the active item itself leaves no active item (-1), and so does Clear.
            bar.Items.RemoveAt(0);
            Assert.Equal(-1, bar.ActiveItemIndex);
            bar.ActiveItemIndex = 0;
            bar.Items.Clear();
            Assert.Equal(-1, bar.ActiveItemIndex);
            Assert.Equal(0, bar.Items.Count);
        }

        [Fact]
        public void TheAccessibleMenuBarListsTheVisibleItems()
        {
            NavigationBar bar = Ui.Bar("One", "Hidden", "Three");
            bar.SetVisible(1, false);

            AccessibleObject menu = bar.AccessibilityObject;
            // GetChild counts only visible items, so child 1 is "Three", and index 2 is past the
            // end and gives null.
            AccessibleObject child = menu.GetChild(1);

            Assert.Equal(AccessibleRole.MenuBar, menu.Role);
            Assert.Equal(2, menu.GetChildCount());
            Assert.Equal("Three", child.Name);
            Assert.Equal(AccessibleRole.MenuItem, child.Role);
            Assert.Equal(new Rectangle(bar.PointToScreen(new Point(0, 46)), new Size(199, 46)), child.Bounds);
            Assert.Null(menu.GetChild(2));
        }

        [Fact]
        public void ControlPaddingMovesTheItems()
        {
            NavigationBar bar = Ui.Bar("One", "Two");
            bar.ActiveItemIndex = 1;

            // Padding of 30 on the left and 20 on the top puts the click at (15, 30) in the
            // padding, so it hits no item and item 1 stays active. The first item's accessible
            // bounds start at the padded corner.
            bar.ControlPadding = new Padding(30, 20, 1, 0);
            Ui.Click(bar, 15, 30);

            Assert.Equal(1, bar.ActiveItemIndex);
            Assert.Equal(bar.PointToScreen(new Point(30, 20)), bar.AccessibilityObject.GetChild(0).Bounds.Location);
        }

        [Fact]
        public void ImageTextSpacingMovesTheText()
        {
            NavigationBar bar = Ui.Bar("Text");
            Assert.True(HasTextPixel(Ui.Paint(bar), 0, 95, 0));

            // A spacing of 60 pushes all text past column 95.
            bar.ImageTextSpacing = 60;

            Assert.False(HasTextPixel(Ui.Paint(bar), 0, 95, 0));
            Assert.True(HasTextPixel(Ui.Paint(bar), 95, 199, 0));
        }

        [Fact]
        public void ARoundedItemCornerNoLongerHitsTheItem()
        {
            var bar = new NavigationBar { Size = new Size(200, 400), ItemRoundingDiameterTopLeft = 30 };
            Ui.Fill(bar, "One", "Two");
            bar.ActiveItemIndex = 1;

            // With a top-left diameter of 30, (2, 2) lies outside the rounded first item, so the
            // click misses. (196, 2) in the square top-right corner hits item 0.
            Ui.Click(bar, 2, 2);
            Assert.Equal(1, bar.ActiveItemIndex);
            Ui.Click(bar, 196, 2);
            Assert.Equal(0, bar.ActiveItemIndex);
        }

        [Fact]
        public void ControlRoundDiameterRoundsTheControlsBackground()
        {
            var bar = new NavigationBar { Size = new Size(200, 400), ControlRoundDiameter = 40, BackColorInside = Color.Yellow };
            Ui.Fill(bar);

            Bitmap painted = Ui.Paint(bar);

            // The corner pixel lies outside the rounded background and is not yellow; the middle
            // pixel is.
            Assert.NotEqual(Color.Yellow.ToArgb(), painted.GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), painted.GetPixel(100, 100).ToArgb());
        }
    }
}
