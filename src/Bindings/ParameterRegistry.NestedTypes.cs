using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using App.Configuration;

namespace Bindings
{
	internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
	{
		/// <summary>
		/// Delegates that capture nothing. Each cached field is filled on its first registration
		/// and shared by every registry after that; the targets are the methods behind them.
		/// Setters of values that are worked out from other registers drop what they are given.
		/// </summary>
		internal static class DelegateCache
		{
			public static readonly Targets DelegateTargets = new Targets();

			public static Action<bool> FlagSetter;
			public static Action<uint, bool> IndexedFlagSetter;
			public static Action<string> TextSetter;
			public static Action<uint, string> IndexedTextSetter;
			public static Action<uint, int> IndexedNumberSetter;
			public static Func<string, string> FormatterA;
			public static Func<string, string> FormatterB;
			public static Func<string, string> FormatterC;
			public static Func<string, string> FormatLabelFunc;
			public static Func<bool> ReadyCheck;
			public static Func<bool> ToggleAGetter;
			public static Action<bool> ToggleASetter;
			public static Func<bool> ToggleBGetter;
			public static Action<bool> ToggleBSetter;
			public static Func<bool> IsNotStateSevenCache;
			public static Func<bool> GetToggle6Cache;
			public static Action<bool> SetToggle9Cache;
			public static Action<bool> SetToggle10Cache;
			public static Action<bool> SetToggle11Cache;
			public static Action<bool> SetToggle12Cache;
			public static Action<bool> SetToggle13Cache;
			public static Action<bool> SetToggle14Cache;
			public static Action<bool> SetToggle15Cache;
			public static Action<bool> SetToggle16Cache;
			public static Action<bool> SetToggle17Cache;
			public static Action<bool> SetToggle18Cache;
			public static Func<string, string> TransformWithTableCache;
			public static Func<string, string> TransformTenCache;
			public static Func<uint, int?> NullableFromUintCache;
			public static Func<int?, bool> HasNullableValueCache;
			public static Func<uint, int?> NullableFromUintAltCache;
			public static Func<int?, bool> HasNullableValueAltCache;
			public static Func<int> GetCurrentStateCache;
			public static Action<int> SetCurrentStateCache;
			public static Action<string> SetLabel1Cache;
			public static Action<string> SetLabel2Cache;
			public static Action<string> SetLabel3Cache;
			public static Action<int> SetIndex60Cache;
			public static Action<string> OnNameChanged;
			public static Action<bool> OnNotReadyAChanged;
			public static Action<bool> OnNotReadyBChanged;
			public static Action<bool> OnNotReadyCChanged;
			public static Action<bool> OnStateAChanged;
			public static Action<bool> OnStateBChanged;
			public static Action<bool> OnStateCChanged;
			public static Action<string> OnMinTextChanged;
			public static Action<string> OnMinTextBChanged;
			public static Action<string> OnMinTextCChanged;
			public static Action<string> OnMinTextDChanged;
			public static Action<string> OnMinTextEChanged;
			public static Action<string> OnMinTextFChanged;
			public static Action<string> OnMinTextGChanged;
			public static Action<string> OnMinTextHChanged;
			public static Action<string> OnMinTextIChanged;
			public static Action<string> OnSecondaryMinTextChanged;
			public static Action<string> OnSecondaryMinTextBChanged;

			/// <summary>
			/// The placeholder entries (their enabled slot holds AlwaysTrue) show a label instead
			/// of a value, so they hold nothing.
			/// </summary>
			public static bool GetToggle1() { return false; }
			public static bool GetToggle2() { return false; }
			public static bool GetToggle3() { return false; }
			public static bool GetToggle4() { return false; }
			public static bool GetToggle5() { return false; }
			public static void SetToggle2(bool value) { }
			public static void SetToggle3(bool value) { }
			public static void SetToggle4(bool value) { }
			public static void SetToggle5(bool value) { }
			public static void SetToggle6(bool value) { }
			public static void SetToggle7(bool value) { }
			public static void SetToggle8(bool value) { }

			public static string TransformSixteen(string value)
			{
				return MapTextElements(value, Messages2.TextAlphabet(), 16);
			}

			internal sealed class Targets
			{
				private bool sessionIdle = true;

				private bool sessionBusy;

				private Color sessionColor = Color.Empty;

				private int currentState;

				public bool IsSessionIdle() { return this.sessionIdle; }
				public void SetSessionIdle(bool value) { this.sessionIdle = value; }
				public bool IsSessionBusy() { return this.sessionBusy; }
				public void SetSessionBusy(bool value) { this.sessionBusy = value; }
				public Color SessionStateColor() { return this.sessionColor; }
				public void SetSessionStateColor(Color value) { this.sessionColor = value; }
				public int GetCurrentState() { return this.currentState; }
				public void SetCurrentState(int value) { this.currentState = value; }

				/// <summary>
				/// The secondary group is always there; the other two take their check from the
				/// register image.
				/// </summary>
				public bool IsReady() { return true; }

				public bool IsAlwaysTrueA() { return true; }
				public bool IsAlwaysTrueB() { return true; }
				public bool GetToggle6() { return false; }

				/// <summary>
				/// The slot chosen in the settings, the same number the document loads its preset
				/// for.
				/// </summary>
				public bool IsNotStateSeven() { return App.Contracts.AppData.GetExportOptions().GetCopies() != (int)Constants2.ColumnKind.Column7; }

				public string FormatTextA(string value) { return MapTextElements(value, Messages2.TextAlphabet(), Constants2.RegisterSource.NameLength); }
				public string FormatTextB(string value) { return MapTextElements(value, Messages2.TextAlphabet(), Constants2.RegisterSource.NameLength); }
				public string FormatTextC(string value) { return MapTextElements(value, Messages2.TextAlphabet(), Constants2.RegisterSource.NameLength); }
				public string FormatLabel(string value) { return MapTextElements(value, Messages2.TextAlphabet(), Constants2.RegisterSource.NameLength); }
				public string TransformTen(string value) { return MapTextElements(value, Messages2.TextAlphabet(), 10); }
				public string TransformWithTable(string value) { return MapSegments(value, new (string, int)[] { (Messages2.TextAlphabet(), Constants2.RegisterSource.NameLength) }); }

				/// <summary>
				/// An optional number starts out empty and is accepted empty or with the digits its
				/// register takes.
				/// </summary>
				public int? NullableFromUint(uint index) { return null; }
				public int? NullableFromUintAlt(uint index) { return null; }
				public bool HasNullableValue(int? value) { return !value.HasValue || IsEightDigitNumber(value); }
				public bool HasNullableValueAlt(int? value) { return !value.HasValue || IsUpToSevenDigits(value); }

				public void OnFlagSet(bool value) { }
				public void OnIndexedFlagSet(uint index, bool value) { }
				public void OnTextSet(string value) { }
				public void OnIndexedTextSet(uint index, string value) { }
				public void OnIndexedNumberSet(uint index, int value) { }
				public void SetToggleA(bool value) { }
				public void SetToggleB(bool value) { }
				public void SetToggle9(bool value) { }
				public void SetToggle10(bool value) { }
				public void SetToggle11(bool value) { }
				public void SetToggle12(bool value) { }
				public void SetToggle13(bool value) { }
				public void SetToggle14(bool value) { }
				public void SetToggle15(bool value) { }
				public void SetToggle16(bool value) { }
				public void SetToggle17(bool value) { }
				public void SetToggle18(bool value) { }
				public void SetToggle19(bool value) { }
				public void SetToggle20(bool value) { }
				public void SetLabel1(string value) { }
				public void SetLabel2(string value) { }
				public void SetLabel3(string value) { }
				public void SetIndex60(int value) { }
				public void SetSpecialItem(bool value) { }
				public void OnNameChangedHandler(string value) { }
				public void OnNotReadyAChangedHandler(bool value) { }
				public void OnNotReadyBChangedHandler(bool value) { }
				public void OnNotReadyCChangedHandler(bool value) { }
				public void OnStateAChangedHandler(bool value) { }
				public void OnStateBChangedHandler(bool value) { }
				public void OnStateCChangedHandler(bool value) { }
				public void OnMinTextChangedHandler(string value) { }
				public void OnMinTextBChangedHandler(string value) { }
				public void OnMinTextCChangedHandler(string value) { }
				public void OnMinTextDChangedHandler(string value) { }
				public void OnMinTextEChangedHandler(string value) { }
				public void OnMinTextFChangedHandler(string value) { }
				public void OnMinTextGChangedHandler(string value) { }
				public void OnMinTextHChangedHandler(string value) { }
				public void OnMinTextIChangedHandler(string value) { }
				public void OnSecondaryMinTextChangedHandler(string value) { }
				public void OnSecondaryMinTextBChangedHandler(string value) { }
			}
		}

		/// <summary>
		/// What one BuildPropertyBindings group shares: its two codes, its used-slot check, its
		/// length and its two labels. A slot is a key code: below BaseOffset a KeyCodes key, from
		/// there an extended id (FormatKeyLabel).
		/// </summary>
		private sealed class BindingContext
		{
			public ParameterRegistry Owner;
			public Func<int> PrimaryCodeProvider;
			public Func<int> SecondaryCodeProvider;
			public Func<uint, bool> ValidityCheck;
			public string DefaultLabel;
			public string FallbackLabel;
			public Func<int> LimitProvider;

			/// <summary>
			/// A slot past the group's length is outside the group.
			/// </summary>
			private bool IsInRange(uint code)
			{
				return code < this.LimitProvider();
			}

			/// <summary>
			/// A used slot inside the group can be chosen as one of its codes.
			/// </summary>
			public bool EvaluateCandidate(uint code)
			{
				return this.IsInRange(code) && this.ValidityCheck(code);
			}

			public string SelectLabel()
			{
				return this.ValidityCheck((uint)this.PrimaryCodeProvider()) ? this.DefaultLabel : this.FallbackLabel;
			}

			public string GetLabelForCode(uint code)
			{
				return FormatKeyLabel(code, this.Owner.SettingAccessors.GetCustomName, this.GetNotation);
			}

			private int GetNotation()
			{
				return (int)this.Owner.SettingAccessors.GetNameDisplayMode();
			}

			/// <summary>
			/// 1 when the slot is the group's first code, 2 when it is the second, 3 when both.
			/// </summary>
			public int ClassifyMatch(uint code)
			{
				return (code == this.PrimaryCodeProvider() ? 1 : 0) | (code == this.SecondaryCodeProvider() ? 2 : 0);
			}

			/// <summary>
			/// A code on a slot whose flag is set is marked: choosing a slot as a code clears its
			/// flag (Presenter.SelectPrimarySlot), so only a later toggle sets it again.
			/// </summary>
			public bool ShouldAccept(int match, uint code)
			{
				return match != 0 && this.ValidityCheck(code);
			}

			public bool IsRangeAccepted(uint code)
			{
				return !this.IsInRange(code);
			}

			/// <summary>
			/// The slot flags and the name apply only to a used slot (so an unused one shows the
			/// placeholder label), and only inside the group (so one outside is locked).
			/// </summary>
			public bool IsValidityMet(uint code) { return !this.ValidityCheck(code); }
			public bool IsRangeAcceptedCheck(uint code) { return !this.IsInRange(code); }
			public bool IsValidityMetA(uint code) { return !this.ValidityCheck(code); }
			public bool IsRangeAcceptedStrict(uint code) { return !this.IsInRange(code); }
			public bool IsValidityMetB(uint code) { return !this.ValidityCheck(code); }
			public bool IsRangeAcceptedLoose(uint code) { return !this.IsInRange(code); }
			public bool IsValidOrMissing(uint code) { return !this.ValidityCheck(code); }
			public bool IsRangeAcceptedFinal(uint code) { return !this.IsInRange(code); }
			public bool IsValidityMetC(uint code) { return !this.ValidityCheck(code); }
			public bool IsRangeAcceptedLast(uint code) { return !this.IsInRange(code); }

			/// <summary>
			/// The fourth flag of a slot that is one of the group's codes is keyed, so the sheet
			/// shows it emphasised.
			/// </summary>
			public string DescribeStatus(uint code)
			{
				return this.ClassifyMatch(code) != 0 ? DisplayStrings.labelText02 : string.Empty;
			}
		}

		/// <summary>
		/// One text that the getter and setter of a single entry share.
		/// </summary>
		private sealed class TextSlot
		{
			public string Text;

			public string GetText()
			{
				return this.Text;
			}

			public void SetText(string value)
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// The range of one AddEntry: the normalizer keeps a value inside it, the adjusters step
		/// it up or down and stop at the bound they reach.
		/// </summary>
		private sealed class RangeClamp<T> where T : struct, IComparable<T>
		{
			public T Minimum;
			public T Maximum;
			public T Step;

			public T Clamp(T value)
			{
				return value.CompareTo(this.Minimum) < 0 ? this.Minimum : value.CompareTo(this.Maximum) > 0 ? this.Maximum : value;
			}

			public T ClampInclusive(T value)
			{
				return ClampWithStep(value, this.Minimum, this.Maximum, this.Step, true, false);
			}

			public T ClampExclusive(T value)
			{
				return ClampWithStep(value, this.Minimum, this.Maximum, this.Step, false, false);
			}
		}

		/// <summary>
		/// The range of one AddIndexedEntries, shared by every index: the same normalizer and
		/// adjusters as RangeClamp, stepping by the tolerance.
		/// </summary>
		private sealed class BoundedClamp<T> where T : struct, IComparable<T>
		{
			public T Minimum;
			public T Maximum;
			public T Tolerance;

			public T Clamp(T value)
			{
				return value.CompareTo(this.Minimum) < 0 ? this.Minimum : value.CompareTo(this.Maximum) > 0 ? this.Maximum : value;
			}

			public T ClampInclusiveBounded(T value)
			{
				return ClampWithStep(value, this.Minimum, this.Maximum, this.Tolerance, true, false);
			}

			public T ClampExclusiveBounded(T value)
			{
				return ClampWithStep(value, this.Minimum, this.Maximum, this.Tolerance, false, false);
			}
		}

		/// <summary>
		/// Builds the binding of one index of an AddIndexedEntries: every per-index callback is
		/// called with that index, the others are shared. A callback left null stays null, so the
		/// binding's own default applies.
		/// </summary>
		private sealed class ProviderBuilder<T>
		{
			public ParameterRegistry Owner;
			public Func<uint, T> ReadValue;
			public Action<uint, T> WriteValue;
			public Func<uint, T> ReadOptionalValue;
			public Func<T, bool> IsValid;
			public Func<T, T> Normalize;
			public Func<T, uint, bool> IsValidFor;
			public Func<uint, bool> HasAccess;
			public Func<uint, bool> IsEnabled;
			public Func<uint, string> DescribeValue;
			public Func<uint, bool> IsLocked;
			public Func<T, T> Transform;
			public Func<T, T> Postprocess;

			public ISessionState Build(int index)
			{
				uint slot = (uint)index;
				Func<uint, T> readValue = this.ReadValue;
				Action<uint, T> writeValue = this.WriteValue;
				Func<uint, T> readOptionalValue = this.ReadOptionalValue;
				Func<T, uint, bool> isValidFor = this.IsValidFor;
				Func<uint, bool> hasAccess = this.HasAccess;
				Func<uint, bool> isEnabled = this.IsEnabled;
				Func<uint, bool> isLocked = this.IsLocked;
				Func<uint, string> describeValue = this.DescribeValue;
				return DelegateBinding<T>.Create(this.Owner.PrimaryController, () => readValue(slot), value => writeValue(slot, value),
					readOptionalValue == null ? null : new Func<T>(() => readOptionalValue(slot)),
					this.IsValid,
					this.Normalize,
					isValidFor == null ? null : new Func<T, bool>(value => isValidFor(value, slot)),
					hasAccess == null ? null : new Func<bool>(() => hasAccess(slot)),
					isEnabled == null ? null : new Func<bool>(() => isEnabled(slot)),
					isLocked == null ? null : new Func<bool>(() => isLocked(slot)),
					this.Transform,
					this.Postprocess,
					describeValue == null ? null : new Func<string>(() => describeValue(slot)));
			}
		}

		/// <summary>
		/// The text elements of InputText, one at a time: a surrogate pair or a letter with its
		/// combining marks comes as one string. The state -2 marks a sequence not yet enumerated.
		/// </summary>
		private sealed class LabelEnumerator : IEnumerable<string>
		{
			private readonly int state;

			public string InputText;

			public LabelEnumerator(int state)
			{
				this.state = state;
			}

			public IEnumerator<string> GetEnumerator()
			{
				TextElementEnumerator elements = StringInfo.GetTextElementEnumerator(this.InputText ?? string.Empty);
				while (elements.MoveNext())
				{
					yield return elements.GetTextElement();
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}
		}
	}
}
