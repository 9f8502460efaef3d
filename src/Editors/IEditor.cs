using System.Runtime.CompilerServices;
using App.Reports.Grouping;

namespace Editors
{
	/// <summary>
	/// Values are implicit from 0, so default(EditMode) is Insert, and reordering members changes
	/// the stored numbers.
	/// </summary>
	internal enum EditMode
	{
		Insert,
		Overwrite,
		Select,
		// PageStateSynchronizer's modes and the tree's overlay keys: B shows ResourceIcon01, the
		// icon of the grid's cells that show a warning, and Full is the mode of a matching rule.
		None = Insert,
		Partial = Overwrite,
		A = Overwrite,
		Full = Select,
		B = Select
	}

	internal interface IEditor
	{
		[SpecialName]
		string Text();

		[SpecialName]
		string Status();

		[SpecialName]
		void SetStatus(string status);

		[SpecialName]
		CellReference Cursor();

		[SpecialName]
		bool IsDirty();

		[SpecialName]
		void SetDirty(bool dirty);

		[SpecialName]
		bool IsEnabled();

		[SpecialName]
		void SetEnabled(bool enabled);

		[SpecialName]
		EditMode Mode();

		[SpecialName]
		void SetMode(EditMode mode);

		/// <summary>
		/// Overwrite is exposed both as an EditMode value and as this separate flag.
		/// </summary>
		[SpecialName]
		bool IsOverwrite();

		[SpecialName]
		void SetOverwrite(bool overwrite);
	}
}
