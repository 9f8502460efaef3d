/*
 * Builds a new FormatRule that describes a fixed table: a legend, four scalar rule settings, one
 * header array of nine headings, and fifty-seven row arrays of nine cell styles each. Every row
 * array has the same shape. It starts with a gray bold, left-aligned label taken from Messages2.
 * Eight cells follow, bound to FieldId ColumnNRowMM for that row: Code3 on columns 1, 2 and 8,
 * Code51 on column 3, Code47 on column 4, spanned cells on columns 5 and 6, and Code52 on column
 * 7. Some rows also tag their value cells with Alignment.Highlighted. The method keeps no state
 * and builds its result in one straight pass.
 */
using App.Configuration;
using App.Converters;
using App.Options;
using App.Reports.Formatting;
using Bindings;

namespace App.Reports
{
	internal static partial class ReportLayouts
	{
		/// <summary>
		/// Takes no input and has no branches, so its result depends only on what Messages2,
		/// TextStyle and FormatRule return. Every setting goes through a fresh cfg.GetRules() call
		/// rather than a cached reference. The code therefore relies on GetRules() handing back the
		/// same rules object each time; otherwise the settings and style arrays would not
		/// accumulate in one place.
		/// </summary>
		private static FormatRule CreateDefaultStyle()
		{
			// A new instance is created on each call, so a caller that edits the returned rule
			// does not change what later calls to this method produce.
			FormatRule cfg = new FormatRule();
			// Only the first of the legend's five arguments is filled, with a Messages2 text; the
			// other four are passed as null. Any change that needs those slots must supply them
			// explicitly here.
			cfg.SetLegend(new SeriesLegend(Messages2.gdu(), null, null, null, null));
			// The comparison is set to Rank.Primary before any style array is added. Nothing in
			// this method reads it back, so its whole effect lies in how FormatRule uses it later.
			cfg.GetRules().SetComparison(Rank.Primary);
			// StopIfTrue is switched on with a literal true. It goes to the same rules object that
			// later receives all fifty-eight style arrays.
			cfg.GetRules().SetStopIfTrue(true);
			// The upper bound is set first and the lower bound right after, both to the literal 0,
			// so the pair is equal. Changing one without the other makes the two bounds differ.
			cfg.GetRules().SetUpperBound(0);
			// This sets the second half of the pair, matching the upper bound. It completes the
			// scalar settings before the first AddStyles call.
			cfg.GetRules().SetLowerBound(0);
			// The header array has nine entries, one for the label column and one for each of the
			// eight value columns, matching the width of every row array below. The first heading
			// carries only its text. The other eight are centered and each given a format text
			// from Messages2 through WithFormat.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateHeading(Messages2.gdv()),
				TextStyle.CreateHeading(Messages2.gcc()).WithBorderStyle(Alignment.Center).WithFormat(Messages2.gds()),
				TextStyle.CreateHeading(Messages2.gca()).WithBorderStyle(Alignment.Center).WithFormat(Messages2.gdt()),
				TextStyle.CreateHeading(Messages2.gdw()).WithBorderStyle(Alignment.Center).WithFormat(Messages2.gdw()),
				TextStyle.CreateHeading(Messages2.gdx()).WithBorderStyle(Alignment.Center).WithFormat(Messages2.gdy()),
				TextStyle.CreateHeading(Messages2.gdz()).WithBorderStyle(Alignment.Center).WithFormat(Messages2.gea()),
				TextStyle.CreateHeading(Messages2.geb()).WithBorderStyle(Alignment.Center).WithFormat(Messages2.gec()),
				TextStyle.CreateHeading(Messages2.ged()).WithBorderStyle(Alignment.Center).WithFormat(Messages2.ged()),
				TextStyle.CreateHeading(Messages2.gee()).WithBorderStyle(Alignment.Center).WithFormat(Messages2.gee())
			});
			// Row 01 opens the data rows and sets the template that the next fifty-six arrays
			// copy: label first, then Column1Row01 through Column8Row01 in column order. No cell
			// here carries Highlighted. After this call the arrays passed to AddStyles hold 9 + 9
			// = 18 styles.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gef()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row01, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row01, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row01, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row01, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row01),
				TextStyle.CreateSpanned(FieldId.Column6Row01),
				TextStyle.CreateBound(FieldId.Column7Row01, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row01, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 02 differs from row 01 only in its label method and the Row02 suffix on all
			// eight FieldId values. Keeping every cell in a block on the same row number is what
			// ties the block to one row of bound data. Running total: 27 styles.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.geg()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row02, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row02, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row02, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row02, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row02),
				TextStyle.CreateSpanned(FieldId.Column6Row02),
				TextStyle.CreateBound(FieldId.Column7Row02, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row02, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 03 is the first highlighted row. Columns 3 to 8 get
			// WithValueType(Alignment.Highlighted), added after the border style where one is set,
			// while the label and columns 1 and 2 stay untagged. That is six tagged cells out of
			// nine, and the running total reaches 36.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.geh()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row03, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row03, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row03, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row03, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row03).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row03).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row03, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row03, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 04 returns to the plain form with no Highlighted tag, so tagging alternates
			// here: row 03 tagged, row 04 plain, row 05 tagged. Total after this call: 45 styles.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gei()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row04, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row04, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row04, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row04, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row04),
				TextStyle.CreateSpanned(FieldId.Column6Row04),
				TextStyle.CreateBound(FieldId.Column7Row04, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row04, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 05 tags columns 3 to 8 again and starts a run of tagged rows that lasts through
			// row 10. Six more tagged cells bring the tagged count to 12, and total styles reach
			// 54.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gej()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row05, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row05, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row05, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row05, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row05).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row05).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row05, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row05, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 06 repeats row 05: Code51 on column 3, Code47 on column 4 with no border style,
			// spanned columns 5 and 6, and each of those six cells ends with the Highlighted value
			// type. Tagged cells: 18; total: 63.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gek()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row06, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row06, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row06, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row06, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row06).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row06).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row06, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row06, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 07 keeps the same tagged layout. On each tagged cell the chain runs creation,
			// then WithBorderStyle where present, then WithValueType; a new tagged cell should
			// follow that order to match its neighbours. Tagged: 24; total: 72.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gel()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row07, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row07, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row07, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row07, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row07).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row07).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row07, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row07, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 08 continues the run. Its label comes from Messages2.gem(), and all eight of its
			// fields carry the Row08 suffix. The tagged count reaches 30 and total styles 81.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gem()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row08, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row08, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row08, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row08, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row08).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row08).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row08, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row08, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 09 is still tagged on columns 3 to 8. With nine styles per array, this block
			// supplies styles 82 to 90 of the running sequence, and the tagged count becomes 36.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gen()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row09, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row09, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row09, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row09, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row09).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row09).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row09, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row09, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 10 ends the first tagged run. Columns 3, 5, 6, 7 and 8 carry Highlighted, while
			// column 4 is a plain Code47 cell, so this row adds five tagged cells rather than six.
			// Tagged: 41; total: 99.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.geo()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row10, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row10, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row10, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row10, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row10).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row10).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row10, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row10, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 11 is plain and separates the first tagged run from the next group of tagged
			// rows. Total 108 styles; the tagged count stays at 41.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gep()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row11, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row11, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row11, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row11, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row11),
				TextStyle.CreateSpanned(FieldId.Column6Row11),
				TextStyle.CreateBound(FieldId.Column7Row11, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row11, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 12 tags columns 3 to 8 again and opens a run of three tagged rows: 12, 13 and
			// 14. Tagged: 47; total: 117.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.geq()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row12, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row12, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row12, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row12, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row12).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row12).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row12, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row12, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 13 is the second row of that run and has the same six tagged cells. Its column 4
			// cell uses Code47 with no border style, like every column 4 cell in this method.
			// Tagged: 53; total: 126.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ger()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row13, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row13, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row13, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row13, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row13).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row13).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row13, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row13, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 14 closes the run of three. After it, tagged cells number 59 and total styles
			// 135.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ges()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row14, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row14, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row14, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row14, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row14).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row14).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row14, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row14, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 15 begins three plain rows (15, 16 and 17), identical in shape to row 01 apart
			// from the label and the field suffix. Total: 144.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.geu()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row15, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row15, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row15, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row15, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row15),
				TextStyle.CreateSpanned(FieldId.Column6Row15),
				TextStyle.CreateBound(FieldId.Column7Row15, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row15, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 16 is plain. Columns 1, 2 and 8 use Code3, column 3 uses Code51 and column 7
			// uses Code52, and all five of these are right aligned. Total: 153.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gev()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row16, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row16, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row16, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row16, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row16),
				TextStyle.CreateSpanned(FieldId.Column6Row16),
				TextStyle.CreateBound(FieldId.Column7Row16, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row16, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 17 is the last plain row before the final tagged run. Total: 162.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gew()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row17, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row17, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row17, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row17, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row17),
				TextStyle.CreateSpanned(FieldId.Column6Row17),
				TextStyle.CreateBound(FieldId.Column7Row17, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row17, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 18 starts the last tagged run, rows 18 to 20, marking columns 3 to 8 as
			// Highlighted. Tagged: 65; total: 171.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gex()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row18, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row18, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row18, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row18, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row18).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row18).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row18, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row18, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 19 is tagged the same way as row 18. Tagged: 71; total: 180.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gey()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row19, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row19, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row19, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row19, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row19).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row19).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row19, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row19, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 20 is the last row with any Highlighted cell; every row from 21 to 57 is plain.
			// In all, 13 rows carry tags: 03, 05 to 10, 12 to 14 and 18 to 20, giving 77 tagged
			// cells. Total: 189.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gez()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row20, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row20, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row20, CodeKind.Code51).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column4Row20, CodeKind.Code47).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column5Row20).WithValueType(Alignment.Highlighted),
				TextStyle.CreateSpanned(FieldId.Column6Row20).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column7Row20, CodeKind.Code52).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted),
				TextStyle.CreateBound(FieldId.Column8Row20, CodeKind.Code3).WithBorderStyle(Alignment.Right).WithValueType(Alignment.Highlighted)
			});
			// Row 21 opens the long plain section. Its label comes from Messages2.hbi(), while the
			// rows on either side use gez() and gfa(), so the label calls do not follow one
			// unbroken sequence. Total: 198.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.hbi()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row21, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row21, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row21, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row21, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row21),
				TextStyle.CreateSpanned(FieldId.Column6Row21),
				TextStyle.CreateBound(FieldId.Column7Row21, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row21, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 22 is plain, with its label from gfa(). Every block from here on repeats the
			// same nine-entry shape, so a new row means copying one block and changing the label
			// call and all eight Row suffixes together. Total: 207.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfa()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row22, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row22, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row22, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row22, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row22),
				TextStyle.CreateSpanned(FieldId.Column6Row22),
				TextStyle.CreateBound(FieldId.Column7Row22, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row22, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 23: the spanned cells in columns 5 and 6 are built with CreateSpanned. They take
			// a field but no CodeKind or border style, unlike the other six bound cells. Total:
			// 216.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfb()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row23, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row23, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row23, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row23, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row23),
				TextStyle.CreateSpanned(FieldId.Column6Row23),
				TextStyle.CreateBound(FieldId.Column7Row23, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row23, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 24 makes twenty-five arrays passed so far, counting the header plus 24 rows, for
			// a total of 225 styles.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfc()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row24, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row24, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row24, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row24, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row24),
				TextStyle.CreateSpanned(FieldId.Column6Row24),
				TextStyle.CreateBound(FieldId.Column7Row24, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row24, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 25: each plain row adds three Code3 cells (columns 1, 2 and 8), so rows 01 to 25
			// hold 75 of them. Total: 234.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfd()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row25, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row25, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row25, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row25, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row25),
				TextStyle.CreateSpanned(FieldId.Column6Row25),
				TextStyle.CreateBound(FieldId.Column7Row25, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row25, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 26 keeps the plain template, with a Code51 cell in column 3 and a Code52 cell in
			// column 7. Total: 243.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfe()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row26, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row26, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row26, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row26, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row26),
				TextStyle.CreateSpanned(FieldId.Column6Row26),
				TextStyle.CreateBound(FieldId.Column7Row26, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row26, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 27: the label cell is the only left-aligned cell in the row, set with
			// Alignment.Left after CreateGrayBold. Total: 252.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gff()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row27, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row27, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row27, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row27, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row27),
				TextStyle.CreateSpanned(FieldId.Column6Row27),
				TextStyle.CreateBound(FieldId.Column7Row27, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row27, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 28: three cells per row have no border style (columns 4, 5 and 6), so 84 such
			// cells exist after this block. Total: 261.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfg()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row28, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row28, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row28, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row28, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row28),
				TextStyle.CreateSpanned(FieldId.Column6Row28),
				TextStyle.CreateBound(FieldId.Column7Row28, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row28, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 29 is plain, and its label comes from gfh(). Total: 270, with 28 rows still to
			// come.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfh()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row29, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row29, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row29, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row29, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row29),
				TextStyle.CreateSpanned(FieldId.Column6Row29),
				TextStyle.CreateBound(FieldId.Column7Row29, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row29, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 30 is plain. Five cells per row are right aligned (columns 1, 2, 3, 7 and 8),
			// giving 150 right-aligned value cells across rows 01 to 30. Total: 279.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfi()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row30, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row30, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row30, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row30, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row30),
				TextStyle.CreateSpanned(FieldId.Column6Row30),
				TextStyle.CreateBound(FieldId.Column7Row30, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row30, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 31 is plain, and all eight of its fields use the Row31 suffix. Total: 288.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfj()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row31, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row31, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row31, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row31, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row31),
				TextStyle.CreateSpanned(FieldId.Column6Row31),
				TextStyle.CreateBound(FieldId.Column7Row31, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row31, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 32 is plain. Two spanned cells per row means 64 CreateSpanned calls by the end
			// of this block. Total: 297.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfk()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row32, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row32, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row32, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row32, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row32),
				TextStyle.CreateSpanned(FieldId.Column6Row32),
				TextStyle.CreateBound(FieldId.Column7Row32, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row32, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 33 is plain, with its label from gfl(). Total: 306.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfl()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row33, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row33, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row33, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row33, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row33),
				TextStyle.CreateSpanned(FieldId.Column6Row33),
				TextStyle.CreateBound(FieldId.Column7Row33, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row33, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 34 is plain. Thirty-five arrays have now been passed to AddStyles, counting the
			// header. Total: 315.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfm()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row34, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row34, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row34, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row34, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row34),
				TextStyle.CreateSpanned(FieldId.Column6Row34),
				TextStyle.CreateBound(FieldId.Column7Row34, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row34, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 35 is plain; its column 4 cell is again Code47 with no border style. Total: 324.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfn()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row35, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row35, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row35, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row35, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row35),
				TextStyle.CreateSpanned(FieldId.Column6Row35),
				TextStyle.CreateBound(FieldId.Column7Row35, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row35, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 36 is plain, with its label from gfo(). Total: 333, with 21 rows left.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfo()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row36, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row36, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row36, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row36, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row36),
				TextStyle.CreateSpanned(FieldId.Column6Row36),
				TextStyle.CreateBound(FieldId.Column7Row36, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row36, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 37 is plain. One Code51 cell per row makes 37 of them after this call. Total:
			// 342.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfp()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row37, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row37, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row37, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row37, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row37),
				TextStyle.CreateSpanned(FieldId.Column6Row37),
				TextStyle.CreateBound(FieldId.Column7Row37, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row37, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 38 is plain; its eight Row38 fields appear in column order 1 to 8. Total: 351.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfq()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row38, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row38, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row38, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row38, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row38),
				TextStyle.CreateSpanned(FieldId.Column6Row38),
				TextStyle.CreateBound(FieldId.Column7Row38, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row38, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 39 is plain, with its label from gfr(). Total: 360.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfr()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row39, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row39, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row39, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row39, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row39),
				TextStyle.CreateSpanned(FieldId.Column6Row39),
				TextStyle.CreateBound(FieldId.Column7Row39, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row39, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 40 is plain. Code3 cells across rows 01 to 40 number 120. Total: 369.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfs()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row40, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row40, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row40, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row40, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row40),
				TextStyle.CreateSpanned(FieldId.Column6Row40),
				TextStyle.CreateBound(FieldId.Column7Row40, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row40, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 41 is plain, and its value cells follow the same CodeKind order: Code3, Code3,
			// Code51, Code47, spanned, spanned, Code52, Code3. Total: 378.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gft()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row41, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row41, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row41, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row41, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row41),
				TextStyle.CreateSpanned(FieldId.Column6Row41),
				TextStyle.CreateBound(FieldId.Column7Row41, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row41, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 42 is plain, with its label from gfu(). Total: 387.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfu()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row42, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row42, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row42, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row42, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row42),
				TextStyle.CreateSpanned(FieldId.Column6Row42),
				TextStyle.CreateBound(FieldId.Column7Row42, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row42, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 43 is plain. One Code52 cell per row gives 43 of them so far. Total: 396.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfv()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row43, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row43, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row43, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row43, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row43),
				TextStyle.CreateSpanned(FieldId.Column6Row43),
				TextStyle.CreateBound(FieldId.Column7Row43, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row43, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 44 is plain, with its label from gfw(). Total: 405.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfw()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row44, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row44, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row44, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row44, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row44),
				TextStyle.CreateSpanned(FieldId.Column6Row44),
				TextStyle.CreateBound(FieldId.Column7Row44, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row44, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 45 is plain. Forty-six arrays have been passed, counting the header. Total: 414.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfx()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row45, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row45, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row45, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row45, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row45),
				TextStyle.CreateSpanned(FieldId.Column6Row45),
				TextStyle.CreateBound(FieldId.Column7Row45, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row45, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 46 is plain, with its label from gfy(). Total: 423.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfy()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row46, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row46, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row46, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row46, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row46),
				TextStyle.CreateSpanned(FieldId.Column6Row46),
				TextStyle.CreateBound(FieldId.Column7Row46, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row46, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 47 is plain. The label plus eight value cells keeps this array at nine entries,
			// matching the header. Total: 432.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gfz()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row47, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row47, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row47, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row47, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row47),
				TextStyle.CreateSpanned(FieldId.Column6Row47),
				TextStyle.CreateBound(FieldId.Column7Row47, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row47, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 48 is plain, with its label from gga(). Total: 441.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gga()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row48, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row48, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row48, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row48, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row48),
				TextStyle.CreateSpanned(FieldId.Column6Row48),
				TextStyle.CreateBound(FieldId.Column7Row48, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row48, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 49 is plain; 98 spanned cells exist after this block. Total: 450.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ggb()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row49, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row49, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row49, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row49, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row49),
				TextStyle.CreateSpanned(FieldId.Column6Row49),
				TextStyle.CreateBound(FieldId.Column7Row49, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row49, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 50 is plain, with its label from ggc(). Total: 459, with seven rows left.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ggc()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row50, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row50, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row50, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row50, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row50),
				TextStyle.CreateSpanned(FieldId.Column6Row50),
				TextStyle.CreateBound(FieldId.Column7Row50, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row50, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 51 is plain, and its fields all use the Row51 suffix. Total: 468.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ggd()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row51, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row51, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row51, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row51, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row51),
				TextStyle.CreateSpanned(FieldId.Column6Row51),
				TextStyle.CreateBound(FieldId.Column7Row51, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row51, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 52 is plain, with its label from gge(). Total: 477.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.gge()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row52, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row52, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row52, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row52, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row52),
				TextStyle.CreateSpanned(FieldId.Column6Row52),
				TextStyle.CreateBound(FieldId.Column7Row52, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row52, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 53 is plain. Its label comes from Messages2.hbj(), while its neighbours use
			// gge() and ggf(). Total: 486.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.hbj()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row53, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row53, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row53, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row53, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row53),
				TextStyle.CreateSpanned(FieldId.Column6Row53),
				TextStyle.CreateBound(FieldId.Column7Row53, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row53, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 54 is plain, with its label from ggf(). Total: 495.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ggf()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row54, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row54, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row54, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row54, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row54),
				TextStyle.CreateSpanned(FieldId.Column6Row54),
				TextStyle.CreateBound(FieldId.Column7Row54, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row54, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 55 is plain, with its label from ggg(). Total: 504.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ggg()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row55, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row55, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row55, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row55, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row55),
				TextStyle.CreateSpanned(FieldId.Column6Row55),
				TextStyle.CreateBound(FieldId.Column7Row55, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row55, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 56 is plain, with its label from ggh(). Total: 513.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ggh()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row56, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row56, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row56, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row56, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row56),
				TextStyle.CreateSpanned(FieldId.Column6Row56),
				TextStyle.CreateBound(FieldId.Column7Row56, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row56, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Row 57 is the last data row and is plain. After it, 57 label cells and 456 value
			// cells have been added. Total: 522.
			cfg.GetRules().AddStyles(new TextStyle[] {
				TextStyle.CreateGrayBold(Messages2.ggi()).WithBorderStyle(Alignment.Left),
				TextStyle.CreateBound(FieldId.Column1Row57, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column2Row57, CodeKind.Code3).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column3Row57, CodeKind.Code51).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column4Row57, CodeKind.Code47),
				TextStyle.CreateSpanned(FieldId.Column5Row57),
				TextStyle.CreateSpanned(FieldId.Column6Row57),
				TextStyle.CreateBound(FieldId.Column7Row57, CodeKind.Code52).WithBorderStyle(Alignment.Right),
				TextStyle.CreateBound(FieldId.Column8Row57, CodeKind.Code3).WithBorderStyle(Alignment.Right)
			});
			// Returns the rule after 58 AddStyles calls, one header array and 57 row arrays
			// holding 522 styles in all. Nothing is checked or stored before it is handed back.
			return cfg;
		}
	}
}
