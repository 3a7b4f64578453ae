using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using Tallatix.Common.HighDPI;

namespace Tallatix.WizardFramework
{
	/// <summary>
	/// Interface for the ActiveX-Control "LxAgenda40".
	/// </summary>
	[ComVisible(true)]
	[GuidAttribute("9D2B4D1C-51FE-430D-8EFE-7E54E3A563E6")]
    [ClassInterface(ClassInterfaceType.None)]     
    [ComDefaultInterface(typeof(ILxAgenda40))]
    [ComSourceInterfaces(typeof(ILxAgendaEvents40))]
	[ProgId("Tallatix.Common.WizardFramework.LxAgenda40")]
	public class LxAgenda40 : NavigationBar, ILxAgenda40
	{
        private const string AssistentSubDir = "Assistent";
        /// <summary>
        /// GetState adds these flags together: 0 plain, 1 active, 2 visited, 3 active and visited.
        /// </summary>
        private const int STATE_ACTIVE = 1;
        private const int STATE_CHECKED = 2;

        private string _htmlBaseDir = string.Empty;


		#region COM Events

		/// <summary>
		/// COM event handler for event <tt>ItemClicked</tt>.
		/// </summary>
		[ComVisible(true)]
		[GuidAttribute("E5EECE4E-6A2C-4760-A9BF-60D640BBF42E")]
		public delegate void ItemClickedHandler40 (int itemIndex);
        public event ItemClickedHandler40 ItemClicked;

		/// <summary>
		/// COM event handler for event <tt>DocumentComplete</tt>.
		/// </summary>
		[ComVisible(true)]
		[GuidAttribute("5E0788C5-D27C-4505-B755-17C5BD8A0C5A")]
		public delegate void DocumentCompleteHandler40 ();
		/// <summary>
		/// COM event handler for event <tt>CanChange</tt>.
		/// </summary>
		[ComVisible(true)]
		[GuidAttribute("44B6DF5B-44B8-4053-8674-17265F01CCD6")]
		public delegate void CanChangeHandler40 (int itemIndex, ref short allowChange);
        public event CanChangeHandler40 CanChange;

		#endregion
        		
		#region ILxAgenda40 Members
		/// <summary>
		/// The number of items
		/// </summary>
		public int Count
		{
			get
			{
				return Items.Count;
			}
		}

		/// <summary>
		/// Sets the directory where the HTML files are located.
		/// </summary>
		public string HtmlBaseDir
		{
			set
			{
				_htmlBaseDir = value;
			}
		}

		/// <summary>
		/// Appends a new item at the end.
		/// </summary>
		public int AddItem(string itemText) 
		{
			return Items.Add(new NavigationBarItem(itemText));
		}

		/// <summary>
		/// Inserts an item before the specified index.
		/// </summary>
		public void  InsertItem(int itemIndex,string itemText)
		{
			Items.Insert(itemIndex,new NavigationBarItem(itemText));
		}

		/// <summary>
		/// Deletes an item.
		/// </summary>
		public void DeleteItem(int itemIndex)
		{
			Image image = Items[itemIndex].ImageItem;
			Items.RemoveAt(itemIndex);
			if(image != null)
				image.Dispose();
		}

		/// <summary>
		/// Sets the item-state to visited.
		/// </summary>
		public void SetChecked(int itemIndex) 
		{
			SetVisited(itemIndex, true);
		}

		/// <summary>
		/// Activates the item. The visited state of the item isn't changed.
		/// </summary>
		void  ILxAgenda40.ActivateItem(int itemIndex) 
		{
			ActiveItemIndex = itemIndex;
		}

		/// <summary>
		/// Activates the item. The visited state of the item isn't changed.
		/// </summary>
		public void ActivateItem(int itemIndex)
		{
			ActiveItemIndex = itemIndex;
		}

		/// <summary>
		/// Returns the index of the active item. 
		/// </summary>
		public int GetActiveItem() 
		{
			return ActiveItemIndex;
		}

		/// <summary>
		/// Sets a new item name.
		/// </summary>
		public void SetName(int itemIndex,  string itemText) 
		{
			Items[itemIndex].Text = itemText;
		}

		/// <summary>
		/// Returns the state of an item.
		/// </summary>
		public int GetState(int itemIndex) 
		{
			// The visited flag gives 2, and the active item adds 1 to it.
			int state = Items[itemIndex].Visited ? STATE_CHECKED : 0;
			if(itemIndex == ActiveItemIndex)
				state += STATE_ACTIVE;
			
			return state;
		}

		/// <summary>
		/// This Method doesn't have any function.
		/// (Its only to generate a COM IDispatch-Interface. The silly VB Runtime causes a problem without it.)
		/// </summary>
		public int  SetState(int itemIndex, int itemState)
		{
			return 0;
		}

