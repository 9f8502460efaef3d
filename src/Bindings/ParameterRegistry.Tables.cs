using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using App.Configuration;
using App.Reports.Translation;

namespace Bindings
{
	internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
	{
		/// <summary>
		/// Registers the device entries of the contact sheet, FieldId 65 to 77, numbered from 0
		/// in the device block.
		/// </summary>
		private void RegisterDeviceEntries()
		{
			// The entry number is the FieldId minus 65, as the casts show: (FieldId)72 is entry 7
			// and (FieldId)77 is entry 12. Ids without a named member are cast from their number.
			// The helper chosen decides the value type, int for a number and bool for a flag, so
			// the two helpers are not interchangeable.
			this.AddDeviceNumber(FieldId.DeviceNumber0, 0);
			this.AddDeviceFlag(FieldId.DeviceFlag1, 1);
			this.AddDeviceNumber((FieldId)67, 2);
			this.AddDeviceNumber((FieldId)68, 3);
			this.AddDeviceFlag(FieldId.DeviceFlag4, 4);
			this.AddDeviceFlag(FieldId.DeviceFlag5, 5);
			this.AddDeviceFlag((FieldId)71, 6);
			this.AddDeviceNumber((FieldId)72, 7);
			this.AddDeviceNumber((FieldId)73, 8);
			this.AddDeviceNumber(FieldId.DeviceNumber9, 9);
			this.AddDeviceFlag((FieldId)75, 10);
			this.AddDeviceFlag(FieldId.DeviceFlag11, 11);
			this.AddDeviceFlag((FieldId)77, 12);
		}

		private void AddDeviceNumber(FieldId id, int entry)
		{
			// entry is a method parameter, so each call's lambdas keep their own copy and need no
			// extra local, unlike the loop in AddNumericRow.
			this.AddEntry<int>(id, () => this.SettingAccessors.GetDeviceNumber(entry), value => this.SettingAccessors.SetDeviceNumber(entry, value));
		}

		private void AddDeviceFlag(FieldId id, int entry)
		{
			this.AddEntry<bool>(id, () => this.SettingAccessors.GetDeviceFlag(entry), value => this.SettingAccessors.SetDeviceFlag(entry, value));
		}

		/// <summary>
		/// Registers the rule number, its four flags and its choice. The number takes up to seven
		/// digits and may be left empty.
		/// </summary>
		private void RegisterRules()
		{
			// A method group such as SettingAccessors.GetRuleNumber binds to the object
			// SettingAccessors holds at registration. The lambdas on the next lines instead read
			// this.SettingAccessors on every call, so the two forms differ only if that member is
			// replaced after registration. The ?? builds the predicate delegate on first use and
			// stores it in DelegateCache, so later registrations reuse that instance.
			this.AddEntry<int?>(FieldId.Field122, SettingAccessors.GetRuleNumber, SettingAccessors.SetRuleNumber, null, DelegateCache.HasNullableValueAltCache ?? (DelegateCache.HasNullableValueAltCache = new Func<int?, bool>(DelegateCache.DelegateTargets.HasNullableValueAlt)));
			this.AddEntry<bool>(FieldId.Field123, () => this.SettingAccessors.GetRuleFlag(0), value => this.SettingAccessors.SetRuleFlag(0, value));
			this.AddEntry<bool>(FieldId.Field124, () => this.SettingAccessors.GetRuleFlag(1), value => this.SettingAccessors.SetRuleFlag(1, value));
			this.AddEntry<bool>(FieldId.Field125, () => this.SettingAccessors.GetRuleFlag(2), value => this.SettingAccessors.SetRuleFlag(2, value));
			this.AddEntry<bool>(FieldId.Field126, () => this.SettingAccessors.GetRuleFlag(3), value => this.SettingAccessors.SetRuleFlag(3, value));
			this.AddEntry<int>(FieldId.Field127, SettingAccessors.GetRuleChoice, SettingAccessors.SetRuleChoice);
		}

		/// <summary>
		/// Registers the 57 rows of the limit table. Each row passes its own pair of limit checks,
		/// so row NN is checked against limit NN only.
		/// </summary>
		private void RegisterLimitRules()
		{
			// Row numbers count from 0 while the FieldId and check names count from 1. Row 0u
			// pairs with Row01 and IsAboveLimit01, and row 56u pairs with Row57 and
			// IsAboveLimit57. The ids must follow column order 1 to 8, because a wrong position
			// binds a field to another column's accessor.
			this.AddLimitRow(0u, FieldId.Column1Row01, FieldId.Column2Row01, FieldId.Column3Row01, FieldId.Column4Row01, FieldId.Column5Row01, FieldId.Column6Row01, FieldId.Column7Row01, FieldId.Column8Row01, IsAboveLimit01, IsBelowLimit01);
			this.AddLimitRow(1u, FieldId.Column1Row02, FieldId.Column2Row02, FieldId.Column3Row02, FieldId.Column4Row02, FieldId.Column5Row02, FieldId.Column6Row02, FieldId.Column7Row02, FieldId.Column8Row02, IsAboveLimit02, IsBelowLimit02);
			this.AddLimitRow(2u, FieldId.Column1Row03, FieldId.Column2Row03, FieldId.Column3Row03, FieldId.Column4Row03, FieldId.Column5Row03, FieldId.Column6Row03, FieldId.Column7Row03, FieldId.Column8Row03, IsAboveLimit03, IsBelowLimit03);
			this.AddLimitRow(3u, FieldId.Column1Row04, FieldId.Column2Row04, FieldId.Column3Row04, FieldId.Column4Row04, FieldId.Column5Row04, FieldId.Column6Row04, FieldId.Column7Row04, FieldId.Column8Row04, IsAboveLimit04, IsBelowLimit04);
			this.AddLimitRow(4u, FieldId.Column1Row05, FieldId.Column2Row05, FieldId.Column3Row05, FieldId.Column4Row05, FieldId.Column5Row05, FieldId.Column6Row05, FieldId.Column7Row05, FieldId.Column8Row05, IsAboveLimit05, IsBelowLimit05);
			this.AddLimitRow(5u, FieldId.Column1Row06, FieldId.Column2Row06, FieldId.Column3Row06, FieldId.Column4Row06, FieldId.Column5Row06, FieldId.Column6Row06, FieldId.Column7Row06, FieldId.Column8Row06, IsAboveLimit06, IsBelowLimit06);
			this.AddLimitRow(6u, FieldId.Column1Row07, FieldId.Column2Row07, FieldId.Column3Row07, FieldId.Column4Row07, FieldId.Column5Row07, FieldId.Column6Row07, FieldId.Column7Row07, FieldId.Column8Row07, IsAboveLimit07, IsBelowLimit07);
			this.AddLimitRow(7u, FieldId.Column1Row08, FieldId.Column2Row08, FieldId.Column3Row08, FieldId.Column4Row08, FieldId.Column5Row08, FieldId.Column6Row08, FieldId.Column7Row08, FieldId.Column8Row08, IsAboveLimit08, IsBelowLimit08);
			this.AddLimitRow(8u, FieldId.Column1Row09, FieldId.Column2Row09, FieldId.Column3Row09, FieldId.Column4Row09, FieldId.Column5Row09, FieldId.Column6Row09, FieldId.Column7Row09, FieldId.Column8Row09, IsAboveLimit09, IsBelowLimit09);
			this.AddLimitRow(9u, FieldId.Column1Row10, FieldId.Column2Row10, FieldId.Column3Row10, FieldId.Column4Row10, FieldId.Column5Row10, FieldId.Column6Row10, FieldId.Column7Row10, FieldId.Column8Row10, IsAboveLimit10, IsBelowLimit10);
			this.AddLimitRow(10u, FieldId.Column1Row11, FieldId.Column2Row11, FieldId.Column3Row11, FieldId.Column4Row11, FieldId.Column5Row11, FieldId.Column6Row11, FieldId.Column7Row11, FieldId.Column8Row11, IsAboveLimit11, IsBelowLimit11);
			this.AddLimitRow(11u, FieldId.Column1Row12, FieldId.Column2Row12, FieldId.Column3Row12, FieldId.Column4Row12, FieldId.Column5Row12, FieldId.Column6Row12, FieldId.Column7Row12, FieldId.Column8Row12, IsAboveLimit12, IsBelowLimit12);
			this.AddLimitRow(12u, FieldId.Column1Row13, FieldId.Column2Row13, FieldId.Column3Row13, FieldId.Column4Row13, FieldId.Column5Row13, FieldId.Column6Row13, FieldId.Column7Row13, FieldId.Column8Row13, IsAboveLimit13, IsBelowLimit13);
			this.AddLimitRow(13u, FieldId.Column1Row14, FieldId.Column2Row14, FieldId.Column3Row14, FieldId.Column4Row14, FieldId.Column5Row14, FieldId.Column6Row14, FieldId.Column7Row14, FieldId.Column8Row14, IsAboveLimit14, IsBelowLimit14);
			this.AddLimitRow(14u, FieldId.Column1Row15, FieldId.Column2Row15, FieldId.Column3Row15, FieldId.Column4Row15, FieldId.Column5Row15, FieldId.Column6Row15, FieldId.Column7Row15, FieldId.Column8Row15, IsAboveLimit15, IsBelowLimit15);
			this.AddLimitRow(15u, FieldId.Column1Row16, FieldId.Column2Row16, FieldId.Column3Row16, FieldId.Column4Row16, FieldId.Column5Row16, FieldId.Column6Row16, FieldId.Column7Row16, FieldId.Column8Row16, IsAboveLimit16, IsBelowLimit16);
			this.AddLimitRow(16u, FieldId.Column1Row17, FieldId.Column2Row17, FieldId.Column3Row17, FieldId.Column4Row17, FieldId.Column5Row17, FieldId.Column6Row17, FieldId.Column7Row17, FieldId.Column8Row17, IsAboveLimit17, IsBelowLimit17);
			this.AddLimitRow(17u, FieldId.Column1Row18, FieldId.Column2Row18, FieldId.Column3Row18, FieldId.Column4Row18, FieldId.Column5Row18, FieldId.Column6Row18, FieldId.Column7Row18, FieldId.Column8Row18, IsAboveLimit18, IsBelowLimit18);
			this.AddLimitRow(18u, FieldId.Column1Row19, FieldId.Column2Row19, FieldId.Column3Row19, FieldId.Column4Row19, FieldId.Column5Row19, FieldId.Column6Row19, FieldId.Column7Row19, FieldId.Column8Row19, IsAboveLimit19, IsBelowLimit19);
			this.AddLimitRow(19u, FieldId.Column1Row20, FieldId.Column2Row20, FieldId.Column3Row20, FieldId.Column4Row20, FieldId.Column5Row20, FieldId.Column6Row20, FieldId.Column7Row20, FieldId.Column8Row20, IsAboveLimit20, IsBelowLimit20);
			this.AddLimitRow(20u, FieldId.Column1Row21, FieldId.Column2Row21, FieldId.Column3Row21, FieldId.Column4Row21, FieldId.Column5Row21, FieldId.Column6Row21, FieldId.Column7Row21, FieldId.Column8Row21, IsAboveLimit21, IsBelowLimit21);
			this.AddLimitRow(21u, FieldId.Column1Row22, FieldId.Column2Row22, FieldId.Column3Row22, FieldId.Column4Row22, FieldId.Column5Row22, FieldId.Column6Row22, FieldId.Column7Row22, FieldId.Column8Row22, IsAboveLimit22, IsBelowLimit22);
			this.AddLimitRow(22u, FieldId.Column1Row23, FieldId.Column2Row23, FieldId.Column3Row23, FieldId.Column4Row23, FieldId.Column5Row23, FieldId.Column6Row23, FieldId.Column7Row23, FieldId.Column8Row23, IsAboveLimit23, IsBelowLimit23);
			this.AddLimitRow(23u, FieldId.Column1Row24, FieldId.Column2Row24, FieldId.Column3Row24, FieldId.Column4Row24, FieldId.Column5Row24, FieldId.Column6Row24, FieldId.Column7Row24, FieldId.Column8Row24, IsAboveLimit24, IsBelowLimit24);
			this.AddLimitRow(24u, FieldId.Column1Row25, FieldId.Column2Row25, FieldId.Column3Row25, FieldId.Column4Row25, FieldId.Column5Row25, FieldId.Column6Row25, FieldId.Column7Row25, FieldId.Column8Row25, IsAboveLimit25, IsBelowLimit25);
			this.AddLimitRow(25u, FieldId.Column1Row26, FieldId.Column2Row26, FieldId.Column3Row26, FieldId.Column4Row26, FieldId.Column5Row26, FieldId.Column6Row26, FieldId.Column7Row26, FieldId.Column8Row26, IsAboveLimit26, IsBelowLimit26);
			this.AddLimitRow(26u, FieldId.Column1Row27, FieldId.Column2Row27, FieldId.Column3Row27, FieldId.Column4Row27, FieldId.Column5Row27, FieldId.Column6Row27, FieldId.Column7Row27, FieldId.Column8Row27, IsAboveLimit27, IsBelowLimit27);
			this.AddLimitRow(27u, FieldId.Column1Row28, FieldId.Column2Row28, FieldId.Column3Row28, FieldId.Column4Row28, FieldId.Column5Row28, FieldId.Column6Row28, FieldId.Column7Row28, FieldId.Column8Row28, IsAboveLimit28, IsBelowLimit28);
			this.AddLimitRow(28u, FieldId.Column1Row29, FieldId.Column2Row29, FieldId.Column3Row29, FieldId.Column4Row29, FieldId.Column5Row29, FieldId.Column6Row29, FieldId.Column7Row29, FieldId.Column8Row29, IsAboveLimit29, IsBelowLimit29);
			this.AddLimitRow(29u, FieldId.Column1Row30, FieldId.Column2Row30, FieldId.Column3Row30, FieldId.Column4Row30, FieldId.Column5Row30, FieldId.Column6Row30, FieldId.Column7Row30, FieldId.Column8Row30, IsAboveLimit30, IsBelowLimit30);
			this.AddLimitRow(30u, FieldId.Column1Row31, FieldId.Column2Row31, FieldId.Column3Row31, FieldId.Column4Row31, FieldId.Column5Row31, FieldId.Column6Row31, FieldId.Column7Row31, FieldId.Column8Row31, IsAboveLimit31, IsBelowLimit31);
			this.AddLimitRow(31u, FieldId.Column1Row32, FieldId.Column2Row32, FieldId.Column3Row32, FieldId.Column4Row32, FieldId.Column5Row32, FieldId.Column6Row32, FieldId.Column7Row32, FieldId.Column8Row32, IsAboveLimit32, IsBelowLimit32);
			this.AddLimitRow(32u, FieldId.Column1Row33, FieldId.Column2Row33, FieldId.Column3Row33, FieldId.Column4Row33, FieldId.Column5Row33, FieldId.Column6Row33, FieldId.Column7Row33, FieldId.Column8Row33, IsAboveLimit33, IsBelowLimit33);
			this.AddLimitRow(33u, FieldId.Column1Row34, FieldId.Column2Row34, FieldId.Column3Row34, FieldId.Column4Row34, FieldId.Column5Row34, FieldId.Column6Row34, FieldId.Column7Row34, FieldId.Column8Row34, IsAboveLimit34, IsBelowLimit34);
			this.AddLimitRow(34u, FieldId.Column1Row35, FieldId.Column2Row35, FieldId.Column3Row35, FieldId.Column4Row35, FieldId.Column5Row35, FieldId.Column6Row35, FieldId.Column7Row35, FieldId.Column8Row35, IsAboveLimit35, IsBelowLimit35);
			this.AddLimitRow(35u, FieldId.Column1Row36, FieldId.Column2Row36, FieldId.Column3Row36, FieldId.Column4Row36, FieldId.Column5Row36, FieldId.Column6Row36, FieldId.Column7Row36, FieldId.Column8Row36, IsAboveLimit36, IsBelowLimit36);
			this.AddLimitRow(36u, FieldId.Column1Row37, FieldId.Column2Row37, FieldId.Column3Row37, FieldId.Column4Row37, FieldId.Column5Row37, FieldId.Column6Row37, FieldId.Column7Row37, FieldId.Column8Row37, IsAboveLimit37, IsBelowLimit37);
			this.AddLimitRow(37u, FieldId.Column1Row38, FieldId.Column2Row38, FieldId.Column3Row38, FieldId.Column4Row38, FieldId.Column5Row38, FieldId.Column6Row38, FieldId.Column7Row38, FieldId.Column8Row38, IsAboveLimit38, IsBelowLimit38);
			this.AddLimitRow(38u, FieldId.Column1Row39, FieldId.Column2Row39, FieldId.Column3Row39, FieldId.Column4Row39, FieldId.Column5Row39, FieldId.Column6Row39, FieldId.Column7Row39, FieldId.Column8Row39, IsAboveLimit39, IsBelowLimit39);
			this.AddLimitRow(39u, FieldId.Column1Row40, FieldId.Column2Row40, FieldId.Column3Row40, FieldId.Column4Row40, FieldId.Column5Row40, FieldId.Column6Row40, FieldId.Column7Row40, FieldId.Column8Row40, IsAboveLimit40, IsBelowLimit40);
			this.AddLimitRow(40u, FieldId.Column1Row41, FieldId.Column2Row41, FieldId.Column3Row41, FieldId.Column4Row41, FieldId.Column5Row41, FieldId.Column6Row41, FieldId.Column7Row41, FieldId.Column8Row41, IsAboveLimit41, IsBelowLimit41);
			this.AddLimitRow(41u, FieldId.Column1Row42, FieldId.Column2Row42, FieldId.Column3Row42, FieldId.Column4Row42, FieldId.Column5Row42, FieldId.Column6Row42, FieldId.Column7Row42, FieldId.Column8Row42, IsAboveLimit42, IsBelowLimit42);
			this.AddLimitRow(42u, FieldId.Column1Row43, FieldId.Column2Row43, FieldId.Column3Row43, FieldId.Column4Row43, FieldId.Column5Row43, FieldId.Column6Row43, FieldId.Column7Row43, FieldId.Column8Row43, IsAboveLimit43, IsBelowLimit43);
			this.AddLimitRow(43u, FieldId.Column1Row44, FieldId.Column2Row44, FieldId.Column3Row44, FieldId.Column4Row44, FieldId.Column5Row44, FieldId.Column6Row44, FieldId.Column7Row44, FieldId.Column8Row44, IsAboveLimit44, IsBelowLimit44);
			this.AddLimitRow(44u, FieldId.Column1Row45, FieldId.Column2Row45, FieldId.Column3Row45, FieldId.Column4Row45, FieldId.Column5Row45, FieldId.Column6Row45, FieldId.Column7Row45, FieldId.Column8Row45, IsAboveLimit45, IsBelowLimit45);
			this.AddLimitRow(45u, FieldId.Column1Row46, FieldId.Column2Row46, FieldId.Column3Row46, FieldId.Column4Row46, FieldId.Column5Row46, FieldId.Column6Row46, FieldId.Column7Row46, FieldId.Column8Row46, IsAboveLimit46, IsBelowLimit46);
			this.AddLimitRow(46u, FieldId.Column1Row47, FieldId.Column2Row47, FieldId.Column3Row47, FieldId.Column4Row47, FieldId.Column5Row47, FieldId.Column6Row47, FieldId.Column7Row47, FieldId.Column8Row47, IsAboveLimit47, IsBelowLimit47);
			this.AddLimitRow(47u, FieldId.Column1Row48, FieldId.Column2Row48, FieldId.Column3Row48, FieldId.Column4Row48, FieldId.Column5Row48, FieldId.Column6Row48, FieldId.Column7Row48, FieldId.Column8Row48, IsAboveLimit48, IsBelowLimit48);
			this.AddLimitRow(48u, FieldId.Column1Row49, FieldId.Column2Row49, FieldId.Column3Row49, FieldId.Column4Row49, FieldId.Column5Row49, FieldId.Column6Row49, FieldId.Column7Row49, FieldId.Column8Row49, IsAboveLimit49, IsBelowLimit49);
			this.AddLimitRow(49u, FieldId.Column1Row50, FieldId.Column2Row50, FieldId.Column3Row50, FieldId.Column4Row50, FieldId.Column5Row50, FieldId.Column6Row50, FieldId.Column7Row50, FieldId.Column8Row50, IsAboveLimit50, IsBelowLimit50);
			this.AddLimitRow(50u, FieldId.Column1Row51, FieldId.Column2Row51, FieldId.Column3Row51, FieldId.Column4Row51, FieldId.Column5Row51, FieldId.Column6Row51, FieldId.Column7Row51, FieldId.Column8Row51, IsAboveLimit51, IsBelowLimit51);
			this.AddLimitRow(51u, FieldId.Column1Row52, FieldId.Column2Row52, FieldId.Column3Row52, FieldId.Column4Row52, FieldId.Column5Row52, FieldId.Column6Row52, FieldId.Column7Row52, FieldId.Column8Row52, IsAboveLimit52, IsBelowLimit52);
			this.AddLimitRow(52u, FieldId.Column1Row53, FieldId.Column2Row53, FieldId.Column3Row53, FieldId.Column4Row53, FieldId.Column5Row53, FieldId.Column6Row53, FieldId.Column7Row53, FieldId.Column8Row53, IsAboveLimit53, IsBelowLimit53);
			this.AddLimitRow(53u, FieldId.Column1Row54, FieldId.Column2Row54, FieldId.Column3Row54, FieldId.Column4Row54, FieldId.Column5Row54, FieldId.Column6Row54, FieldId.Column7Row54, FieldId.Column8Row54, IsAboveLimit54, IsBelowLimit54);
			this.AddLimitRow(54u, FieldId.Column1Row55, FieldId.Column2Row55, FieldId.Column3Row55, FieldId.Column4Row55, FieldId.Column5Row55, FieldId.Column6Row55, FieldId.Column7Row55, FieldId.Column8Row55, IsAboveLimit55, IsBelowLimit55);
			this.AddLimitRow(55u, FieldId.Column1Row56, FieldId.Column2Row56, FieldId.Column3Row56, FieldId.Column4Row56, FieldId.Column5Row56, FieldId.Column6Row56, FieldId.Column7Row56, FieldId.Column8Row56, IsAboveLimit56, IsBelowLimit56);
			this.AddLimitRow(56u, FieldId.Column1Row57, FieldId.Column2Row57, FieldId.Column3Row57, FieldId.Column4Row57, FieldId.Column5Row57, FieldId.Column6Row57, FieldId.Column7Row57, FieldId.Column8Row57, IsAboveLimit57, IsBelowLimit57);
		}

		/// <summary>
		/// Columns 1 to 3 and 8 are the row's flags, column 4 its command, 5 and 6 its lower and
		/// upper limit and 7 its unit. A lower limit above the upper one marks both, each through
		/// the check that compares it with the other.
		/// </summary>
		private void AddLimitRow(uint row, FieldId first, FieldId second, FieldId third, FieldId command, FieldId lower, FieldId upper, FieldId unit, FieldId last, Func<int, bool> isAboveUpper, Func<int, bool> isBelowLower)
		{
			// The flag index is not the column number minus one. Columns 1 to 3 use flags 0 to 2,
			// but column 8 (last) uses flag 3.
			this.AddEntry<bool>(first, () => this.SettingAccessors.GetLimitFlag(row, 0), value => this.SettingAccessors.SetLimitFlag(row, 0, value));
			this.AddEntry<bool>(second, () => this.SettingAccessors.GetLimitFlag(row, 1), value => this.SettingAccessors.SetLimitFlag(row, 1, value));
			this.AddEntry<bool>(third, () => this.SettingAccessors.GetLimitFlag(row, 2), value => this.SettingAccessors.SetLimitFlag(row, 2, value));
			this.AddEntry<Constants2.Command>(command, () => this.SettingAccessors.GetLimitCommand(row), value => this.SettingAccessors.SetLimitCommand(row, value));
			// The lower limit takes the row's above-upper check and the min clamp, and the upper
			// limit takes the below-lower check and the max clamp. Swapping either pair crosses
			// the two sides.
			this.AddEntry<int>(lower, () => this.SettingAccessors.GetLowerLimit(row), value => this.SettingAccessors.SetLowerLimit(row, value), null, null, ClampToLimitMin, isAboveUpper);
			this.AddEntry<int>(upper, () => this.SettingAccessors.GetUpperLimit(row), value => this.SettingAccessors.SetUpperLimit(row, value), null, null, ClampToLimitMax, isBelowLower);
			this.AddEntry<int>(unit, () => this.SettingAccessors.GetLimitUnit(row), value => this.SettingAccessors.SetLimitUnit(row, value));
			this.AddEntry<bool>(last, () => this.SettingAccessors.GetLimitFlag(row, 3), value => this.SettingAccessors.SetLimitFlag(row, 3, value));
		}

		/// <summary>
		/// Registers the three columns of the totals list, one entry per extra row. A start past
		/// the end is keyed.
		/// </summary>
		private void RegisterTextColumns()
		{
			// FormatterA is shared with the custom names in RegisterAll. Whichever registration
			// runs first creates it, so neither depends on the order of the two calls.
			this.AddIndexedEntries<string>(FieldId.TotalsDefault, Constants2.ColumnSet.ExtraRows, SettingAccessors.GetTotalsNote, SettingAccessors.SetTotalsNote, null, null, DelegateCache.FormatterA ?? (DelegateCache.FormatterA = new Func<string, string>(DelegateCache.DelegateTargets.FormatTextA)));
			// TotalsFirst is bound to the end accessors and TotalsSecond to the start accessors.
			// DescribeTotals reads both values through SettingAccessors, not through these ids.
			this.AddIndexedEntries<int>(FieldId.TotalsFirst, Constants2.ColumnSet.ExtraRows, SettingAccessors.GetTotalsEnd, SettingAccessors.SetTotalsEnd);
			// The thirteen nulls are positional. DescribeTotals reaches its parameter only because
			// of their count, so the count must follow any change to the parameter list of
			// AddIndexedEntries. The key therefore sits on the start column.
			this.AddIndexedEntries<int>(FieldId.TotalsSecond, Constants2.ColumnSet.ExtraRows, SettingAccessors.GetTotalsStart, SettingAccessors.SetTotalsStart, null, null, null, null, null, null, null, null, null, DescribeTotals);
		}

		private string DescribeTotals(uint index)
		{
			// Only a start strictly greater than the end is keyed. Start 5 with end 5 gives an
			// empty string, while start 6 with end 5 gives labelText03. Both values are read at
			// the same index.
			return SettingAccessors.GetTotalsStart(index) > SettingAccessors.GetTotalsEnd(index) ? DisplayStrings.labelText03 : string.Empty;
		}

		/// <summary>
		/// Registers the settings the sheets, the name converter and the presenter read: the
		/// sheet conditions, the name notation with its increment flags and custom names, the
		/// index format and the two values the device is asked for. A notation's own increment
		/// flag is locked while another notation is chosen.
		/// </summary>
		private void RegisterAll()
		{
			this.AddEntry<bool>(FieldId.HighlightSource, SettingAccessors.GetHighlightSource, SettingAccessors.SetHighlightSource);
			this.AddEntry<bool>(FieldId.MainGroup, SettingAccessors.GetMainGroup, SettingAccessors.SetMainGroup);
			this.AddEntry<Constants2.Notation>(FieldId.NameDisplayMode, SettingAccessors.GetNameDisplayMode, SettingAccessors.SetNameDisplayMode);
			this.AddEntry<bool>(FieldId.AutoIncrement, SettingAccessors.GetAutoIncrement, SettingAccessors.SetAutoIncrement);
			// The flag is locked unless the notation is DIGIT, and on the next line unless it is
			// ALPHABET. Changing NameDisplayMode moves the lock from one flag to the other. Both
			// predicates sit after the same five nulls.
			this.AddEntry<bool>(FieldId.DigitAutoIncrement, SettingAccessors.GetDigitAutoIncrement, SettingAccessors.SetDigitAutoIncrement, null, null, null, null, null, IsNotDigitNotation);
			this.AddEntry<bool>(FieldId.AlphabetAutoIncrement, SettingAccessors.GetAlphabetAutoIncrement, SettingAccessors.SetAlphabetAutoIncrement, null, null, null, null, null, IsNotAlphabetNotation);
			this.AddIndexedEntries<string>(FieldId.CustomNames, Constants2.ColumnSet.ExtraCount, SettingAccessors.GetCustomName, SettingAccessors.SetCustomName, null, null, DelegateCache.FormatterA ?? (DelegateCache.FormatterA = new Func<string, string>(DelegateCache.DelegateTargets.FormatTextA)));
			this.AddEntry<Constants2.IndexMode>(FieldId.DisplayFormat, SettingAccessors.GetDisplayFormat, SettingAccessors.SetDisplayFormat);
			this.AddEntry<int>(FieldId.PrimaryRequest, SettingAccessors.GetPrimaryRequest, SettingAccessors.SetPrimaryRequest);
			this.AddEntry<int>(FieldId.SecondaryRequest, SettingAccessors.GetSecondaryRequest, SettingAccessors.SetSecondaryRequest);
		}

		public bool IsCheckValid()
		{
			return PrimaryController.IsCheckValid();
		}

		private bool IsNotDigitNotation()
		{
			// The mode is read on every call, so the lock follows the current notation rather than
			// the one at registration.
			return SettingAccessors.GetNameDisplayMode() != Constants2.Notation.DIGIT;
		}

		private bool IsNotAlphabetNotation()
		{
			return SettingAccessors.GetNameDisplayMode() != Constants2.Notation.ALPHABET;
		}

		/// <summary>
		/// Registers the 11 rows of 17 numbers of the numeric table.
		/// </summary>
		private void RegisterNumericColumns()
		{
			this.AddNumericRow(0u, FieldId.Row1Col1, FieldId.Row1Col2, FieldId.Row1Col3, FieldId.Row1Col4, FieldId.Row1Col5, FieldId.Row1Col6, FieldId.Row1Col7, FieldId.Row1Col8, FieldId.Row1Col9, FieldId.Row1Col10, FieldId.Row1Col11, FieldId.Row1Col12, FieldId.Row1Col13, FieldId.Row1Col14, FieldId.Row1Col15, FieldId.Row1Col16, FieldId.Row1Col17);
			this.AddNumericRow(1u, FieldId.Row2Col1, FieldId.Row2Col2, FieldId.Row2Col3, FieldId.Row2Col4, FieldId.Row2Col5, FieldId.Row2Col6, FieldId.Row2Col7, FieldId.Row2Col8, FieldId.Row2Col9, FieldId.Row2Col10, FieldId.Row2Col11, FieldId.Row2Col12, FieldId.Row2Col13, FieldId.Row2Col14, FieldId.Row2Col15, FieldId.Row2Col16, FieldId.Row2Col17);
			this.AddNumericRow(2u, FieldId.Row3Col1, FieldId.Row3Col2, FieldId.Row3Col3, FieldId.Row3Col4, FieldId.Row3Col5, FieldId.Row3Col6, FieldId.Row3Col7, FieldId.Row3Col8, FieldId.Row3Col9, FieldId.Row3Col10, FieldId.Row3Col11, FieldId.Row3Col12, FieldId.Row3Col13, FieldId.Row3Col14, FieldId.Row3Col15, FieldId.Row3Col16, FieldId.Row3Col17);
			this.AddNumericRow(3u, FieldId.Row4Col1, FieldId.Row4Col2, FieldId.Row4Col3, FieldId.Row4Col4, FieldId.Row4Col5, FieldId.Row4Col6, FieldId.Row4Col7, FieldId.Row4Col8, FieldId.Row4Col9, FieldId.Row4Col10, FieldId.Row4Col11, FieldId.Row4Col12, FieldId.Row4Col13, FieldId.Row4Col14, FieldId.Row4Col15, FieldId.Row4Col16, FieldId.Row4Col17);
			this.AddNumericRow(4u, FieldId.Row5Col1, FieldId.Row5Col2, FieldId.Row5Col3, FieldId.Row5Col4, FieldId.Row5Col5, FieldId.Row5Col6, FieldId.Row5Col7, FieldId.Row5Col8, FieldId.Row5Col9, FieldId.Row5Col10, FieldId.Row5Col11, FieldId.Row5Col12, FieldId.Row5Col13, FieldId.Row5Col14, FieldId.Row5Col15, FieldId.Row5Col16, FieldId.Row5Col17);
			this.AddNumericRow(5u, FieldId.Row6Col1, FieldId.Row6Col2, FieldId.Row6Col3, FieldId.Row6Col4, FieldId.Row6Col5, FieldId.Row6Col6, FieldId.Row6Col7, FieldId.Row6Col8, FieldId.Row6Col9, FieldId.Row6Col10, FieldId.Row6Col11, FieldId.Row6Col12, FieldId.Row6Col13, FieldId.Row6Col14, FieldId.Row6Col15, FieldId.Row6Col16, FieldId.Row6Col17);
			this.AddNumericRow(6u, FieldId.Row7Col1, FieldId.Row7Col2, FieldId.Row7Col3, FieldId.Row7Col4, FieldId.Row7Col5, FieldId.Row7Col6, FieldId.Row7Col7, FieldId.Row7Col8, FieldId.Row7Col9, FieldId.Row7Col10, FieldId.Row7Col11, FieldId.Row7Col12, FieldId.Row7Col13, FieldId.Row7Col14, FieldId.Row7Col15, FieldId.Row7Col16, FieldId.Row7Col17);
			this.AddNumericRow(7u, FieldId.Row8Col1, FieldId.Row8Col2, FieldId.Row8Col3, FieldId.Row8Col4, FieldId.Row8Col5, FieldId.Row8Col6, FieldId.Row8Col7, FieldId.Row8Col8, FieldId.Row8Col9, FieldId.Row8Col10, FieldId.Row8Col11, FieldId.Row8Col12, FieldId.Row8Col13, FieldId.Row8Col14, FieldId.Row8Col15, FieldId.Row8Col16, FieldId.Row8Col17);
			this.AddNumericRow(8u, FieldId.Row9Col1, FieldId.Row9Col2, FieldId.Row9Col3, FieldId.Row9Col4, FieldId.Row9Col5, FieldId.Row9Col6, FieldId.Row9Col7, FieldId.Row9Col8, FieldId.Row9Col9, FieldId.Row9Col10, FieldId.Row9Col11, FieldId.Row9Col12, FieldId.Row9Col13, FieldId.Row9Col14, FieldId.Row9Col15, FieldId.Row9Col16, FieldId.Row9Col17);
			this.AddNumericRow(9u, FieldId.Row10Col1, FieldId.Row10Col2, FieldId.Row10Col3, FieldId.Row10Col4, FieldId.Row10Col5, FieldId.Row10Col6, FieldId.Row10Col7, FieldId.Row10Col8, FieldId.Row10Col9, FieldId.Row10Col10, FieldId.Row10Col11, FieldId.Row10Col12, FieldId.Row10Col13, FieldId.Row10Col14, FieldId.Row10Col15, FieldId.Row10Col16, FieldId.Row10Col17);
			this.AddNumericRow(10u, FieldId.Row11Col1, FieldId.Row11Col2, FieldId.Row11Col3, FieldId.Row11Col4, FieldId.Row11Col5, FieldId.Row11Col6, FieldId.Row11Col7, FieldId.Row11Col8, FieldId.Row11Col9, FieldId.Row11Col10, FieldId.Row11Col11, FieldId.Row11Col12, FieldId.Row11Col13, FieldId.Row11Col14, FieldId.Row11Col15, FieldId.Row11Col16, FieldId.Row11Col17);
		}

		private void AddNumericRow(uint row, params FieldId[] columns)
		{
			// The cell index is the id's position in columns, counting from 0, so the 17th id of a
			// row reaches cell 16. Passing fewer ids registers fewer cells, and nothing here
			// limits passing more.
			for (uint column = 0u; column < columns.Length; column++)
			{
				// A C# for loop has one variable for all its passes. Lambdas that captured column
				// directly would all see its final value, columns.Length, and read past the row.
				// Copying it into cell gives each getter and setter its own index.
				uint cell = column;
				this.AddEntry<int>(columns[column], () => this.SettingAccessors.GetNumericCell(row, cell), value => this.SettingAccessors.SetNumericCell(row, cell, value));
			}
		}

		/// <summary>
		/// The settings of the second batch depend on the one before them in their group: a
		/// dependent setting is locked while that one is off (or, for text, empty).
		/// </summary>
		private bool IsNotPaused()
		{
			return !SettingAccessors.GetFlag02();
		}

		private bool IsSpecialCurrent()
		{
			return IsSpecialItemKind(PrimaryController.GetMode());
		}

		private bool IsOrdinaryCurrent()
		{
			return !IsSpecialCurrent();
		}

		private bool IsNotReady2()
		{
			return string.IsNullOrEmpty(SettingAccessors.GetText08());
		}

		private bool IsNotBusy()
		{
			// This lock holds when either the text it follows or the one before that is empty. An
			// empty Text08 locks it whatever Text09 holds.
			return IsNotReady2() || string.IsNullOrEmpty(SettingAccessors.GetText09());
		}

		private bool IsNotReadyAlt()
		{
			return !SettingAccessors.GetFlag14();
		}

		private bool IsNotBusyAlt()
		{
			// Same chain for flags: the result is false only when Flag14 and Flag15 are both on.
			return IsNotReadyAlt() || !SettingAccessors.GetFlag15();
		}

		private bool IsNotReadyThird()
		{
			return !SettingAccessors.GetFlag18();
		}

		private bool IsNotBusyThird()
		{
			// False only when Flag18 and Flag19 are both on.
			return IsNotReadyThird() || !SettingAccessors.GetFlag19();
		}

		private bool IsNotReadyFourth()
		{
			return !SettingAccessors.GetFlag22();
		}

		private bool IsNotBusyFourth()
		{
			// False only when Flag22 and Flag23 are both on.
			return IsNotReadyFourth() || !SettingAccessors.GetFlag23();
		}

		private bool IsNotMarked()
		{
			return !SettingAccessors.GetFlag26();
		}

		private bool CanAdvance()
		{
			// Same chain as the ones above: the result is false only when Flag26 and Flag27 are
			// both on.
			return IsNotMarked() || !SettingAccessors.GetFlag27();
		}

		private bool IsNotOpenAlt()
		{
			return !SettingAccessors.GetFlag29();
		}

		private bool IsNotClosedAlt()
		{
			return !SettingAccessors.GetFlag31();
		}

		private bool IsFreeOfBlocks()
		{
			// Chains on Flag31, not on Flag29: the result is false only when Flag31 and Flag32 are
			// both on.
			return IsNotClosedAlt() || !SettingAccessors.GetFlag32();
		}

		/// <summary>
		/// Each mode group is locked while its slot group is switched off; the secondary group is
		/// always on.
		/// </summary>
		private bool IsPrimaryMode()
		{
			// True while the primary group is disabled, which is the state in which its mode group
			// is locked.
			return !PrimaryController.IsPrimaryEnabled();
		}

		private bool IsPrimaryModeAlt()
		{
			return IsPrimaryMode();
		}

		private bool IsSecondaryMode()
		{
			// The ready check is stored in DelegateCache on first call and its result is negated,
			// so this is true while not ready.
			return !(DelegateCache.ReadyCheck ?? (DelegateCache.ReadyCheck = new Func<bool>(DelegateCache.DelegateTargets.IsReady)))();
		}

		private bool IsSecondaryModeAlt()
		{
			return IsSecondaryMode();
		}

		private bool IsTertiaryMode()
		{
			return !PrimaryController.IsTertiaryEnabled();
		}

		private bool IsTertiaryModeAlt()
		{
			return IsTertiaryMode();
		}

		/// <summary>
		/// A register at 0 is keyed with the label the sheets show for it.
		/// </summary>
		private string DescribeDefaultState()
		{
			// Only exactly 0 is keyed; any other value, negative ones included, gives an empty
			// string. The five methods below follow the same rule for their own value.
			return SettingAccessors.GetValue35() == 0 ? DisplayStrings.labelText04 : string.Empty;
		}

		private string DescribePrimaryMode()
		{
			return SettingAccessors.GetValue37() == 0 ? DisplayStrings.labelText04 : string.Empty;
		}

		private string DescribeSecondaryMode()
		{
			return SettingAccessors.GetValue40() == 0 ? DisplayStrings.labelText04 : string.Empty;
		}

		private string DescribeTertiaryMode()
		{
			return SettingAccessors.GetValue43() == 0 ? DisplayStrings.labelText04 : string.Empty;
		}

		private string DescribeModeA()
		{
			return SettingAccessors.GetSetting722() == 0 ? DisplayStrings.labelText04 : string.Empty;
		}

		private string DescribeModeB()
		{
			return SettingAccessors.GetSetting725() == 0 ? DisplayStrings.labelText04 : string.Empty;
		}

		private bool IsNotMarkedAlt()
		{
			return !SettingAccessors.GetSetting705();
		}

		/// <summary>
		/// A name already used by an earlier row is marked.
		/// </summary>
		private bool HasMatchingName(string e, uint @as)
		{
			return ContainsString(e, @as, new Func<uint, string>(SettingAccessors.GetSetting119));
		}

		private int? ReadNullableValue(uint e)
		{
			return SettingAccessors.GetIndexedNumber(e);
		}

		private void WriteNullableValue(uint e, int? @as)
		{
			SettingAccessors.SetIndexedNumber(e, @as);
		}

		private int? ReadOptionalCount(uint e)
		{
			return SettingAccessors.GetOptionalCount(e);
		}

		private void WriteOptionalCount(uint e, int? @as)
		{
			SettingAccessors.SetOptionalCount(e, @as);
		}

		/// <summary>
		/// The two values of a row without a name are not shown.
		/// </summary>
		private bool IsValueBlank(uint e)
		{
			// Same test as IsNameBlank: both read Setting119 at the same index, so the values and
			// the name follow one emptiness check.
			return string.IsNullOrEmpty(SettingAccessors.GetSetting119(e));
		}

		private bool IsNameBlank(uint e)
		{
			return string.IsNullOrEmpty(SettingAccessors.GetSetting119(e));
		}

		/// <summary>
		/// The counters come from the device, so they apply once its information has been read.
		/// </summary>
		private bool IsOperationAllowed()
		{
			return IsReady();
		}

		/// <summary>
		/// A file marked as matching without a name is marked.
		/// </summary>
		private bool IsNoneMatching(bool e, uint @as)
		{
			// A row is marked only when its flag is on and the name at that index is null or
			// empty. A row whose flag is off is never marked.
			return e && string.IsNullOrEmpty(SettingAccessors.GetSetting695(@as));
		}

		/// <summary>
		/// A file name applies only to a file marked as matching.
		/// </summary>
		private bool IsCellSet(uint e)
		{
			// True while the file at e is not marked as matching.
			return !SettingAccessors.GetFileMatch(e);
		}

		/// <summary>
		/// True when the group has at least one used slot.
		/// </summary>
		private bool HasPrimaryItems()
		{
			// Any stops at the first used slot. A LimitSum of 0 gives an empty range and false.
			// The fourth group counts over ExtendedCount instead.
			return Enumerable.Range(0, (int)LimitSum).Any(slot => PrimaryController.IsPrimarySlotUsed((uint)slot));
		}

		private bool HasSecondaryItems()
		{
			return Enumerable.Range(0, (int)LimitSum).Any(slot => PrimaryController.IsSecondarySlotUsed((uint)slot));
		}

		private bool HasTertiaryItems()
		{
			return Enumerable.Range(0, (int)LimitSum).Any(slot => PrimaryController.IsTertiarySlotUsed((uint)slot));
		}

		private bool HasQuaternaryItems()
		{
			return Enumerable.Range(0, (int)Constants2.ColumnSet.ExtendedCount).Any(slot => PrimaryController.IsExtendedSlotUsed((uint)slot));
		}

		/// <summary>
		/// The device's counter, index and time stamp against its maximum.
		/// </summary>
		private bool IsNotLimitReached()
		{
			// The comparisons are strict, so a value equal to the maximum counts as reached. A
			// counter of 10 with a maximum of 10 gives false.
			return GetCounter() < GetMaximum();
		}

		private bool IsNotCapacityReached()
		{
			return GetIndex() < GetMaximum();
		}

		private bool IsNotThresholdReached()
		{
			return GetTimeStamp() < GetMaximum();
		}

		private int ClampToRange(int e)
		{
			return e.Clamp(NameWidth, SecondsPerHour);
		}

		/// <summary>
		/// Locked while the time of entry 47 runs.
		/// </summary>
		private bool IsNotExpired()
		{
			// Zero and negative values both give false.
			return SettingAccessors.GetField47() > 0;
		}

		/// <summary>
		/// Categories 0 to 2 are not valid entries and are marked.
		/// </summary>
		private bool MatchesRule(Constants2.Category e, uint @as)
		{
			return IsLowValue(e);
		}

		private bool IsRuleSatisfied(uint e)
		{
			return ShouldApplyRule(SettingAccessors.GetCategoryEntry(e));
		}

		private bool CanAccess()
		{
			return SettingAccessors.IsAccessAllowed();
		}

		private bool CanEdit()
		{
			return SettingAccessors.IsEditAllowed();
		}

		private bool CanExport()
		{
			return SettingAccessors.IsExportAllowed();
		}

		/// <summary>
		/// The two category links (63 and 64) follow whether the title is empty; exactly one of
		/// them holds.
		/// </summary>
		private bool IsEmptyCell()
		{
			return string.IsNullOrEmpty(SettingAccessors.GetText01());
		}

		private bool IsNotEmptyCell()
		{
			return !IsEmptyCell();
		}
	}
}
