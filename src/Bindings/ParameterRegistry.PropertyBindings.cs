/*
 * Registers the registry's settings, each under a FieldId, as either one getter/setter pair
 * (AddEntry) or a per-index pair sized by a count (AddIndexedEntries), with up to ten further
 * optional delegates passed by position. BuildPropertyBindings wires caller-supplied delegates
 * together with methods of a single BindingContext, so every entry it registers reads the same
 * captured providers and labels. The other four Register methods bind static SettingAccessors
 * getters and setters, adding this class's own predicates in the optional positions. Some entries
 * reuse DelegateCache setters and formatters, which are created on first use and then shared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Configuration;

namespace Bindings
{
	internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
	{
		/// <summary>
		/// The optional positions keep a consistent type across the calls below: the seventh is a
		/// Func&lt;string,string&gt;, the eighth takes the value and index, the ninth and tenth
		/// take the index (or nothing, for AddEntry's ninth), and the fourteenth returns a string
		/// per index. Because the arguments are positional, moving a null shifts a delegate into a
		/// different role.
		/// </summary>
		private void BuildPropertyBindings(FieldId flagField, Func<bool> flagGetter, FieldId candidateField, FieldId labelField, string fallbackLabel, string defaultLabel, FieldId codeLabelField, Func<int> limitProvider, FieldId matchField, FieldId validityField, Func<uint, bool> validityCheck, Action<uint, bool> validitySetter, FieldId primaryCodeField, Func<int> primaryCodeGetter, Action<int> primaryCodeSetter, FieldId secondaryCodeField, Func<int> secondaryCodeGetter, Action<int> secondaryCodeSetter, FieldId firstRangeField, Func<uint, bool> firstRangeGetter, Action<uint, bool> firstRangeSetter, FieldId secondRangeField, Func<uint, bool> secondRangeGetter, Action<uint, bool> secondRangeSetter, FieldId thirdRangeField, Func<uint, bool> thirdRangeGetter, Action<uint, bool> thirdRangeSetter, FieldId fourthRangeField, Func<uint, bool> fourthRangeGetter, Action<uint, bool> fourthRangeSetter, FieldId textField, Func<uint, string> textGetter, Action<uint, string> textSetter)
		{
			// The context must be filled before any of its methods are bound below, since those
			// methods read these fields when the entries are later evaluated.
			BindingContext context = new BindingContext();
			context.Owner = this;
			context.PrimaryCodeProvider = primaryCodeGetter;
			context.SecondaryCodeProvider = secondaryCodeGetter;
			context.ValidityCheck = validityCheck;
			context.DefaultLabel = defaultLabel;
			context.FallbackLabel = fallbackLabel;
			context.LimitProvider = limitProvider;
			// Only the getter comes from the caller; the setter is the shared cached one, so
			// writes to this field go to DelegateCache's handler.
			this.AddEntry<bool>(flagField, flagGetter, DelegateCache.FlagSetter ?? (DelegateCache.FlagSetter = new Action<bool>(DelegateCache.DelegateTargets.OnFlagSet)), null, null, null, null, null, null, null, null, null, null);
			// Candidate, label, code label and match values are computed by the context rather
			// than stored, so their getters depend on the providers assigned above.
			this.AddIndexedEntries<bool>(candidateField, LimitSum, new Func<uint, bool>(context.EvaluateCandidate), DelegateCache.IndexedFlagSetter ?? (DelegateCache.IndexedFlagSetter = new Action<uint, bool>(DelegateCache.DelegateTargets.OnIndexedFlagSet)), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<string>(labelField, new Func<string>(context.SelectLabel), DelegateCache.TextSetter ?? (DelegateCache.TextSetter = new Action<string>(DelegateCache.DelegateTargets.OnTextSet)), null, null, null, null, null, null, null, null, null, null);
			// Shares LimitSum as its count with every indexed entry in this method, so all of them
			// cover the same index range.
			this.AddIndexedEntries<string>(codeLabelField, LimitSum, new Func<uint, string>(context.GetLabelForCode), DelegateCache.IndexedTextSetter ?? (DelegateCache.IndexedTextSetter = new Action<uint, string>(DelegateCache.DelegateTargets.OnIndexedTextSet)), null, null, null, null, null, null, null, null, null, null);
			// Besides the getter, this entry supplies a value-and-index predicate in the eighth
			// position and an index predicate in the tenth.
			this.AddIndexedEntries<int>(matchField, LimitSum, new Func<uint, int>(context.ClassifyMatch), DelegateCache.IndexedNumberSetter ?? (DelegateCache.IndexedNumberSetter = new Action<uint, int>(DelegateCache.DelegateTargets.OnIndexedNumberSet)), null, null, null, new Func<int, uint, bool>(context.ShouldAccept), null, new Func<uint, bool>(context.IsRangeAccepted), null, null, null, null);
			// context.ValidityCheck is the validityCheck argument assigned earlier, so the
			// caller's check is both this entry's getter and something the context can consult.
			this.AddIndexedEntries<bool>(validityField, LimitSum, context.ValidityCheck, validitySetter, null, null, null, null, null, null, null, null, null, null);
			// The same getter object serves as this field's getter and as the context's
			// PrimaryCodeProvider, so the entry and the context methods always read one source.
			this.AddEntry<int>(primaryCodeField, context.PrimaryCodeProvider, primaryCodeSetter, null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<int>(secondaryCodeField, context.SecondaryCodeProvider, secondaryCodeSetter, null, null, null, null, null, null, null, null, null, null);
			// Each range entry pairs a different context validity method (ninth position) with a
			// different range method (tenth position).
			this.AddIndexedEntries<bool>(firstRangeField, LimitSum, firstRangeGetter, firstRangeSetter, null, null, null, null, new Func<uint, bool>(context.IsValidityMet), new Func<uint, bool>(context.IsRangeAcceptedCheck), null, null, null, null);
			this.AddIndexedEntries<bool>(secondRangeField, LimitSum, secondRangeGetter, secondRangeSetter, null, null, null, null, new Func<uint, bool>(context.IsValidityMetA), new Func<uint, bool>(context.IsRangeAcceptedStrict), null, null, null, null);
			this.AddIndexedEntries<bool>(thirdRangeField, LimitSum, thirdRangeGetter, thirdRangeSetter, null, null, null, null, new Func<uint, bool>(context.IsValidityMetB), new Func<uint, bool>(context.IsRangeAcceptedLoose), null, null, null, null);
			// Only the fourth range entry fills the fourteenth position, with a per-index status
			// description from the context.
			this.AddIndexedEntries<bool>(fourthRangeField, LimitSum, fourthRangeGetter, fourthRangeSetter, null, null, null, null, new Func<uint, bool>(context.IsValidOrMissing), new Func<uint, bool>(context.IsRangeAcceptedFinal), null, null, null, new Func<uint, string>(context.DescribeStatus));
			// The text entry gets the cached FormatterA in the seventh position, as well as
			// context predicates in the ninth and tenth.
			this.AddIndexedEntries<string>(textField, LimitSum, textGetter, textSetter, null, null, DelegateCache.FormatterA ?? (DelegateCache.FormatterA = new Func<string, string>(DelegateCache.DelegateTargets.FormatTextA)), null, new Func<uint, bool>(context.IsValidityMetC), new Func<uint, bool>(context.IsRangeAcceptedLast), null, null, null, null);
		}

		/// <summary>
		/// Registers single-valued status settings, each backed directly by a static
		/// SettingAccessors getter and setter pair.
		/// </summary>
		private void RegisterStatusProperties()
		{
			// Enum-typed entries use the Constants2 types, so the getter and setter types must
			// match the AddEntry type argument exactly.
			this.AddEntry<Constants2.Sequence>(FieldId.Sequence, new Func<Constants2.Sequence>(SettingAccessors.GetSequence), new Action<Constants2.Sequence>(SettingAccessors.SetSequence), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleA, new Func<bool>(SettingAccessors.GetToggleA), new Action<bool>(SettingAccessors.SetToggleA), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<Constants2.Step>(FieldId.SettingKind, new Func<Constants2.Step>(SettingAccessors.GetSettingKind), new Action<Constants2.Step>(SettingAccessors.SetSettingKind), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleB, new Func<bool>(SettingAccessors.GetToggleB), new Action<bool>(SettingAccessors.SetToggleB), null, null, null, null, null, null, null, null, null, null);
			// The four group values are the only entries here with a predicate, passed in the
			// ninth position and taking no index.
			this.AddEntry<int>(FieldId.GroupOneValue, new Func<int>(SettingAccessors.GetGroupOneValue), new Action<int>(SettingAccessors.SetGroupOneValue), null, null, null, null, null, new Func<bool>(IsGroupOneInvalid), null, null, null, null);
			this.AddEntry<int>(FieldId.GroupTwoValue, new Func<int>(SettingAccessors.GetGroupTwoValue), new Action<int>(SettingAccessors.SetGroupTwoValue), null, null, null, null, null, new Func<bool>(IsGroupTwoInvalid), null, null, null, null);
			this.AddEntry<int>(FieldId.GroupThreeValue, new Func<int>(SettingAccessors.GetGroupThreeValue), new Action<int>(SettingAccessors.SetGroupThreeValue), null, null, null, null, null, new Func<bool>(IsGroupThreeInvalid), null, null, null, null);
			this.AddEntry<int>(FieldId.GroupFourValue, new Func<int>(SettingAccessors.GetGroupFourValue), new Action<int>(SettingAccessors.SetGroupFourValue), null, null, null, null, null, new Func<bool>(IsGroupFourInvalid), null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleC, new Func<bool>(SettingAccessors.GetToggleC), new Action<bool>(SettingAccessors.SetToggleC), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleD, new Func<bool>(SettingAccessors.GetToggleD), new Action<bool>(SettingAccessors.SetToggleD), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleE, new Func<bool>(SettingAccessors.GetToggleE), new Action<bool>(SettingAccessors.SetToggleE), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleF, new Func<bool>(SettingAccessors.GetToggleF), new Action<bool>(SettingAccessors.SetToggleF), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleG, new Func<bool>(SettingAccessors.GetToggleG), new Action<bool>(SettingAccessors.SetToggleG), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleH, new Func<bool>(SettingAccessors.GetToggleH), new Action<bool>(SettingAccessors.SetToggleH), null, null, null, null, null, null, null, null, null, null);
			this.AddEntry<bool>(FieldId.ToggleI, new Func<bool>(SettingAccessors.GetToggleI), new Action<bool>(SettingAccessors.SetToggleI), null, null, null, null, null, null, null, null, null, null);
		}

		/// <summary>
		/// Registers per-slot settings. The four flags take their slot count from MaskLow.
		/// SlotText takes its count from MaskHigh, so its index range may differ from the flags.
		/// </summary>
		private void RegisterIndexedProperties()
		{
			// SlotFlagB is the only flag that also fills the tenth position; the other three
			// supply just a ninth-position predicate.
			this.AddIndexedEntries<bool>(FieldId.SlotFlagA, this.MaskLow, new Func<uint, bool>(SettingAccessors.GetSlotFlagA), new Action<uint, bool>(SettingAccessors.SetSlotFlagA), null, null, null, null, new Func<uint, bool>(IsSlotSixteenB), null, null, null, null, null);
			this.AddIndexedEntries<bool>(FieldId.SlotFlagB, this.MaskLow, new Func<uint, bool>(SettingAccessors.GetSlotFlagB), new Action<uint, bool>(SettingAccessors.SetSlotFlagB), null, null, null, null, new Func<uint, bool>(IsSlotSixteenC), new Func<uint, bool>(IsSlotAllowedB), null, null, null, null);
			this.AddIndexedEntries<bool>(FieldId.SlotFlagC, this.MaskLow, new Func<uint, bool>(SettingAccessors.GetSlotFlagC), new Action<uint, bool>(SettingAccessors.SetSlotFlagC), null, null, null, null, new Func<uint, bool>(IsSlotReservedB), null, null, null, null, null);
			this.AddIndexedEntries<bool>(FieldId.SlotFlagD, this.MaskLow, new Func<uint, bool>(SettingAccessors.GetSlotFlagD), new Action<uint, bool>(SettingAccessors.SetSlotFlagD), null, null, null, null, new Func<uint, bool>(IsSlotOutOfRangeB), null, null, null, null, null);
			// FormatterB is cached separately from FormatterA and FormatterC, so each formatter is
			// created at most once through its own field.
			this.AddIndexedEntries<string>(FieldId.SlotText, this.MaskHigh, new Func<uint, string>(SettingAccessors.GetSlotText), new Action<uint, string>(SettingAccessors.SetSlotText), null, null, DelegateCache.FormatterB ?? (DelegateCache.FormatterB = new Func<string, string>(DelegateCache.DelegateTargets.FormatTextB)), null, new Func<uint, bool>(IsSlotReservedOffsetB), null, null, null, null, null);
		}

		/// <summary>
		/// Registers nullable per-column values whose count is fixed by Constants2.ColumnSet rather
		/// than by an instance mask.
		/// </summary>
		private void RegisterNullableProperties()
		{
			// IsMatchingSlot receives the nullable value and its index, so it has to cope with a
			// null value.
			this.AddIndexedEntries<int?>(FieldId.ColumnValue, Constants2.ColumnSet.ColumnCount, new Func<uint, int?>(SettingAccessors.GetColumnValue), new Action<uint, int?>(SettingAccessors.SetColumnValue), null, null, null, new Func<int?, uint, bool>(IsMatchingSlot), null, null, null, null, null, null);
		}

		/// <summary>
		/// Registers the linked nullable values and their slot names over the same
		/// LinkedColumnCount range.
		/// </summary>
		private void RegisterNullableAndTextProperties()
		{
			// IsMatchingSlotOrLinked is bound in the same eighth position used by ColumnValue,
			// taking the int? value and index.
			this.AddIndexedEntries<int?>(FieldId.LinkedValue, Constants2.ColumnSet.LinkedColumnCount, new Func<uint, int?>(SettingAccessors.GetLinkedValue), new Action<uint, int?>(SettingAccessors.SetLinkedValue), null, null, null, new Func<int?, uint, bool>(IsMatchingSlotOrLinked), null, null, null, null, null, null);
			// SlotName pairs the cached FormatterC with an eighth-position predicate over the
			// string value and its index.
			this.AddIndexedEntries<string>(FieldId.SlotName, Constants2.ColumnSet.LinkedColumnCount, new Func<uint, string>(SettingAccessors.GetSlotName), new Action<uint, string>(SettingAccessors.SetSlotName), null, null, DelegateCache.FormatterC ?? (DelegateCache.FormatterC = new Func<string, string>(DelegateCache.DelegateTargets.FormatTextC)), new Func<string, uint, bool>(IsEmptySlotName), null, null, null, null, null, null);
		}
	}
}
