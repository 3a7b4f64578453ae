using Tallatix.WizardFramework.Accessibility;
using Tallatix.WizardFramework.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// NavigationBar allows the use to select one of a several predefined screens.
    /// </summary>
    public class NavigationBar : UserControl, INavigationBar
    {
        #region Fields


        // Runtime objects and structures
        private GraphicsPath _controlGraphPath;

        // The heights of each item
        private int _itemHeight;

        private NavigationBarItemCollection _itemsList;
        private DrawSettingsProvider _drawSettings;

        private SolidBrush _backBrushInside; //the background brush for the rest of the navigation bar
        private Color _backColorInside;

        private ColorMatrix _disabledColorMatrix;

        private StringFormat _textFormat;

        /// <summary>
        /// Index of the active item
        /// </summary>
        private int _indexActiveItem = -1;
        /// <summary>
        /// Index of the highlighted item
        /// </summary>
        private int _indexHighlightedItem = -1;
        /// <summary>
        /// Index of the item on which was click(mouse down) and waiting mouse up event
        /// </summary>
        private int _indexMouseDownUpItem = -1;
        /// <summary>
        /// The item last seen under the mouse, including -1 for empty space. It stops repeat
        /// highlight events while the mouse stays over one item.
        /// </summary>
        private int _lastMouseOverItem = -1;
        /// <summary>
        /// One path per item index, built lazily. Null means the layout changed and the paths must
        /// be rebuilt.
        /// </summary>
        private GraphicsPath[] _itemPathCache;

        /// <summary>
        /// Set by RecalcNavigationBarRequired and cleared after a paint. While set, every default
        /// icon is regenerated.
        /// </summary>
        private bool _isChangeItemsIcons = true;

        /// <summary>
        /// how much we should leave space around our control
        /// </summary>
        private Padding _controlPadding = new Padding(0, 0, 1, 0);

        /// <summary>
        /// by default all items are shown with images
        /// </summary>
        private bool _displayImages = true;


        // The size that all the items should be
        private Size _itemImageSize = Size.Empty;
        // The amount to pad the items internally
        private Size _itemMargin = new Size(5, 6);

        /// <summary>
        /// These values are not const because ScaleInternal rescales them in place.
        /// </summary>
        private int DEFAULT_IMAGE_WIDTH = 35;
        private int DEFAULT_IMAGE_HEIGHT = 35;
        private int SPACE_BETWEEN_ITEMS = 1;
        private int SPACE_X_NOIMAGE = 4;
        private int _imageTextSpacing = 10;

        private const int WM_GETDLGCODE = 0x87;
        private const int DLGC_WANTARROWS = 0x0001;

        private System.ComponentModel.IContainer components;
        #endregion Fields

        #region Properties

        /// <summary>
        /// is indicates that component shows images or not.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisplayImages
        {
            get
            {
                return _displayImages;
            }

            set
            {
                _displayImages = value;
            }
        }

        /// <summary>
        /// Width of an image item
        /// </summary>
        internal int ImageWidth
        {
            get
            {
                // With images off, the icon column shrinks to a small left gap, 4 pixels before
                // scaling.
                int result = SPACE_X_NOIMAGE; //only use a small margin at the left

                if (_displayImages)
                {
                    return _itemImageSize.Width;
                }
                return result;
            }
        }

        /// <summary>
        /// how much we should leave space around our control
        /// </summary>
        [Category("Layout")]
        [Description("The space between the inner rectangle for the items and the border")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.Padding ControlPadding
        {
            get
            {
                return _controlPadding;
            }
            set
            {
                _controlPadding = value;
                if (IsHandleCreated)
                {
                    RecalculateItemView();
                    Invalidate();
                }
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// NavigationBar Construktor
        /// </summary>
        public NavigationBar()
        {
            this._drawSettings = new DrawSettingsProvider();


            InitializeComponent();

            // this really lets the smoothing modes work well
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            // Created before SetImagesSize because OnInsertComplete and layout rely on it.
            _itemsList = new NavigationBarItemCollection(this);

            // Runs before any handle exists, so this only stores the size. The item height is
            // computed later in OnLoad.
            SetImagesSize(DEFAULT_IMAGE_WIDTH, DEFAULT_IMAGE_HEIGHT);  //set some fallback image size --> if no images are created this one will be used!

            BackColorInside = SystemColors.Control;

            _disabledColorMatrix = CreateColorMatrix();


            // NoClip lets text draw past the layout rectangle. The text is left-aligned and
            // vertically centred in the item.
            _textFormat = new StringFormat(StringFormatFlags.NoClip);
            _textFormat.LineAlignment = StringAlignment.Center;
            _textFormat.Alignment = StringAlignment.Near;

            SetDefaultFont();
        }//Constructor

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets or set Size of each item icon (only supports for null images.)
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Size), "35, 35")]
        public Size ItemImageSize
        {
            get
            {
                return _itemImageSize;
            }

            set
            {
                // Negative sizes are ignored without an exception. Layout is recomputed only once
                // a handle exists; before that, OnLoad computes it.
                if (value.Width >= 0 && value.Height >= 0)
                {
                    _itemImageSize = value;
                    if (IsHandleCreated)
                    {
                        RecalculateItemView();
                        Invalidate();
                    }
                }
            }
        }

        #endregion Public Properties

        private static ColorMatrix CreateColorMatrix()
        {
            // With fscale 1, felim and fanti are both 1/3. Each output channel becomes (R+G+B)/3,
            // which gives a grey image, and alpha is kept.
            float felim = 1f / 3f;
            float fscale = 1f;

            felim *= fscale;
            float fanti = 1f - 2f / 3f * fscale;
            float falpha = fscale;

            ColorMatrix result = new ColorMatrix(
                new float[][]
                {
                    new float[] { fanti, felim, felim, 0, 0},
                    new float[] { felim, fanti, felim, 0, 0},
                    new float[] { felim, felim, fanti, 0, 0},
                    new float[] { 0, 0, 0, falpha, 0},
                    new float[] { 0, 0, 0, 0, 1f}
                }
                );

            return result;
        }

        private void SetDefaultFont()
        {
            try
            {
                //preferred size
                Font = new Font("Segoe UI", 11, FontStyle.Regular, GraphicsUnit.Pixel);
                // The Font constructor can fall back to another family when the requested one is
                // missing. A fallback to the resource-named family is treated like a failure, so
                // the bold fallback below is used.
                if (string.Compare(Font.FontFamily.Name, Resources.fontMicrosoftSansSerif, true, CultureInfo.InvariantCulture) == 0)
                {
                    throw new ArgumentException(Resources.fontNotSupportedErrorMessage);
                }
            }
            catch (ArgumentException)
            {
                //use standard font (bigger than Microsoft Sans Serif 8pt bold)
                Font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold, GraphicsUnit.Pixel);
            }
        }

        #region Internal and Protected Common Properties

        /// <summary>
        /// Collection of Items in Bar
        /// </summary>
        [Browsable(false)]
        public NavigationBarItemCollection Items
        {
            get { return _itemsList; }
        }

        /// <summary>
        /// contains information for the draw and style of the given states
        /// </summary>
        [Browsable(false)]
        internal DrawSettingsProvider DrawSettings
        {
            get { return _drawSettings; }
        }

        /// <summary>
        /// Color which fill back space inside navigation bar.
        /// </summary>
        [DefaultValue(typeof(Color), "Control")]
        [Category("Appearance")]
        public Color BackColorInside
        {
            get
            {
                return _backColorInside;
            }
            set
            {
                _backColorInside = value;

                // The one brush is reused and recoloured instead of being disposed and recreated
                // on every change.
                if (_backBrushInside == null)
                {
                    _backBrushInside = new SolidBrush(_backColorInside);
                }
                else
                {
                    _backBrushInside.Color = _backColorInside;
                }

                if (IsHandleCreated)
                {
                    Invalidate();
                }
            }
        }

        #region navigationBarItem
        /// <summary>
        /// Gets or sets a value indicating the space around an item in
        /// order to customize the control display
        /// </summary>
        [DefaultValue(typeof(Size), "4,5")]
        [Category("Appearance")]
        public Size ItemMargin
        {
            get
            {
                return _itemMargin;
            }
            set
            {
                // Same rule as ItemImageSize: negative values are dropped and layout waits for the
                // handle.
                if (value.Width >= 0 && value.Height >= 0)
                {
                    _itemMargin = value;
                    if (IsHandleCreated)
                    {
                        RecalculateItemView();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Space between image and text of items.
        /// </summary>
        [DefaultValue(10)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageTextSpacing
        {
            get
            {
                return _imageTextSpacing;
            }
            set
            {
                _imageTextSpacing = value;
            }
        }

        [DefaultValue(0)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ControlRoundDiameter
        {
            get;
            set;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemRoundingDiameterTopLeft
        {
            get;
            set;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemRoundingDiameterTopRight
        {
            get;
            set;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemRoundingDiameterBottomLeft
        {
            get;
            set;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemRoundingDiameterBottomRight
        {
            get;
            set;
        }

        [DefaultValue(6)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemsRoundDiameter
        {
            get;
            set;
        }
        #endregion navigationBarItem
        #endregion Internal and Protected Common Properties



        #region Public Methods
        /// <summary>
        /// Method returns previous item(enabled and visible)
        /// </summary>
        /// <returns>Item index</returns>
        internal int GetPreviousEnabledAndVisibleIndex()
        {
            // With the first item active, or none (-1), the start is -1 or -2, the loop does not
            // run, and the result is -1.
            return GetPreviousIndexByState(StatesOfItems.EnabledItem | StatesOfItems.VisibleItem, ActiveItemIndex - 1);
        }

        private int GetPreviousIndexByState(StatesOfItems stateSet, int startFromIndexInclusive)
        {
            // A start at or past Count would index out of range, so it is rejected up front.
            if (startFromIndexInclusive >= Items.Count)
            {
                throw new ArgumentOutOfRangeException("startFromIndexInclusive", Resources.NavigationBar_GetPreviousIndexByState_Arguement);
            }

            for (int i = startFromIndexInclusive; i >= 0; i--)
            {
                if ((Items[i].State & stateSet) == stateSet)
                {
                    return i;  //got it!
                }
            }

            return -1;  //not found;
        }

        /// <summary>
        /// Returns the next item that matches the state (such as Enabled and Visible) that
        /// is provided.
        /// </summary>
        internal int GetNextIndexByState(StatesOfItems stateSet, int startFromIndexInclusive)
        {
            // A negative start is rejected. The callers pass ActiveItemIndex + 1, which is at
            // least 0.
            if (startFromIndexInclusive < 0)
            {
                throw new ArgumentOutOfRangeException("startFromIndexInclusive", Resources.NavigationBar_GetNextIndexByStateArgument);
            }

            int itemsCount = Items.Count;
            for (int i = startFromIndexInclusive; i < itemsCount; i++)
            {
                if ((Items[i].State & stateSet) == stateSet)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the next item that matches the state (such as Enabled and Visible) that
        /// is provided, starting from the current position plus one.
        /// </summary>
        internal int GetNextIndexByState(StatesOfItems stateSet)
        {
            // With no active item this starts at index 0, so the first matching item is found.
            return GetNextIndexByState(stateSet, ActiveItemIndex + 1);
        }

        /// <summary>
        /// Returns a value indicating whether the navigation is on the last page.
        /// </summary>
        /// <returns>True if it is on the last visible page, false otherwise.</returns>
        public bool IsOnLastVisiblePage()
        {
            // Only items after the active one are checked. No visible item after it means this is
            // the last page.
            return GetNextIndexByState(StatesOfItems.VisibleItem) == -1;
        }

        /// <summary>
        /// Method returns next item(enabled and visible)
        /// </summary>
        /// <returns>Item index</returns>
        internal int GetNextEnabledAndVisibleIndex()
        {
            return GetNextIndexByState(StatesOfItems.EnabledItem | StatesOfItems.VisibleItem);
        }

        #endregion Public Methods


        #region Public Events



        /// <summary>
        /// Occurs before an item is activated.
        /// </summary>
        public event EventHandler<NavigationBarCancelEventArgs> BeforeSelect;



        /// <summary>
        /// Occurs when selection changed.
        /// </summary>
        public event EventHandler<NavigationBarSelectEventArgs> AfterSelect;

        /// <summary>
        /// Occurs before item page highlighted.
        /// </summary>
        public event EventHandler<NavigationBarCancelEventArgs> BeforeHighlight;




        #endregion Public Events

        #region Public Common Methods
        /// <summary>
        /// Method for get and set item border color (in enable state);
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Control")]

        public Color ItemBorderPenColor
        {
            get
            {
                return _drawSettings[DrawingState.Enabled].BorderPenColor;
            }
            set
            {
                _drawSettings[DrawingState.Enabled].BorderPenColor = value;
            }
        }

        /// <summary>
        /// Method activates the item with index pos.
        /// </summary>
        /// <param name="navigationItem">Item to activate</param>
        protected void ActivateItem(NavigationBarItem navigationItem)
        {
            int pos = Items.IndexOf(navigationItem);
            if (pos >= 0 && pos < Items.Count)
            {
                ActivateItem(pos);
            }
        }
        /// <summary>
        /// Method activates the item with index pos.
        /// </summary>
        /// <param name="itemPos">Item Position</param>
        protected void ActivateItem(int itemPos)
        {
            // Out-of-range indexes are ignored silently. Setting ActiveItemIndex to an invalid
            // value leaves the active item unchanged.
            if (!Items.IsValidIndex(itemPos))
            {
                return;
            }

            // Re-activating the current item is a no-op, so it is not marked visited.
            if (_indexActiveItem != itemPos)
            {
                // remove the state tag from the old item
                if (_indexActiveItem != -1)
                {
                    Items[_indexActiveItem].Active = false;
                }
                // Apply the new tag status
                Items[itemPos].Active = true;
                int oldIndex = _indexActiveItem;
                _indexActiveItem = itemPos;

                if (oldIndex >= 0)
                {
                    // The step being left is marked visited only after the new one is active. The
                    // first activation, from -1, marks nothing.
                    Items[oldIndex].Visited = true;
                }
            } // end if
        }
        /// <summary>
        /// Method gets or sets active item.
        /// Attention: setting the ActiveItem property does not throw
        /// a DataChange event of type ItemChanged.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ActiveItemIndex
        {
            get
            {
                return _indexActiveItem;
            }
            set
            {
                // This setter activates directly. It raises neither BeforeSelect nor AfterSelect,
                // unlike SelectItem.
                ActivateItem(value);
            }
        }

        /// <summary>
        /// Method gets or sets active item.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavigationBarItem ActiveItem
        {
            get
            {
                if (_indexActiveItem >= 0 && _indexActiveItem < Items.Count)
                {
                    return Items[_indexActiveItem];
                }
                return null;
            }
            set
            {
                // An item that is not in Items has IndexOf of -1 and is ignored.
                ActivateItem(value);
            }
        }
        /// <summary>
        /// Method for scaling control on the form
        /// </summary>
        /// <param name="factor">Scale factor</param>
        /// <param name="specified">Bounds Specified</param>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            ScaleInternal(factor);
        }



        /// <summary>
        /// Method for internal scaling control
        /// </summary>
        /// <param name="factor">Scale factor</param>
        protected void ScaleInternal(SizeF factor)
        {
            // The scale factor is applied to the current values, so repeated ScaleControl calls
            // compound. Example: 35 at factor 1.25 gives 44, and Math.Round rounds 43.75 up.
            DEFAULT_IMAGE_HEIGHT = (int)Math.Round(DEFAULT_IMAGE_HEIGHT * factor.Height);
            DEFAULT_IMAGE_WIDTH = (int)Math.Round(DEFAULT_IMAGE_WIDTH * factor.Width);
            SPACE_BETWEEN_ITEMS = (int)Math.Round(SPACE_BETWEEN_ITEMS * factor.Height);
            SPACE_X_NOIMAGE = (int)Math.Round(SPACE_X_NOIMAGE * factor.Height);
            // Scale only Font, whose Bounds is not Inherit.
            if (Font.Unit == GraphicsUnit.Pixel)
            {
                Font = new Font(Font.FontFamily, (int)Math.Round(Font.Size * factor.Height), Font.Style, GraphicsUnit.Pixel);
            }

            // This changes the field directly and does not call RecalculateItemView. Item height
            // follows at the next resize, load or ItemImageSize assignment.
            _itemImageSize.Width = (int)Math.Round(_itemImageSize.Width * factor.Width);
            _itemImageSize.Height = (int)Math.Round(_itemImageSize.Height * factor.Height);
        }

        /// <summary>
        /// Sets the image icons size for navigation bar items.
        /// </summary>
        /// <param name="sizeX">Images width</param>
        /// <param name="sizeY">Images width</param>
        public void SetImagesSize(int sizeX, int sizeY)
        {
            ItemImageSize = new Size(sizeX, sizeY);
        }

        /// <summary>
        /// Method of handle item insert complete.
        /// </summary>
        /// <param name="index">Inserted index</param>
        internal void OnInsertComplete(int index)
        {
            // The first item's own image size becomes the icon size for every item. If it has no
            // image, the current size is kept.
            if (index == 0 && Items.Count > 0)
            {
                Image itemImage = Items[0].ImageItem;
                if (itemImage != null)
                {
                    SetImagesSize(itemImage.Width, itemImage.Height);
                }
            }

            // Inserting at or before the active or highlighted index shifts that item down one
            // place. Example: active 2, insert at 1, active becomes 3.
            if (index <= _indexActiveItem && _indexActiveItem != -1)
            {
                _indexActiveItem++;
            }
            if (index <= _indexHighlightedItem && _indexHighlightedItem != -1)
            {
                _indexHighlightedItem++;
            }
            // if somebody is inserting an item in the middle, we cannot be sure whether any
            // "item was clicked" event is still to be fired on the navigationbar, so we better
            // reset the clicked item to nothing
            _indexMouseDownUpItem = -1;
            RecalcNavigationBarRequired();
        }

        /// <summary>
        /// Method of handle collection clear.
        /// </summary>
        internal void OnClearComplete()
        {
            _indexActiveItem = -1;
            _indexHighlightedItem = -1;
            _indexMouseDownUpItem = -1;
            // redraw !
            Invalidate();
        }

        /// <summary>
        /// Method of handle remove item sege.
        /// </summary>
        /// <param name="index">Removed index</param>
        internal void OnRemoveComplete(int index)
        {
            // Only removals strictly before the tracked index shift it up. Removing the tracked
            // item itself resets it to -1, so no item is active afterwards.
            if (index < _indexActiveItem && _indexActiveItem != -1)
            {
                _indexActiveItem--;
            }
            else if (index == _indexActiveItem)
            {
                _indexActiveItem = -1;
            }
            if (index < _indexHighlightedItem && _indexHighlightedItem != -1)
            {
                _indexHighlightedItem--;
            }
            else if (index == _indexHighlightedItem)
            {
                _indexHighlightedItem = -1;
            }
            // just like the insert operation, we cannot be sure when a click-event comes whether
            // an item is removed in the middle of it
            _indexMouseDownUpItem = -1;
            RecalcNavigationBarRequired();
        }

        /// <summary>
        /// Method of handle set Item.
        /// </summary>
        /// <param name="newValue">New setting value</param>
        internal void OnSetComplete(object newValue)
        {
            // A null replacement needs no redraw here.
            if (newValue != null)
            {
                DisposeGraphicsPathsCache();

                // redraw !
                Invalidate();
            }
        }

        /// <summary>
        /// Clamps value into [min, max]. Example: (0, 10, 15) gives 10 and (0, 10, -3) gives 0.
        /// </summary>
        private static int RestrictRange(int min, int max, int value)
        {
            return Math.Min(max, Math.Max(min, value));
        }

        /// <summary>
        /// Method for internal recalculate of control view rectangular path.
        /// </summary>
        protected virtual void RecalculateControlView()
        {
            // get the window rect - no virtual here
            Rectangle rc = ClientRectangle;

            // release old control path if there was any
            if (_controlGraphPath != null)
            {
                _controlGraphPath.Dispose();
            }
            _controlGraphPath = ToolsMethodsInternal.RoundGraphicsPathByRect(rc, ControlRoundDiameter);
        }

        /// <summary>
        /// Method for internal calculation of one item view.
        /// </summary>
        protected virtual void RecalculateItemView()
        {
            // Item height is the icon height plus the top and bottom margins, minus one. Example
            // with defaults: 35 + 2*6 - 1 = 46.
            _itemHeight = _itemImageSize.Height + 2 * _itemMargin.Height - 1;
            DisposeGraphicsPathsCache();
        }

        /// <summary>
        /// Dispose all border item paths.
        /// </summary>
        internal void DisposeGraphicsPathsCache()
        {
            if (_itemPathCache != null)
            {
                foreach (var item in _itemPathCache)
                {
                    if (item != null)
                    {
                        item.Dispose();
                    }
                }

                _itemPathCache = null;
            }
        }

        /// <summary>
        /// Recalculates the UI parts of the NavigationBar
        /// </summary>
        /// <remarks>
        /// When setting markup properties onto a item it might occur that it needs a complete recalculation
        /// and redraw
        /// </remarks>
        public void RecalcNavigationBarRequired()
        {
            _isChangeItemsIcons = true;
            DisposeGraphicsPathsCache();
            Invalidate();
        }

        /// <summary>
        /// Method for set item visible.
        /// </summary>
        /// <param name="itemIndex">Index Of Item></param>
        /// <param name="visible">Visible</param>
        public void SetVisible(int itemIndex, bool visible)
        {
            Items[itemIndex].Visible = visible;
            RecalcNavigationBarRequired();
        }

        /// <summary>
        /// Method for get item visible.
        /// </summary>
        /// <param name="itemIndex">Index Of Item></param>
        public bool IsVisible(int itemIndex)
        {
            if (itemIndex >= Items.Count)
            {
                return false;
            }
            return Items[itemIndex].Visible;
        }

        /// <summary>
        /// Method for set item note.
        /// </summary>
        /// <param name="itemIndex">Index Of Item></param>
        /// <param name="note">N</param>
        public void SetNote(int itemIndex, bool note)
        {
            Items[itemIndex].Note = note;
            RecalcNavigationBarRequired();
        }

        /// <summary>
        /// Method for get item note.
        /// </summary>
        /// <param name="itemIndex">Index Of Item></param>
        public bool IsNote(int itemIndex)
        {
            if (itemIndex >= Items.Count)
            {
                return false;
            }
            return Items[itemIndex].Note;
        }

        /// <summary>
        /// Method for set item invalid.
        /// </summary>
        /// <param name="itemIndex">Index of item></param>
        /// <param name="invalid">N</param>
        public void SetInvalid(int itemIndex, bool invalid)
        {
            Items[itemIndex].Invalid = invalid;
            RecalcNavigationBarRequired();
        }

        /// <summary>
        /// Method for get item invalid.
        /// </summary>
        /// <param name="itemIndex">Index of item></param>
        public bool IsInvalid(int itemIndex)
        {
            if (itemIndex >= Items.Count)
            {
                return false;
            }
            return Items[itemIndex].Invalid;
        }

        #endregion Public Common Methods

        #region Protected Common Methods
        /// <summary>
        /// Method for draw one item.
        /// </summary>
        /// <param name="graphSurface">Graphics surface of the control</param>
        /// <param name="itemIndex">Index of drawing item</param>
        protected virtual void DrawItem(Graphics graphSurface, int itemIndex)
        {
            if (!IsItemVisible(itemIndex))
            {
                return;
            }

            GraphicsPath graphicsPath = GetGraphicsPath(itemIndex);

            NavigationBarItem item = Items[itemIndex];
            if (item == null || graphSurface == null)
            {
                return;
            }

            DrawingStateSettings drawingSettingsSet = GetDrawSettingsByState(item.State);

            // Draw the Background rectangle and it's border
            graphSurface.FillPath(drawingSettingsSet.BackBrush, graphicsPath);
            graphSurface.DrawPath(drawingSettingsSet.BorderPen, graphicsPath);

            //Draw a text label
            Rectangle itemRect = GetItemRect(itemIndex);
            Rectangle rcText = GetTextRect(itemRect);
            graphSurface.DrawString(item.Text, Font, drawingSettingsSet.TextBrush, rcText, _textFormat);

            // Draw the image, if there is one
            if (DisplayImages && _itemImageSize.Width > 0)
            {
                DrawImage(graphSurface, item, itemIndex);
            }
        }

        /// <summary>
        /// Draws the image of the item to the rectangle rc.
        /// </summary>
        protected virtual void DrawImage(Graphics graphSurface, NavigationBarItem navigationItem, int itemIndex)
        {
            if (navigationItem == null)
            {
                return;
            }

            // set a High quality render of our images
            graphSurface.InterpolationMode = InterpolationMode.HighQualityBicubic;

            Rectangle rcImage = GetImageRect(GetItemRect(itemIndex));

            if (navigationItem.ImageItem != null)
            {
                ImageAttributes attributes = new ImageAttributes();
                // Only explicit images of disabled items get the grey matrix. Generated default
                // icons come from GetImageForCurrentState instead.
                if (!navigationItem.Enabled)
                {
                    attributes.SetColorMatrix(_disabledColorMatrix);
                }
                // draw the item image to the image area
                Image image = navigationItem.ImageItem;
                graphSurface.DrawImage(image, rcImage, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                attributes.Dispose();
            }
            else
            {
                // The default icon depends on the item's state and its visible position, so it is
                // rebuilt when either may have changed. The old bitmap is disposed before being
                // replaced.
                if (navigationItem.ChangeImage || _isChangeItemsIcons)
                {
                    if (navigationItem.DefaultItemImageCache != null)
                    {
                        navigationItem.DefaultItemImageCache.Dispose();
                    }

                    int visibleIndex = GetVisibleIndex(itemIndex);
                    navigationItem.DefaultItemImageCache = navigationItem.GetImageForCurrentState(visibleIndex);
                    navigationItem.ChangeImage = false;
                }

                if (navigationItem.DefaultItemImageCache != null)
                {
                    // draw the image
                    graphSurface.DrawImage(navigationItem.DefaultItemImageCache, rcImage);
                }
            }
        }

        private DrawingStateSettings GetDrawSettingsByState(StatesOfItems stateOfItem)
        {
            DrawingState drawState;
            // Disabled wins over highlight and active, so a disabled item is always drawn with the
            // Disabled settings.
            if ((stateOfItem & StatesOfItems.Highlighted) != 0)
            {
                if ((stateOfItem & StatesOfItems.EnabledItem) != 0)
                {
                    if ((stateOfItem & StatesOfItems.ActiveItem) != 0)
                    {
                        drawState = DrawingState.ActiveHighlighted;
                    }
                    else
                    {
                        drawState = DrawingState.EnabledHighlighted;
                    }
                }
                else
                {
                    drawState = DrawingState.Disabled;
                }
            }
            else
            {
                if ((stateOfItem & StatesOfItems.EnabledItem) != 0)
                {
                    if ((stateOfItem & StatesOfItems.ActiveItem) != 0)
                    {
                        drawState = DrawingState.Active;
                    }
                    else
                    {
                        drawState = DrawingState.Enabled;
                    }
                }
                else
                {
                    drawState = DrawingState.Disabled;
                }
            }

            return DrawSettings[drawState];
        }

        private void TrySelectByIndex(int newItemIndex)
        {
            NavigationBarCancelEventArgs navigationBarEventArgs = new NavigationBarCancelEventArgs(newItemIndex);
            // Keyboard selection asks BeforeHighlight first. A veto there stops the move before
            // BeforeSelect is raised.
            OnBeforeHighlight(navigationBarEventArgs);
            if (!navigationBarEventArgs.Cancel)
            {
                SelectItem(newItemIndex);
            }
        }

        /// <summary>
        /// Tells the dialog manager that the control handles the arrow keys itself.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Answering WM_GETDLGCODE with DLGC_WANTARROWS keeps the dialog manager from using the
            // arrow keys to move focus between controls, so they reach OnKeyDown. The base WndProc
            // is skipped for this message so that this answer is the one returned.
            if (m.Msg == WM_GETDLGCODE)
            {
                m.Result = (IntPtr)DLGC_WANTARROWS;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Claims the arrow keys, as the WM_GETDLGCODE answer does where that message is sent.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Moves the selection to the previous or next item with the arrow keys.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Left/Up and Right/Down move one enabled, visible step back or forward. Handled keys
            // return early so base.OnKeyDown never sees them.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                    {
                        int previousIndex = GetPreviousEnabledAndVisibleIndex();
                        if (previousIndex != -1)
                        {
                            // Keyboard moves pass the same BeforeHighlight veto as mouse hovering
                            // before SelectItem runs its own BeforeSelect check.
                            TrySelectByIndex(previousIndex);
                        }
                        return;
                    }
                case Keys.Right:
                case Keys.Down:
                    {
                        // With no items there is nothing to move to.
                        if (Items.Count > 0)
                        {
                            int nextIndex = GetNextEnabledAndVisibleIndex();
                            if (nextIndex != -1)
                            {
                                TrySelectByIndex(nextIndex);
                            }
                        }
                        return;
                    }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// gets the size of the text area rect
        /// </summary>
        protected Rectangle GetTextRect(Rectangle itemRect)
        {
            Rectangle rcText = itemRect;
            // The text starts after the left margin, the icon column and the spacing. It keeps one
            // margin on the right. Example: item width 199, margin 5, icon 35, spacing 10 gives X
            // = 50 and width 199 - 35 - 10 - 10 = 144.
            rcText.X = rcText.X + _itemMargin.Width + ImageWidth + _imageTextSpacing;
            rcText.Width = rcText.Width - ImageWidth - _imageTextSpacing - 2 * _itemMargin.Width;
            // Narrow controls clamp the width to 0 rather than pass a negative width to
            // DrawString.
            if (rcText.Width < 0)
            {
                rcText.Width = 0;
            }
            return rcText;
        }

        /// <summary>
        /// gets the size of the image area rect
        /// </summary>
        protected Rectangle GetImageRect(Rectangle itemRect)
        {
            // Uses ImageWidth, so with images off this is a narrow strip of SPACE_X_NOIMAGE pixels
            // that only offsets the text.
            return new Rectangle(itemRect.X + _itemMargin.Width, itemRect.Y + _itemMargin.Height, ImageWidth, _itemImageSize.Height);
        }

        /// <summary>
        /// gets the item visible index
        /// </summary>
        public int GetVisibleIndex(int itemIndex)
        {
            // Subtracts one for each hidden item at or before itemIndex. Example: items 1 and 3
            // hidden, index 4 gives 2. A hidden itemIndex itself is counted too.
            int result = itemIndex;
            for (int i = itemIndex; i >= 0; i--)
            {
                if (!Items[i].Visible)
                {
                    result--;
                }
            }
            return result;
        }

        /// <summary>
        /// Method for get set item visibility.
        /// </summary>
        /// <param name="itemIndex">Index Of Item></param>
        protected bool IsItemVisible(int itemIndex)
        {
            return Items[itemIndex].Visible;
        }

        /// <summary>
        /// gets the item rect in control space
        /// </summary>
        /// <param name="itemIndex">Index of item in Items collection</param>
        protected Rectangle GetItemRect(int itemIndex)
        {
            Rectangle returnRc = Rectangle.Empty;
            returnRc.X = _controlPadding.Left;
            returnRc.Y = _controlPadding.Top;

            int visibleIndex = GetVisibleIndex(itemIndex);

            // Items are stacked by their rank among visible items, so hidden items take no space.
            // Example: _itemHeight 46, spacing 1, visible index 2 gives Y = 0 + 47*2 = 94.
            returnRc.Y = returnRc.Y + (_itemHeight + SPACE_BETWEEN_ITEMS) * visibleIndex;

            returnRc.Width = Width - _controlPadding.Horizontal;
            if (returnRc.Width < 0)
            {
                returnRc.Width = 0;
            }
            returnRc.Height = _itemHeight;
            return returnRc;
        }

        /// <summary>
        /// gets the graphic path for border drawing of one item
        /// </summary>
        /// <param name="itemIndex">Index of item in Items collection</param>
        protected GraphicsPath GetGraphicsPath(int itemIndex)
        {
            // A cached path is reused until DisposeGraphicsPathsCache clears the array. Every
            // layout, size or item change goes through that method.
            if (_itemPathCache != null && _itemPathCache[itemIndex] != null)
            {
                return _itemPathCache[itemIndex];
            }

            GraphicsPath result = GraphicsTools.RoundGraphicsPathByRect(GetItemRect(itemIndex), ItemRoundingDiameterTopLeft, ItemRoundingDiameterTopRight, ItemRoundingDiameterBottomLeft, ItemRoundingDiameterBottomRight); //draw the border of the item;
            // The array is created here or in OnPaint, whichever comes first, sized to Items.Count
            // at that time.
            if (_itemPathCache == null)
            {
                _itemPathCache = new GraphicsPath[Items.Count];
            }
            _itemPathCache[itemIndex] = result;
            return result;
        }

        /// <summary>
        /// gets the item rect from point in control space
        /// </summary>
        protected virtual int GetIndexByPoint(int pointX, int pointY)
        {
            // Searches from the last item back, the same order OnPaint draws in, and returns -1
            // when the point hits no visible item.
            int i = Items.Count;
            while (--i >= 0)
            {
                if (IsItemVisible(i) && GetGraphicsPath(i).IsVisible(pointX, pointY))
                {
                    return i;
                }
            } // end while
            return -1;
        }
        #endregion Protected Common Methods

        #region Event Handlers

        /// <summary>
        /// simply handles the user event
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Layout needs the final size and font, which are known by load time.
            base.OnLoad(e);
            // recalculate the view when control is loaded
            RecalculateControlView();
            RecalculateItemView();
        }

        /// <summary>
        /// Handles the drawing of our control
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // _controlGraphPath must already exist here. OnLoad, OnResize and OnSizeChanged build
            // it.
            base.OnPaint(e);

            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.HighQuality;

            // Draws border space
            g.FillPath(_backBrushInside, _controlGraphPath);

            // Recreated lazily after every DisposeGraphicsPathsCache, so its length always matches
            // the item count of the current layout.
            if (_itemPathCache == null)
            {
                _itemPathCache = new GraphicsPath[Items.Count];
            }

            // Draw the items
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                DrawItem(g, i);
            } // end for
            // Cleared only after all items were drawn. Every default icon is therefore rebuilt
            // once after a RecalcNavigationBarRequired call.
            _isChangeItemsIcons = false;
        }

        /// <summary>
        /// Update when the mouse leaves
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                // The bounds check covers items removed while the mouse was still over the bar.
                if (_indexHighlightedItem >= 0 && _indexHighlightedItem < Items.Count)
                {
                    Items[_indexHighlightedItem].Highlighted = false;
                }
                _indexHighlightedItem = -1;
                _lastMouseOverItem = -1;
            }
            catch (ArgumentOutOfRangeException)  //race condition: mouse leave after items have been deleted
            {
                //nothing to do here - user data was removed already
            }
            catch (NotSupportedException)
            {
                //nothing to do here - user data was removed already
            }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Method that handled the event of BeforeHighlite and raised the appropriate event
        /// </summary>
        protected virtual void OnBeforeHighlight(NavigationBarCancelEventArgs e)
        {
            EventHandler<NavigationBarCancelEventArgs> beforeHighlightHandler = BeforeHighlight;

            if (beforeHighlightHandler != null)
            {
                beforeHighlightHandler(this, e);
            }
        }

        /// <summary>
        /// Update the highlighted state if we move over an item
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                int newHighlightedIndex = GetIndexByPoint(e.X, e.Y);
                // The mouse moves many times inside one item. This check fires BeforeHighlight
                // once per item entered, not on every pixel.
                if (_lastMouseOverItem == newHighlightedIndex)
                {
                    return;
                }
                _lastMouseOverItem = newHighlightedIndex;
                if (newHighlightedIndex != _indexHighlightedItem)
                {
                    // The old highlight is cleared first. If the new item is vetoed or disabled,
                    // nothing stays highlighted.
                    if (_indexHighlightedItem >= 0)
                    {
                        // The highlighted index can go stale if items were removed while the mouse
                        // was over the bar.
                        if (Items.IsValidIndex(_indexHighlightedItem))
                        {
                            Items[_indexHighlightedItem].Highlighted = false;
                        }
                        _indexHighlightedItem = -1;
                    }

                    if (newHighlightedIndex >= 0)
                    {
                        NavigationBarItem newHighlightedItem = Items[newHighlightedIndex];

                        if (newHighlightedItem != null && newHighlightedItem.Enabled)
                        {
                            NavigationBarCancelEventArgs beforeHighlightHandlerArgs = new NavigationBarCancelEventArgs(newHighlightedIndex);
                            OnBeforeHighlight(beforeHighlightHandlerArgs);
                            // A vetoed item keeps no highlight, and _indexHighlightedItem stays
                            // -1. OnMouseUp then will not select it.
                            if (beforeHighlightHandlerArgs.Cancel)
                            {
                                return;
                            }

                            EventHandler<NavigationBarCancelEventArgs> beforeHighlightHandler = BeforeHighlight;

                            //we may only enable the highlighting on the item if we have a handler attached that answers != 0!
                            newHighlightedItem.Highlighted = beforeHighlightHandler != null;
                            _indexHighlightedItem = newHighlightedIndex;
                        } // end if
                    }
                }
            }
            catch (ArgumentOutOfRangeException)  //race condition: mouse leave after items have been deleted
            {
                //nothing to do here - user data was removed already
            }
            catch (NotSupportedException)
            {
                //nothing to do here - user data was removed already
            }
            finally
            {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Mark the clicked item
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            _indexMouseDownUpItem = GetIndexByPoint(e.X, e.Y);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// To active item by method
        /// </summary>
        ///<returns>Return True if was selecting</returns>
        public bool SelectItem(int newActiveIndex)
        {
            // Listeners may veto the change, or redirect it by changing NewIndex. The redirected
            // index comes back through the ref parameter and is the one activated.
            bool canChange = BeforeSelectFireAlarm(true, _indexActiveItem, ref newActiveIndex);
            if (canChange)
            {
                // The Enabled check applies to the index after redirection. A disabled target
                // returns false even though the listeners allowed the change.
                if (Items[newActiveIndex].Enabled)
                {
                    // ActivateItem raises no event itself. AfterSelect is raised here only after
                    // the active index has really changed.
                    ActivateItem(newActiveIndex);
                    AfterSelectFireAlarm(newActiveIndex);
                }
                else
                {
                    return false;
                }
            }
            // True here means the listeners allowed the change and the target was enabled.
            return canChange;
        }

        /// <summary>
        /// Update the active item
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            int itemIndex = GetIndexByPoint(e.X, e.Y);
            if (itemIndex < 0)
            {
                _indexMouseDownUpItem = -1;
            }
            else if (itemIndex == _indexMouseDownUpItem && itemIndex != _indexActiveItem && itemIndex == _indexHighlightedItem)
            {
                SelectItem(itemIndex);
            } // end if
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Handle the resize event so the inside can be recalculated
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Before a handle exists, OnLoad does this work.
            if (IsHandleCreated)
            {
                RecalculateControlView();
                RecalculateItemView();
            }
        }

        /// <summary>
        /// Method handle resizing
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Paths are rebuilt before base.OnResize raises Resize, so handlers already see the
            // new layout.
            RecalculateControlView();
            RecalculateItemView();
            Invalidate();
            base.OnResize(e);
        }

        /// <summary>
        /// Hides the font property from designer serialization
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }



        /// <summary>
        /// Method for fire before select event
        /// </summary>
        /// <param name="beforeSelectArgs">Before select event handler args</param>
        protected virtual void OnBeforeSelect(NavigationBarCancelEventArgs beforeSelectArgs)
        {
            // Get a reference to the event handler, so that we don't have to hge thread-sync issues
            EventHandler<NavigationBarCancelEventArgs> beforeSelectHandler = BeforeSelect;

            // If the event has listeners, call them back.
            if (beforeSelectHandler != null)
            {
                beforeSelectHandler(this, beforeSelectArgs);
            }
        }

        /// <summary>
        /// Calls the before select event.
        /// </summary>
        /// <param name="isCanChange">IsCanChange</param>
        /// <param name="oldIndex">Old index</param>
        /// <param name="newIndex">New index</param>
        /// <returns>Is can change</returns>
        protected virtual bool BeforeSelectFireAlarm(bool isCanChange, int oldIndex,
                                                                    ref int newIndex)
        {
            NavigationBarCancelEventArgs beforeSelectArgs =
                new NavigationBarCancelEventArgs(isCanChange, newIndex);

            OnBeforeSelect(beforeSelectArgs);

            // NewIndex is read back so a BeforeSelect listener can redirect the selection to
            // another step.
            newIndex = beforeSelectArgs.NewIndex;

            return beforeSelectArgs.IsCanChange;
        }

        /// <summary>
        /// Method for fire after selected evendt.
        /// </summary>
        /// <param name="afterSelectArgs">After select event handler args</param>
        protected virtual void OnAfterSelect(NavigationBarSelectEventArgs afterSelectArgs)
        {
            EventHandler<NavigationBarSelectEventArgs> afterSelectHandler = AfterSelect;

            // If the event has listeners, call them back.
            if (afterSelectHandler != null)
            {
                afterSelectHandler(this, afterSelectArgs);
            }
        }

        /// <summary>
        /// Calls the after select event.
        /// </summary>
        /// <param name="newIndex"></param>
        protected virtual void AfterSelectFireAlarm(int newIndex)
        {
            NavigationBarSelectEventArgs afterSelectArgs =
                new NavigationBarSelectEventArgs(newIndex);

            OnAfterSelect(afterSelectArgs);
        }

        /// <summary>
        /// Can be overriden to supply a new accessibility object to implement custom accessibility properties
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new NavigationBarAccessibleObject(this);
        }
        #endregion Event handlers for Events

        #region Public Common Properties
        /// <summary>
        /// Method gets location of navigation bar control in screen space
        /// </summary>
        public Point NavigationBarLocation
        {
            get
            {
                Point ptLocation = new Point(_controlPadding.Left, _controlPadding.Top);
                return PointToScreen(ptLocation);
            }
        }

        /// <summary>
        /// Method gets width of one item.
        /// </summary>
        public int ItemWidth
        {
            get
            {
                // The width of the item rectangle, clamped at 0.
                return Math.Max(Width - _controlPadding.Horizontal, 0);
            }
        }

        /// <summary>
        /// Method gets height of one item.
        /// </summary>
        public int ItemHeight
        {
            get
            {
                return _itemHeight;
            }
        }
        #endregion Public Common Properties

        #region Destructors

        /// <summary>
        /// Dispose references
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (_itemsList != null)
                {
                    foreach (NavigationBarItem item in _itemsList)
                    {
                        if (item != null)
                        {
                            // Items are detached from the bar before being disposed.
                            item.ParentControl = null;
                            item.Dispose();
                        }
                    }
                }
                if (_drawSettings != null)
                {
                    _drawSettings.Dispose();
                }

                if (_backBrushInside != null)
                {
                    _backBrushInside.Dispose();
                }

                // Cached item paths are GDI+ objects and are released with the control.
                DisposeGraphicsPathsCache();

                if (_controlGraphPath != null)
                {
                    _controlGraphPath.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NavigationBar";
            this.ResumeLayout(false);
        }

        #endregion
    }
    /// <summary>
    /// Provides data for canceling events that have NavigationBarSelectEventArgs as EventArgs.
    /// </summary>
    public class NavigationBarCancelEventArgs : NavigationBarSelectEventArgs
    {
        /// <summary>
        /// True if the selection can change.
        /// </summary>
        private bool _isCanChange;

        /// <summary>
        /// Cancel select event args constructor.
        /// </summary>
        /// <param name="canChange">Is can change</param>
        /// <param name="newIndex">New index value</param>
        public NavigationBarCancelEventArgs(bool canChange, int newIndex)
            : base(newIndex)
        {
            // Single flag behind both IsCanChange and Cancel.
            _isCanChange = canChange;
        }

        /// <summary>
        /// Cancel select event args constructor.
        /// </summary>
        /// <param name="newIndex">New index value</param>
        public NavigationBarCancelEventArgs(int newIndex)
            : this(true, newIndex)
        {
        }


        /// <summary>
        /// Gets or sets a value indicating whether selection can be changing.
        /// </summary>
        public bool IsCanChange
        {
            get
            {
                return _isCanChange;
            }
            set
            {
                _isCanChange = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the change is canceled.
        /// </summary>
        public bool Cancel
        {
            get
            {
                // Cancel and IsCanChange are two views of one field. Setting Cancel = true is the
                // same as setting IsCanChange = false.
                return !_isCanChange;
            }
            set
            {
                _isCanChange = !value;
            }
        }
    }

    /// <summary>
    /// Provides data for the selection events of the navigation bar.
    /// </summary>
    public class NavigationBarSelectEventArgs : EventArgs
    {
        /// <summary>
        /// New index of Navigation bar.
        /// </summary>
        private readonly int _newIndex;

        /// <summary>
        /// Navigation bar select event args constructor.
        /// </summary>
        /// <param name="newIndex">New index value</param>
        public NavigationBarSelectEventArgs(int newIndex)
        {
            _newIndex = newIndex;
        }


        /// <summary>
        /// Gets the new index value of navigation bar.
        /// </summary>
        public int NewIndex
        {
            get
            {
                return _newIndex;
            }
        }
    }
}
