using System.Collections.Generic;
using App.Reports.Grouping;

namespace App.Configuration
{
	/// <summary>
	/// A group of rows shown or hidden together under one context. RowGroup is the one
	/// implementation.
	/// </summary>
	internal interface ISelectionHost
	{
		CellReference Context { get; }

		IReadOnlyList<IColumnSource> Children { get; }

		bool Visible { get; set; }
	}
}
