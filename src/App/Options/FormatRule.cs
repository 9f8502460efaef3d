/*
 * Bundles one rule's display settings: an optional legend, a visibility flag that starts false,
 * and a cell reference used as formatter. It also owns one RuleSet, created with the rule and
 * never replaced.
 */
using App.Reports.Grouping;

namespace App.Options
{
	internal sealed class FormatRule
	{
		public SeriesLegend GetLegend()
		{
			return legend;
		}

		public void SetLegend(SeriesLegend e)
		{
			legend=e;
		}

		/// <returns>Whether <see cref="GetLegend"/> is not <see langword="null"/>.</returns>
		public bool HasLegend()
		{
			return GetLegend()!=null;
		}

		public RuleSet GetRules()
		{
			return rules;
		}

		public bool GetVisible()
		{
			return visible;
		}

		/// <see cref="GetVisible"/>
		public void SetVisible(bool e)
		{
			visible=e;
		}

		public CellReference GetFormatter()
		{
			return formatter;
		}

		/// <see cref="GetFormatter"/>
		public void SetFormatter(CellReference e)
		{
			formatter=e;
		}

		private SeriesLegend legend;

		private bool visible;

		private CellReference formatter;

		/// <summary>
		/// There is no setter, so callers edit conditions on this same instance through GetRules.
		/// </summary>
		private readonly RuleSet rules=new RuleSet();
	}
}
