using System.Collections;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// The items of a NavigationBar; every change is handed on to the bar.
    /// </summary>
    public class NavigationBarItemCollection : CollectionBase
    {
        #region Fields

        private readonly NavigationBar _owner;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Creates the collection of the given bar.
        /// </summary>
        /// <param name="owner">The bar that shows the items</param>
        internal NavigationBarItemCollection(NavigationBar owner)
        {
            _owner = owner;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Gets or sets the item at the index.
        /// </summary>
        public NavigationBarItem this[int index]
        {
            get { return (NavigationBarItem)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Appends an item.
        /// </summary>
        /// <returns>The index of the new item</returns>
        public int Add(NavigationBarItem item)
        {
            return List.Add(item);
        }

        /// <summary>
        /// Inserts an item before the index.
        /// </summary>
        public void Insert(int index, NavigationBarItem item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Returns the index of the item, or -1.
        /// </summary>
        public int IndexOf(NavigationBarItem item)
        {
            return List.IndexOf(item);
        }

        /// <summary>
        /// Tells whether the index points at an item.
        /// </summary>
        public bool IsValidIndex(int index)
        {
            return index >= 0 && index < Count;
        }

        #endregion Public Methods

        #region Collection hooks

        protected override void OnInsertComplete(int index, object value)
        {
            ((NavigationBarItem)value).ParentControl = _owner;
            _owner.OnInsertComplete(index);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((NavigationBarItem)value).ParentControl = null;
            _owner.OnRemoveComplete(index);
        }

        protected override void OnClear()
        {
            foreach (NavigationBarItem item in InnerList)
            {
                item.ParentControl = null;
            }
        }

        protected override void OnClearComplete()
        {
            _owner.OnClearComplete();
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            ((NavigationBarItem)oldValue).ParentControl = null;
            ((NavigationBarItem)newValue).ParentControl = _owner;
            _owner.OnSetComplete(newValue);
        }

        #endregion Collection hooks
    }
}
