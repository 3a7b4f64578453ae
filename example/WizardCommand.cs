/*
 * A three-step wizard built on WizardFormDPI: the constructor adds the pages, and Run shows them
 * as a modal dialog, then prints how the dialog closed and which page was active.
 */
using System;
using System.Windows.Forms;
using Tallatix.WizardFramework;

namespace Tallatix.Example
{
    /// <summary>
    /// A caller's wizard with three pages, shown as a dialog.
    /// </summary>
    internal class WizardCommand : WizardFormDPI
    {
        private WizardCommand()
        {
            AddPage("Willkommen", Page("welcome", new Label { Text = "Willkommen beim Assistenten.", AutoSize = true }));
            AddPage("Name", Page("name", new Label { Text = "Name:", AutoSize = true }, new TextBox { Top = 24, Width = 200 }));
            AddPage("Optionen", Page("options", new CheckBox { Text = "Automatisch aktualisieren", AutoSize = true }, new CheckBox { Text = "Protokollieren", Top = 24, AutoSize = true }));
        }

        /// <summary>
        /// Shifts each control 12 pixels right and down, so the TextBox placed at Top 24 ends at
        /// Left 12, Top 36; Padding alone does not move controls placed by position.
        /// </summary>
        private static WizardPageBase Page(string name, params Control[] controls)
        {
            var page = new WizardPageBase { Name = name, Padding = new Padding(12) };
            foreach (Control control in controls)
            {
                control.Left += 12;
                control.Top += 12;
                page.Controls.Add(control);
            }
            return page;
        }

        public static int Run()
        {
            using (var wizard = new WizardCommand())
            {
                DialogResult result = wizard.ShowDialog();
                // ShowDialog hides the form without disposing it, so the selected step can still
                // be read here, before the using block disposes it.
                WizardPageBase shown = wizard.WizardItems[wizard.SelectedItemIndex].Page;
                Console.WriteLine("DialogResult: " + result);
                Console.WriteLine("Page: " + shown.Name);
            }
            return 0;
        }
    }
}
