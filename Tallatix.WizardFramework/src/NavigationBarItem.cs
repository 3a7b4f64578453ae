using System;
using System.Drawing;
using System.Globalization;
using Tallatix.WizardFramework.Properties;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// One step of the NavigationBar: its text, its image and its states.
    /// </summary>
    public class NavigationBarItem : INavigationBarItem, IDisposable
    {
        #region Fields

        /// <summary>
        /// Default icons exist for the first 13 visible positions; later positions share btu_n.
        /// </summary>
        private const int NUMBERED_IMAGES = 13;

        private string _text;
        private Image _imageItem;
        private bool _active;
        private bool _highlighted;
        private bool _enabled = true;
        private bool _visible = true;
        private bool _visited;
        private bool _note;
        private bool _invalid;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Creates an item with a text and no image of its own.
        /// </summary>
        /// <param name="text">Shown text</param>
        public NavigationBarItem(string text)
            : this(text, null)
        {
        }

        /// <summary>
        /// Creates an item with a text and its own image.
        /// </summary>
        /// <param name="text">Shown text</param>
        /// <param name="image">Own image, or null for the default icon</param>
        public NavigationBarItem(string text, Image image)
        {
            _text = text;
            _imageItem = image;
            ChangeImage = true;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Is the item active; the bar sets it.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            internal set { SetState(ref _active, value); }
        }

        /// <summary>
        /// Is the item highlighted; the bar sets it.
        /// </summary>
        public bool Highlighted
        {
            get { return _highlighted; }
            internal set { SetState(ref _highlighted, value); }
        }

        /// <summary>
        /// The flags of Active, Visited, Enabled, Highlighted and Visible.
        /// </summary>
        public StatesOfItems State
        {
            get
            {
                StatesOfItems state = StatesOfItems.None;
                if (_active)
                {
                    state |= StatesOfItems.ActiveItem;
                }
                if (_visited)
                {
                    state |= StatesOfItems.VisitedItem;
                }
                if (_enabled)
                {
                    state |= StatesOfItems.EnabledItem;
                }
                if (_highlighted)
                {
                    state |= StatesOfItems.Highlighted;
                }
                if (_visible)
                {
                    state |= StatesOfItems.VisibleItem;
                }
                return state;
            }
        }

        /// <summary>
        /// Is the item available.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { SetState(ref _enabled, value); }
        }

        /// <summary>
        /// Has the item been visited.
        /// </summary>
        public bool Visited
        {
            get { return _visited; }
            set { SetState(ref _visited, value); }
        }

        /// <summary>
        /// Is the item marked with a note.
        /// </summary>
        public bool Note
        {
            get { return _note; }
            set { SetState(ref _note, value); }
        }

        /// <summary>
        /// Is the content of the item invalid.
        /// </summary>
        public bool Invalid
        {
            get { return _invalid; }
            set { SetState(ref _invalid, value); }
        }

        /// <summary>
        /// Is the item shown; a hidden item takes no place in the bar.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                ChangeImage = true;
                if (ParentControl != null)
                {
                    ParentControl.RecalcNavigationBarRequired();
                }
            }
        }

        /// <summary>
        /// The item's own image; null shows the default icon.
        /// </summary>
        public Image ImageItem
        {
            get { return _imageItem; }
            set
            {
                _imageItem = value;
                Changed();
            }
        }

        /// <summary>
        /// The shown text.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                Changed();
            }
        }

        /// <summary>
        /// Set when the default icon must be built again.
        /// </summary>
        internal bool ChangeImage { get; set; }

        /// <summary>
        /// The default icon last built for this item; the bar disposes it before replacing it.
        /// </summary>
        internal Image DefaultItemImageCache { get; set; }

        /// <summary>
        /// The bar that holds the item; the collection sets it on insert and clears it on removal.
        /// </summary>
        internal NavigationBar ParentControl { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Builds the default icon for the item's state at its visible position.
        /// </summary>
        /// <param name="visibleIndex">Position among the visible items</param>
        /// <returns>A new bitmap, which the caller owns</returns>
        internal Image GetImageForCurrentState(int visibleIndex)
        {
            string name = Resources.imagePrefix + "n";
            if (visibleIndex + 1 <= NUMBERED_IMAGES)
            {
                string suffix;
                if (!_enabled)
                {
                    suffix = "d";
                }
                else if (_active)
                {
                    suffix = _visited ? "av" : "a";
                }
                else if (_invalid)
                {
                    suffix = "inv";
                }
                else if (_note)
                {
                    suffix = "i";
                }
                else if (_visited)
                {
                    suffix = "v";
                }
                else
                {
                    suffix = "n";
                }
                name = Resources.imagePrefix + (visibleIndex + 1).ToString("00", CultureInfo.InvariantCulture) + "_" + suffix;
            }
            return (Image)Resources.ResourceManager.GetObject(name, Resources.Culture);
        }

        /// <summary>
        /// Releases the cached default icon.
        /// </summary>
        public void Dispose()
        {
            if (DefaultItemImageCache != null)
            {
                DefaultItemImageCache.Dispose();
                DefaultItemImageCache = null;
            }
        }

        private void SetState(ref bool field, bool value)
        {
            if (field != value)
            {
                field = value;
                Changed();
            }
        }

        private void Changed()
        {
            ChangeImage = true;
            if (ParentControl != null)
            {
                ParentControl.Invalidate();
            }
        }

        #endregion Methods
    }
}
