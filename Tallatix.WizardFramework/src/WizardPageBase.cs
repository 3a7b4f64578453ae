using System.Windows.Forms;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Base class of the pages of a wizard; Name and Visible come from Control.
    /// </summary>
    public class WizardPageBase : UserControl, IWizardPage
    {
    }
}
