namespace Tallatix.WizardFramework
{
	/// <summary>
	/// Event-Handler for NavigationBarCancel Events.
	/// </summary>
	public delegate void NavigationBarCancelEventHandler(object sender, NavigationBarCancelEventArgs e);

}
