using System;
using System.Drawing;
using App.Configuration;
using App.Grid;
using App.Options;
using App.Reports.Grouping;
using Bindings;

namespace App.Reports
{
	internal static partial class ReportLayouts
	{
		/// <summary>
		/// Report sheet of the SettingValue30 group. Like its neighbours it takes its tree label as
		/// a yellow and dark red legend, and its tree node is enabled by Setting1025, the first of
		/// the item flags whose second, Field1026, enables the title and detail sheets. It has no
		/// rows.
		/// </summary>
		private static FormatRule BuildReport()
		{
			FormatRule rule = new FormatRule();
			rule.SetLegend(new SeriesLegend(Messages2.fwd(), Color.Yellow, Color.DarkRed, null, null));
			rule.SetFormatter(new CellReference(FieldId.Setting1025, null, null));
			return rule;
		}

		/// <summary>
		/// Row-click predicates for the table sheets. They test the row's key cell, and the click
		/// moves to that cell only while it holds no value. EmptyTextFilter and EmptyTextFilterAlt
		/// keep the delegates that CreateColoredGrid builds on its first pass.
		/// </summary>
		internal sealed class EmptyValuePredicates
		{
			public static readonly EmptyValuePredicates Instance = new EmptyValuePredicates();

			public static Predicate<DecoratedTextCell> EmptyTextFilter;

			public static Predicate<DecoratedTextCell> EmptyTextFilterAlt;

			internal bool HasNullValue(DecoratedTextCell cell)
			{
				return cell.Value == null;
			}

			internal bool IsValueNull(DecoratedTextCell cell)
			{
				return cell.Value == null;
			}

			internal bool HasEmptyText(DecoratedTextCell cell)
			{
				return string.IsNullOrEmpty(cell.Value as string);
			}

			internal bool IsEmptyText(DecoratedTextCell cell)
			{
				return string.IsNullOrEmpty(cell.Value as string);
			}
		}
	}
}
