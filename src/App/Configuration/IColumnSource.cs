/*
 * Describes a column source with a cell handle, an enabled flag that can be read and set, and a
 * read-only list of its grid cells.
 */
using System.Collections.Generic;
using App.Reports.Grouping;
using System.Runtime.CompilerServices;

namespace App.Configuration
{
	internal interface IColumnSource
	{
		[SpecialName]
		CellReference Handle();

		[SpecialName]
		bool IsEnabled();

		[SpecialName]
		void SetEnabled(bool enabled);

		[SpecialName]
		IReadOnlyList<IGridCell> Columns();
	}
}
