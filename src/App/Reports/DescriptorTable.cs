/*
 * Maps each CodeKind to a HandleCollection, which is a fixed list of choice entries. Each entry
 * pairs a value (a bool, an int, a Constants2 enum member, a StatusCode or a title string) with
 * one or more labels from Messages2. The static initializer calls every Build method exactly once,
 * when the class is first used, and keeps the results in a read-only dictionary. FindDescriptor
 * looks up one kind and GetAllDescriptors returns the whole map. The Build methods share no state;
 * each one creates its own collection, fills it with a single AddItems call and returns it.
 */
using App.Collections;
using App.Configuration;
using App.Converters;
using App.Reports.Grouping;
using App.Storage;
using Bindings;
using System.Collections.Generic;

namespace App.Reports {
	/// <summary>
	/// Holds no instance state. Everything is read from the descriptors field, which is set once
	/// during type initialization and never reassigned.
	/// </summary>
	internal static class DescriptorTable {
		/// <summary>
		/// Built by a collection initializer, which calls Dictionary.Add for each line, so a
		/// repeated CodeKind key would throw while the type initializes and make every member of
		/// the class unusable. Some kinds reuse a builder: Code52 uses BuildCode48, Code62 uses
		/// BuildCode54, Code63 uses BuildCode55, and Code13 to Code15 share BuildRange. Each call
		/// still creates a separate collection with the same contents. CodeKind values with no line
		/// here, such as Code10 or Code19, are simply absent.
		/// </summary>
		static readonly IReadOnlyDictionary<CodeKind, HandleCollection> descriptors = new Dictionary<CodeKind, HandleCollection>() {
			{ CodeKind.Code3, BuildCode3() },
			{ CodeKind.Code4, BuildCode4() },
			{ CodeKind.Code5, BuildCode5() },
			{ CodeKind.Code6, BuildCode6() },
			{ CodeKind.Code7, BuildCode7() },
			{ CodeKind.Code8, BuildCode8() },
			{ CodeKind.Code9, BuildCode9() },
			{ CodeKind.Code13, BuildRange(Constants2.Variant.Second) },
			{ CodeKind.Code14, BuildRange(Constants2.Variant.First) },
			{ CodeKind.Code15, BuildRange(Constants2.Variant.Third) },
			{ CodeKind.Code16, BuildCode16() },
			{ CodeKind.Code17, BuildCode17() },
			{ CodeKind.Code18, BuildCode18() },
			{ CodeKind.Code20, BuildCode20() },
			{ CodeKind.Code21, BuildCode21() },
			{ CodeKind.Code22, BuildCode22() },
			{ CodeKind.Code23, BuildCode23() },
			{ CodeKind.Code24, BuildCode24() },
			{ CodeKind.Code25, BuildCode25() },
			{ CodeKind.Code26, BuildCode26() },
			{ CodeKind.Code27, BuildCode27() },
			{ CodeKind.Code28, BuildCode28() },
			{ CodeKind.Code29, BuildCode29() },
			{ CodeKind.Code30, BuildCode30() },
			{ CodeKind.Code31, BuildCode31() },
			{ CodeKind.Code32, BuildCode32() },
			{ CodeKind.Code33, BuildCode33() },
			{ CodeKind.Code34, BuildCode34() },
			{ CodeKind.Code35, BuildCode35() },
			{ CodeKind.Code37, BuildCode37() },
			{ CodeKind.Code38, BuildCode38() },
			{ CodeKind.Code39, BuildCode39() },
			{ CodeKind.Code40, BuildCode40() },
			{ CodeKind.Code41, BuildCode41() },
			{ CodeKind.Code42, BuildCode42() },
			{ CodeKind.Code43, BuildCode43() },
			{ CodeKind.Code44, BuildCode44() },
			{ CodeKind.Code45, BuildCode45() },
			{ CodeKind.Code46, BuildCode46() },
			{ CodeKind.Code47, BuildCode47() },
			{ CodeKind.Code48, BuildCode48() },
			{ CodeKind.Code49, BuildCode49() },
			{ CodeKind.Code50, BuildCode50() },
			{ CodeKind.Code51, BuildCode51() },
			{ CodeKind.Code52, BuildCode48() },
			{ CodeKind.Code53, BuildCode53() },
			{ CodeKind.Code54, BuildCode54() },
			{ CodeKind.Code55, BuildCode55() },
			{ CodeKind.Code59, BuildCode59() },
			{ CodeKind.Code60, BuildCode60() },
			{ CodeKind.Code61, BuildCode61() },
			{ CodeKind.Code62, BuildCode54() },
			{ CodeKind.Code63, BuildCode55() },
			{ CodeKind.Code64, BuildCode64() },
			{ CodeKind.Code68, BuildCode68() },
			{ CodeKind.Code73, BuildCode73() },
			{ CodeKind.Code74, BuildCode74() },
			{ CodeKind.Code75, BuildCode75() },
			{ CodeKind.Code76, BuildCode76() },
			{ CodeKind.Code77, BuildCode77() },
			{ CodeKind.Code79, BuildCode79() },
			{ CodeKind.Code80, BuildCode80() },
			{ CodeKind.Code81, BuildCode81() },
			{ CodeKind.Code82, BuildCode82() },
		};

