namespace App.Configuration
{
	/// <summary>
	/// Kind of grid cell a TextStyle builds; the CellFactory switch creates one cell type per kind, other kinds get a default cell.
	/// </summary>
	internal enum SelectionState
	{
		Empty,
		Label,
		Second,
		List,
		Masked,
		Overwrite,
		Decimal,
		Signed,
		NoSpace,
		ResetTextOverridesMessage,
		LabelMessage = Label,
		MessageEndMessage = List,
		CommandMessage = Masked,
		CommandProgressMessage = Overwrite,
		NoticeMessage = Decimal,
		PendingNoticeMessage = Signed,
		Err5WarnInfoMessage = NoSpace
	}
}
