namespace Tallatix.WizardFramework
{
	/// <summary>
	/// Event-Handler for NavigationBarSelect Events.
	/// </summary>
	public delegate void NavigationBarSelectEventHandler(object sender, NavigationBarSelectEventArgs e);

}
