/*
 * Builds the row-by-row FormatRule layouts for a set of report sheets and exposes them by name
 * through SheetBuilders, whose values are FormatRule objects. Each builder creates a fresh
 * FormatRule and fills its rule set in call order: AddStyles appends a row of TextStyle cells, and
 * AddRanges appends a row whose cells sit under a CellReference key. The blank and summary sheets
 * call SetVisible(true) and set no legend or comparison. The data sheets set a legend, a
 * comparison and a lower bound before their first row, and the score and ranked sheets add
 * relative, upper-bound and stop-if-true settings and generate their rows in a loop. Cells come
 * from TextStyle factory methods and are then decorated by chained StyleExtensions calls, with
 * texts from Messages2 and values bound to FieldId entries through a CodeKind.
 */
using App.Configuration;
using App.Converters;
using App.Options;
using App.Reports.Formatting;
using App.Reports.Grouping;
using App.Reports.Translation;
using Bindings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace App.Reports
{
	internal static partial class ReportLayouts
	{
		/// <summary>
		/// Indexes SheetBuilders with the name directly and does no ContainsKey test of its own.
		/// HasSheet performs that test, so a caller unsure of a name can check it there before
		/// calling this.
		/// </summary>
		public static FormatRule GetSheet(string name)
		{
			return SheetBuilders[name];
		}

		/// <summary>
		/// Returns SheetBuilders itself, typed as a sequence of name and FormatRule pairs. Pairs
		/// come out in whatever order SheetBuilders enumerates them, and no filtering is applied.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, FormatRule>> GetAllSheets()
		{
			return SheetBuilders;
		}

		/// <summary>
		/// Performs the same key test that GetSheet leaves to its caller. It only reports whether
		/// the name is present and builds nothing.
		/// </summary>
		public static bool HasSheet(string name)
		{
			return SheetBuilders.ContainsKey(name);
		}

		/// <summary>
		/// Produces a visible FormatRule with no legend, comparison, bounds or rows. It repeats the
		/// first two steps of BuildSummarySheet2 and stops there.
		/// </summary>
		private static FormatRule CreateBlankSheet()
		{
			FormatRule rule = new FormatRule();
			rule.SetVisible(true);
			return rule;
		}

		/// <summary>
		/// Cover page. It has no legend and never calls SetComparison or SetLowerBound, unlike the
		/// data sheets. Every row holds a single cell, and the rows are laid out in the order of the
		/// AddStyles calls below.
		/// </summary>
		private static FormatRule BuildSummarySheet2()
		{
			FormatRule rule = new FormatRule();
			rule.SetVisible(true);
			// Each call on this sheet passes a one-element array, which is what gives every cover
			// row its single cell.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// The decorations nest from the inside out: CreateWithLayout with the banner
			// alignment, then WithIndent, then bold. The title uses an indent of 200 and the
			// version row below uses 80.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithFontStyle(StyleExtensions.WithIndent(TextStyle.CreateWithLayout(ResourceStrings.ResourceText004, Alignment.TitleBanner), 200), FontStyle.Bold)
			});
			// The version text is AssemblyInfo.FormatVersion applied to ResourceText014, so the
			// row depends on both the resource string and the assembly data at the moment the
			// sheet is built.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithFontStyle(StyleExtensions.WithIndent(TextStyle.CreateWithLayout(AssemblyInfo.FormatVersion(ResourceStrings.ResourceText014), Alignment.VersionBanner), 80), FontStyle.Bold)
			});
			// A WideCount, CountFive, WideCount run sits between the banner rows and the next text
			// row. The same run repeats after that row, so the text row is framed by matching rows
			// on both sides.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateCountFive()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// WithFormat is the outermost step here, applied after the Top layout, the indent of
			// 120 and the bold font. Both texts are read from Messages2 when the sheet is built.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithFormat(StyleExtensions.WithFontStyle(StyleExtensions.WithIndent(TextStyle.CreateWithLayout(Messages2.glj(), Alignment.Top), 120), FontStyle.Bold), Messages2.glk())
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateCountFive()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// The last row uses a numeric Alignment cast rather than a named member. Unlike the
			// banner rows above, it gets no indent and no font style.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWithLayout(AssemblyInfo.Copyright(), (Alignment)1)
			});
			return rule;
		}

		/// <summary>
		/// Detail sheet. Each row is one AddStyles or AddRanges call, with cells running left to right. The
		/// blocks introduced by a wrapped heading each make up one section.
		/// </summary>
		private static FormatRule BuildDetailSheet()
		{
			FormatRule rule = new FormatRule();
			// Every data sheet passes only the first SeriesLegend argument, a Messages2 text, and
			// leaves the other four null. At this step, only the legend text tells the data sheets
			// apart.
			rule.SetLegend(new SeriesLegend(Messages2.gkl(), null, null, null, null));
			// The data sheets all open with this same SetComparison and SetLowerBound pair. The score sheets add
			// SetIsRelative, SetUpperBound and SetStopIfTrue after it.
			rule.GetRules().SetComparison((Rank)1);
			rule.GetRules().SetLowerBound(new int?(0));
			// The first row pairs a label with the Text01 field, shown through CreateDefault and
			// formatted with fvz. The score and ranked sheets use the same format string on their
			// data cells.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkm()),
				StyleExtensions.WithFormat(TextStyle.CreateDefault(FieldId.Text01), Messages2.fvz())
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// Each section opens with a one-cell CreateHeading passed through WithWrapping. The
			// rows that follow pair a CreateGrayBold label on the left with a bound or spanned
			// value on the right.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gkn()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gko()),
				TextStyle.CreateBound(FieldId.Flag02, (CodeKind)3)
			});
			// CreateSpanned takes only a field, and WithTitle supplies its title. gax titles this
			// cell and the Value30 row further down, while the later spanned cells use gau.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkp()),
				StyleExtensions.WithTitle(TextStyle.CreateSpanned((FieldId)3), Messages2.gax())
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// A six-cell header for the grid rows below. The second and third headings are centred
			// and carry their own format strings. The rows beneath also have six cells, so each
			// value lines up under its heading.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateHeading(Messages2.gkq()),
				StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateHeading(Messages2.gkr()), Alignment.Center), Messages2.gks()),
				StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateHeading(Messages2.ә()), Alignment.Center), Messages2.gkt()),
				TextStyle.CreateHeading(Messages2.gba()),
				TextStyle.CreateHeading(Messages2.gku()),
				TextStyle.CreateHeading(Messages2.gkv())
			});
			// Across the grid rows, column three changes its CodeKind from row to row: Code13,
			// then 14, then 15, then 16 in the grouped row. Every other bound column keeps
			// (CodeKind)3. The labels gjs, gjt and gju are reused by the contact sheet's grid.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjs()),
				TextStyle.CreateBound((FieldId)4, (CodeKind)3),
				TextStyle.CreateBound((FieldId)8, CodeKind.Code13),
				TextStyle.CreateBound((FieldId)14, (CodeKind)3),
				TextStyle.CreateBound(FieldId.Flag18, (CodeKind)3),
				TextStyle.CreateBound((FieldId)22, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjt()),
				TextStyle.CreateBound((FieldId)5, (CodeKind)3),
				TextStyle.CreateBound(FieldId.Text09, (CodeKind)14),
				TextStyle.CreateBound((FieldId)15, (CodeKind)3),
				TextStyle.CreateBound(FieldId.Flag19, (CodeKind)3),
				TextStyle.CreateBound(FieldId.Flag23, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gju()),
				TextStyle.CreateBound((FieldId)6, (CodeKind)3),
				TextStyle.CreateBound((FieldId)10, (CodeKind)15),
				TextStyle.CreateBound((FieldId)16, (CodeKind)3),
				TextStyle.CreateBound(FieldId.Flag20, (CodeKind)3),
				TextStyle.CreateBound(FieldId.Flag24, (CodeKind)3)
			});
			// A grouped row keyed on the Flag11 field through a CellReference. Its cells keep
			// the six-column shape of the heading row above. Its last three values are given value
			// type (Alignment)13, which the rows above do not use.
			rule.GetRules().AddRanges(new CellSequence[]
			{
				new CellSequence(new CellReference(FieldId.Flag11, null, null), new TextStyle[]
				{
					TextStyle.CreateGrayBold(Messages2.gkw()),
					TextStyle.CreateBound(FieldId.Flag07, (CodeKind)3),
					TextStyle.CreateBound(FieldId.Flag13, (CodeKind)16),
					StyleExtensions.WithValueType(TextStyle.CreateBound((FieldId)17, (CodeKind)3), (Alignment)13),
					StyleExtensions.WithValueType(TextStyle.CreateBound((FieldId)21, (CodeKind)3), (Alignment)13),
					StyleExtensions.WithValueType(TextStyle.CreateBound(FieldId.Flag25, (CodeKind)3), (Alignment)13)
				})
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gcc()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkx()),
				TextStyle.CreateBound((FieldId)26, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gky()),
				TextStyle.CreateBound((FieldId)27, (CodeKind)3)
			});
			// Flag28 is the only field in this section bound with (CodeKind)17 rather than 3.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkz()),
				TextStyle.CreateBound(FieldId.Flag28, (CodeKind)17)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// The heading and the label of the single row below both use gla, so the same text
			// appears twice in a row.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gla()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gla()),
				TextStyle.CreateBound((FieldId)29, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// gba serves here as a section heading. It is also the fourth grid heading above and
			// the label of the (FieldId)32 row further down.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gba()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.glb()),
				StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Value30), Messages2.gax())
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gbd()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.fjk()),
				TextStyle.CreateBound((FieldId)31, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gba()),
				TextStyle.CreateBound((FieldId)32, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjk()),
				TextStyle.CreateBound((FieldId)33, (CodeKind)3)
			});
			// Value34 is a spanned cell that also gets WithWrapMode with CodeKind.Code19, the wrap
			// mode the score and ranked sheets apply to their named cells. Its title is gau rather
			// than gax.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.glc()),
				StyleExtensions.WithTitle(StyleExtensions.WithWrapMode(TextStyle.CreateSpanned(FieldId.Value34), CodeKind.Code19), Messages2.gau())
			});
			// WithKeyedValue adds DisplayStrings.labelText04 with Alignment.Trailing on top of the
			// titled spanned cell. The same combination of gau title, labelText04 and Trailing
			// recurs in each of the three sections below.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gld()),
				StyleExtensions.WithKeyedValue(StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Value35), Messages2.gau()), DisplayStrings.labelText04, Alignment.Trailing)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// Three sections follow with the same three-row shape and the same labels gdx, glf and
			// glg. Each holds a field bound with CodeKind.Code18, a keyed spanned value, and a
			// field bound with (CodeKind)3. Only the heading and the fields change: Mode36,
			// Value37, 38; then 39, 40, 41; then Mode42, 43, Flag44.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gle()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gdx()),
				TextStyle.CreateBound(FieldId.Mode36, CodeKind.Code18)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.glf()),
				StyleExtensions.WithKeyedValue(StyleExtensions.WithTitle(TextStyle.CreateSpanned(FieldId.Value37), Messages2.gau()), DisplayStrings.labelText04, Alignment.Trailing)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.glg()),
				TextStyle.CreateBound((FieldId)38, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.glh()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gdx()),
				TextStyle.CreateBound((FieldId)39, CodeKind.Code18)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.glf()),
				StyleExtensions.WithKeyedValue(StyleExtensions.WithTitle(TextStyle.CreateSpanned((FieldId)40), Messages2.gau()), DisplayStrings.labelText04, Alignment.Trailing)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.glg()),
				TextStyle.CreateBound((FieldId)41, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gli()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gdx()),
				TextStyle.CreateBound(FieldId.Mode42, CodeKind.Code18)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.glf()),
				StyleExtensions.WithKeyedValue(StyleExtensions.WithTitle(TextStyle.CreateSpanned((FieldId)43), Messages2.gau()), DisplayStrings.labelText04, Alignment.Trailing)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.glg()),
				TextStyle.CreateBound(FieldId.Flag44, (CodeKind)3)
			});
			return rule;
		}

		/// <summary>
		/// Index sheet: four opening label rows, then sections under wrapped headings. One of those
		/// sections is filled by a loop over the Constants2.ColumnSet category range.
		/// </summary>
		private static FormatRule BuildIndexSheet()
		{
			FormatRule rule = new FormatRule();
			rule.SetLegend(new SeriesLegend(Messages2.gjv(), null, null, null, null));
			rule.GetRules().SetComparison((Rank)1);
			rule.GetRules().SetLowerBound(new int?(0));
			// Unlike the other data sheets' first rows, this label cell gets a format string of
			// its own (gco), and its value binds with (CodeKind)27.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithFormat(TextStyle.CreateGrayBold(Messages2.gjw()), Messages2.gco()),
				TextStyle.CreateBound((FieldId)45, (CodeKind)27)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjx()),
				TextStyle.CreateBound((FieldId)46, (CodeKind)3)
			});
			// This value comes from CreateStatus, which takes only a field and no CodeKind.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjy()),
				TextStyle.CreateStatus((FieldId)47)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gbd()),
				TextStyle.CreateBound(FieldId.Flag48, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gjz()))
			});
			// Code28 and Code29 appear nowhere else in these sheets.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.ggn()),
				TextStyle.CreateBound(FieldId.Band49, CodeKind.Code28)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gka()),
				TextStyle.CreateBound((FieldId)50, CodeKind.Code29)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.ggv()))
			});
			// The first three rows of this section share (CodeKind)30, and the fourth switches to
			// Code31.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkb()),
				TextStyle.CreateBound((FieldId)51, (CodeKind)30)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkc()),
				TextStyle.CreateBound((FieldId)52, (CodeKind)30)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkd()),
				TextStyle.CreateBound((FieldId)53, (CodeKind)30)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gke()),
				TextStyle.CreateBound(FieldId.Index54, CodeKind.Code31)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gkf()))
			});
			// (CodeKind)24 and 25 are used only in this section.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gca()),
				TextStyle.CreateBound((FieldId)55, (CodeKind)24)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gcc()),
				TextStyle.CreateBound(FieldId.Phase56, (CodeKind)25)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gkg()))
			});
			// Within this section the kinds run 3, 32, 33 and 3.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gak()),
				TextStyle.CreateBound(FieldId.Flag57, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkh()),
				TextStyle.CreateBound((FieldId)58, (CodeKind)32)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gki()),
				TextStyle.CreateBound(FieldId.Stage59, (CodeKind)33)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gdx()),
				TextStyle.CreateBound((FieldId)60, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// The rows under this heading come from the loop below rather than fixed calls, so
			// their number depends on the ColumnSet constants.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gkj()))
			});
			// The upper bound is exclusive. If CategoryCount is not above FirstShownCategory, no numbered
			// rows are added and the heading stands alone.
			for (uint num = Constants2.ColumnSet.FirstShownCategory; num < Constants2.ColumnSet.CategoryCount; num += 1u)
			{
				// The label counts from 1 however the range starts: when num equals FirstShownCategory,
				// num - (FirstShownCategory - 1) gives 1, and the next pass gives 2. The display order
				// takes num itself, not the label number. FormattableString.Invariant keeps the
				// number's formatting independent of the current culture.
				rule.GetRules().AddStyles(new TextStyle[]
				{
					TextStyle.CreateGrayBold(FormattableString.Invariant(FormattableStringFactory.Create(Messages2.ª(), new object[]
					{
						num - (Constants2.ColumnSet.FirstShownCategory - 1u)
					}))),
					StyleExtensions.WithDisplayOrder(TextStyle.CreateBound(FieldId.Categories, CodeKind.Code34), num)
				});
			}
			// Whatever the loop produced, the sheet continues with this fixed separator and the
			// final section.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// The heading and the single label row below it both use gkk.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gkk()))
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gkk()),
				TextStyle.CreateBound((FieldId)62, (CodeKind)35)
			});
			return rule;
		}

		/// <summary>
		/// Contact sheet: six label and value rows with one grouped row among them, then a
		/// three-column grid of three rows.
		/// </summary>
		private static FormatRule BuildContactSheet()
		{
			FormatRule rule = new FormatRule();
			rule.SetLegend(new SeriesLegend(Messages2.gjh(), null, null, null, null));
			rule.GetRules().SetComparison((Rank)1);
			rule.GetRules().SetLowerBound(new int?(0));
			// The rows around the grouped row bind, in order, with (CodeKind)20, 3, 21, 22, 23 and
			// 3.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gji()),
				TextStyle.CreateBound(FieldId.DeviceNumber0, (CodeKind)20)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjj()),
				TextStyle.CreateBound(FieldId.DeviceFlag1, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjk()),
				TextStyle.CreateBound((FieldId)67, (CodeKind)21)
			});
			// A grouped row keyed on DeviceFlag4. It sits between ordinary rows, so the rows before
			// and after it keep their positions.
			rule.GetRules().AddRanges(new CellSequence[]
			{
				new CellSequence(new CellReference(FieldId.DeviceFlag4, null, null), new TextStyle[]
				{
					TextStyle.CreateGrayBold(Messages2.gjl()),
					TextStyle.CreateBound((FieldId)68, (CodeKind)22)
				})
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjm()),
				TextStyle.CreateBound(FieldId.DeviceFlag5, (CodeKind)23)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjn()),
				TextStyle.CreateBound((FieldId)71, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			// A three-cell header for the grid rows below. The third heading uses gjr as both its
			// text and its format string, while the second uses two different strings, gjp and
			// gjq.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateHeading(Messages2.gjo()),
				StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateHeading(Messages2.gjp()), Alignment.Center), Messages2.gjq()),
				StyleExtensions.WithFormat(StyleExtensions.WithBorderStyle(TextStyle.CreateHeading(Messages2.gjr()), Alignment.Center), Messages2.gjr())
			});
			// Column two of each grid row binds with (CodeKind)26 and column three with
			// (CodeKind)3. The row labels match the first three grid rows of the detail sheet.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjs()),
				TextStyle.CreateBound((FieldId)72, (CodeKind)26),
				TextStyle.CreateBound((FieldId)75, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjt()),
				TextStyle.CreateBound((FieldId)73, (CodeKind)26),
				TextStyle.CreateBound(FieldId.DeviceFlag11, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gju()),
				TextStyle.CreateBound(FieldId.DeviceNumber9, (CodeKind)26),
				TextStyle.CreateBound((FieldId)77, (CodeKind)3)
			});
			return rule;
		}

		/// <summary>
		/// Checklist sheet: three label rows and four sections under wrapped headings, with every
		/// row holding two cells.
		/// </summary>
		private static FormatRule BuildChecklistSheet()
		{
			FormatRule rule = new FormatRule();
			rule.SetLegend(new SeriesLegend(Messages2.gir(), null, null, null, null));
			rule.GetRules().SetComparison((Rank)1);
			rule.GetRules().SetLowerBound(new int?(0));
			// The opening rows bind with three different kinds: (CodeKind)3, Code39 and Code7.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gis()),
				TextStyle.CreateBound((FieldId)79, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.git()),
				TextStyle.CreateBound((FieldId)80, CodeKind.Code39)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.giu()),
				TextStyle.CreateBound((FieldId)81, CodeKind.Code7)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.giv()))
			});
			// In this section each field has its own CodeKind: 42, 43, 44 and Code45, in that
			// order.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.giw()),
				TextStyle.CreateBound((FieldId)82, (CodeKind)42)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gix()),
				TextStyle.CreateBound(FieldId.GroupTwoValue, (CodeKind)43)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.giy()),
				TextStyle.CreateBound(FieldId.GroupThreeValue, (CodeKind)44)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.giz()),
				TextStyle.CreateBound((FieldId)85, CodeKind.Code45)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gja()))
			});
			// Both rows of this section share (CodeKind)41.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjb()),
				TextStyle.CreateBound((FieldId)86, (CodeKind)41)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjc()),
				TextStyle.CreateBound((FieldId)87, (CodeKind)41)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateWideCount()
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithWrapping(TextStyle.CreateHeading(Messages2.gjd()))
			});
			// The closing section holds five label and value rows, all bound with (CodeKind)3.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gje()),
				TextStyle.CreateBound((FieldId)88, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjf()),
				TextStyle.CreateBound((FieldId)89, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.fwa()),
				TextStyle.CreateBound((FieldId)90, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.ggs()),
				TextStyle.CreateBound((FieldId)91, (CodeKind)3)
			});
			rule.GetRules().AddStyles(new TextStyle[]
			{
				TextStyle.CreateGrayBold(Messages2.gjg()),
				TextStyle.CreateBound((FieldId)92, (CodeKind)3)
			});
			return rule;
		}

		/// <summary>
		/// Score sheet: one header row of three coloured cells, followed by ScoreSheetRows
		/// generated rows that each carry their index as display order.
		/// </summary>
		private static FormatRule BuildScoreSheet()
		{
			FormatRule rule = new FormatRule();
			rule.SetLegend(new SeriesLegend(Messages2.giq(), null, null, null, null));
			rule.GetRules().SetComparison((Rank)1);
			// These settings come on top of the SetComparison and SetLowerBound pair used by every data sheet.
			// BuildRankedSheet applies the same set in the same order.
			rule.GetRules().SetIsRelative(true);
			rule.GetRules().SetLowerBound(new int?(0));
			// Both bounds are set to 0, which is also the value the data sheets give their lower
			// bound on its own.
			rule.GetRules().SetUpperBound(new int?(0));
			rule.GetRules().SetStopIfTrue(true);
			// The header has one cell per column of the generated rows. The first is olive and
			// uses ghi as both text and format, and the other two are gray with separate format
			// strings.
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghi()), Alignment.Center), Color.Olive), Messages2.ghi()),
				StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghv()), Alignment.Center), Color.Gray), Messages2.gio()),
				StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.gbz()), Alignment.Center), Color.Gray), Messages2.gip())
			});
			// Generates ScoreSheetRows rows, with num running from 0 up to ScoreSheetRows minus
			// one. If the constant is 0, only the header row remains.
			for (uint num = 0u; num < Constants2.ColumnSet.ScoreSheetRows; num += 1u)
			{
				// The number cell receives num + 1, so num 0 is labelled with 1 and num 4 with 5,
				// while both data cells take num itself as display order. The click handler on the
				// third cell is built for (FieldId)93, the second cell's field, at the same num,
				// and tests it with HasNullValue.
				rule.GetRules().AddStyles(new TextStyle[]
				{
					StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(FormattableString.Invariant(FormattableStringFactory.Create(Messages2.ª(), new object[]
					{
						num + 1u
					}))), Alignment.Center), Color.Olive),
					StyleExtensions.WithFormat(StyleExtensions.WithWrapMode(StyleExtensions.WithDisplayOrder(TextStyle.CreateNamedFive((FieldId)93, Messages2.ghc()), num), CodeKind.Code19), Messages2.fvz()),
					StyleExtensions.WithClickHandler(StyleExtensions.WithFormat(StyleExtensions.WithDisplayOrder(TextStyle.CreateDefault((FieldId)94), num), Messages2.fvz()), RowEventBinder.CreateRowHandler((FieldId)93, num, EmptyValuePredicates.Instance.HasNullValue))
				});
			}
			return rule;
		}

		/// <summary>
		/// Built the same way as BuildScoreSheet, step for step. It differs only in the legend text
		/// gin, the row count RankedSheetRows, the field pair 95 and 96, and the IsValueNull
		/// predicate given to the row handler in place of HasNullValue.
		/// </summary>
		private static FormatRule BuildRankedSheet()
		{
			FormatRule rule = new FormatRule();
			rule.SetLegend(new SeriesLegend(Messages2.gin(), null, null, null, null));
			rule.GetRules().SetComparison((Rank)1);
			rule.GetRules().SetIsRelative(true);
			rule.GetRules().SetLowerBound(new int?(0));
			rule.GetRules().SetUpperBound(new int?(0));
			rule.GetRules().SetStopIfTrue(true);
			rule.GetRules().AddStyles(new TextStyle[]
			{
				StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghi()), Alignment.Center), Color.Olive), Messages2.ghi()),
				StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.ghv()), Alignment.Center), Color.Gray), Messages2.gio()),
				StyleExtensions.WithFormat(StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(Messages2.gbz()), Alignment.Center), Color.Gray), Messages2.gip())
			});
			// num again runs from 0 to RankedSheetRows minus one, and the labels run from 1
			// upward.
			for (uint num = 0u; num < Constants2.ColumnSet.RankedSheetRows; num += 1u)
			{
				// As in the score sheet, the handler refers to the second cell's field, here
				// (FieldId)95, at the same num. The handler and that cell therefore point at the
				// same field and index in every row.
				rule.GetRules().AddStyles(new TextStyle[]
				{
					StyleExtensions.WithBackColor(StyleExtensions.WithBorderStyle(TextStyle.CreateMutedBold(FormattableString.Invariant(FormattableStringFactory.Create(Messages2.ª(), new object[]
					{
						num + 1u
					}))), Alignment.Center), Color.Olive),
					StyleExtensions.WithFormat(StyleExtensions.WithWrapMode(StyleExtensions.WithDisplayOrder(TextStyle.CreateNamedFive((FieldId)95, Messages2.ghc()), num), CodeKind.Code19), Messages2.fvz()),
					StyleExtensions.WithClickHandler(StyleExtensions.WithFormat(StyleExtensions.WithDisplayOrder(TextStyle.CreateDefault((FieldId)96), num), Messages2.fvz()), RowEventBinder.CreateRowHandler((FieldId)95, num, EmptyValuePredicates.Instance.IsValueNull))
				});
			}
			return rule;
		}
	}
}
