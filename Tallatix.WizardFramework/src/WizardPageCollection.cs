using System.Collections.Generic;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// A collection that stores wizardpages.
    /// </summary>
    internal class WizardPageCollection : List<WizardPageBase>, IWizardPageCollection 
    {
        #region indexer

        /// <summary>
        /// Indexer for this collection so we can get a wizardpage by its key.
        /// </summary>
        /// <param name="key">
        /// Key of the page we are looking for.
        /// </param>
        /// <returns>The wizardpage.</returns>
        public WizardPageBase this[string key]
        {
            // Returns null for an unknown key; the key is matched against the page's Name.
            get
            {
                int index = GetIndexByKey(key);
                if (index != -1)
                    return base[index];
                return null;
            }
        }

        public int GetIndexByKey(string key)
        {
            // Walks backwards, so the last page with a duplicate name is found; unlike the item
            // lookup this throws on a null entry.
            int i = Count;
            while (--i >= 0)
            {
                if (base[i].Name == key)
                    return i;
            }
            return -1;
        }
        #endregion
    }
}
