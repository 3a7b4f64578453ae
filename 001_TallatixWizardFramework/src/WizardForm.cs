using System.Windows.Forms;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Base form of a wizard.
    /// </summary>
    public class WizardForm : Form
    {
        /// <summary>
        /// Lays out the form; WizardFormDPI hands its layout to this method.
        /// </summary>
        protected virtual void OnLayoutForm(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
        }
    }
}
