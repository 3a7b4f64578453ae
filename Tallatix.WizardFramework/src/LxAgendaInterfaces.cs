/*
 * Declares the COM contract for an agenda control: a vtable interface for managing items by
 * integer index, and a dispatch interface for the events it raises.
 */
using System;
using System.Runtime.InteropServices;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// The Guid is the interface's fixed COM identity, and with an IUnknown-based layout the order
    /// of the members fixes the vtable slots. Renaming the Guid or reordering members breaks
    /// existing COM clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("3F248EF3-FDCC-4247-A790-DA07F273C3C0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILxAgenda40
    {
        int AddItem (string itemText);

        void InsertItem (int itemIndex, string itemText);

        void DeleteItem (int itemIndex);

        void SetChecked (int itemIndex);

        void ActivateItem (int itemIndex);

        int GetActiveItem();

        void SetName (int itemIndex, string itemText);

        int GetState (int itemIndex);

        int SetState (int itemIndex, int itemState);
   
        void SetImageName(int itemIndex, string imageFileName);

        int AddItemWithImage(string itemText, string imageFileName);

        void InsertItemWithImage(int itemIndex, string itemText, string imageFileName);

        void SetEnabled(int itemIndex, bool enabled);

        void UseDefaultDir();

        void SetVisited(int itemIndex, bool visited);

        void SetVisible(int itemIndex, bool visible);

        void SetNote(int itemIndex, bool note);

        void SetInvalid(int itemIndex, bool invalid);

        bool IsVisited(int itemIndex);

        bool IsVisible(int itemIndex);

        bool IsNote(int itemIndex);

        bool IsInvalid(int itemIndex);

        void SetImageSize(int sizeX, int sizeY);

        void SetDisplayImages(bool displayImages);
        
        int Count { get; }

        string HtmlBaseDir { set; } 
    }

    /// <summary>
    /// Event sinks are late-bound through IDispatch and called by DispId, so the ids must stay
    /// stable.
    /// </summary>
    [ComVisible(true)]
    [Guid("9D02EE23-7AC4-42F5-8A7A-787C24EDE216")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILxAgendaEvents40
    {

        [DispId(1)]
        void ItemClicked (int itemIndex);

        /// <summary>
        /// allowChange is passed by reference, so the value the handler writes returns to the
        /// raiser of the event.
        /// </summary>
        [DispId(2)]
        void CanChange (int itemIndex, ref short allowChange);
    }
}
