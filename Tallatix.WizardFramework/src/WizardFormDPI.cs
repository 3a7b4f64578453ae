/*
 * Switches the wizard form to DPI autoscaling against a 96 DPI design baseline when it is
 * constructed, and routes layout handling to OnLayoutForm.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Tallatix.WizardFramework
{
    public class WizardFormDPI:WizardForm
    {
        public WizardFormDPI()
        {
            PerformDPIAdaption();
        }

        protected void PerformDPIAdaption()
        {
            // Set default DPI mode
            AutoScaleDimensions = new SizeF(96.0f, 96.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Layout handling goes to OnLayoutForm on WizardForm.
            OnLayoutForm(levent);
        }

    }
}
