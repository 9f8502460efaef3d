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
		private static string ResolveVariant(string label, IEnumerable<string> allowed)
		{
			if (allowed.Contains(label))
			{
				return label;
			}
			// Requires a non-empty label, because char.IsSurrogatePair throws when index 0 is
			// outside the string. A label that starts with a surrogate pair gets no variants and
			// goes straight to the fallback.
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
				// Null means "no allowed form", so the ?? chain below moves on to the next
				// candidate.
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
				// The first allowed candidate wins, so this order decides the result when several
				// forms of the label are allowed.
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
			// Reached when no case, width or kana variant is allowed.
			return Messages2.fjc();
		}

		private static string MapTextElements(string text, string alphabet, int maxLength)
		{
			string source = text ?? "";
			// Truncation counts text elements, not chars. A surrogate pair or a base letter with
			// combining marks counts as one, so "abcd" with maxLength 3 keeps "abc".
			string head = ((new StringInfo(source).LengthInTextElements <= maxLength) ? source : new StringInfo(source).SubstringByTextElements(0, maxLength));
			StringBuilder builder = new StringBuilder(maxLength);
			foreach (string element in EnumerateLabels(head))
			{
				// Each element is replaced on its own, so the result can differ in char length
				// from the input.
				builder.Append(ResolveVariant(element, EnumerateLabels(alphabet)));
			}
			return builder.ToString();
		}

		/// <summary>
		/// Consumes segments in order, each taking its length in chars from the running offset.
		/// With segments (A,2),(B,3) and "abcdef", "ab" is fitted to A, "cde" to B, and "f" is
		/// dropped. A short last piece takes whatever remains. Once the text runs out, later
		/// segments add nothing.
		/// </summary>
		private static string MapSegments(string text, (string alphabet, int length)[] segments)
		{
			string source = text ?? "";
			StringBuilder builder = new StringBuilder();
			int offset = 0;
			var array = segments;
			for (int i = 0; i < array.Length; i++)
			{
				var(alphabet, length) = array[i];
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

		private bool IsNotReadyFor(uint index)
		{
			return IsNotReady();
		}

		private bool IsNotReady()
		{
			return !Source.StartupFlag().IsEnabled();
		}

		/// <summary>
		/// Returns default(T) when value equals any excluded entry. An empty excluded list returns
		/// value unchanged.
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
		/// Always true when rRjcA holds. Otherwise true only under one of the two access
		/// combinations below.
		/// </summary>
		private bool NeedsAttention()
		{
			if (!SettingAccessors.rRjcA())
			{
				if (SettingAccessors.uGb7KZ() && CanAccess())
				{
					return true;
				}
				if (SettingAccessors.sQ28h() && (CanEdit() || CanExport()))
				{
					return true;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Any one of these blocking conditions makes the result false.
		/// </summary>
		private bool IsFullyAvailable()
		{
			if (SettingAccessors.__nc6dd8849572631944a1ea31d())
			{
				return false;
			}
			if (SettingAccessors.__n791c0613e9321922cbb3c071() && SettingAccessors.__n9eabdc4a47dba23303cbf25b())
			{
				return false;
			}
			if (SettingAccessors.__n971c4d2d5cba17d7a17ee3d5() && SettingAccessors.__n2009c7e3a1aea23dfe5ed925())
			{
				return false;
			}
			return true;
		}

		private bool IsTerminalState(Constants2.ColumnKind kind)
		{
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
			// The unsigned cast makes only categories 0 to 2 count as low. A negative value such
			// as -1 becomes 4294967295 and is not low.
			if ((uint)category <= 2u)
			{
				return true;
			}
			return false;
		}

		private bool ShouldApplyRule(Constants2.Category category)
		{
			// Only categories 3, 4 and 15 can apply the rule. All others return false.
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
		public Constants2.__nf7d56ff04612aca7e6dad20a CurrentMode()
		{
			return SettingAccessors.__n5a3eec0b5d6dfc50d6ea3801();
		}

		[SpecialName]
		public void SetCurrentMode(Constants2.__nf7d56ff04612aca7e6dad20a mode)
		{
			SettingAccessors.__n31dcc427cacdd44784390429(mode);
		}

		[SpecialName]
		public Constants2.Vj5S0 Policy()
		{
			return SettingAccessors.vpS9S();
		}

		[SpecialName]
		public void SetPolicy(Constants2.Vj5S0 policy)
		{
			SettingAccessors.__n3ca80b53690f9d0cea9cedb0(policy);
		}

		[SpecialName]
		public IReadOnlyList<ISessionState> EntriesFor(FieldId field)
		{
			return Entries[field];
		}

		private void RegisterHandlers()
		{
			AddEntry<Constants2.Palette>((FieldId)45, SettingAccessors.qprca, SettingAccessors.__n069289b462760f08b828499f, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>((FieldId)46, SettingAccessors.__nfdfe2fb64e81e2f5903cd2d0, SettingAccessors.__n16f79380970ca9cefb25287f, null, null, null, null, null, null, null, null, null, null);
			AddEntry<int>((FieldId)47, SettingAccessors.__n78f0c01314e84769ae111cc5, SettingAccessors.VmBsV, null, null, ClampToRange, null, null, null, null, null, null, null);
			AddEntry<bool>(FieldId.GQknuZGQknuZ, SettingAccessors.__n375fc22712bcce7aea78a3bd, SettingAccessors.IgqdgZ, null, null, null, null, null, NeedsAttention, null, null, null, null);
			AddEntry<Constants2.Bands>(FieldId.TTAGOZTTAGOZ, SettingAccessors.__na19e5fbea662e90bd859f181, SettingAccessors.__nfe58ec54a203eeabe8bcf6f9, null, null, null, null, null, null, null, null, null, null);
			AddEntry<int>((FieldId)50, SettingAccessors.fWLCv, SettingAccessors.DnZ2g, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Index16>((FieldId)51, SettingAccessors.IrP2IZ, SettingAccessors.__n2e915d5ff4ce1eb61b1e6070, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Index16>((FieldId)52, SettingAccessors.__n8fb1a3451aeb315f6205dff3, SettingAccessors.__n21efa43fea32e2c592d66fe7, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Index16>((FieldId)53, SettingAccessors.__n8e2ceaf7f86c49439d4b63cd, SettingAccessors.mZjtV, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Index12>(FieldId.DASe6ZDASe6Z, SettingAccessors.__na14153cdcea9fe732e8b0db7, SettingAccessors.__n183ab4fcbe379da460989dde, null, null, null, null, null, IsNotExpired, null, null, null, null);
			AddEntry<Constants2.Level>((FieldId)55, SettingAccessors.__nffd3ac1a23b9f7aaf21a5a3d, SettingAccessors.ucGKy, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Phase>(FieldId.hwvikhwvik, SettingAccessors.__na4dafeaa4a9c9968c57ac9e6, SettingAccessors.ucGKx, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>(FieldId.nVd6bnVd6b, SettingAccessors.__n8ab0d38f1fa76c6099482c49, SettingAccessors.__n261c5c1f4473d7f473ead03f, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Quadrant>((FieldId)58, SettingAccessors.mHFmf, SettingAccessors.__n74adaacd46f7102adac9a22a, null, null, null, null, null, null, null, null, null, null);
			AddEntry<Constants2.Stage>(FieldId.M7PBrM7PBr, SettingAccessors.__neda693ec91ada8d0e6584f4b, SettingAccessors.aNGJn, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>((FieldId)60, SettingAccessors.__ndd18e3054b256daa24c9812a, SettingAccessors.Kc3FCZ, null, null, null, null, null, null, null, null, null, null);
			AddIndexedEntries<Constants2.Category>(FieldId.cXu1McXu1M, Constants2.ColumnSet.idphPidphP, SettingAccessors.__n5e08fe418b493c8ca433f053, SettingAccessors.__nc450de0dd62fa8e93d98edd5, null, null, null, MatchesRule, IsRuleSatisfied, null, null, null, null, null);
			AddEntry<Constants2.Group>((FieldId)62, SettingAccessors.__nf70091ddebd53ad6d47919bb, SettingAccessors.__n04f50bedad4db62bb4c04e88, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>(FieldId.wL5ezZwL5ezZ, IsNotEmptyCell, DelegateCache.DelegateTargets.SetToggle19, null, null, null, null, null, null, null, null, null, null);
			AddEntry<bool>((FieldId)64, IsEmptyCell, DelegateCache.DelegateTargets.SetToggle20, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
