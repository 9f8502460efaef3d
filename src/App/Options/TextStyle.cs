/*
 * Describes how one cell or label is drawn and behaves: kind, source field, positions, caption,
 * font overrides, colours, borders, and per-key lists of validators and handlers. The constructor
 * is private, so instances come only from the static Create factories. Each factory sets a kind
 * and a chosen subset of properties and leaves the rest at the field defaults. Most setters are
 * internal, so other code in the assembly can adjust a style afterwards. ResolveFont later merges
 * a style's size, style and family overrides into a base font.
 */
using App.Configuration;
using App.Converters;
using App.Grid;
using App.Reports.Formatting;
using App.Storage;
using Bindings;

namespace App.Options
{
	internal sealed class TextStyle
	{
		/// <summary>
		/// Selects the preset family; IsSubtotal and the GetEndPosition rule both depend on it.
		/// </summary>
		public SelectionState GetKind()
		{
			return kind;
		}

		/// <see cref="GetKind"/>
		internal void SetKind(SelectionState e)
		{
			kind=e;
		}

		/// <summary>
		/// Starts false. CreateNamedFive, CreateNamedSix, CreateDefault, both Spanned factories,
		/// CreateStatus, both Detail factories and all three Bound factories do not call SetEnabled
		/// themselves, so those styles start disabled.
		/// </summary>
		public bool GetEnabled()
		{
			return enabled;
		}

		/// <see cref="GetEnabled"/>
		internal void SetEnabled(bool e)
		{
			enabled=e;
		}

		/// <summary>
		/// Starts true, unlike enabled, and no factory here changes it.
		/// </summary>
		public bool GetVisible()
		{
			return visible;
		}

		/// <see cref="GetVisible"/>
		internal void SetVisible(bool e)
		{
			visible=e;
		}

		/// <summary>
		/// Set by every factory that takes a FieldId; the presets that take a string or no argument
		/// leave it null.
		/// </summary>
		public FieldId? GetSource()
		{
			return source;
		}

		/// <see cref="GetSource"/>
		internal void SetSource(FieldId? e)
		{
			source=e;
		}

		public uint? GetOrder()
		{
			return order;
		}

		/// <see cref="GetOrder"/>
		internal void SetOrder(uint? e)
		{
			order=e;
		}

		public CodeKind? GetPosition()
		{
			return position;
		}

		/// <see cref="GetPosition"/>
		internal void SetPosition(CodeKind? e)
		{
			position=e;
		}

		/// <summary>Solely for <see cref="SelectionState.MessageEndMessage"/>.</summary>
		public CodeKind? GetEndPosition()
		{
			return endPosition;
		}

		/// <see cref="GetEndPosition"/>
		internal void SetEndPosition(CodeKind? e)
		{
			endPosition=e;
		}

		public string GetCaption()
		{
			return caption;
		}

		/// <see cref="GetCaption"/>
		private void SetCaption(string e)
		{
			caption=e;
		}

		public string GetName()
		{
			return name;
		}

		/// <see cref="GetName"/>
		internal void SetName(string e)
		{
			name=e;
		}

		/// <summary>
		/// Percent of the base font size that ResolveFont applies; null keeps the base size.
		/// </summary>
		public int? GetSizePercent()
		{
			return sizePercent;
		}

		/// <see cref="GetSizePercent"/>
		internal void SetSizePercent(int? e)
		{
			sizePercent=e;
		}

		public System.Drawing.FontStyle? GetFontStyle()
		{
			return fontStyle;
		}

		/// <see cref="GetFontStyle"/>
		internal void SetFontStyle(System.Drawing.FontStyle? e)
		{
			fontStyle=e;
		}

		public string GetFormat()
		{
			return format;
		}

		/// <see cref="GetFormat"/>
		internal void SetFormat(string e)
		{
			format=e;
		}

		public bool GetHighlighted()
		{
			return highlighted;
		}

		/// <see cref="GetHighlighted"/>
		internal void SetHighlighted(bool e)
		{
			highlighted=e;
		}

		/// <summary>
		/// Among the factories here only CreateWideCount sets this kind, so it is the one preset
		/// for which this returns true.
		/// </summary>
		public bool IsSubtotal()
		{
			return GetKind()==SelectionState.ResetTextOverridesMessage;
		}

