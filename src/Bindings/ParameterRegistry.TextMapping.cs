/*
 * Part of a registry of session fields: it maps free text onto characters an allowed alphabet
 * accepts, answers access and state checks from SettingAccessors, and registers each field's
 * getter, setter and optional hooks. MapSegments cuts text into fixed-width pieces and hands each
 * to MapTextElements, which resolves every text element through ResolveVariant. The mode and
 * policy accessors and the entry lookup pass straight through to SettingAccessors or the Entries
 * table. RegisterHandlers fills the table that EntriesFor reads, so lookups only find fields
 * registered there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using App.Configuration;
using App.Core;
using Microsoft.VisualBasic;

namespace Bindings
{
	internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
	{
		/// <summary>
		/// Tries the label unchanged, then culture-aware upper case, then invariant lower case,
		/// then width and kana conversions alone or combined with casing. The first candidate found
		/// in allowed wins. If nothing matches, or the label begins with a surrogate pair, the
		/// result comes from Messages2.fjc().
		/// </summary>
		private static string ResolveVariant(string label, IEnumerable<string> allowed)
		{
			if (allowed.Contains(label))
			{
				return label;
			}
			if (!char.IsSurrogatePair(label, 0))
			{
				string upper = label.ToUpper();
				if (allowed.Contains(upper))
				{
					return upper;
				}
				string lower = label.ToLowerInvariant();
				if (allowed.Contains(lower))
				{
					return lower;
				}
				// Gives null when the conversion failed or the shaped text is not allowed, so the
				// ?? chain below falls through to the next attempt.
				string Accept((bool Succeeded, string Text) converted, Func<string, string> shape)
				{
					if (!converted.Succeeded)
					{
						return null;
					}
					string candidate = shape(converted.Text);
					return allowed.Contains(candidate) ? candidate : null;
				}
				Func<string, string> asIs = s => s;
				Func<string, string> toUpper = s => s.ToUpperInvariant();
				Func<string, string> toLower = s => s.ToLowerInvariant();
				string match = Accept(TryConvertText(label, VbStrConv.Narrow, StatusCode), asIs)
					?? Accept(TryConvertText(label, VbStrConv.Wide, StatusCode), asIs)
					?? Accept(TryConvertText(label, VbStrConv.Narrow, StatusCode), toUpper)
					?? Accept(TryConvertText(label, VbStrConv.Narrow, StatusCode), toLower)
					?? Accept(TryConvertText(label, VbStrConv.Wide, StatusCode), toUpper)
					?? Accept(TryConvertText(label, VbStrConv.Wide, StatusCode), toLower)
					?? Accept(TryConvertText(label, VbStrConv.Katakana, StatusCode), asIs)
					?? Accept(TryConvertText(label, VbStrConv.Hiragana, StatusCode), asIs)
					?? Accept(TryConvertText(TryConvertText(label, VbStrConv.Katakana, StatusCode).Item2, VbStrConv.Narrow, StatusCode), asIs)
					?? Accept(TryConvertText(TryConvertText(label, VbStrConv.Katakana, StatusCode).Item2, VbStrConv.Wide, StatusCode), asIs);
				if (match != null)
				{
					return match;
				}
			}
			return Messages2.fjc();
		}

		/// <summary>
		/// Null text becomes empty. The text is cut to at most maxLength text elements, so a base
		/// letter with a combining mark counts once. Each piece from EnumerateLabels is then
		/// replaced by its resolved variant.
		/// </summary>
		private static string MapTextElements(string text, string alphabet, int maxLength)
		{
			string source = text ?? "";
			string head = ((new StringInfo(source).LengthInTextElements <= maxLength) ? source : new StringInfo(source).SubstringByTextElements(0, maxLength));
			StringBuilder builder = new StringBuilder(maxLength);
			foreach (string element in EnumerateLabels(head))
			{
				builder.Append(ResolveVariant(element, EnumerateLabels(alphabet)));
			}
			return builder.ToString();
		}

		/// <summary>
		/// Offsets count UTF-16 chars, not text elements. For "ABCDE" with lengths 2, 2 and 4 the
		/// parts are "AB", "CD" and "E". A later segment starting at or past the end stops the
		/// loop, so short input yields fewer parts.
		/// </summary>
		private static string MapSegments(string text, (string alphabet, int length)[] segments)
		{
			string source = text ?? "";
			StringBuilder builder = new StringBuilder();
			int offset = 0;
			for (int i = 0; i < segments.Length; i++)
			{
				var(alphabet, length) = segments[i];
				if (source.Length <= offset)
				{
					break;
				}
				string part = ((source.Length >= offset + length) ? source.Substring(offset, length) : source.Substring(offset));
				offset += length;
				string mapped = MapTextElements(part, alphabet, length);
				builder.Append(mapped);
			}
			return builder.ToString();
		}

		/// <summary>
		/// The index is not used. Every index gets the same answer as IsNotReady.
		/// </summary>
		private bool IsNotReadyFor(uint index)
		{
			return IsNotReady();
		}

		private bool IsNotReady()
		{
			return !Source.StartupFlag().IsEnabled();
		}

		/// <summary>
		/// Returns default(T) when value appears in excluded. For example, ExcludeOrDefault(5, 0,
		/// 5) gives 0, while ExcludeOrDefault(3, 0, 5) gives 3.
		/// </summary>
		private static T ExcludeOrDefault<T>(T value, params T[] excluded)
		{
			if (!excluded.Contains(value))
			{
				return value;
			}
			return default(T);
		}

		/// <summary>
		/// Always true when IsAttentionRequired holds. Otherwise true only under one of the two access
		/// combinations below.
		/// </summary>
		private bool NeedsAttention()
		{
			if (!SettingAccessors.IsAttentionRequired())
			{
				// Short-circuit evaluation means CanAccess, CanEdit and CanExport are called only
				// when the matching setting is on.
				if (SettingAccessors.IsAttentionOnAccess() && CanAccess())
				{
					return true;
				}
				if (SettingAccessors.IsAttentionOnEditOrExport() && (CanEdit() || CanExport()))
				{
					return true;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Availability fails on A alone, or on B together with C, or on D together with E. Any
		/// other combination passes.
		/// </summary>
		private bool IsFullyAvailable()
		{
			if (SettingAccessors.IsBlockedA())
			{
				return false;
			}
			if (SettingAccessors.IsBlockedB() && SettingAccessors.IsBlockedC())
			{
				return false;
			}
			if (SettingAccessors.IsBlockedD() && SettingAccessors.IsBlockedE())
			{
				return false;
			}
			return true;
		}

		private bool IsTerminalState(Constants2.ColumnKind kind)
		{
			// Only raw values 7, 12 and 13 count as terminal.
			switch (kind)
			{
			case (Constants2.ColumnKind)7:
			case (Constants2.ColumnKind)12:
			case (Constants2.ColumnKind)13:
				return true;
			default:
				return false;
			}
		}

		private bool IsLowValue(Constants2.Category category)
		{
			// The unsigned cast makes 0, 1 and 2 true. A negative value such as -1 becomes
			// 4294967295 and gives false.
			if ((uint)category <= 2u)
			{
				return true;
			}
			return false;
		}

		private bool ShouldApplyRule(Constants2.Category category)
		{
			// Category 3 applies when access is denied, 4 when both edit and export are denied,
			// and 15 when IsFullyAvailable holds. All other categories never apply.
			switch (category)
			{
			case (Constants2.Category)3:
				return !CanAccess();
			case (Constants2.Category)4:
				return !CanEdit() && !CanExport();
			case (Constants2.Category)15:
				return IsFullyAvailable();
			default:
				return false;
			}
		}

		[SpecialName]
		public Constants2.CurrentMode CurrentMode()
		{
			return SettingAccessors.GetCurrentMode();
		}

		[SpecialName]
		public void SetCurrentMode(Constants2.CurrentMode mode)
		{
			SettingAccessors.SetCurrentMode(mode);
		}

		[SpecialName]
		public Constants2.PolicyMode Policy()
		{
			return SettingAccessors.GetPolicyMode();
		}

		[SpecialName]
		public void SetPolicy(Constants2.PolicyMode policy)
		{
			SettingAccessors.SetPolicyMode(policy);
		}

		[SpecialName]
		public IReadOnlyList<ISessionState> EntriesFor(FieldId field)
		{
			// Reads the table filled by RegisterHandlers. Fields not registered there are not
			// among its entries.
			return Entries[field];
		}

		/// <summary>
		/// Each call pairs a field id with its getter and setter, followed by optional hooks in
		/// fixed positions. For example, field 47 sets ClampToRange in the fifth slot, and Flag48
		/// and Index54 set NeedsAttention and IsNotExpired in the eighth.
		/// </summary>
		private void RegisterHandlers()
		{
			AddEntry<Constants2.Palette>((FieldId)45, SettingAccessors.GetField45, SettingAccessors.SetField45, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>((FieldId)46, SettingAccessors.GetField46, SettingAccessors.SetField46, null, null, null, null, null, null, null, null, null, null);
			AddEntry<int>((FieldId)47, SettingAccessors.GetField47, SettingAccessors.SetField47, null, null, ClampToRange, null, null, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag48, SettingAccessors.GetField48, SettingAccessors.SetField48, null, null, null, null, null, NeedsAttention, null, null, null, null);
			AddEntry<Constants2.Bands>(FieldId.Band49, SettingAccessors.GetField49, SettingAccessors.SetField49, null, null, null, null, null, null, null, null, null, null);
			AddEntry<int>((FieldId)50, SettingAccessors.GetField50, SettingAccessors.SetField50, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Index16>((FieldId)51, SettingAccessors.GetField51, SettingAccessors.SetField51, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Index16>((FieldId)52, SettingAccessors.GetField52, SettingAccessors.SetField52, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Index16>((FieldId)53, SettingAccessors.GetField53, SettingAccessors.SetField53, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Index12>(FieldId.Index54, SettingAccessors.GetField54, SettingAccessors.SetField54, null, null, null, null, null, IsNotExpired, null, null, null, null);
			AddEntry<Constants2.Level>((FieldId)55, SettingAccessors.GetField55, SettingAccessors.SetField55, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Phase>(FieldId.Phase56, SettingAccessors.GetField56, SettingAccessors.SetField56, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>(FieldId.Flag57, SettingAccessors.GetField57, SettingAccessors.SetField57, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Quadrant>((FieldId)58, SettingAccessors.GetField58, SettingAccessors.SetField58, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Stage>(FieldId.Stage59, SettingAccessors.GetField59, SettingAccessors.SetField59, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>((FieldId)60, SettingAccessors.GetField60, SettingAccessors.SetField60, null, null, null, null, null, null, null, null, null, null);
			// Registers CategoryCount indexed entries under one field id. MatchesRule and
			// IsRuleSatisfied take the eighth and ninth slots.
			AddIndexedEntries<Constants2.Category>(FieldId.Categories, Constants2.ColumnSet.CategoryCount, SettingAccessors.GetCategoryEntry, SettingAccessors.SetCategoryEntry, null, null, null, MatchesRule, IsRuleSatisfied, null, null, null, null, null);
			AddEntry<Constants2.Group>((FieldId)62, SettingAccessors.GetField62, SettingAccessors.SetField62, null, null, null, null, null, null, null, null, null, null);
			// These two fields read through IsNotEmptyCell and IsEmptyCell rather than
			// SettingAccessors getters, and their setters come from DelegateCache.
			AddEntry<bool>(FieldId.TitleNotEmpty, IsNotEmptyCell, DelegateCache.DelegateTargets.SetToggle19, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>((FieldId)64, IsEmptyCell, DelegateCache.DelegateTargets.SetToggle20, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
