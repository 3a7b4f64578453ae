using System.Collections;
using System.Collections.Generic;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Abstraction for a collection of WizardItems.
    /// </summary>
    public interface IWizardItemCollection : ICollection, IEnumerable
    {
        /// <summary>
        /// Looks up by position in the collection.
        /// </summary>
        WizardItem this[int index] { get; }

        /// <summary>
        /// Looks up by the page name of the item.
        /// </summary>
        WizardItem this[string key] { get; }
    }
}