		public System.Drawing.Color? GetBackColor()
		{
			return backColor;
		}

		/// <see cref="GetBackColor"/>
		internal void SetBackColor(System.Drawing.Color? e)
		{
			backColor=e;
		}

		public System.Drawing.Color? GetForeColor()
		{
			return foreColor;
		}

		/// <see cref="GetForeColor"/>
		internal void SetForeColor(System.Drawing.Color? e)
		{
			foreColor=e;
		}

		public System.Drawing.Color? GetBorderColor()
		{
			return borderColor;
		}

		/// <see cref="GetBorderColor"/>
		internal void SetBorderColor(System.Drawing.Color? e)
		{
			borderColor=e;
		}

		public System.Drawing.Color? GetHorizontalBorderColor()
		{
			return horizontalBorderColor;
		}

		/// <see cref="GetHorizontalBorderColor"/>
		internal void SetHorizontalBorderColor(System.Drawing.Color? e)
		{
			horizontalBorderColor=e;
		}

		public string GetTooltip()
		{
			return tooltip;
		}

		/// <see cref="GetTooltip"/>
		internal void SetTooltip(string e)
		{
			tooltip=e;
		}

		public ReadMode GetPlacement()
		{
			return placement;
		}

		/// <see cref="GetPlacement"/>
		internal void SetPlacement(ReadMode e)
		{
			placement=e;
		}

		public Alignment GetLayout()
		{
			return layout;
		}

		/// <see cref="GetLayout"/>
		internal void SetLayout(Alignment e)
		{
			layout=e;
		}

		public Alignment GetScope()
		{
			return scope;
		}

		/// <see cref="GetScope"/>
		internal void SetScope(Alignment e)
		{
			scope=e;
		}

		/// <summary>
		/// Returns the live dictionary, so callers add or remove entries directly; the field is
		/// readonly but its contents are not.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, Alignment> GetNamedModes()
		{
			return namedModes;
		}

		/// <summary>
		/// Read-only view of the same dictionary as the public validators field, whose lists
		/// AddValidator fills.
		/// </summary>
		public System.Collections.Generic.IReadOnlyDictionary<ChoiceKind, System.Collections.Generic.IReadOnlyList<StatusCode>> GetValidators()
		{
			return validators;
		}

		public System.Collections.Generic.IReadOnlyDictionary<ChoiceKind,
			System.Collections.Generic.IReadOnlyList<System.EventHandler>> GetEventHandlers()
		{
			return eventHandlers;
		}

		public System.Drawing.FontFamily GetFontFamily()
		{
			return fontFamily;
		}

		/// <see cref="GetFontFamily"/>
		public void SetFontFamily(System.Drawing.FontFamily e)
		{
			fontFamily=e;
		}

		/// <summary>
		/// Public and mutable, but AddValidator casts stored lists back to List, so every entry is
		/// expected to be a List like the ones created there.
		/// </summary>
		public System.Collections.Generic.Dictionary<ChoiceKind, System.Collections.Generic.IReadOnlyList<StatusCode>>
			validators=new System.Collections.Generic.Dictionary<ChoiceKind,
				System.Collections.Generic.IReadOnlyList<StatusCode>>();

		public System.Collections.Generic.Dictionary<ChoiceKind,
				System.Collections.Generic.IReadOnlyList<System.EventHandler>>
			eventHandlers=new System.Collections.Generic.Dictionary<ChoiceKind,
				System.Collections.Generic.IReadOnlyList<System.EventHandler>>();

		private TextStyle()
		{
		}

		/// <summary>
		/// Appends a to the list for key e and creates that list on first use. Duplicates are kept
		/// in the order added; adding X twice under one key gives [X, X].
		/// </summary>
		internal void AddValidator(ChoiceKind e, StatusCode a)
		{
			if (!validators.TryGetValue(e, out System.Collections.Generic.IReadOnlyList<StatusCode> l))
				l=new System.Collections.Generic.List<StatusCode>();
			var l2=(System.Collections.Generic.List<StatusCode>)l;
			l2.Add(a);
			// The write-back matters only for a new list; for an existing list it stores the same
			// reference again.
			validators[e]=l2;
		}

