using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// A WizardItem stores all information about a single navigationpage: 
    /// the position within the NavigationBar, the matching wizardpage as well
    /// as the key for the wizarditem.
    /// </summary>
    public class WizardItem
    {
        /// <summary>
        /// Either field may be null; Key and the collection lookups check the page for null before
        /// reading its name.
        /// </summary>
        WizardPageBase _page;
        INavigationBarItem _navigationBarItem;

        /// <summary>
        /// WizardItem constructor.
        /// </summary>
        /// <param name="navigationBarItem">Reference to NavigationBarItem.</param>
        /// <param name="page">Reference to wizardpage.</param>
        internal WizardItem(INavigationBarItem navigationBarItem, WizardPageBase page)
        {
            this._navigationBarItem = navigationBarItem;
            this._page = page;
        }

        /// <summary>
        /// Gets the NavigationBarItem.
        /// </summary>
        public INavigationBarItem NavigationBarItem
        {
            get { return this._navigationBarItem; }
        }

        /// <summary>
        /// Gets the wizardpage this navigationpage refers to.
        /// </summary>
        public WizardPageBase Page
        {
            get { return this._page; }
        }

        /// <summary>
        /// Gets the key of this wizarditem.
        /// </summary>
        public String Key
        {
            // The key is the page's Name, so renaming a page changes its key; with no page the key
            // is an empty string.
            get
            {
                if (this._page != null)
                    return this._page.Name;
                return String.Empty;
            }
        }
    }

    /// <summary>
    /// A collection that stores WizardItems.
    /// </summary>
    internal class WizardItemCollection : List<WizardItem>, IWizardItemCollection
    {

        /// <summary>
        /// Gets a wizarditem based on key.
        /// </summary>
        /// <param name="key">Key to find the wizarditem from.</param>
        /// <returns>Wizarditem.</returns>
        public WizardItem this[String key]
        {
            // Returns null instead of throwing when no item matches, so callers must check the
            // result.
            get
            {
                int index = this.GetIndexByKey(key);
                if (index != -1)
                    return base[index];
                return null;
            }
        }

        /// <summary>
        /// Gets the unique numeric position of a wizarditem based on key.
        /// </summary>
        /// <param name="key">Key of the wizarditem.</param>
        /// <returns>-1 if wizarditem not found by key.</returns>
        public int GetIndexByKey(string key)
        {
            // Scans from the end, so if two items share a page name the last one wins, and an
            // empty list returns -1 at once.
            int i = this.Count;
            while (--i >= 0)
            {
                WizardItem item = base[i];
                // Items or pages that are null are skipped instead of throwing, and the comparison
                // is ordinal and case-sensitive.
                if (item != null && item.Page != null && item.Page.Name == key)
                    return i;
            }
            return -1;
        }
    }
}
