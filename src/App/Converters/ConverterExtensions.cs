/*
 * Two-way converters between stored values and display text, where Process produces the shown text
 * and Transform parses it back. The composites rely on two signals: LookupConverter.Process raises
 * ConversionMismatchException when a value has no entry, and the Transform methods raise
 * ConversionException for text they cannot parse. FallbackConverter answers these by asking a
 * second converter, while ChainedConverter answers them by keeping the value it already has.
 * ScaledIntConverter2 renders fixed-point integers and is reused by NullableScaleConverter and
 * TenthsConverter, which rescale the raw value before and after it.
 */
using System;
using System.Linq;
using App.Reports.Grouping;
using Bindings;

namespace App.Converters
{
    internal static class ConverterExtensions
    {
        public static IProcessor WithFallback(this IProcessor converter, IProcessor fallback)
        {
            return new FallbackConverter(converter, fallback);
        }

        public static IProcessor Then(this IProcessor converter, IProcessor next)
        {
            // Process runs converter then next, and Transform runs them in the opposite order, so
            // text is parsed back by undoing the last step first.
            return new ChainedConverter(converter, next);
        }

        public static IProcessor ThenText(this IProcessor converter, string text)
        {
            return converter.Then(new SuffixConverter(text));
        }

        public static IProcessor ThenPattern(this IProcessor converter, string pattern)
        {
            return converter.Then(new PrefixConverter(pattern));
        }

        private class FallbackConverter : IProcessor
        {
            private readonly IProcessor primary;
            private readonly IProcessor fallback;

            public FallbackConverter(IProcessor primary, IProcessor fallback)
            {
                this.primary = primary;
                this.fallback = fallback;
            }

            public object Process(object value)
            {
                try
                {
                    return primary.Process(value);
                }
                catch (ConversionMismatchException)
                {
                    // Fallback receives the original value, not anything primary produced before
                    // failing.
                    return fallback.Process(value);
                }
            }

            public object Transform(object value)
            {
                try
                {
                    return primary.Transform(value);
                }
                catch (ConversionException)
                {
                    return fallback.Transform(value);
                }
            }
        }

        private class ChainedConverter : IProcessor
        {
            private readonly IProcessor first;
            private readonly IProcessor next;

            public ChainedConverter(IProcessor first, IProcessor next)
            {
                this.first = first;
                this.next = next;
            }

            public object Process(object value)
            {
                var intermediate = first.Process(value);
                try
                {
                    return next.Process(intermediate);
                }
                catch (ConversionMismatchException)
                {
                    // When next does not apply, the chain yields first's result, so a trailing
                    // step that declines never loses the value.
                    return intermediate;
                }
            }

            public object Transform(object value)
            {
                object intermediate;
                try
                {
                    intermediate = next.Transform(value);
                }
                catch (ConversionException)
                {
                    // If next cannot parse the text, first receives the untouched input, matching
                    // the Process side where next may be skipped.
                    intermediate = value;
                }

                return first.Transform(intermediate);
            }
        }
    }

    /// <summary>
    /// Formats a boxed int as a fixed-point number with decimals implied digits; with decimals 2,
    /// 12345 shows as 123, the separator from Messages2.fiu(), then 45.
    /// </summary>
    internal sealed class ScaledIntConverter2 : IProcessor
    {
        private readonly int decimals;

        public ScaledIntConverter2(int decimals = 0)
        {
            this.decimals = decimals;
        }

        public object Process(object value)
        {
            int raw = (int) value;
            // Integer division truncates toward zero, so -5 with decimals 2 gives whole 0, and the
            // next line adds the minus sign that 0 cannot carry.
            int whole = decimals == 0 ? raw : raw / (int) Math.Pow(10, decimals);
            string wholeText = (raw < 0 && whole == 0 ? "-" : "") + whole.ToString();
            if (decimals == 0)
            {
                return wholeText;
            }

            // % keeps the dividend's sign, so Math.Abs is needed: -12345 % 100 is -45, shown as
            // 45.
            int fraction = Math.Abs(raw % (int) Math.Pow(10, decimals));
            string fractionText = fraction.ToString().PadLeft(decimals, '0');
            return wholeText + Messages2.fiu() + fractionText;
        }

        public object Transform(object value)
        {
            var parts = (value as string).Split('.');
            string wholeText = parts[0].Replace(Messages2.fjc(), "");
            if (!int.TryParse(wholeText, out int whole))
            {
                throw new ConversionException();
            }

            if (decimals == 0)
            {
                return whole;
            }

            string fractionText = parts.Length >= 2 ? parts[1] : string.Empty;
            fractionText = fractionText.Replace(Messages2.fjc(), "").PadRight(decimals, '0');
            if (!double.TryParse(fractionText, out double fractionValue))
            {
                throw new ConversionException();
            }

