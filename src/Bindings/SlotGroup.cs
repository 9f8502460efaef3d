namespace Bindings
{
	/// <summary>
	/// Slot group chosen by the current Level: 0 primary, 1 secondary, 2 tertiary, 3 extended.
	/// </summary>
	internal enum SlotGroup
	{
		Primary,
		Secondary,
		Tertiary,
		Extended
	}
}
