using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Configuration;
using App.Converters;
using App.Core;
using App.Options;
using App.Reports;
using App.Reports.Grouping;
using Bindings;
using Dialogs2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sheets, the converter registry and the rule dictionary as MainForm joins them.
    /// </summary>
    public class SheetTests
    {
        private static ParameterRegistry NewRegistry()
        {
            return new RegisterBank(new StartupPrompt(new MessageBoxService(null))).GetPrimaryRegister();
        }

        private static ConverterRegistry NewConverters(ParameterRegistry registry)
        {
            return MainFormParts.Call<ConverterRegistry>("CreateConverterRegistry", registry);
        }

        private static IEnumerable<TextStyle> Cells(FormatRule sheet)
        {
            return sheet.GetRules().GetGroups().SelectMany(group => group.Rows).SelectMany(row => row.Cells);
        }

        [Fact]
        public void EverySheetKeyGivesASheetWhoseCellsFindTheirEntryAndConverter()
        {
            ParameterRegistry registry = NewRegistry();
            ConverterRegistry converters = NewConverters(registry);
            string[] keys = typeof(SettingNames).GetFields().Select(field => (string)field.GetValue(null)).ToArray();

            // Each key must have a sheet. With equal counts and distinct keys, there are no sheets
            // beyond the keys.
            Assert.Equal(35, keys.Length);
            Assert.Equal(35, ReportLayouts.GetAllSheets().Count());
            foreach (string key in keys)
            {
                Assert.True(ReportLayouts.HasSheet(key), key);
                foreach (TextStyle cell in Cells(ReportLayouts.GetSheet(key)).Where(style => style.GetSource().HasValue))
                {
                    IReadOnlyList<ISessionState> states = registry.EntriesFor(cell.GetSource().Value);
                    // A null order means index 0, and the order must lie within the field's
                    // entries.
                    Assert.True((cell.GetOrder() ?? 0u) < states.Count, key + " " + cell.GetSource());
                    if (cell.GetPosition().HasValue)
                    {
                        Assert.NotNull(converters.Find(cell.GetPosition()));
                    }
                    if (cell.GetEndPosition().HasValue)
                    {
                        Assert.NotNull(DescriptorTable.FindDescriptor(cell.GetEndPosition().Value));
                    }
                }
            }
        }

        /// <summary>
        /// A number typed into an editable cell (GetEnabled marks a read-only one) is stored whole:
        /// no register is narrower than what its entry takes and its converter gives.
        /// </summary>
        [Fact]
        public void EveryIntCellReadsBackWhatItsConverterAndEntryTake()
        {
            ParameterRegistry registry = NewRegistry();
            ConverterRegistry converters = NewConverters(registry);
            // Every power of two and of ten, one less, and their negatives: each register width's edge and every scale's step.
            int[] values = Enumerable.Range(0, 31).Select(bit => 1 << bit).Concat(Enumerable.Range(0, 10).Select(power => (int)Math.Pow(10, power)))
                .SelectMany(value => new[] { value, value - 1, -value, 1 - value }).Concat(new[] { int.MaxValue }).Distinct().ToArray();
            var wrapped = new List<string>();
            foreach (string key in typeof(SettingNames).GetFields().Select(field => (string)field.GetValue(null)))
            {
                foreach (TextStyle cell in Cells(ReportLayouts.GetSheet(key)).Where(style => style.GetSource().HasValue && style.GetPosition().HasValue && !style.GetEnabled()))
                {
                    ISessionState entry = registry.EntriesFor(cell.GetSource().Value)[(int)(cell.GetOrder() ?? 0u)];
                    // Only exact DelegateBinding<int> entries are checked. Derived and other types
                    // are skipped.
                    if (entry.GetType() != typeof(DelegateBinding<int>))
                    {
                        continue;
                    }
                    IProcessor converter = converters.Find(cell.GetPosition());
                    // acceptValue and transformValue are private fields read by name, so renaming
                    // them breaks this test at run time.
                    var accepts = (Func<int, bool>)Field(entry, "acceptValue");
                    var bounds = (Func<int, int>)Field(entry, "transformValue");
                    // An entry that keeps nothing (a computed one) reads the same whatever is written.
                    Dictionary<int, object> readBack = values.Where(value => accepts(value) && bounds(value) == value && RoundTrips(converter, value))
                        .ToDictionary(value => value, value => { entry.ExecuteWithArgument(value); return entry.GetInnerValue(); });
                    // If every write reads back the same value, the entry keeps nothing and is not
                    // reported.
                    if (readBack.Values.Distinct().Count() > 1)
                    {
                        // Each mismatch is reported as "key source[order] written -> read".
                        wrapped.AddRange(readBack.Where(pair => !pair.Key.Equals(pair.Value)).Select(pair => key + " " + cell.GetSource() + "[" + cell.GetOrder() + "] " + pair.Key + " -> " + pair.Value));
                    }
                }
            }
            Assert.True(wrapped.Count == 0, string.Join("\n", wrapped));
        }

        private static object Field(ISessionState entry, string name)
        {
            return entry.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(entry);
        }

        private static bool RoundTrips(IProcessor converter, int value)
        {
            try
            {
                // Any exception from either direction counts as not round-tripping.
                return value.Equals(converter.Transform(converter.Process(value)));
            }
            catch (Exception)
            {
                return false;
            }
        }

        [Fact]
        public void ConvertersTurnARegisterValueIntoTextAndBack()
        {
            ConverterRegistry converters = NewConverters(NewRegistry());
            var values = new (CodeKind, object)[]
            {
                (CodeKind.Code66, 2123456),
                (CodeKind.Code66, -2123456),
                (CodeKind.Code67, -60055000),
                (CodeKind.Code10, -95),
                (CodeKind.Code56, 123456789),
                (CodeKind.Code57, (long?)1234567890L),
                (CodeKind.Code11, (uint?)12300u),
                (CodeKind.Code0, 1234),
                (CodeKind.Code19, 12300),
                (CodeKind.Code65, -12345670),
                (CodeKind.Code65, -50),
                (CodeKind.Code3, true),
                (CodeKind.Code3, false),
            };
            foreach (var (kind, value) in values)
            {
                IProcessor converter = converters.Find(kind);
                object text = converter.Process(value);
                Assert.IsType<string>(text);
                // Assert.Equal on objects also compares the boxed type, so a long must come back
                // as a long, not an int.
                Assert.Equal(value, converter.Transform(text));
            }
            // Only the leading digits are checked, so rounding further along does not matter.
            Assert.StartsWith("1.51", (string)converters.Find(CodeKind.Code84).Process(128));
            Assert.StartsWith("25.81", (string)converters.Find(CodeKind.Code88).Process(173));
            Assert.StartsWith("24.80", (string)converters.Find(CodeKind.Code89).Process(128));
        }

        [Fact]
        public void ConvertersRefuseTextThatIsNotAValue()
        {
            ConverterRegistry converters = NewConverters(NewRegistry());

            Assert.Throws<ConversionException>(() => converters.Find(CodeKind.Code0).Transform("x"));
            Assert.Throws<ConversionException>(() => converters.Find(CodeKind.Code3).Transform("x"));
            Assert.Throws<ConversionMismatchException>(() => converters.Find(CodeKind.Code3).Process(7));
            // These converters give null for text they cannot take instead of throwing. Code56
            // also gives null for "12345".
            Assert.Null(converters.Find(CodeKind.Code66).Transform("x"));
            Assert.Null(converters.Find(CodeKind.Code67).Transform("x"));
            Assert.Null(converters.Find(CodeKind.Code56).Transform("12345"));
            Assert.Null(converters.Find(CodeKind.Code57).Transform("x"));
            Assert.Throws<ConversionException>(() => converters.Find(CodeKind.Code10).Transform("x"));
        }

        [Fact]
        public void AConditionalRuleFollowsItsParameter()
        {
            ParameterRegistry registry = NewRegistry();
            ConverterRegistry converters = NewConverters(registry);
            RuleDictionary rules = MainFormParts.Call<RuleDictionary>("CreateRuleDictionary", ReportLayouts.GetAllSheets(), registry, converters);
            ConditionalRule rule = rules[SettingNames.SettingValue32];
            // The rule follows entry 0 of the key named by the sheet's formatter.
            ISessionState source = registry.EntriesFor(ReportLayouts.GetSheet(SettingNames.SettingValue32).GetFormatter().Key)[0];

            source.ExecuteWithArgument(false);
            Assert.False(rule.IsApplicable);
            source.ExecuteWithArgument(true);
            Assert.True(rule.IsApplicable);
            // Once applicable, the rule is also active.
            Assert.True(rule.IsActive);
        }
    }
}