		/// <summary>
		/// Follows the same pattern as AddValidator, with lists of event handlers keyed the same
		/// way.
		/// </summary>
		internal void AddHandler(ChoiceKind e, System.EventHandler a)
		{
			if (!eventHandlers.TryGetValue(e, out System.Collections.Generic.IReadOnlyList<System.EventHandler> l))
				l=new System.Collections.Generic.List<System.EventHandler>();
			var l2=(System.Collections.Generic.List<System.EventHandler>)l;
			l2.Add(a);
			eventHandlers[e]=l2;
		}

		/// <summary>
		/// Bold label on green with MediumEmphasis layout. Every border is SystemColors.Window, as in
		/// most label presets below.
		/// </summary>
		public static TextStyle CreateHeading(string e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetName(e);
			style.SetFontStyle(System.Drawing.FontStyle.Bold);
			style.SetBackColor(System.Drawing.Color.Green);
			style.SetLayout(Alignment.MediumEmphasis);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// Sets nulls explicitly but a non-null Regular font style, so ResolveFont builds a new
		/// font without any bold from the base font instead of returning the base unchanged.
		/// </summary>
		public static TextStyle CreateRegular(string e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetName(e);
			style.SetFontStyle(System.Drawing.FontStyle.Regular);
			style.SetBackColor(null);
			style.SetLayout(Alignment.Normal);
			style.SetHorizontalBorderColor(null);
			style.SetBorderColor(null);
			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// Same as CreateMutedBold except for its HighEmphasis layout.
		/// </summary>
		public static TextStyle CreateGrayBold(string e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetName(e);
			style.SetFontStyle(System.Drawing.FontStyle.Bold);
			style.SetBackColor(System.Drawing.Color.Gray);
			style.SetLayout(Alignment.HighEmphasis);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		public static TextStyle CreateMutedBold(string e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetName(e);
			style.SetFontStyle(System.Drawing.FontStyle.Bold);
			style.SetBackColor(System.Drawing.Color.Gray);
			style.SetLayout(Alignment.MediumEmphasis);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// Matches CreateHeading apart from the Olive background.
		/// </summary>
		public static TextStyle CreateOliveBold(string e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetName(e);
			style.SetFontStyle(System.Drawing.FontStyle.Bold);
			style.SetBackColor(System.Drawing.Color.Olive);
			style.SetLayout(Alignment.MediumEmphasis);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// Has no name and a SizePercent of 1, so ResolveFont shrinks the base font to 1 percent,
		/// e.g. 10 points to 0.1.
		/// </summary>
		public static TextStyle CreateCountOne()
		{
			var style=new TextStyle();

			style.SetKind(SelectionState.LabelMessage);
			style.SetSizePercent(1);
			style.SetBackColor(System.Drawing.Color.Green);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// Minimal field-bound label: only kind, source and enabled are set, so layout and scope
		/// keep the enum's default value and placement stays Read1.
		/// </summary>
		public static TextStyle CreateForItem(FieldId e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetSource(e);
			style.SetEnabled(true);
			return style;
		}

		public static TextStyle CreateWrapped(FieldId e)
		{
			var style=CreateForItem(e);
			return StyleExtensions.WithMonospaceFont(style);
		}

		/// <summary>
		/// CreateNamedFive and CreateNamedSix differ only in kind, CommandMessage against
		/// CommandProgressMessage. Both store a as the caption and share CreateDefault's layout,
		/// scope and value type.
		/// </summary>
		public static TextStyle CreateNamedFive(FieldId e, string a)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.CommandMessage);
			style.SetSource(e);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			style.SetCaption(a);
			// The return value of WithValueType is not used, so only changes it makes to style
			// itself take effect.
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			return style;
		}

		public static TextStyle CreateNamedSix(FieldId e, string a)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.CommandProgressMessage);
			style.SetSource(e);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			style.SetCaption(a);
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			return style;
		}

		public static TextStyle CreateDefault(FieldId e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.Second);
			style.SetSource(e);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			return style;
		}

		/// <summary>
		/// CreateSpanned and CreateSpannedAlt share kind, position Code0, layout and scope, and
		/// both bind Code39 and Code40. This one binds them through space and backspace commands,
		/// the other through right and left key commands.
		/// </summary>
		public static TextStyle CreateSpanned(FieldId e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.Err5WarnInfoMessage);
			style.SetSource(e);
			style.SetPosition(CodeKind.Code0);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			StyleExtensions.WithSpaceCommand(style, StatusCode.Code39);
			StyleExtensions.WithBackSpaceCommand(style, StatusCode.Code40);
			return style;
		}

