/*
 * Exposes a NavigationBar to accessibility clients as a menu bar whose children are its visible
 * items, each wrapped as a menu item. The list of visible items is rebuilt from the bar on every
 * query, so child indices, counts and positions always reflect the current Visible flags. Each
 * item object keeps only its index and asks its parent bar for its location and size whenever
 * Bounds is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;



namespace Tallatix.WizardFramework.Accessibility
{
    /// <summary>
    /// Represents a AccessibleObject for NavigationBar 
    /// </summary>
    public class NavigationBarAccessibleObject : Control.ControlAccessibleObject
    {
        /// <summary>
        /// The wrapped bar; every value reported here is read live from it.
        /// </summary>
        private readonly NavigationBar _navigationBar;

        public NavigationBarAccessibleObject(NavigationBar navigationBar)
            : base(navigationBar)
        {
            _navigationBar = navigationBar;
        }

        public override string Name
        {
            get { return "NavigationMenuBar"; }
        }

        public override AccessibleRole Role {
            get { return AccessibleRole.MenuBar; }
        }


        /// <summary>
        /// Liefert die Anzahl der Items
        /// </summary>
        public override int GetChildCount()
        {
            // Counts only visible items, so hidden items get no child index.
            return VisibleItems.Count;
        }

        /// <summary>
        /// Liefert ein einzelnes MenuItem
        /// </summary>
        public override AccessibleObject GetChild(int index)
        {
            // The index is relative to the visible list, and an index past its end gives null.
            INavigationBarItem item = VisibleItems.Skip(index).FirstOrDefault();
            // A new wrapper is created on each call, carrying the index so Bounds can recompute
            // the position later.
            return item != null ? new NavigationBarItemAccessibleObject(this, item, index) : null;
        }
        

        /// <summary>
        /// Gibt die screen-position des items zurück
        /// </summary>
        public Point GetItemLocation(int itemIndex)
        {
            Point loc = _navigationBar.NavigationBarLocation;
            // Counts visible items before itemIndex, which stays at most the visible count.
            var offsetIndex = VisibleItems.Select((item, index) => new {item, index}).Count(g => g.index < itemIndex);
            int x = loc.X;
            // Items stack vertically in one column, so only y changes. For example, with the bar
            // at (10, 20), ItemHeight 30 and itemIndex 2, the result is (10, 80).
            int y = loc.Y + offsetIndex*_navigationBar.ItemHeight;
            return new Point(x,y);
        }

        public int ItemWidth { get { return _navigationBar.ItemWidth; } }

        public int ItemHeight { get { return _navigationBar.ItemHeight; } }

       
        /// <summary>
        /// OfType drops entries that are not INavigationBarItem, then Where drops hidden ones, and
        /// a fresh list is built each time.
        /// </summary>
        private IList<INavigationBarItem> VisibleItems { get { return _navigationBar.Items.OfType<INavigationBarItem>().Where(item => item.Visible).ToList(); } }
    }

    /// <summary>
    /// Ein AccessibleObject für ein NavigationBarItem
    /// </summary>
    public class NavigationBarItemAccessibleObject : AccessibleObject
    {
        private readonly NavigationBarAccessibleObject _bar;
        private readonly INavigationBarItem _item;

        /// <summary>
        /// x-Index des aktuellen Linkitems. ACHTUNG, nicht-sichtbare Items muss man ausschließen! (Die müssen trotzdem in der Parent-Hierarchie bleiben!)
        /// </summary>
        private readonly int _itemIndex;

        public NavigationBarItemAccessibleObject(NavigationBarAccessibleObject bar, INavigationBarItem item, int itemIndex)
        {
            _bar = bar;
            _item = item;
            _itemIndex = itemIndex;
        }

        /// <summary>
        /// All items share the bar's item width and height; only the location depends on the index.
        /// </summary>
        public override Rectangle Bounds { get { return new Rectangle(_bar.GetItemLocation(_itemIndex), new Size(_bar.ItemWidth, _bar.ItemHeight));} }

        public override string Name { get { return _item.Text; } }

        /// <summary>
        /// Returns the Parent AccessibleObject
        /// </summary>
        public override AccessibleObject Parent { get { return _bar; } }

        public override AccessibleRole Role { get { return AccessibleRole.MenuItem; } }
    }
}
