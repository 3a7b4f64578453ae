using System;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Interface für den NavigationBar oder Agenda.
    /// </summary>
    public interface INavigationBar
    {

        /// <summary>
        /// Die Liste in NavigationBar die alle Items aufnehmen kann.
        /// </summary>
        NavigationBarItemCollection Items { get; }

        /// <summary>
        /// Activiert das Item das unter den angegebene Index ist wenn index grösser oder kleiner als count muss eine Ausnahme geworfen werden.
        /// </summary>
        NavigationBarItem ActiveItem { get; set; }

        /// <summary>
        /// Activiert das Item das mit dem angegebene Index ist.
        /// </summary>
        int ActiveItemIndex { get; set; }

        /// <summary>
        /// These four diameters give each corner of an item its own rounding.
        /// </summary>
        int ItemRoundingDiameterTopLeft { get; }

        int ItemRoundingDiameterTopRight { get; }

        int ItemRoundingDiameterBottomLeft { get; }

        int ItemRoundingDiameterBottomRight { get; }

        /// <summary>
        /// Wird Ausgelöst bevor das Item activiert wird.
        /// </summary>
        event EventHandler<NavigationBarCancelEventArgs> BeforeSelect;

        /// <summary>
        /// Wird Ausgelöst nachdem das Item activiert wurde.
        /// </summary>
        event EventHandler<NavigationBarSelectEventArgs> AfterSelect;

        /// <summary>
        /// Größensetter der Navigationbar, interner Gebrauch
        /// </summary>
        void SetImagesSize(int sizeX, int sizeY);
    }
}