		public static TextStyle CreateSpannedAlt(FieldId e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.Err5WarnInfoMessage);
			style.SetSource(e);
			style.SetPosition(CodeKind.Code0);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			StyleExtensions.WithRightKeyCommand(style, StatusCode.Code39);
			StyleExtensions.WithLeftKeyCommand(style, StatusCode.Code40);
			return style;
		}

		/// <summary>
		/// Like CreateSpannedAlt, but with no position, Normal scope in place of Strong, and
		/// enabled.
		/// </summary>
		public static TextStyle CreateFlagged(FieldId e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.Err5WarnInfoMessage);
			style.SetSource(e);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Normal);
			style.SetEnabled(true);
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			StyleExtensions.WithRightKeyCommand(style, StatusCode.Code39);
			StyleExtensions.WithLeftKeyCommand(style, StatusCode.Code40);
			return style;
		}

		/// <summary>
		/// Unlike CreateDetail it sets no layout, scope or value type; its caption comes from
		/// Messages2.
		/// </summary>
		public static TextStyle CreateStatus(FieldId e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.PendingNoticeMessage);
			style.SetSource(e);
			style.SetPosition(CodeKind.Code10);
			style.SetCaption(Messages2.fsc());
			return style;
		}

		public static TextStyle CreateDetail(FieldId e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.NoticeMessage);
			style.SetSource(e);
			style.SetPosition(CodeKind.Code11);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			style.SetCaption(Messages2.fsb());
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			return style;
		}

		/// <summary>
		/// Differs from CreateDetail in position Code12, LowEmphasis layout and its caption.
		/// </summary>
		public static TextStyle CreateDetailAlt(FieldId e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.NoticeMessage);
			style.SetSource(e);
			style.SetPosition(CodeKind.Code12);
			style.SetLayout(Alignment.LowEmphasis);
			style.SetScope(Alignment.Strong);
			style.SetCaption(Messages2.fsa());
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			return style;
		}

		/// <summary>
		/// The three Bound factories set both start and end position to a, giving a one-position
		/// span. They differ only in the command codes and in whether space and backspace or right
		/// and left key commands carry them.
		/// </summary>
		public static TextStyle CreateBound(FieldId e, CodeKind a)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.MessageEndMessage);
			style.SetSource(e);
			style.SetPosition(a);
			style.SetEndPosition(a);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			StyleExtensions.WithSpaceCommand(style, StatusCode.Code41);
			StyleExtensions.WithBackSpaceCommand(style, StatusCode.Code42);
			return style;
		}

		public static TextStyle CreateBoundAlt(FieldId e, CodeKind a)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.MessageEndMessage);
			style.SetSource(e);
			style.SetPosition(a);
			style.SetEndPosition(a);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			StyleExtensions.WithSpaceCommand(style, StatusCode.Code43);
			StyleExtensions.WithBackSpaceCommand(style, StatusCode.Code43);
			return style;
		}

		public static TextStyle CreateBoundThird(FieldId e, CodeKind a)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.MessageEndMessage);
			style.SetSource(e);
			style.SetPosition(a);
			style.SetEndPosition(a);
			style.SetLayout(Alignment.Normal);
			style.SetScope(Alignment.Strong);
			StyleExtensions.WithValueType(style, Alignment.Fixed);
			StyleExtensions.WithRightKeyCommand(style, StatusCode.Code41);
			StyleExtensions.WithLeftKeyCommand(style, StatusCode.Code42);
			return style;
		}

		/// <summary>
		/// No name, source or background; SizePercent 50 makes ResolveFont halve the base size,
		/// e.g. 12 points to 6.
		/// </summary>
		public static TextStyle CreateWideCount()
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.ResetTextOverridesMessage);
			style.SetSizePercent(50);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// Gives a caller-chosen layout with no font style or background, so ResolveFont returns
		/// the base font unchanged unless a size or family is set later.
		/// </summary>
		public static TextStyle CreateWithLayout(string e, Alignment a)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetName(e);
			style.SetLayout(a);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// Like CreateCountOne but red and at 5 percent, e.g. 10 points to 0.5.
		/// </summary>
		public static TextStyle CreateCountFive()
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetSizePercent(5);
			style.SetBackColor(System.Drawing.Color.Red);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		public static TextStyle CreateTeal(string e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetName(e);
			style.SetBackColor(System.Drawing.Color.Teal);
			style.SetFontStyle(System.Drawing.FontStyle.Bold);
			style.SetLayout(Alignment.MediumEmphasis);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.Window);
			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// The only preset whose horizontal border differs from its other border: the horizontal
		/// one uses ControlDark, with a White background and Inverse layout.
		/// </summary>
		public static TextStyle CreateControlDark(string e)
		{
			var style=new TextStyle();
			style.SetKind(SelectionState.LabelMessage);
			style.SetName(e);

			style.SetBorderColor(System.Drawing.SystemColors.Window);
			style.SetHorizontalBorderColor(System.Drawing.SystemColors.ControlDark);

			style.SetBackColor(System.Drawing.Color.White);
			style.SetFontStyle(System.Drawing.FontStyle.Bold);
			style.SetLayout(Alignment.Inverse);

			style.SetEnabled(true);
			return style;
		}

		/// <summary>
		/// Takes each override on its own: a null field keeps the matching value of e, and unit and
		/// character set always come from e. If all three overrides are null, e itself is returned,
		/// so the result may be the same object as e; otherwise it is a new Font that no style
		/// keeps.
		/// </summary>
		public static System.Drawing.Font ResolveFont(System.Drawing.Font e, TextStyle a)
		{
			if (a.GetSizePercent()==null&&a.GetFontStyle()==null&&a.GetFontFamily()==null) return e;
			var f=a.GetFontFamily() ?? e.FontFamily;
			// Example: e at 10 points with SizePercent 150 gives 10 * 150 / 100 = 15 points, while
			// style and family come from e when their overrides are null.
			float s=((a.GetSizePercent())==null) ? (e.SizeInPoints) : (e.SizeInPoints * a.GetSizePercent().Value/100f);

			var fs=(a.GetFontStyle())!=null ? a.GetFontStyle().GetValueOrDefault() : e.Style;
			return new System.Drawing.Font(f, s, fs, e.Unit, e.GdiCharSet);
		}

		private SelectionState kind;

		private bool enabled;

		private bool visible = true;

		private FieldId? source;

		private uint? order;

		private CodeKind? position;

		private CodeKind? endPosition;

		private string caption;

		private string name;

		private System.Nullable<int> sizePercent = null;

		private System.Drawing.FontStyle? fontStyle = null;

		private string format = null;

		/// <see cref="GetHighlighted"/>
		private bool highlighted = false;

		private System.Drawing.Color? backColor;

		private System.Drawing.Color? foreColor;

		private System.Drawing.Color? borderColor;

		private System.Drawing.Color? horizontalBorderColor;

		private string tooltip;

		/// <summary>
		/// Defaults to Read1, and no factory here changes it.
		/// </summary>
		private ReadMode placement = ReadMode.Read1;

		/// <summary>
		/// Keeps the enum's default value in factories that never call SetLayout, such as
		/// CreateCountOne, CreateStatus and CreateWideCount.
		/// </summary>
		private Alignment layout;

		private Alignment scope;

		private readonly System.Collections.Generic.Dictionary<string, Alignment> namedModes =
			new System.Collections.Generic.Dictionary<string, Alignment>();

		/// <summary>
		/// Only ResolveFont reads it, no factory here sets it, and its setter is public unlike most
		/// others.
		/// </summary>
		private System.Drawing.FontFamily fontFamily = null;
	}
}
