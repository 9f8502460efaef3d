using System.Collections.Generic;
using System.Drawing;
using App.Reports.Grouping;

namespace App.Configuration
{
	/// <summary>
	/// One grid cell as the node updater, the item finder and the edit controller see it.
	/// GridCellAdapter is the one implementation.
	/// </summary>
	internal interface IGridCell
	{
		CellReference Reference();

		Point Position();

		bool IsVisible();

		bool IsSelectable();

		void SetValue(object value);

		void SetSelected(bool selected);

		void SetEditing(bool editing);

		void SetFrozen(bool frozen);

		void SetErrorText(string text);

		void SetDirty(bool dirty);

		FieldId[] GetCellSegments();

		void SetSegments(IEnumerable<FieldId> segments);

		object[] GetValues();

		void SetItems(IEnumerable<object> items);
	}
}
