namespace Tallatix.WizardFramework
{
	using System;

	/// <summary>
	/// ItemState is a flag enumeration for a different states of a NavigationButton.
	/// It may be combined.
	/// </summary>
	[System.Flags]
	public enum StatesOfItems
	{
		/// <summary>
		/// Zero means no state flags set; test it with equality, not HasFlag.
		/// </summary>
		None = 0,
		/// <summary>
		/// Each value is a distinct power of two, so flags combine with bitwise OR.
		/// </summary>
		ActiveItem = 1,
		VisitedItem = 2,
		EnabledItem = 4,
		Highlighted = 8,
		VisibleItem = 16
	}
}
