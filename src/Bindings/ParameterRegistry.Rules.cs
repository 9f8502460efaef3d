/*
 * Fills a parameter registry with bindings from configuration field identifiers to getter and
 * setter delegates, plus helpers that compute values and test them. The registry enumerates pairs
 * of FieldId and a read-only list of ISessionState, and is disposable. Each Register method passes
 * a field id to AddEntry or AddIndexedEntries along with accessor delegates, and sometimes bounds,
 * predicates or transforms. Static delegates come from DelegateCache and are created once on first
 * use. The private helpers below supply the computed getters, predicates and range checks used by
 * these entries and elsewhere in the class.
 */
using System;
using System.Collections.Generic;
namespace Bindings
{
	internal partial class ParameterRegistry : global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<global::App.Configuration.FieldId, global::System.Collections.Generic.IReadOnlyList<global::Bindings.ISessionState>>>, global::System.Collections.IEnumerable, global::System.IDisposable
	{
		/// <summary>
		/// Registers the core scalar settings: bool settings get only a getter and setter, while
		/// most int settings also get three positional arguments after the setter. Some entries add
		/// a predicate or describer further along the parameter list, with nulls filling the
		/// skipped positions.
		/// </summary>
		private void RegisterCoreRules()
		{
			// The `cache ?? (cache = new ...)` pattern builds the static-method delegate only when
			// the DelegateCache field is still null, then stores it. Later registrations reuse
			// that same instance instead of allocating a new one.
			this.AddEntry(global::App.Configuration.FieldId.FirstCoreSetting, DelegateCache.IsNotStateSevenCache ?? (DelegateCache.IsNotStateSevenCache = new global::System.Func<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.IsNotStateSeven)), DelegateCache.SetToggle9Cache ?? (DelegateCache.SetToggle9Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle9)));
			this.AddEntry(global::App.Configuration.FieldId.Setting700, new global::System.Func<bool>(SettingAccessors.GetSetting700), new global::System.Action<bool>(SettingAccessors.SetSetting700));
			this.AddEntry(global::App.Configuration.FieldId.Setting701, new global::System.Func<bool>(SettingAccessors.GetSetting701), new global::System.Action<bool>(SettingAccessors.SetSetting701));
			this.AddEntry(global::App.Configuration.FieldId.Setting702, new global::System.Func<bool>(SettingAccessors.GetSetting702), new global::System.Action<bool>(SettingAccessors.SetSetting702));
			this.AddEntry(global::App.Configuration.FieldId.Setting703, new global::System.Func<bool>(SettingAccessors.GetSetting703), new global::System.Action<bool>(SettingAccessors.SetSetting703));
			this.AddEntry(global::App.Configuration.FieldId.Setting704, new global::System.Func<bool>(SettingAccessors.GetSetting704), new global::System.Action<bool>(SettingAccessors.SetSetting704));
			this.AddEntry(global::App.Configuration.FieldId.Setting705, new global::System.Func<bool>(SettingAccessors.GetSetting705), new global::System.Action<bool>(SettingAccessors.SetSetting705));
			// IsNotMarkedAlt is passed in the tenth position after the setter. The four nulls
			// leave the optional parameters between them at null.
			this.AddEntry(global::App.Configuration.FieldId.Setting706, new global::System.Func<int>(SettingAccessors.GetSetting706), new global::System.Action<int>(SettingAccessors.SetSetting706), LowerBound706, BottomPadding, 1, null, null, null, null, IsNotMarkedAlt);
			this.AddEntry(global::App.Configuration.FieldId.Setting707, new global::System.Func<int>(SettingAccessors.GetSetting707), new global::System.Action<int>(SettingAccessors.SetSetting707), GroupSize, ByteMax, 1);
			this.AddEntry(global::App.Configuration.FieldId.Setting708, new global::System.Func<int>(SettingAccessors.GetSetting708), new global::System.Action<int>(SettingAccessors.SetSetting708), ColumnSpacing, ByteLimit, 1);
			this.AddEntry(global::App.Configuration.FieldId.Setting709, new global::System.Func<int>(SettingAccessors.GetSetting709), new global::System.Action<int>(SettingAccessors.SetSetting709), FooterRows, ChannelMax, 1);
			this.AddEntry(global::App.Configuration.FieldId.Setting710, new global::System.Func<int>(SettingAccessors.GetSetting710), new global::System.Action<int>(SettingAccessors.SetSetting710), LowerBound343, SectionCount, BurstCount);
			this.AddEntry(global::App.Configuration.FieldId.Setting711, new global::System.Func<int>(SettingAccessors.GetSetting711), new global::System.Action<int>(SettingAccessors.SetSetting711), LineLimit, CharLimit, BurstCount);
			this.AddEntry(global::App.Configuration.FieldId.Setting712, new global::System.Func<int>(SettingAccessors.GetSetting712), new global::System.Action<int>(SettingAccessors.SetSetting712), ItemStride, ScaleFactor, PollCount);
			// Settings 712, 713 and 714 share the same three trailing arguments.
			this.AddEntry(global::App.Configuration.FieldId.Setting713, new global::System.Func<int>(SettingAccessors.GetSetting713), new global::System.Action<int>(SettingAccessors.SetSetting713), ItemStride, ScaleFactor, PollCount);
			this.AddEntry(global::App.Configuration.FieldId.Setting714, new global::System.Func<int>(SettingAccessors.GetSetting714), new global::System.Action<int>(SettingAccessors.SetSetting714), ItemStride, ScaleFactor, PollCount);
			this.AddEntry(global::App.Configuration.FieldId.Setting715, new global::System.Func<bool>(SettingAccessors.GetSetting715), new global::System.Action<bool>(SettingAccessors.SetSetting715));
			// AlwaysTrue fills the optional predicate slot that follows four nulls. The same slot
			// is used for Setting1001 in RegisterTextRules.
			this.AddEntry(global::App.Configuration.FieldId.Setting716, DelegateCache.GetToggle6Cache ?? (DelegateCache.GetToggle6Cache = new global::System.Func<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.GetToggle6)), DelegateCache.SetToggle10Cache ?? (DelegateCache.SetToggle10Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle10)), null, null, null, null, new global::System.Func<bool>(AlwaysTrue));
			this.AddEntry(global::App.Configuration.FieldId.Setting717, new global::System.Func<bool>(SettingAccessors.GetSetting717), new global::System.Action<bool>(SettingAccessors.SetSetting717));
			this.AddEntry(global::App.Configuration.FieldId.Setting718, new global::System.Func<bool>(SettingAccessors.GetSetting718), new global::System.Action<bool>(SettingAccessors.SetSetting718));
			this.AddEntry(global::App.Configuration.FieldId.Setting719, new global::System.Func<int>(SettingAccessors.GetSetting719), new global::System.Action<int>(SettingAccessors.SetSetting719));
			this.AddEntry(global::App.Configuration.FieldId.Setting720, new global::System.Func<int>(SettingAccessors.GetSetting720), new global::System.Action<int>(SettingAccessors.SetSetting720));
			this.AddEntry(global::App.Configuration.FieldId.Setting721, new global::System.Func<int>(SettingAccessors.GetSetting721), new global::System.Action<int>(SettingAccessors.SetSetting721));
			// DescribeModeA sits after six nulls, so it lands in a later optional position than
			// the predicate used for Setting706. Setting725 passes DescribeModeB in the same way.
			this.AddEntry(global::App.Configuration.FieldId.Setting722, new global::System.Func<int>(SettingAccessors.GetSetting722), new global::System.Action<int>(SettingAccessors.SetSetting722), KindCode, SensorMax, 1, null, null, null, null, null, null, DescribeModeA);
			this.AddEntry(global::App.Configuration.FieldId.Setting723, new global::System.Func<int>(SettingAccessors.GetSetting723), new global::System.Action<int>(SettingAccessors.SetSetting723), FirstFlag, AlarmMax, 1);
			this.AddEntry(global::App.Configuration.FieldId.Setting724, new global::System.Func<int>(SettingAccessors.GetSetting724), new global::System.Action<int>(SettingAccessors.SetSetting724), LowerBound724, FourthFlag, 1);
			this.AddEntry(global::App.Configuration.FieldId.Setting725, new global::System.Func<int>(SettingAccessors.GetSetting725), new global::System.Action<int>(SettingAccessors.SetSetting725), FifthMarker, FanMax, 1, null, null, null, null, null, null, DescribeModeB);
			this.AddEntry(global::App.Configuration.FieldId.Setting726, new global::System.Func<bool>(SettingAccessors.GetSetting726), new global::System.Action<bool>(SettingAccessors.SetSetting726));
		}

		/// <summary>
		/// Registers settings that repeat once per index, with the index count taken from
		/// Constants2.ColumnSet.RowCount. Each getter and setter receives the index as a uint.
		/// </summary>
		private void RegisterIndexedRules()
		{
			// The two nulls skip the nullable-specific slots. The cached TransformWithTable maps a
			// string to a string, and HasMatchingName receives the value together with its index.
			this.AddIndexedEntries(global::App.Configuration.FieldId.Setting119, global::Constants2.ColumnSet.RowCount, new global::System.Func<uint, string>(SettingAccessors.GetSetting119), new global::System.Action<uint, string>(SettingAccessors.SetSetting119), null, null, DelegateCache.TransformWithTableCache ?? (DelegateCache.TransformWithTableCache = new global::System.Func<string, string>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.TransformWithTable)), new global::System.Func<string, uint, bool>(HasMatchingName));
			// IndexedNumber and IndexedOptionalCount fill the two slots skipped above with a
			// uint-to-int? converter and an int? presence test. Each uses its own cached pair, and
			// a per-index blank check goes in the last position.
			this.AddIndexedEntries(global::App.Configuration.FieldId.IndexedNumber, global::Constants2.ColumnSet.RowCount, new global::System.Func<uint, int?>(ReadNullableValue), new global::System.Action<uint, int?>(WriteNullableValue), DelegateCache.NullableFromUintCache ?? (DelegateCache.NullableFromUintCache = new global::System.Func<uint, int?>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.NullableFromUint)), DelegateCache.HasNullableValueCache ?? (DelegateCache.HasNullableValueCache = new global::System.Func<int?, bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.HasNullableValue)), null, null, null, null, new global::System.Func<uint, bool>(IsValueBlank));
			this.AddIndexedEntries(global::App.Configuration.FieldId.IndexedOptionalCount, global::Constants2.ColumnSet.RowCount, new global::System.Func<uint, int?>(ReadOptionalCount), new global::System.Action<uint, int?>(WriteOptionalCount), DelegateCache.NullableFromUintAltCache ?? (DelegateCache.NullableFromUintAltCache = new global::System.Func<uint, int?>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.NullableFromUintAlt)), DelegateCache.HasNullableValueAltCache ?? (DelegateCache.HasNullableValueAltCache = new global::System.Func<int?, bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.HasNullableValueAlt)), null, null, null, null, new global::System.Func<uint, bool>(IsNameBlank));
		}

		/// <summary>
		/// Registers the file-related settings: one scalar flag and two indexed groups, each sized
		/// by BaseCount.
		/// </summary>
		private void RegisterFileRules()
		{
			// The getter is an instance method, so a new delegate is bound to this registry. The
			// setter is a cached static delegate.
			this.AddEntry(global::App.Configuration.FieldId.OperationAllowed, new global::System.Func<bool>(IsOperationAllowed), DelegateCache.SetToggle11Cache ?? (DelegateCache.SetToggle11Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle11)));
			// IsNoneMatching receives both the bool value and its index.
			this.AddIndexedEntries(global::App.Configuration.FieldId.FileMatch, BaseCount, new global::System.Func<uint, bool>(SettingAccessors.GetFileMatch), new global::System.Action<uint, bool>(SettingAccessors.SetFileMatch), null, null, null, new global::System.Func<bool, uint, bool>(IsNoneMatching));
			this.AddIndexedEntries(global::App.Configuration.FieldId.Setting695, BaseCount, new global::System.Func<uint, string>(SettingAccessors.GetSetting695), new global::System.Action<uint, string>(SettingAccessors.SetSetting695), null, null, DelegateCache.TransformTenCache ?? (DelegateCache.TransformTenCache = new global::System.Func<string, string>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.TransformTen)), null, new global::System.Func<uint, bool>(IsCellSet));
		}

		/// <summary>
		/// Stores the value in a fresh TextSlot instead of an external setting. Each call to this
		/// method creates its own storage, starting from Messages2.GetLookupText(). The getter and
		/// setter are bound to that one instance, so a value written through the setter is what the
		/// getter returns afterwards.
		/// </summary>
		private void RegisterLookupRule()
		{
			global::Bindings.ParameterRegistry.TextSlot textSlot = new global::Bindings.ParameterRegistry.TextSlot();
			textSlot.Text = global::Bindings.Messages2.GetLookupText();
			this.AddEntry(global::App.Configuration.FieldId.Setting1029, new global::System.Func<string>(textSlot.GetText), new global::System.Action<string>(textSlot.SetText));
		}

		/// <summary>
		/// Registers the state value and four flags. The flags read instance state through the
		/// Has...Items methods and write through cached static setters.
		/// </summary>
		private void RegisterFlagRules()
		{
			this.AddEntry(global::App.Configuration.FieldId.Setting1024, DelegateCache.GetCurrentStateCache ?? (DelegateCache.GetCurrentStateCache = new global::System.Func<int>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.GetCurrentState)), DelegateCache.SetCurrentStateCache ?? (DelegateCache.SetCurrentStateCache = new global::System.Action<int>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetCurrentState)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1025, new global::System.Func<bool>(HasPrimaryItems), DelegateCache.SetToggle12Cache ?? (DelegateCache.SetToggle12Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle12)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1026, new global::System.Func<bool>(HasSecondaryItems), DelegateCache.SetToggle13Cache ?? (DelegateCache.SetToggle13Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle13)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1027, new global::System.Func<bool>(HasTertiaryItems), DelegateCache.SetToggle14Cache ?? (DelegateCache.SetToggle14Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle14)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1028, new global::System.Func<bool>(HasQuaternaryItems), DelegateCache.SetToggle15Cache ?? (DelegateCache.SetToggle15Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle15)));
		}

		/// <summary>
		/// Registers text and status entries whose getters are computed from instance state, such
		/// as BuildCombinedCode, while the setters are cached static delegates.
		/// </summary>
		private void RegisterTextRules()
		{
			this.AddEntry(global::App.Configuration.FieldId.Setting1001, new global::System.Func<string>(BuildCombinedCode), DelegateCache.SetLabel1Cache ?? (DelegateCache.SetLabel1Cache = new global::System.Action<string>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetLabel1)), null, null, null, null, new global::System.Func<bool>(AlwaysTrue));
			this.AddEntry(global::App.Configuration.FieldId.Setting1002, new global::System.Func<int>(GetIndex), DelegateCache.SetIndex60Cache ?? (DelegateCache.SetIndex60Cache = new global::System.Action<int>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetIndex60)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1003, new global::System.Func<string>(GetVersionText), DelegateCache.SetLabel2Cache ?? (DelegateCache.SetLabel2Cache = new global::System.Action<string>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetLabel2)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1004, new global::System.Func<string>(GetSerialText), DelegateCache.SetLabel3Cache ?? (DelegateCache.SetLabel3Cache = new global::System.Action<string>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetLabel3)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1005, new global::System.Func<bool>(IsNotLimitReached), DelegateCache.SetToggle16Cache ?? (DelegateCache.SetToggle16Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle16)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1006, new global::System.Func<bool>(IsNotCapacityReached), DelegateCache.SetToggle17Cache ?? (DelegateCache.SetToggle17Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle17)));
			this.AddEntry(global::App.Configuration.FieldId.Setting1007, new global::System.Func<bool>(IsNotThresholdReached), DelegateCache.SetToggle18Cache ?? (DelegateCache.SetToggle18Cache = new global::System.Action<bool>(global::Bindings.ParameterRegistry.DelegateCache.DelegateTargets.SetToggle18)));
		}

		/// <summary>
		/// Builds a code from two hex strings: the display name becomes the leading part and the
		/// label text the trailing part, each formatted by its helper below. If either part fails
		/// to parse, the result is String.Empty rather than half a code.
		/// </summary>
		private global::System.String BuildCombinedCode()
		{
			global::System.String text = this.GetDisplayName();
			global::System.String text2 = this.GetLabelText();
			global::System.String key = global::Bindings.ParameterRegistry.FormatLeadingPart(text);
			global::System.String key2 = global::Bindings.ParameterRegistry.FormatTrailingPart(text2);
			// Both helpers return null when parsing fails, so IsNullOrEmpty catches failure as
			// well as a format that happens to produce an empty string.
			if (global::System.String.IsNullOrEmpty(key) || global::System.String.IsNullOrEmpty(key2))
			{
				return global::System.String.Empty;
			}
			return key + key2;
		}

		/// <summary>
		/// Parses text as hexadecimal in the invariant culture and formats the number with the
		/// format string from Messages2.GetLeadingFormat(). Null text, text with a "0x" prefix, or
		/// any other non-hex text returns null. Because the parse is into Int32, eight-digit inputs
		/// above 7FFFFFFF become negative; for example "FFFFFFFF" parses to -1.
		/// </summary>
		private static global::System.String FormatLeadingPart(global::System.String text)
		{
			global::System.Int32 num;
			if (!global::System.Int32.TryParse(text, global::System.Globalization.NumberStyles.HexNumber, global::System.Globalization.CultureInfo.InvariantCulture, out num))
			{
				return null;
			}
			// FormattableString.Invariant renders the composite format with InvariantCulture, so
			// the output does not depend on the current thread culture.
			return global::System.FormattableString.Invariant(global::System.Runtime.CompilerServices.FormattableStringFactory.Create(global::Bindings.Messages2.GetLeadingFormat(), new global::System.Object[]
			{
				num
			}));
		}

		/// <summary>
		/// Same parse and invariant formatting as FormatLeadingPart, but uses GetTrailingFormat()
		/// and then deletes the single character at index 6 of the result. The formatted text must
		/// be at least seven characters long, because Remove(6, 1) throws
		/// ArgumentOutOfRangeException on anything shorter.
		/// </summary>
		private static global::System.String FormatTrailingPart(global::System.String text)
		{
			global::System.Int32 num;
			if (!global::System.Int32.TryParse(text, global::System.Globalization.NumberStyles.HexNumber, global::System.Globalization.CultureInfo.InvariantCulture, out num))
			{
				return null;
			}
			return global::System.FormattableString.Invariant(global::System.Runtime.CompilerServices.FormattableStringFactory.Create(global::Bindings.Messages2.GetTrailingFormat(), new global::System.Object[]
			{
				num
			})).Remove(6, 1);
		}

		/// <summary>
		/// Predicate that lets the entries for Setting716 and Setting1001 pass unconditionally.
		/// </summary>
		private static global::System.Boolean AlwaysTrue()
		{
			return true;
		}

		/// <summary>
		/// Returns a LabelEnumerator created with the value -2, with the input placed in InputText.
		/// What it yields, and when, is decided by LabelEnumerator.
		/// </summary>
		private static global::System.Collections.Generic.IEnumerable<global::System.String> EnumerateLabels(global::System.String text)
		{
			return new global::Bindings.ParameterRegistry.LabelEnumerator(-2)
			{
				InputText = text
			};
		}

		/// <summary>
		/// Runs Microsoft.VisualBasic StrConv and reports success in the first tuple item. An
		/// ArgumentException, such as one for a conversion or locale StrConv rejects, becomes
		/// (false, null). Any other exception type propagates to the caller.
		/// </summary>
		private static global::System.ValueTuple<global::System.Boolean, global::System.String> TryConvertText(global::System.String text, global::Microsoft.VisualBasic.VbStrConv conversion, global::System.Int32 localeId)
		{
			global::System.ValueTuple<global::System.Boolean, global::System.String> result;
			try
			{
				result = new global::System.ValueTuple<global::System.Boolean, global::System.String>(true, global::Microsoft.VisualBasic.Strings.StrConv(text, conversion, localeId));
			}
			catch (global::System.ArgumentException)
			{
				result = new global::System.ValueTuple<global::System.Boolean, global::System.String>(false, null);
			}
			return result;
		}

		/// <summary>
		/// Index-taking overload that ignores the index, so the same lock check fits a per-index
		/// Func&lt;uint, bool&gt; slot.
		/// </summary>
		private bool IsNotLocked(uint e)
		{
			return this.IsNotLocked();
		}

		/// <summary>
		/// True when the hidden flag on Source is not enabled.
		/// </summary>
		private bool IsNotLocked()
		{
			return !this.Source.HiddenFlag().IsEnabled();
		}

		/// <summary>
		/// Index-taking overload that ignores the index, for use where a Func&lt;uint, bool&gt; is
		/// required.
		/// </summary>
		private static bool ReturnTrue(uint e)
		{
			return global::Bindings.ParameterRegistry.ReturnTrue();
		}

		private static bool ReturnTrue()
		{
			return true;
		}

		/// <summary>
		/// True only for non-null values from 100,000,000 to 999,999,999 inclusive, which is every
		/// nine-digit non-negative int. For example, 123456789 passes, while 99999999 and null
		/// fail.
		/// </summary>
		private static bool IsNineDigitNumber(global::System.Nullable<global::System.Int32> value)
		{
			global::System.Nullable<global::System.Int32> nullable = value;
			int num = 100000000;
			global::System.Nullable<global::System.Int32> nullable2 = value;
			// GetValueOrDefault turns null into 0. The HasValue term is what rejects null, so both
			// checks are needed.
			if (!(nullable.GetValueOrDefault() >= num & nullable2.HasValue))
			{
				return false;
			}
			nullable = value;
			int num2 = 999999999;
			return nullable.GetValueOrDefault() <= num2 & nullable.HasValue;
		}

		/// <summary>
		/// Returns true if any index from 0 to count - 1 yields a value equal to the given one. A
		/// null value returns false at once without calling lookup, and a count of zero also
		/// returns false.
		/// </summary>
		private static bool ContainsNullableValue(global::System.Nullable<global::System.Int32> value, uint count, global::System.Func<uint, global::System.Nullable<global::System.Int32>> lookup)
		{
			if (value.HasValue)
			{
				for (uint num = 0u; num < count; num += 1u)
				{
					global::System.Nullable<global::System.Int32> nullable = lookup(num);
					// Lifted equality on int? compares the numbers only when both sides have a
					// value. Null entries from lookup never match here, since value is known to be
					// non-null.
					if (value == nullable)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same scan as ContainsNullableValue, but for strings: null or empty values return false
		/// without calling lookup. The == operator compares strings by ordinal content, so matching
		/// is case-sensitive.
		/// </summary>
		private static bool ContainsString(global::System.String value, uint count, global::System.Func<uint, global::System.String> lookup)
		{
			if (!global::System.String.IsNullOrEmpty(value))
			{
				for (uint num = 0u; num < count; num += 1u)
				{
					if (value == lookup(num))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True only for non-null values from 10,000,000 to 99,999,999 inclusive. For example,
		/// 12345678 passes, while 9999999 and 100000000 fail.
		/// </summary>
		private static bool IsEightDigitNumber(global::System.Nullable<global::System.Int32> value)
		{
			global::System.Nullable<global::System.Int32> nullable = value;
			int num = 10000000;
			global::System.Nullable<global::System.Int32> nullable2 = value;
			if (!(nullable.GetValueOrDefault() >= num & nullable2.HasValue))
			{
				return false;
			}
			nullable = value;
			int num2 = 99999999;
			return nullable.GetValueOrDefault() <= num2 & nullable.HasValue;
		}

		/// <summary>
		/// True only for non-null values from 0 to 9,999,999 inclusive. Negative numbers fail.
		/// </summary>
		private static bool IsUpToSevenDigits(global::System.Nullable<global::System.Int32> value)
		{
			global::System.Nullable<global::System.Int32> nullable = value;
			int num = 0;
			global::System.Nullable<global::System.Int32> nullable2 = value;
			// Here the HasValue term matters for null: GetValueOrDefault gives 0, and 0 >= 0 is
			// true. Only the HasValue term makes null return false.
			if (!(nullable.GetValueOrDefault() >= num & nullable2.HasValue))
			{
				return false;
			}
			nullable = value;
			int num2 = 9999999;
			return nullable.GetValueOrDefault() <= num2 & nullable.HasValue;
		}
	}
}
