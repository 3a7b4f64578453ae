/*
 * Tests check that a wizard form turns each added page into a navigation bar step, shows only the
 * selected step's page, and moves between steps through the bar, keyboard, back and next buttons
 * and the selected index. A nested subclass builds named pages and exposes the bar, a button
 * lookup and the visible page names that the assertions compare against.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Tallatix.WizardFramework;
using Xunit;

namespace Tallatix.Tests.WizardFramework
{
    public class WizardFormTests
    {
        /// <summary>
        /// A caller's wizard.
        /// </summary>
        private class Wizard : WizardFormDPI
        {
            /// <summary>
            /// Each name becomes one page holding a text box, added under the step title "Step "
            /// plus the name, so the bar order follows the argument order.
            /// </summary>
            public Wizard(params string[] names)
            {
                foreach (string name in names)
                {
                    var page = new WizardPageBase { Name = name };
                    page.Controls.Add(new TextBox());
                    AddPage("Step " + name, page);
                }
            }

            public NavigationBar Bar
            {
                get { return _navigationBar; }
            }

            /// <summary>
            /// Searches only one level below the form's own controls; Single throws when no button,
            /// or more than one, has this exact text.
            /// </summary>
            public Button Button(string text)
            {
                return Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == text);
            }

            /// <summary>
            /// Joins the names of all visible pages, so a result of a single name shows that
            /// exactly one page is visible.
            /// </summary>
            public string ShownPage
            {
                get { return string.Join(",", Pages.Cast<WizardPageBase>().Where(p => p.Visible).Select(p => p.Name)); }
            }
        }

        [Fact]
        public void AddedPagesBecomeStepsFoundByTheirNames()
        {
            using (var wizard = new Wizard("a", "b", "c"))
            {
                Assert.Equal(3, wizard.Bar.Items.Count);
                Assert.Equal("Step b", wizard.WizardItems["b"].NavigationBarItem.Text);
                Assert.Same(wizard.Bar.Items[1], wizard.WizardItems["b"].NavigationBarItem);
                Assert.Same(wizard.WizardItems["b"].Page, wizard.Pages["b"]);
                Assert.Equal("c", wizard.WizardItems[2].Key);
                // Unknown keys give null from both lookups rather than throwing.
                Assert.Null(wizard.WizardItems["x"]);
                Assert.Null(wizard.Pages["x"]);
            }
        }

        [Fact]
        public void TheBarAndBackAndNextShowTheChosenStepsPage()
        {
            using (var wizard = new Wizard("a", "b", "c", "d", "e", "f"))
            {
                // Steps a and d are disabled and e is hidden, so navigation has to skip them: the
                // form opens on b, back is off because nothing usable lies before b, next from c
                // passes over d and e to reach f, and the Up key from f returns to c.
                wizard.WizardItems[0].NavigationBarItem.Enabled = false;
                wizard.WizardItems[3].NavigationBarItem.Enabled = false;
                wizard.WizardItems[4].NavigationBarItem.Visible = false;
                Button back = wizard.Button("< Zurück"), next = wizard.Button("Weiter >");
                wizard.Show();

                Assert.Equal("b", wizard.ShownPage);
                Assert.False(back.Enabled);
                Ui.ClickSlot(wizard.Bar, 2);
                Assert.Equal("c", wizard.ShownPage);
                next.PerformClick();
                Assert.Equal("f", wizard.ShownPage);
                Assert.False(next.Enabled);
                Assert.True(back.Enabled);
                Ui.Key(wizard.Bar, Keys.Up);
                Assert.Equal("c", wizard.ShownPage);

                // Cancelling every selection means the back click must leave the current page
                // unchanged.
                wizard.Bar.BeforeSelect += (s, e) => e.Cancel = true;
                back.PerformClick();
                Assert.Equal("c", wizard.ShownPage);
                wizard.Close();
            }
        }

        [Fact]
        public void SelectedItemIndexShowsAPageAndRejectsAnIndexOutOfRange()
        {
            using (var wizard = new Wizard("a", "b", "c"))
            {
                wizard.Show();
                wizard.SelectedItemIndex = 2;
                Assert.Equal("c", wizard.ShownPage);
                Assert.Equal(2, wizard.Bar.ActiveItemIndex);

                var error = Assert.Throws<ArgumentOutOfRangeException>(() => wizard.SelectedItemIndex = 3);
                Assert.StartsWith("Der übergebene Wert liegt außerhalb des gültigen Wertebereichs", error.Message);
                Assert.Throws<ArgumentOutOfRangeException>(() => wizard.SelectedItemIndex = -1);
                // Rejected values leave the earlier selection in place.
                Assert.Equal(2, wizard.SelectedItemIndex);
                wizard.Close();
            }
        }

        [Theory]
        [InlineData("Speichern", DialogResult.OK)]
        [InlineData("Abbrechen", DialogResult.Cancel)]
        public void SaveAndAbortEndTheDialog(string button, DialogResult expected)
        {
            using (var wizard = new Wizard("a", "b"))
            {
                // Clicking from the Shown handler ends the modal loop, so ShowDialog returns the
                // result tied to that button.
                wizard.Shown += (s, e) => wizard.Button(button).PerformClick();
                Assert.Equal(expected, wizard.ShowDialog());
            }
        }
    }
}
