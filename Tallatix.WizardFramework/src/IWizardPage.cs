using System;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Stellt die Funktionalitäten für die Wizardeiten da.
    /// </summary>
    internal interface IWizardPage
    {
        /// <summary>
        /// Gibt den eindeutigen Internal-Name für das Item zurück der als Voraussetzung innerhalb des Assistenten gilt.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Visibility can be set at run time, which is why lookups go by Name and not by visible
        /// position.
        /// </summary>
        bool Visible { get; set; }
        
    }
}
