namespace App.Configuration
{
	/// <summary>
	/// What triggers a cell's commands: a value change, one of the keys SheetPresenter.ToKey maps, or the start of an edit.
	/// </summary>
	internal enum ChoiceKind
	{
		None,
		Convert,
		Enter,
		Space,
		BackSpace,
		Right,
		Left,
		Option7,
		Option1 = Convert,
		Option2 = Enter,
		Option3 = Space,
		Option4 = BackSpace,
		Option5 = Right,
		Option6 = Left
	}
}