		/// <summary>
		/// Returns the collection registered for kind, or the default HandleCollection value when
		/// kind has no entry.
		/// </summary>
		public static HandleCollection FindDescriptor(CodeKind kind) {
			// The bool result of TryGetValue is thrown away on purpose. A missing key therefore
			// leaves result at its default value instead of throwing KeyNotFoundException, and
			// callers must check for that default themselves.
			_ = descriptors.TryGetValue(kind, out HandleCollection result);
			return result;
		}

		/// <summary>
		/// Returns the dictionary itself, typed as a sequence of pairs. Dictionary does not promise
		/// any enumeration order, so callers should not rely on the order of the lines in the
		/// initializer above.
		/// </summary>
		public static IEnumerable<KeyValuePair<CodeKind, HandleCollection>> GetAllDescriptors() => descriptors;

		/// <summary>
		/// Off/On pair for a boolean setting. false is listed first and is labelled Off.
		/// </summary>
		static HandleCollection BuildCode3() {
			// The pattern repeats in every builder: a new empty collection, one AddItems call with
			// an array literal, then a return. Entries are added in array order.
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Off() }),
				ChoiceEntry.Create(true, new[] { Messages2.On() })
			});
			return l;
		}

		/// <summary>
		/// Boolean pair with false first. Each state has its own Code4 text.
		/// </summary>
		static HandleCollection BuildCode4() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Code4TextA() }),
				ChoiceEntry.Create(true, new[] { Messages2.Code4TextB() })
			});
			return l;
		}

		/// <summary>
		/// true comes first and is labelled ModeA, false is labelled ModeB. BuildCode53 and
		/// BuildCode64 use the same two texts with the bools the other way round.
		/// </summary>
		static HandleCollection BuildCode5() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(true, new[] { Messages2.ModeA() }),
				ChoiceEntry.Create(false, new[] { Messages2.ModeB() })
			});
			return l;
		}

		/// <summary>
		/// Boolean pair with false first, using Code6 texts.
		/// </summary>
		static HandleCollection BuildCode6() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Code6TextA() }),
				ChoiceEntry.Create(true, new[] { Messages2.Code6TextB() })
			});
			return l;
		}

		/// <summary>
		/// true is StateA and false is StateB, with true listed first. BuildCode40 reuses these two
		/// texts for ColumnSet values.
		/// </summary>
		static HandleCollection BuildCode7() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(true, new[] { Messages2.StateA() }),
				ChoiceEntry.Create(false, new[] { Messages2.StateB() })
			});
			return l;
		}

		/// <summary>
		/// Boolean pair with false first, using Code9 texts. It sits before BuildCode8 in the
		/// source, but the dictionary refers to builders by name, so their order here has no
		/// effect.
		/// </summary>
		static HandleCollection BuildCode9() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Code9TextA() }),
				ChoiceEntry.Create(true, new[] { Messages2.Code9TextB() })
			});
			return l;
		}

		/// <summary>
		/// true comes first here, the opposite of the neighbouring Code9 list.
		/// </summary>
		static HandleCollection BuildCode8() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(true, new[] { Messages2.Code8TextA() }),
				ChoiceEntry.Create(false, new[] { Messages2.Code8TextB() })
			});
			return l;
		}

		/// <summary>
		/// Builds four entries whose first argument is a title string instead of a value. Only the
		/// second entry depends on variant. For example, Code14 passes Variant.First, so its second
		/// entry shows RangeTitleFirst with RangeTextFirst.
		/// </summary>
		static HandleCollection BuildRange(Constants2.Variant variant) {
			var l = new HandleCollection();
			// Starts with the Second texts as the default. Only First and Third replace them, so
			// Variant.Second, or any other value, keeps these.
			var (text, text2) = (Messages2.RangeTitleSecond(), Messages2.RangeTextSecond());
			// A tuple assignment sets title and body together, so the two texts always come from
			// the same variant.
			if (variant == Constants2.Variant.First) {
				(text, text2) = (Messages2.RangeTitleFirst(), Messages2.RangeTextFirst());
			}
			else if (variant == Constants2.Variant.Third) {
				(text, text2) = (Messages2.RangeTitleThird(), Messages2.RangeTextThird());
			}

			// Order is fixed: A, then the variant entry, then B, then C. Only the C entry carries
			// a selected style, bound to a CellReference on Field12 with both other arguments
			// null.
			l.AddItems(new[] {
				ChoiceEntry.Create(Messages2.RangeTitleA(), new[] { Messages2.RangeTextA() }),
				ChoiceEntry.Create(text, new[] { text2 }),
				ChoiceEntry.Create(Messages2.RangeTitleB(), new[] { Messages2.RangeTextB() }),
				ChoiceEntry.Create(Messages2.RangeTitleC(), new[] { Messages2.RangeTextC() }).WithSelectedStyle(new CellReference(FieldId.Field12, null, null))
			});
			return l;
		}

		/// <summary>
		/// A one-entry list holding only true. There is no false entry, so false has no label here.
		/// </summary>
		static HandleCollection BuildCode16() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(true, new[] { Messages2.RangeTextFourth() }),
			});
			return l;
		}

		/// <summary>
		/// Two-entry boolean list with true first.
		/// </summary>
		static HandleCollection BuildCode17() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(true, new[] { Messages2.Code17TextA() }),
				ChoiceEntry.Create(false, new[] { Messages2.Code17TextB() }),
			});
			return l;
		}

		/// <summary>
		/// Maps the three DisplayMode members, in First, Second, Third order, to Code18 texts A to
		/// C.
		/// </summary>
		static HandleCollection BuildCode18() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.DisplayMode.First, new[] { Messages2.Code18TextA() }),
				ChoiceEntry.Create(Constants2.DisplayMode.Second, new[] { Messages2.Code18TextB() }),
				ChoiceEntry.Create(Constants2.DisplayMode.Third, new[] { Messages2.Code18TextC() }),
			});
			return l;
		}

		/// <summary>
		/// Two ColumnSet values, each with its own Code20 text.
		/// </summary>
		static HandleCollection BuildCode20() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.ColumnSet.Column20A, new[] { Messages2.Code20TextA() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column20B, new[] { Messages2.Code20TextB() }),
			});
			return l;
		}

		/// <summary>
		/// Two ColumnSet values, each with its own Code21 text.
		/// </summary>
		static HandleCollection BuildCode21() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.ColumnSet.Column21A, new[] { Messages2.Code21TextA() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column21B, new[] { Messages2.Code21TextB() }),
			});
			return l;
		}

		/// <summary>
		/// Three ColumnSet values. The first two reuse the shared Off and On texts, and only the
		/// third has a text specific to Code22.
		/// </summary>
		static HandleCollection BuildCode22() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.ColumnSet.Column22A, new[] { Messages2.Off() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column22B, new[] { Messages2.On() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column22C, new[] { Messages2.Code22TextC() }),
			});
			return l;
		}

		/// <summary>
		/// Boolean pair with false first, using Code23 texts.
		/// </summary>
		static HandleCollection BuildCode23() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Code23TextA() }),
				ChoiceEntry.Create(true, new[] { Messages2.Code23TextB() }),
			});
			return l;
		}

		/// <summary>
		/// Four Level members in rising order, from Off through Low and Medium to High.
		/// </summary>
		static HandleCollection BuildCode24() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Level.Off, new[] { Messages2.Off() }),
				ChoiceEntry.Create(Constants2.Level.Low, new[] { Messages2.LowText() }),
				ChoiceEntry.Create(Constants2.Level.Medium, new[] { Messages2.MediumText() }),
				ChoiceEntry.Create(Constants2.Level.High, new[] { Messages2.HighText() }),
			});
			return l;
		}

		/// <summary>
		/// Phase values. Off and On reuse the shared texts, and Normal is listed last.
		/// </summary>
		static HandleCollection BuildCode25() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Phase.Off, new[] { Messages2.Off() }),
				ChoiceEntry.Create(Constants2.Phase.On, new[] { Messages2.On() }),
				ChoiceEntry.Create(Constants2.Phase.Normal, new[] { Messages2.Normal() }),
			});
			return l;
		}

		/// <summary>
		/// Two ColumnSet values with Code26 texts.
		/// </summary>
		static HandleCollection BuildCode26() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.ColumnSet.Column26A, new[] { Messages2.Code26TextA() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column26B, new[] { Messages2.Code26TextB() }),
			});
			return l;
		}

		/// <summary>
		/// Every entry has exactly two LabelWithColor labels. Only Shade1 and Shade8, the first and
		/// the last, fill the second label, with a range note in DarkRed. Shades 2 to 7 pass an
		/// empty string so that the label count stays at two for every entry.
		/// </summary>
		static HandleCollection BuildCode27() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Palette.Shade1, new[] { new LabelWithColor(Messages2.Level1()), new LabelWithColor(Messages2.FirstRangeNote(), System.Drawing.Color.DarkRed) }),
				ChoiceEntry.Create(Constants2.Palette.Shade2, new[] { new LabelWithColor(Messages2.Level2()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Palette.Shade3, new[] { new LabelWithColor(Messages2.Level3()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Palette.Shade4, new[] { new LabelWithColor(Messages2.Level4()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Palette.Shade5, new[] { new LabelWithColor(Messages2.Level5()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Palette.Shade6, new[] { new LabelWithColor(Messages2.Level6()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Palette.Shade7, new[] { new LabelWithColor(Messages2.Level7()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Palette.Shade8, new[] { new LabelWithColor(Messages2.Level8()), new LabelWithColor(Messages2.LastRangeNote(), System.Drawing.Color.DarkRed) })
			});
			return l;
		}

		/// <summary>
		/// Follows the same two-label pattern as BuildCode27, but starts at Off. The red notes are
		/// on Off and Band7, and Band1 to Band7 use Level1 to Level7 texts.
		/// </summary>
		static HandleCollection BuildCode28() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Bands.Off, new[] { new LabelWithColor(Messages2.Off()), new LabelWithColor(Messages2.FirstRangeNote(), System.Drawing.Color.DarkRed) }),
				ChoiceEntry.Create(Constants2.Bands.Band1, new[] { new LabelWithColor(Messages2.Level1()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Bands.Band2, new[] { new LabelWithColor(Messages2.Level2()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Bands.Band3, new[] { new LabelWithColor(Messages2.Level3()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Bands.Band4, new[] { new LabelWithColor(Messages2.Level4()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Bands.Band5, new[] { new LabelWithColor(Messages2.Level5()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Bands.Band6, new[] { new LabelWithColor(Messages2.Level6()), new LabelWithColor("") }),
				ChoiceEntry.Create(Constants2.Bands.Band7, new[] { new LabelWithColor(Messages2.Level7()), new LabelWithColor(Messages2.LastRangeNote(), System.Drawing.Color.DarkRed) })
			});
			return l;
		}

		/// <summary>
		/// Two ColumnSet values. The first reuses the shared Off text.
		/// </summary>
		static HandleCollection BuildCode29() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.ColumnSet.Column29A, new[] { Messages2.Off() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column29B, new[] { Messages2.Code29TextB() }),
			});
			return l;
		}

		/// <summary>
		/// Sixteen Index16 entries. Item0 is labelled Off, and every later Item n uses PositionText
		/// n+3. For example, Item5 gets PositionText8 and Item15 gets PositionText18.
		/// </summary>
		static HandleCollection BuildCode30() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Index16.Item0, new[] { Messages2.Off() }),
				ChoiceEntry.Create(Constants2.Index16.Item1, new[] { Messages2.PositionText4() }),
				ChoiceEntry.Create(Constants2.Index16.Item2, new[] { Messages2.PositionText5() }),
				ChoiceEntry.Create(Constants2.Index16.Item3, new[] { Messages2.PositionText6() }),
				ChoiceEntry.Create(Constants2.Index16.Item4, new[] { Messages2.PositionText7() }),
				ChoiceEntry.Create(Constants2.Index16.Item5, new[] { Messages2.PositionText8() }),
				ChoiceEntry.Create(Constants2.Index16.Item6, new[] { Messages2.PositionText9() }),
				ChoiceEntry.Create(Constants2.Index16.Item7, new[] { Messages2.PositionText10() }),
				ChoiceEntry.Create(Constants2.Index16.Item8, new[] { Messages2.PositionText11() }),
				ChoiceEntry.Create(Constants2.Index16.Item9, new[] { Messages2.PositionText12() }),
				ChoiceEntry.Create(Constants2.Index16.Item10, new[] { Messages2.PositionText13() }),
				ChoiceEntry.Create(Constants2.Index16.Item11, new[] { Messages2.PositionText14() }),
				ChoiceEntry.Create(Constants2.Index16.Item12, new[] { Messages2.PositionText15() }),
				ChoiceEntry.Create(Constants2.Index16.Item13, new[] { Messages2.PositionText16() }),
				ChoiceEntry.Create(Constants2.Index16.Item14, new[] { Messages2.PositionText17() }),
				ChoiceEntry.Create(Constants2.Index16.Item15, new[] { Messages2.PositionText18() }),
			});
			return l;
		}

		/// <summary>
		/// Twelve Index12 entries. Item0 uses PositionText1, and then PositionText2 is skipped, so
		/// each Item n from 1 upward uses PositionText n+2. For example, Item11 gets
		/// PositionText13.
		/// </summary>
		static HandleCollection BuildCode31() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Index12.Item0, new[] { Messages2.PositionText1() }),
				ChoiceEntry.Create(Constants2.Index12.Item1, new[] { Messages2.PositionText3() }),
				ChoiceEntry.Create(Constants2.Index12.Item2, new[] { Messages2.PositionText4() }),
				ChoiceEntry.Create(Constants2.Index12.Item3, new[] { Messages2.PositionText5() }),
				ChoiceEntry.Create(Constants2.Index12.Item4, new[] { Messages2.PositionText6() }),
				ChoiceEntry.Create(Constants2.Index12.Item5, new[] { Messages2.PositionText7() }),
				ChoiceEntry.Create(Constants2.Index12.Item6, new[] { Messages2.PositionText8() }),
				ChoiceEntry.Create(Constants2.Index12.Item7, new[] { Messages2.PositionText9() }),
				ChoiceEntry.Create(Constants2.Index12.Item8, new[] { Messages2.PositionText10() }),
				ChoiceEntry.Create(Constants2.Index12.Item9, new[] { Messages2.PositionText11() }),
				ChoiceEntry.Create(Constants2.Index12.Item10, new[] { Messages2.PositionText12() }),
				ChoiceEntry.Create(Constants2.Index12.Item11, new[] { Messages2.PositionText13() }),
			});
			return l;
		}

		/// <summary>
		/// Quadrant First to Fourth map in order to PositionText0 to PositionText3.
		/// </summary>
		static HandleCollection BuildCode32() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Quadrant.First, new[] { Messages2.PositionText0() }),
				ChoiceEntry.Create(Constants2.Quadrant.Second, new[] { Messages2.PositionText1() }),
				ChoiceEntry.Create(Constants2.Quadrant.Third, new[] { Messages2.PositionText2() }),
				ChoiceEntry.Create(Constants2.Quadrant.Fourth, new[] { Messages2.PositionText3() }),
			});
			return l;
		}

		/// <summary>
		/// Stage First to Fourth map in order to StageText0 to StageText3.
		/// </summary>
		static HandleCollection BuildCode33() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Stage.First, new[] { Messages2.StageText0() }),
				ChoiceEntry.Create(Constants2.Stage.Second, new[] { Messages2.StageText1() }),
				ChoiceEntry.Create(Constants2.Stage.Third, new[] { Messages2.StageText2() }),
				ChoiceEntry.Create(Constants2.Stage.Fourth, new[] { Messages2.StageText3() }),
			});
			return l;
		}

		/// <summary>
		/// Category values Item3 to Item16 in order, 15 entries in all, because Item5 appears
		/// twice. The two Item5 entries have different texts and different selected styles, one
		/// bound to EntryKind and one to Field64. Item16 reuses the ModeB text instead of a
		/// CategoryText.
		/// </summary>
		static HandleCollection BuildCode34() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Category.Item3, new[] { Messages2.CategoryText3() }),
				ChoiceEntry.Create(Constants2.Category.Item4, new[] { Messages2.CategoryText4() }),
				ChoiceEntry.Create(Constants2.Category.Item5, new[] { Messages2.CategoryText5() }).WithSelectedStyle(new CellReference(FieldId.EntryKind, null, null)),
				ChoiceEntry.Create(Constants2.Category.Item5, new[] { Messages2.CategoryText5Alt() }).WithSelectedStyle(new CellReference(FieldId.Field64, null, null)),
				ChoiceEntry.Create(Constants2.Category.Item6, new[] { Messages2.CategoryText6() }),
				ChoiceEntry.Create(Constants2.Category.Item7, new[] { Messages2.CategoryText7() }),
				ChoiceEntry.Create(Constants2.Category.Item8, new[] { Messages2.CategoryText8() }),
				ChoiceEntry.Create(Constants2.Category.Item9, new[] { Messages2.CategoryText9() }),
				ChoiceEntry.Create(Constants2.Category.Item10, new[] { Messages2.CategoryText10() }),
				ChoiceEntry.Create(Constants2.Category.Item11, new[] { Messages2.CategoryText11() }),
				ChoiceEntry.Create(Constants2.Category.Item12, new[] { Messages2.CategoryText12() }),
				ChoiceEntry.Create(Constants2.Category.Item13, new[] { Messages2.CategoryText13() }),
				ChoiceEntry.Create(Constants2.Category.Item14, new[] { Messages2.CategoryText14() }),
				ChoiceEntry.Create(Constants2.Category.Item15, new[] { Messages2.CategoryText15() }),
				ChoiceEntry.Create(Constants2.Category.Item16, new[] { Messages2.ModeB() })
			});
			return l;
		}

		/// <summary>
		/// Group Off followed by First to Third, labelled with Level1 to Level3 texts.
		/// </summary>
		static HandleCollection BuildCode35() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Group.Off, new[] { Messages2.Off() }),
				ChoiceEntry.Create(Constants2.Group.First, new[] { Messages2.Level1() }),
				ChoiceEntry.Create(Constants2.Group.Second, new[] { Messages2.Level2() }),
				ChoiceEntry.Create(Constants2.Group.Third, new[] { Messages2.Level3() })
			});
			return l;
		}

		/// <summary>
		/// Two ColumnSet values with Code37 texts.
		/// </summary>
		static HandleCollection BuildCode37() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.ColumnSet.Column37A, new[] { Messages2.Code37TextA() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column37B, new[] { Messages2.Code37TextB() })
			});
			return l;
		}

		/// <summary>
		/// Sequence First and Second have Code38 texts. The catch-all member Other uses the shared
		/// Other text.
		/// </summary>
		static HandleCollection BuildCode38() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Sequence.First, new[] { Messages2.Code38TextA() }),
				ChoiceEntry.Create(Constants2.Sequence.Second, new[] { Messages2.Code38TextB() }),
				ChoiceEntry.Create(Constants2.Sequence.Other, new[] { Messages2.Other() })
			});
			return l;
		}

		/// <summary>
		/// Eleven entries: Unassigned, then Step Level1 to Level10, each labelled with the Level
		/// text of the same number.
		/// </summary>
		static HandleCollection BuildCode39() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Step.Unassigned, new[] { Messages2.Unassigned() }),
				ChoiceEntry.Create(Constants2.Step.Level1, new[] { Messages2.Level1() }),
				ChoiceEntry.Create(Constants2.Step.Level2, new[] { Messages2.Level2() }),
				ChoiceEntry.Create(Constants2.Step.Level3, new[] { Messages2.Level3() }),
				ChoiceEntry.Create(Constants2.Step.Level4, new[] { Messages2.Level4() }),
				ChoiceEntry.Create(Constants2.Step.Level5, new[] { Messages2.Level5() }),
				ChoiceEntry.Create(Constants2.Step.Level6, new[] { Messages2.Level6() }),
				ChoiceEntry.Create(Constants2.Step.Level7, new[] { Messages2.Level7() }),
				ChoiceEntry.Create(Constants2.Step.Level8, new[] { Messages2.Level8() }),
				ChoiceEntry.Create(Constants2.Step.Level9, new[] { Messages2.Level9() }),
				ChoiceEntry.Create(Constants2.Step.Level10, new[] { Messages2.Level10() })
			});
			return l;
		}

		/// <summary>
		/// ColumnSet values labelled with the StateA and StateB texts, the same pair BuildCode7
		/// uses for true and false.
		/// </summary>
		static HandleCollection BuildCode40() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.ColumnSet.Column40A, new[] { Messages2.StateA() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column40B, new[] { Messages2.StateB() })
			});
			return l;
		}

		/// <summary>
		/// Boolean pair. false reuses Off, and true has a Code41 text.
		/// </summary>
		static HandleCollection BuildCode41() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Off() }),
				ChoiceEntry.Create(true, new[] { Messages2.Code41TextB() })
			});
			return l;
		}

		/// <summary>
		/// Plain int values 0, 1 and 2. The last one, 2, falls back to the shared Other text.
		/// </summary>
		static HandleCollection BuildCode42() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.Code42TextA() }),
				ChoiceEntry.Create(1, new[] { Messages2.Code42TextB() }),
				ChoiceEntry.Create(2, new[] { Messages2.Other() }),
			});
			return l;
		}

		/// <summary>
		/// Int values 0 and 1. The value 1 is labelled Other.
		/// </summary>
		static HandleCollection BuildCode43() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.Code43TextA() }),
				ChoiceEntry.Create(1, new[] { Messages2.Other() }),
			});
			return l;
		}

		/// <summary>
		/// Int 0 is labelled Normal and int 1 is labelled Other. BuildCode45 builds an identical
		/// list.
		/// </summary>
		static HandleCollection BuildCode44() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.Normal() }),
				ChoiceEntry.Create(1, new[] { Messages2.Other() }),
			});
			return l;
		}

		/// <summary>
		/// Same contents as BuildCode44, kept as a separate builder for Code45.
		/// </summary>
		static HandleCollection BuildCode45() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.Normal() }),
				ChoiceEntry.Create(1, new[] { Messages2.Other() }),
			});
			return l;
		}

		/// <summary>
		/// Seven Command values, listed in the order given here rather than by number. Code134 and
		/// Code153 both show Code46TextE, so the label alone cannot tell those two entries apart.
		/// </summary>
		static HandleCollection BuildCode46() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Command.Code149, new[] { Messages2.Code46TextA() }),
				ChoiceEntry.Create(Constants2.Command.Code147, new[] { Messages2.Code46TextB() }),
				ChoiceEntry.Create(Constants2.Command.Code146, new[] { Messages2.Code46TextC() }),
				ChoiceEntry.Create(Constants2.Command.Code150, new[] { Messages2.Code46TextD() }),
				ChoiceEntry.Create(Constants2.Command.Code134, new[] { Messages2.Code46TextE() }),
				ChoiceEntry.Create(Constants2.Command.Code153, new[] { Messages2.Code46TextE() }),
				ChoiceEntry.Create(Constants2.Command.Code132, new[] { Messages2.Code46TextF() })
			});
			return l;
		}

		/// <summary>
		/// Six Command values from Code140 to Code145, in a fixed non-numeric order, each with its
		/// own Code47 text.
		/// </summary>
		static HandleCollection BuildCode47() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.Command.Code140, new[] { Messages2.Code47TextA() }),
				ChoiceEntry.Create(Constants2.Command.Code144, new[] { Messages2.Code47TextB() }),
				ChoiceEntry.Create(Constants2.Command.Code142, new[] { Messages2.Code47TextC() }),
				ChoiceEntry.Create(Constants2.Command.Code145, new[] { Messages2.Code47TextD() }),
				ChoiceEntry.Create(Constants2.Command.Code143, new[] { Messages2.Code47TextE() }),
				ChoiceEntry.Create(Constants2.Command.Code141, new[] { Messages2.Code47TextF() })
			});
			return l;
		}

		/// <summary>
		/// Two ColumnSet values labelled Normal and Other. Code52 is also built from this method.
		/// </summary>
		static HandleCollection BuildCode48() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.ColumnSet.Column48A, new[] { Messages2.Normal() }),
				ChoiceEntry.Create(Constants2.ColumnSet.Column48B, new[] { Messages2.Other() })
			});
			return l;
		}

		/// <summary>
		/// false has a Code49 text and true has the shared OnState text.
		/// </summary>
		static HandleCollection BuildCode49() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Code49TextA() }),
				ChoiceEntry.Create(true, new[] { Messages2.OnState() })
			});
			return l;
		}

		/// <summary>
		/// Same shape as BuildCode49. Only the false text differs.
		/// </summary>
		static HandleCollection BuildCode50() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Code50TextA() }),
				ChoiceEntry.Create(true, new[] { Messages2.OnState() })
			});
			return l;
		}

		/// <summary>
		/// Boolean pair where false is Low and true is High.
		/// </summary>
		static HandleCollection BuildCode51() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.LowText() }),
				ChoiceEntry.Create(true, new[] { Messages2.HighText() })
			});
			return l;
		}

		/// <summary>
		/// false is ModeA and true is ModeB, the reverse of BuildCode5. BuildCode64 has the same
		/// contents.
		/// </summary>
		static HandleCollection BuildCode53() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.ModeA() }),
				ChoiceEntry.Create(true, new[] { Messages2.ModeB() })
			});
			return l;
		}

		/// <summary>
		/// Boolean pair with false first, using Code54 texts. Code62 is also built from this
		/// method.
		/// </summary>
		static HandleCollection BuildCode54() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Code54TextA() }),
				ChoiceEntry.Create(true, new[] { Messages2.Code54TextB() })
			});
			return l;
		}

		/// <summary>
		/// Each entry carries two coloured labels, a text and a DarkRed note. true comes first with
		/// SharedLabel. Code63 is also built from this method.
		/// </summary>
		static HandleCollection BuildCode55() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(true, new[] { new LabelWithColor(Messages2.SharedLabel()), new LabelWithColor(Messages2.Code55NoteA(), System.Drawing.Color.DarkRed) }),
				ChoiceEntry.Create(false, new[] { new LabelWithColor(Messages2.Code55TextB()), new LabelWithColor(Messages2.Code55NoteB(), System.Drawing.Color.DarkRed) })
			});
			return l;
		}

		/// <summary>
		/// Entries are created with CreateKeyed on StatusCode values. Code46 appears twice, with
		/// different notes and different selected styles: one bound to Field651, which it shares
		/// with Code43, and one bound to EntryStatus. The Code45, Code43 and both Code46 entries
		/// get a ControlDark back colour. The first two entries colour their text Black and their
		/// note DarkRed, while the later ones leave the text colour unset and use a Black note.
		/// Code47 has no back colour and no style.
		/// </summary>
		static HandleCollection BuildCode59() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.CreateKeyed(StatusCode.Code44, new[] { new LabelWithColor(Messages2.StatusTextA(), System.Drawing.Color.Black), new LabelWithColor(Messages2.StatusNoteA(), System.Drawing.Color.DarkRed) }),
				ChoiceEntry.CreateKeyed(StatusCode.Code45, new[] { new LabelWithColor(Messages2.StatusTextB(), System.Drawing.Color.Black), new LabelWithColor(Messages2.StatusNoteB(), System.Drawing.Color.DarkRed) }).WithBackColor(System.Drawing.SystemColors.ControlDark),
				ChoiceEntry.CreateKeyed(StatusCode.Code43, new[] { new LabelWithColor(Messages2.StatusTextC()), new LabelWithColor(Messages2.StatusNoteC(), System.Drawing.Color.Black) }).WithBackColor(System.Drawing.SystemColors.ControlDark).WithSelectedStyle(new CellReference(FieldId.Field651, null, null)),
				ChoiceEntry.CreateKeyed(StatusCode.Code46, new[] { new LabelWithColor(Messages2.StatusTextC()), new LabelWithColor(Messages2.StatusNoteD(), System.Drawing.Color.Black) }).WithBackColor(System.Drawing.SystemColors.ControlDark).WithSelectedStyle(new CellReference(FieldId.Field651, null, null)),
				ChoiceEntry.CreateKeyed(StatusCode.Code46, new[] { new LabelWithColor(Messages2.StatusTextC()), new LabelWithColor(Messages2.StatusNoteE(), System.Drawing.Color.Black) }).WithBackColor(System.Drawing.SystemColors.ControlDark).WithSelectedStyle(new CellReference(FieldId.EntryStatus, null, null)),
				ChoiceEntry.CreateKeyed(StatusCode.Code47, new[] { new LabelWithColor(Messages2.StatusTextC()), new LabelWithColor(Messages2.StatusNoteF(), System.Drawing.Color.Black) })
			});
			return l;
		}

		/// <summary>
		/// Boolean pair with true first, using Code60 texts.
		/// </summary>
		static HandleCollection BuildCode60() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(true, new[] { Messages2.Code60TextA() }),
				ChoiceEntry.Create(false, new[] { Messages2.Code60TextB() })
			});
			return l;
		}

		/// <summary>
		/// Same two-label layout as BuildCode55, but false is listed first and is the entry that
		/// carries SharedLabel.
		/// </summary>
		static HandleCollection BuildCode61() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { new LabelWithColor(Messages2.SharedLabel()), new LabelWithColor(Messages2.Code61NoteA(), System.Drawing.Color.DarkRed) }),
				ChoiceEntry.Create(true, new[] { new LabelWithColor(Messages2.Code61TextB()), new LabelWithColor(Messages2.Code61NoteB(), System.Drawing.Color.DarkRed) })
			});
			return l;
		}

		/// <summary>
		/// Same contents as BuildCode53: false is ModeA and true is ModeB.
		/// </summary>
		static HandleCollection BuildCode64() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.ModeA() }),
				ChoiceEntry.Create(true, new[] { Messages2.ModeB() })
			});
			return l;
		}

		/// <summary>
		/// Boolean pair with false first, using Code68 texts.
		/// </summary>
		static HandleCollection BuildCode68() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(false, new[] { Messages2.Code68TextA() }),
				ChoiceEntry.Create(true, new[] { Messages2.Code68TextB() })
			});
			return l;
		}

		/// <summary>
		/// Int values are listed 1, 0, 2, 3, and each uses the range text that BuildRange pairs
		/// with the matching variant. The value 1 has no style. The values 0, 2 and 3 each carry a
		/// selected style on Field729, EntryVariant and Field731 respectively.
		/// </summary>
		static HandleCollection BuildCode73() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(1, new[] { Messages2.RangeTextSecond() }),
				ChoiceEntry.Create(0, new[] { Messages2.RangeTextFirst() }).WithSelectedStyle(new CellReference(FieldId.Field729, null, null)),
				ChoiceEntry.Create(2, new[] { Messages2.RangeTextThird() }).WithSelectedStyle(new CellReference(FieldId.EntryVariant, null, null)),
				ChoiceEntry.Create(3, new[] { Messages2.RangeTextFourth() }).WithSelectedStyle(new CellReference(FieldId.Field731, null, null))
			});
			return l;
		}

		/// <summary>
		/// Int values in descending sense: 0 is High, 1 is Medium and 2 is Low. This is the reverse
		/// of the Level order in BuildCode24.
		/// </summary>
		static HandleCollection BuildCode74() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.HighText() }),
				ChoiceEntry.Create(1, new[] { Messages2.MediumText() }),
				ChoiceEntry.Create(2, new[] { Messages2.LowText() }),
			});
			return l;
		}

		/// <summary>
		/// Eleven entries: 0 is Off, then 17 to 26, each labelled with the ModeText of the same
		/// number. The value 24 is listed last, after 26, so the list is not in numeric order.
		/// </summary>
		static HandleCollection BuildCode75() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.Off() }),
				ChoiceEntry.Create(17, new[] { Messages2.ModeText17() }),
				ChoiceEntry.Create(18, new[] { Messages2.ModeText18() }),
				ChoiceEntry.Create(19, new[] { Messages2.ModeText19() }),
				ChoiceEntry.Create(20, new[] { Messages2.ModeText20() }),
				ChoiceEntry.Create(21, new[] { Messages2.ModeText21() }),
				ChoiceEntry.Create(22, new[] { Messages2.ModeText22() }),
				ChoiceEntry.Create(23, new[] { Messages2.ModeText23() }),
				ChoiceEntry.Create(25, new[] { Messages2.ModeText25() }),
				ChoiceEntry.Create(26, new[] { Messages2.ModeText26() }),
				ChoiceEntry.Create(24, new[] { Messages2.ModeText24() }),
			});
			return l;
		}

		/// <summary>
		/// Twenty-one entries, 0 to 20. The value 0 is Off and every n from 1 to 20 uses the Level
		/// n text.
		/// </summary>
		static HandleCollection BuildCode76() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.Off() }),
				ChoiceEntry.Create(1, new[] { Messages2.Level1() }),
				ChoiceEntry.Create(2, new[] { Messages2.Level2() }),
				ChoiceEntry.Create(3, new[] { Messages2.Level3() }),
				ChoiceEntry.Create(4, new[] { Messages2.Level4() }),
				ChoiceEntry.Create(5, new[] { Messages2.Level5() }),
				ChoiceEntry.Create(6, new[] { Messages2.Level6() }),
				ChoiceEntry.Create(7, new[] { Messages2.Level7() }),
				ChoiceEntry.Create(8, new[] { Messages2.Level8() }),
				ChoiceEntry.Create(9, new[] { Messages2.Level9() }),
				ChoiceEntry.Create(10, new[] { Messages2.Level10() }),
				ChoiceEntry.Create(11, new[] { Messages2.Level11() }),
				ChoiceEntry.Create(12, new[] { Messages2.Level12() }),
				ChoiceEntry.Create(13, new[] { Messages2.Level13() }),
				ChoiceEntry.Create(14, new[] { Messages2.Level14() }),
				ChoiceEntry.Create(15, new[] { Messages2.Level15() }),
				ChoiceEntry.Create(16, new[] { Messages2.Level16() }),
				ChoiceEntry.Create(17, new[] { Messages2.Level17() }),
				ChoiceEntry.Create(18, new[] { Messages2.Level18() }),
				ChoiceEntry.Create(19, new[] { Messages2.Level19() }),
				ChoiceEntry.Create(20, new[] { Messages2.Level20() }),
			});
			return l;
		}

		/// <summary>
		/// Eleven entries. The value 0 is Unassigned and 1 to 10 use the matching Level texts, the
		/// same labels BuildCode39 gives its Step members.
		/// </summary>
		static HandleCollection BuildCode77() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.Unassigned() }),
				ChoiceEntry.Create(1, new[] { Messages2.Level1() }),
				ChoiceEntry.Create(2, new[] { Messages2.Level2() }),
				ChoiceEntry.Create(3, new[] { Messages2.Level3() }),
				ChoiceEntry.Create(4, new[] { Messages2.Level4() }),
				ChoiceEntry.Create(5, new[] { Messages2.Level5() }),
				ChoiceEntry.Create(6, new[] { Messages2.Level6() }),
				ChoiceEntry.Create(7, new[] { Messages2.Level7() }),
				ChoiceEntry.Create(8, new[] { Messages2.Level8() }),
				ChoiceEntry.Create(9, new[] { Messages2.Level9() }),
				ChoiceEntry.Create(10, new[] { Messages2.Level10() })
			});
			return l;
		}

		/// <summary>
		/// Two OptionValueA members with Code79 texts.
		/// </summary>
		static HandleCollection BuildCode79() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.OptionValueA.First, new[] { Messages2.Code79TextA() }),
				ChoiceEntry.Create(Constants2.OptionValueA.Second, new[] { Messages2.Code79TextB() })
			});
			return l;
		}

		/// <summary>
		/// OptionValueB Off and On, using the shared Off and On texts.
		/// </summary>
		static HandleCollection BuildCode80() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.OptionValueB.Off, new[] { Messages2.Off() }),
				ChoiceEntry.Create(Constants2.OptionValueB.On, new[] { Messages2.On() })
			});
			return l;
		}

		/// <summary>
		/// Three OptionValueC members in the order Off, Partial, On. Only Partial has its own
		/// Code81 text.
		/// </summary>
		static HandleCollection BuildCode81() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(Constants2.OptionValueC.Off, new[] { Messages2.Off() }),
				ChoiceEntry.Create(Constants2.OptionValueC.Partial, new[] { Messages2.Code81TextB() }),
				ChoiceEntry.Create(Constants2.OptionValueC.On, new[] { Messages2.On() })
			});
			return l;
		}

		/// <summary>
		/// Nine int entries from 0 to 8, each labelled with the Level text of the same number. This
		/// is the only list that uses Level0.
		/// </summary>
		static HandleCollection BuildCode82() {
			var l = new HandleCollection();
			l.AddItems(new[] {
				ChoiceEntry.Create(0, new[] { Messages2.Level0() }),
				ChoiceEntry.Create(1, new[] { Messages2.Level1() }),
				ChoiceEntry.Create(2, new[] { Messages2.Level2() }),
				ChoiceEntry.Create(3, new[] { Messages2.Level3() }),
				ChoiceEntry.Create(4, new[] { Messages2.Level4() }),
				ChoiceEntry.Create(5, new[] { Messages2.Level5() }),
				ChoiceEntry.Create(6, new[] { Messages2.Level6() }),
				ChoiceEntry.Create(7, new[] { Messages2.Level7() }),
				ChoiceEntry.Create(8, new[] { Messages2.Level8() }),
			});
			return l;
		}
	}
}
