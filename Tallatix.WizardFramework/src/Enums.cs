namespace Tallatix.WizardFramework
{
    #region Enumerations used in Wizard

    /// <summary>
    /// Enumerates the possible buttons for the wizard.
    /// </summary>
    public enum Buttons
    {
        Help,
        Back,
        Next,
        Save,
        Abort
    }

    /// <summary>
    /// Enumerates the mode for the wizard.
    /// </summary>
    public enum Mode
    {
        OptionMode,
        WizardMode,
        OptionModeWithoutBackNext,
        WizardModeWithAction
    }

    /// <summary>
    /// The explicit values 0 to 4 let the states be used as numbers; changing them alters every
    /// place that does so.
    /// </summary>
    internal enum DrawingState
    {
        Active = 0,
        ActiveHighlighted = 1,
        Enabled = 2,
        EnabledHighlighted = 3,
        Disabled = 4
    }

    
    #endregion
}
