using System.Collections;
using System.Collections.Generic;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Abstraction for managing a collection of wizardpages.
    /// </summary>
    public interface IWizardPageCollection : ICollection, IEnumerable
    {
        /// <summary>
        /// Looks up by position in the collection.
        /// </summary>
        WizardPageBase this[int index] { get; }

        /// <summary>
        /// Looks up by the page's Name; the concrete collection returns null for an unknown key.
        /// </summary>
        WizardPageBase this[string key] { get; }
    }
}
