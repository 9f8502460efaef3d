/*
 * Holds legend text and two colours that are fixed at construction, plus left and right cell
 * markers that stay settable. The constructor replaces every omitted argument with a default.
 */
using App.Reports.Grouping;

namespace App.Options
{
	internal sealed class SeriesLegend
	{
		/// <param name="extraBackgroundColor"><see langword="null"/> for the default.</param>
		/// <param name="foreColor"><see langword="null"/> for default.</param>
		public SeriesLegend(string extraNonEmptyText=null, System.Drawing.Color? extraBackgroundColor=null,
			System.Drawing.Color? foreColor=null, CellReference leftMarker=null, CellReference rightMarker=null)
		{
			// Example: new SeriesLegend() gives an empty name, Yellow as first colour, Navy as
			// second colour and null markers.
			name=extraNonEmptyText ?? "";
			firstColor=extraBackgroundColor ?? System.Drawing.Color.Yellow;
			// extraBackgroundColor is stored as the first colour and foreColor as the second.
			secondColor=foreColor ?? System.Drawing.Color.Navy;
			// Markers go through the setters, so a value given at construction is stored the same
			// way as a later change.
			SetLeftMarker(leftMarker);
			SetRightMarker(rightMarker);
		}

		/// <returns>Empty if this has no extra text.</returns>
		public string GetName()
		{
			return name;
		}

		public CellReference GetLeftMarker()
		{
			return leftMarker;
		}

		/// <see cref="GetLeftMarker"/>
		public void SetLeftMarker(CellReference e)
		{
			leftMarker=e;
		}

		public System.Drawing.Color GetFirstColor()
		{
			return firstColor;
		}

		public CellReference GetRightMarker()
		{
			return rightMarker;
		}

		/// <see cref="GetRightMarker"/>
		public void SetRightMarker(CellReference e)
		{
			rightMarker=e;
		}

		public System.Drawing.Color GetSecondColor()
		{
			return secondColor;
		}

		private readonly string name;
		private CellReference leftMarker;
		private readonly System.Drawing.Color firstColor;
		private CellReference rightMarker;
		private readonly System.Drawing.Color secondColor;
	}
}