		/// <summary>
		/// Sets a new image.
		/// </summary>
		public void SetImageName(int itemIndex,  string imageFileName) 
		{
			Image image = Items[itemIndex].ImageItem;
			Items[itemIndex].ImageItem = GetImage(imageFileName);
			if(image != null)
				image.Dispose();
		}

		/// <summary>
		/// Appends an item with an image to the end.
		/// </summary>
		public int AddItemWithImage(string itemText, string imageFileName) 
		{
		    // The new item goes at the current Count, so the returned index is its position unless
		    // a handler changes the list.
		    int index = Count;
		    InsertItemWithImage(index, itemText, imageFileName);
		    return index;

		}

		/// <summary>
		/// Insert a new item with an image.
		/// </summary>
		public void  InsertItemWithImage(int itemIndex, string itemText, string imageFileName)
		{
			Image image = null;

		    // A missing or unreadable image file leaves the item without an image instead of
		    // failing the insert.
		    try
		    {
			    if(!string.IsNullOrEmpty(imageFileName))
				    image = GetImage(imageFileName);
		    }
		    catch (Exception) {}

			Items.Insert(itemIndex, new NavigationBarItem(itemText, image));
	    }

		/// <summary>
		/// Enables or disables an item.
		/// </summary>
		public void  SetEnabled(int itemIndex, bool enabled) 
		{
			Items[itemIndex].Enabled = enabled;
		}

        /// <summary>
        /// This method doesn't do anything anymore.
        /// </summary>
		public void  UseDefaultDir()
		{
		}

		/// <summary>
		/// Sets a new visited state to an item.
		/// </summary>
		public void  SetVisited(int itemIndex, bool visited) 
		{
			Items[itemIndex].Visited = visited;
		}
		/// <summary>
		/// Returns the visited state of an item.
		/// </summary>
		public bool  IsVisited(int itemIndex) 
		{
			// Only indexes past the end return false; a negative index still reaches the indexer.
			if(itemIndex >= Items.Count)
				return false;

			return Items[itemIndex].Visited;
		}
		
		/// <summary>
		/// Set the size of the images.
		/// </summary>
		public void  SetImageSize(int sizeX, int sizeY)
		{
			SetImagesSize(sizeX, sizeY);
		}

		/// <summary>
		/// Si the images visible or not.		
		/// </summary>
		public void  SetDisplayImages(bool displayImages)
		{
			DisplayImages = displayImages;
		}

		#endregion
		
		
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// The scale factor is DPI over 96, e.g. 144 DPI gives 1.5.
			SizeF factor = new SizeF(HighDPIHelper.GetInstance().GetDPIX() / 96.0f, HighDPIHelper.GetInstance().GetDPIY() / 96.0f);

			// Size and location are saved before Scale and restored afterwards, so only the child
			// layout is scaled while the host keeps its own size and position.
			Size size = this.Size;
			Point point = this.Location;

			this.Scale(factor);

			this.Size = size;
			this.Location = point;
		}

		protected override void OnBeforeSelect(NavigationBarCancelEventArgs beforeSelectArgs)
		{
			base.OnBeforeSelect(beforeSelectArgs);

			CanChangeHandler40 eh = CanChange;

			if (eh != null)
			{
				// Change is allowed by default; only a handler setting 0 cancels it, and any other
				// value allows it.
				short change = 1;

				try
				{
					eh(beforeSelectArgs.NewIndex, ref change);
				}
				catch (Exception ex)
				{
					// A handler exception is shown to the user and does not cancel the change
					// unless change was already set to 0.
					MessageBox.Show(ex.Message);
				}

				if (change == 0)
					beforeSelectArgs.IsCanChange = false;
			}
		}

		protected override void OnAfterSelect(NavigationBarSelectEventArgs afterSelectArgs)
		{
			// Anderen auch Bescheid sagen...
			base.OnAfterSelect(afterSelectArgs);

			if (ItemClicked != null)
				ItemClicked(afterSelectArgs.NewIndex);    
		}

		#region private Methods

        /// <summary>
        /// Returns an image.
        /// </summary>
        private Image GetImage(string imageFileName)
        {
            // With no base directory every image lookup returns null; images are read from the
            // Assistent subfolder of that directory.
            if (string.IsNullOrEmpty(_htmlBaseDir))
                return null;

            string dir = Path.Combine(_htmlBaseDir, AssistentSubDir);
            string fileName = Path.Combine(dir, imageFileName);

            if (!File.Exists(fileName))
                return null;

            // Image.FromFile keeps the file open for as long as the image lives.
            return Image.FromFile(fileName);
        }

		#endregion
	}

}
