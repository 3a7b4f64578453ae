using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tallatix.WizardFramework;

namespace Tallatix.Example
{
    /// <summary>
    /// Hosts LxAgenda40 as a COM container would: it fills the control through ILxAgenda40 and
    /// listens to ItemClicked and CanChange.
    /// </summary>
    internal static class AgendaCommand
    {
        /// <summary>
        /// The step that the host refuses to enter by answering 0 to CanChange.
        /// </summary>
        private const int RefusedStep = 3;

        /// <param name="folder">The HTML base folder; its Assistent subfolder holds the images.</param>
        public static int Run(string folder)
        {
            var form = new Form { Text = "LxAgenda40", ClientSize = new Size(260, 400) };
            var agenda = new LxAgenda40 { Dock = DockStyle.Fill };
            form.Controls.Add(agenda);
            ILxAgenda40 com = agenda;

            string image = string.Empty;
            if (folder != null)
            {
                com.HtmlBaseDir = folder;
                string images = Path.Combine(folder, "Assistent");
                image = Directory.Exists(images) ? Directory.GetFiles(images).Select(Path.GetFileName).FirstOrDefault() ?? string.Empty : string.Empty;
                Console.WriteLine("image: " + (image.Length > 0 ? image : "none in " + images));
            }
            com.AddItem("Willkommen");
            com.AddItemWithImage("Daten", image);
            com.AddItem("Gesperrt");
            com.SetEnabled(2, false);
            com.AddItem("Nicht erlaubt");
            com.AddItem("Fertig");
            com.ActivateItem(0);

            agenda.ItemClicked += index => Console.WriteLine("ItemClicked " + index);
            agenda.CanChange += (int index, ref short allowChange) =>
            {
                allowChange = (short)(index == RefusedStep ? 0 : 1);
                Console.WriteLine("CanChange " + index + " -> " + allowChange);
            };

            Application.Run(form);
            return 0;
        }
    }
}