            // Extra digits are rounded away from zero. For example, "1.235" with 2 decimals gives
            // 235 / 10 = 23.5, which rounds to 24, so the result is 124. A minus sign on the whole
            // part applies to the fraction too, so "-1.5" gives -150. Parse or overflow failures
            // become ConversionException.
            try
            {
                int fraction = int.Parse(fractionText);
                // The sign is read from the text because int.Parse of "-0" is 0: "-0.5" with 2
                // decimals gives 0 * 100 + (-1) * 50 = -50.
                return (int) (int.Parse(wholeText) * Math.Pow(10, decimals) + (wholeText.TrimStart().StartsWith(Messages2.MinusSign(), StringComparison.Ordinal) ? -1 : 1) * (fraction > 0
                    ? Math.Round(fraction / Math.Pow(10, fractionText.Length - decimals), MidpointRounding.AwayFromZero)
                    : 0));
            }
            catch
            {
                throw new ConversionException();
            }
        }
    }

    /// <summary>
    /// Divides by factor before formatting and multiplies after parsing; with factor 2 the value 7
    /// shows as 3 and parses back as 6, and a null factor yields null both ways.
    /// </summary>
    internal sealed class NullableScaleConverter : IProcessor
    {
        private readonly int decimals;
        private readonly int? factor;
        private readonly ScaledIntConverter2 inner;

        public NullableScaleConverter(int decimals = 0, int? factor = 1)
        {
            this.decimals = decimals;
            this.factor = factor;
            inner = new ScaledIntConverter2(decimals);
        }

        public object Process(object value)
        {
            // The score sheets show a row with no value (their click handlers test for null).
            if (value == null)
            {
                return null;
            }
            int raw = (int) value;
            return factor == null ? null : inner.Process(raw / factor);
        }

        public object Transform(object value)
        {
            var scaled = (int) inner.Transform(value);
            return factor == null ? null : scaled * factor;
        }
    }

    /// <summary>
    /// Divides by 10 with truncation before formatting, so 1234 and 1239 both show as 123 when
    /// decimals is 0.
    /// </summary>
    internal sealed class TenthsConverter : IProcessor
    {
        private readonly int decimals;
        private readonly ScaledIntConverter2 inner;

        public TenthsConverter(int decimals = 0)
        {
            this.decimals = decimals;
            inner = new ScaledIntConverter2(decimals);
        }

        public object Process(object value)
        {
            int tenths = (int) value / 10;
            return inner.Process(tenths);
        }

        public object Transform(object value)
        {
            long scaled = ((int) inner.Transform(value)) * 10;
            // Parsed values are scaled back by 10 and returned only when their remainder by
            // Constants2.ColumnSet.Step is not positive; any other value raises
            // ConversionException.
            if (scaled % Constants2.ColumnSet.Step <= 0)
            {
                return (int) scaled;
            }

            throw new ConversionException();
        }
    }

    /// <summary>
    /// Each entry's label is its currencyUnit when set, otherwise its weight evaluated as text
    /// through CellReference with the given registries.
    /// </summary>
    internal sealed class LookupConverter : IProcessor
    {
        private readonly
            System.Collections.Generic.IEnumerable<(object code, string currencyUnit, CellReference weight, CellReference condition)>
                entries;

        private readonly ParameterRegistry parameters;
        private readonly ConverterRegistry registry;

        public LookupConverter(
            System.Collections.Generic.IEnumerable<(object code, string currencyUnit, CellReference weight, CellReference condition)> entries,
            ParameterRegistry parameters, ConverterRegistry registry)
        {
            this.entries = entries;
            this.parameters = parameters;
            this.registry = registry;
        }

        public object Process(object value)
        {
            // An unknown code raises ConversionMismatchException, so a FallbackConverter tries its
            // second converter or a ChainedConverter keeps the earlier result.
            if (entries.Any(entry => entry.code.Equals(value)))
            {
                // Entries whose condition slot is set go last: the choice list hides them too.
                (object code, string currencyUnit, CellReference weight, CellReference condition) match = entries
                    .OrderBy(entry => entry.condition != null && CellReference.Evaluate<bool>(entry.condition, parameters, registry))
                    .First(entry => entry.code.Equals(value));
                // OrderBy is stable, so among entries with the same code and the same condition
                // result, the first listed wins; every condition is evaluated on each call.
                return match.currencyUnit ?? CellReference.EvaluateText(match.weight, parameters, registry);
            }

            throw new ConversionMismatchException();
        }

        public object Transform(object value)
        {
            // Reverse lookup compares the text with each entry's label; the first hit wins, so two
            // entries showing the same text parse to the earlier code.
            object code = entries.FirstOrDefault(entry => entry.currencyUnit == null
                ? entry.weight != null && CellReference.EvaluateText(entry.weight, parameters, registry).Equals(value)
                : entry.currencyUnit.Equals(value)).code;
            // With no hit, FirstOrDefault yields a default tuple whose code is null, so that case
            // and an entry stored with a null code both raise ConversionException.
            if (code == null)
            {
                throw new ConversionException();
            }

            return code;
        }
    }
}
