/*
 * Collects row groups and keeps in maxCount the largest cell count of any row added so far, beside
 * plain bound, stop, scope and comparison settings. AddStyles and AddRanges each wrap their
 * arguments one level and pass them on to AddGroups, so every way of adding content also updates
 * maxCount.
 */
using System.Linq;
using App.Reports;

namespace App.Options
{
	internal sealed class RuleSet
	{
		public RuleSet()
		{
		}

		public System.Collections.Generic.IReadOnlyList<RowSequence> GetGroups()
		{
			return groups;
		}

		private readonly System.Collections.Generic.List<RowSequence> groups=new System.Collections.Generic.List<RowSequence>();

		public void AddStyles(params TextStyle[] e)
		{
			AddRanges(new[]{ new CellSequence(null, e) });
		}

		public void AddRanges(params CellSequence[] e)
		{
			AddGroups(new[]{ new RowSequence(null, e) });
		}

		public void AddGroups(params RowSequence[] e)
		{
			// With no arguments a single empty group is added in place of nothing, so every call
			// grows groups by at least one.
			var e2=e.Length==0 ? new[] { new RowSequence(null, System.Array.Empty<CellSequence>()) } : e;
			groups.AddRange(e2);
			UpdateMaxCount(e2);
		}

		private void UpdateMaxCount(RowSequence[] e)
		{
			// Example: rows holding 2 and 3 cells give m = 3, so maxCount rises from 0 to 3; a
			// later row of 1 cell leaves it at 3, because it only ever grows.
			var m=e.SelectMany(row => row.Rows).Max(sequence => sequence.Cells.Count);
			if (GetMaxCount()<m) SetMaxCount(m);
		}

		public int? GetLowerBound()
		{
			return lowerBound;
		}

		/// <see cref="GetLowerBound"/>
		public void SetLowerBound(int? e)
		{
			lowerBound=e;
		}

		public int? GetUpperBound()
		{
			return upperBound;
		}

		/// <see cref="GetUpperBound"/>
		public void SetUpperBound(int? e)
		{
			upperBound=e;
		}

		public bool GetStopIfTrue()
		{
			return stopIfTrue;
		}

		/// <see cref="GetStopIfTrue"/>
		public void SetStopIfTrue(bool e)
		{
			stopIfTrue=e;
		}

		public bool GetApplyToAll()
		{
			return applyToAll;
		}

		/// <see cref="GetApplyToAll"/>
		public void SetApplyToAll(bool e)
		{
			applyToAll=e;
		}

		public bool GetIsRelative()
		{
			return isRelative;
		}

		/// <see cref="GetIsRelative"/>
		public void SetIsRelative(bool e)
		{
			isRelative=e;
		}

		public Rank GetComparison()
		{
			return comparison;
		}

		/// <see cref="GetComparison"/>
		public void SetComparison(Rank e)
		{
			comparison=e;
		}

		public int GetMaxCount()
		{
			return maxCount;
		}

		/// <see cref="GetMaxCount"/>
		private void SetMaxCount(int e)
		{
			maxCount=e;
		}

		private int? lowerBound;

		private int? upperBound;

		private bool stopIfTrue;

		private bool applyToAll;

		private bool isRelative;

		private Rank comparison = Rank.Primary;

		private int maxCount = 0;
	}
}
