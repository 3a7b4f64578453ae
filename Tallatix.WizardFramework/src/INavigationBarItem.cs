using System.Drawing;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Interface für die Items in NavigationBar oder in die Agenda.
    /// </summary>
    public interface INavigationBarItem
    {
        /// <summary>
        /// Ist das Item aktiv.
        /// </summary>
        bool Active { get; }

        /// <summary>
        /// Ist das Item gehighligt.
        /// </summary>
        bool Highlighted { get;}

        /// <summary>
        /// Status des Items:
        /// 
        /// Status liefert der Rückgabetype NavigationBarItemState :
        ///         Unvisited, 
        ///         Visited, 
        ///         Active, 
        ///         Invalid, 
        ///         Note
        /// wobei:
        /// 
        ///      Visited wird gesetzt wenn Visited = true.
        ///      Active wird gesetzt wenn das Item aktiv ist.
        ///      Invalid wird gesetzt wenn Invalid = true.
        ///      Note wird gesetzt wenn Note = true.
        ///      Anderenfalls bleibt der Status auf Unvisited.
        /// </summary>
        StatesOfItems State { get; }


        /// <summary>
        /// Ist das Item verfügbar.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Ist das Item besucht wurden.
        /// </summary>
        bool Visited { get; set; }

        /// <summary>
        /// Ist das Item mit einer Note markiert.
        /// </summary>
        bool Note { get; set; }

        /// <summary>
        /// Ist der Inhalt im Item ungültig.
        /// </summary>
        bool Invalid { get; set; }

        
        /// <summary>
        /// Ist das ückgegebene Bild.
        /// </summary>
        Image ImageItem { get; set; }

        /// <summary>
        /// Ist der anzeigene Text.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Hidden items stay in the collection but are left out of the accessible children and
        /// their positions.
        /// </summary>
        bool Visible { get; set; }
    }

}
