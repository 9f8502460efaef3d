/*
 * Converts between stored values and display text through IProcessor implementations. Process
 * turns a raw value (int, long, uint, enum or string) into text or a decorated value. Transform
 * maps edited text back to a raw value; some converters instead return null, 0 or the input
 * unchanged there. Most output shapes and sign, spacer and separator texts come from
 * Bindings.Messages2, so the exact text depends on those members. ModeTextConverter also reads
 * live display settings from a parameter registry on every call. ConverterRegistry holds one
 * processor per CodeKind, and callers look them up there.
 */
namespace App.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using App.Configuration;
    using App.Reports.Translation;

    /// <summary>
    /// Process appends the suffix to a string. Transform cuts the string at the last occurrence of
    /// the suffix and drops everything from there to the end. Process throws
    /// ConversionMismatchException for a non-string value, while Transform throws
    /// ConversionException.
    /// </summary>
    internal sealed class SuffixConverter : IProcessor
    {
        private readonly string suffix;

        /// <summary>
        /// Appends a suffix to a value.
        /// </summary>
        /// <param name="suffix">A string to append.</param>
        public SuffixConverter(string suffix)
        {
            this.suffix = suffix;
        }

        public object Process(object value)
        {
            if (!(value is string str)) throw new ConversionMismatchException();
            return str + suffix;
        }

        public object Transform(object value)
        {
            if (!(value is string str))
                throw new ConversionException();
            // Example with suffix "px": "10px" finds index 2 and yields "10", and "10px2" also
            // yields "10" because the tail after the suffix is dropped too; a string without the
            // suffix is returned unchanged.
            var index = str.LastIndexOf(suffix);
            if (index < 0) return str;
            return str.Remove(index);
        }
    }

    /// <summary>
    /// Process puts the prefix in front of a string. Transform removes only the first occurrence of
    /// the prefix, wherever it sits in the string.
    /// </summary>
    internal sealed class PrefixConverter : IProcessor
    {
        private readonly string prefix;

        /// <summary>
        /// Adds a prefix to a value.
        /// </summary>
        /// <param name="prefix">A string to prefix with.</param>
        public PrefixConverter(string prefix)
        {
            this.prefix = prefix;
        }

        public object Process(object value)
        {
            if (!(value is string str)) throw new ConversionMismatchException();
            return prefix + str;
        }

        public object Transform(object value)
        {
            if (!(value is string str))
                throw new ConversionException();
            // IndexOf searches the whole string, so with prefix "#" the input "a#b" becomes "ab";
            // a string without the prefix comes back unchanged.
            var index = str.IndexOf(prefix);
            if (index < 0) return str;
            return str.Remove(index, prefix.Length);
        }
    }

    /// <summary>
    /// Builds a mode's display text from an int. The notation and auto-increment settings are read
    /// from the registry on every Process call, so a changed setting applies to the next
    /// conversion. Transform passes values through untouched.
    /// </summary>
    internal class ModeTextConverter : IProcessor
    {
        private readonly Bindings.ParameterRegistry parameters;

        /// <summary>
        /// Keeps the text built by the last Process call; it is overwritten each time and is not
        /// read before being set.
        /// </summary>
        private string text = default;

        /// <summary>
        /// Converts a mode value to its display text, based on the <see cref="Constants2.Notation"/> setting.
        /// </summary>
        /// <param name="displayNotation">The parameters holding the display settings.</param>
        public ModeTextConverter(Bindings.ParameterRegistry displayNotation)
        {
            parameters = displayNotation;
        }

        /// <summary>
        /// Converts a mode value to its display text.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The display text.</returns>
        public object Process(object value)
        {
            // Unboxing cast: value must be a boxed int, or an InvalidCastException is thrown.
            var intValue = (int)value;
            var notation = (Constants2.Notation)parameters.EntriesFor(FieldId.NameDisplayMode)[0].GetInnerValue();
            // In CANCELLED notation the result is the boxed int intValue + 1 (0 gives 1), not a
            // string, and none of the later settings are read.
            if (notation == Constants2.Notation.CANCELLED)
            {
                return intValue + 1;
            }

            // The general AutoIncrement flag is the default; DIGIT and ALPHABET notation replace
            // it with their own flag, and any other notation keeps it.
            var increment = (bool)parameters.EntriesFor(FieldId.AutoIncrement)[0].GetInnerValue();
            switch (notation)
            {
                case Constants2.Notation.DIGIT:
                    increment = (bool)parameters.EntriesFor(FieldId.DigitAutoIncrement)[0].GetInnerValue();
                    break;
                case Constants2.Notation.ALPHABET:
                    increment = (bool)parameters.EntriesFor(FieldId.AlphabetAutoIncrement)[0].GetInnerValue();
                    break;
            }

            // Values at or above CustomNameBase do not depend on the increment flag; they index
            // the CustomNames entries from zero, so CustomNameBase + 2 reads the third entry.
            if (intValue >= Constants2.ColumnSet.CustomNameBase)
            {
                text = parameters.EntriesFor(FieldId.CustomNames)[intValue - (int)Constants2.ColumnSet.CustomNameBase].GetInnerValue().ToString();
            }
            else if (increment)
            {
                // Enum.GetValues returns the KeyCodes members sorted by value, and their
                // underlying ints form the cycle of base codes.
                var ranges = Enum.GetValues(typeof(Constants2.KeyCodes)).Cast<int>().ToArray();
                // With n codes, value v gives ranges[v % n] + v / n, written as a decimal number.
                // For example, with 4 codes and v = 9, the result is ranges[1] + 2.
                text = (ranges[intValue % ranges.Length] + intValue / ranges.Length).ToString();
            }
            else
            {
                // The three suffix texts repeat in order, while the format's first argument counts
                // completed rounds of three.
                var strings = new[]
                {
                    Bindings.Messages2.ModeSuffix1(),
                    Bindings.Messages2.ModeSuffix2(),
                    Bindings.Messages2.ModeSuffix3(),
                };
                // Example: v = 7 gives 7 / 3 = 2 and 7 % 3 = 1, so the format receives 2 and the
                // ModeSuffix2 text.
                text = string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.ModeTextFormat(), intValue / strings.Length, strings[intValue % strings.Length]);
            }

            return text;
        }

        /// <summary>
        /// Returns the input unchanged, so display text is handed back as it is.
        /// </summary>
        public object Transform(object value)
        {
            return value;
        }
    }

    /// <summary>
    /// Formats a nullable long with SeparatedLongFormat, and a null value shows as the separator
    /// text alone. Transform accepts only strings that have exactly ten characters after the
    /// separator and spacer texts are removed and that parse as a long; anything else yields null.
    /// </summary>
    internal sealed class SeparatedNumberConverter : IProcessor
    {
        private readonly string separator;

        /// <summary>
        /// Converts a long to a separated string, and back.
        /// </summary>
        /// <param name="separator">The separator to use.</param>
        public SeparatedNumberConverter(string separator = " ")
        {
            this.separator = separator;
        }

        public object Process(object value)
        {
            // A null value gives an empty long?, while a boxed value of any type other than long
            // throws InvalidCastException here.
            var valueLong = (long?)value;
            if (!valueLong.HasValue)
                return separator;

            return string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.SeparatedLongFormat(), valueLong.Value);
        }

        public object Transform(object value)
        {
            // value must be a non-null string, since the Replace calls are made on it directly.
            var str = value as string;
            str = str.Replace(separator, "");
            str = str.Replace(Bindings.Messages2.Spacer(), "");
            // Example with separator " ": "0123 456789" becomes "0123456789", which has ten
            // characters and parses to 123456789. "123 456789" has only nine characters and
            // returns null.
            if (str.Length != 10 || !long.TryParse(str, out var result))
            {
                return null;
            }

            return result;
        }
    }

    /// <summary>
    /// Maps a CharacterSet value to a label text. NUMERIC and any value not listed give an empty
    /// string.
    /// </summary>
    internal class StatusFlagsConverter : IProcessor
    {
        public object Process(object value)
        {
            var notation = (Constants2.CharacterSet)value;
            var str = "";
            switch (notation)
            {
                case Constants2.CharacterSet.ALPHADIGIT:
                    str += Bindings.Messages2.AlphaDigitText();
                    break;
                case Constants2.CharacterSet.ALPHANUM:
                    str += Bindings.Messages2.AlphaNumText();
                    break;
                case Constants2.CharacterSet.NUMLET:
                    str += Bindings.Messages2.NumLetText();
                    break;
                case Constants2.CharacterSet.NUMERIC:
                    break;
            }

            return str;
        }

        /// <summary>
        /// Always returns the boxed int 0, whatever the input.
        /// </summary>
        public object Transform(object value)
        {
            return 0;
        }
    }

    /// <summary>
    /// Formats an int with the IntFormat pattern; there is no way back from the text, so Transform
    /// returns null.
    /// </summary>
    internal sealed class IntToStringConverter : IProcessor
    {
        public object Process(object value)
        {
            return ((int)value).ToString(Bindings.Messages2.IntFormat());
        }

        public object Transform(object value)
        {
            return null; // readonly
        }
    }

    /// <summary>
    /// Scales a 0–255 reading to the configured range and shows it with the number format and a
    /// percent suffix. Transform returns null.
    /// </summary>
    internal sealed class PercentageConverter : IProcessor
    {
        private readonly decimal range;
        private readonly int roundTo;

        /// <summary>
        /// Converts to a relative. percentage value.
        /// </summary>
        /// <param name="range">The range of the value.</param>
        /// <param name="roundTo">The number of decimal places to round to.</param>
        public PercentageConverter(decimal range = 3.0m, int roundTo = 2)
        {
            this.range = range;
            this.roundTo = roundTo;
        }

        public object Process(object value)
        {
            var intValue = (int)value;
            var num = 0.0m;
            // Only positive readings are scaled; zero and negative values show as 0.
            if (intValue > 0.0m)
            {
                // num = round(range * v / 255, roundTo). With the defaults, v = 128 gives 3 * 128
                // / 255 ≈ 1.5059, which rounds to 1.51. There is no upper clamp, so v = 255 gives
                // 3.00 and larger values go past range.
                num = Math.Round(range * (intValue * 1.0m) / byte.MaxValue, roundTo);
            }

            return num.ToString(Bindings.Messages2.NumberFormat()) + Bindings.Messages2.PercentSuffix();
        }

        public object Transform(object value)
        {
            return null;
        }
    }

    /// <summary>
    /// Turns a 0–255 reading into degrees Celsius with the beta equation, using constants set in
    /// Process, and then applies a stepwise offset. Transform returns null.
    /// </summary>
    internal sealed class ResistanceTemperatureConverter : IProcessor
    {
        private readonly int roundTo;

        /// <summary>
        /// Converts to a temperature in degrees celsius.
        /// </summary>
        /// <param name="roundTo">The number of decimal places to round to.</param>
        public ResistanceTemperatureConverter(int roundTo = 2)
        {
            this.roundTo = roundTo;
        }

        public object Process(object value)
        {
            var intValue = (int)value;
            double num1 = 3, num2 = 100000, num3 = byte.MaxValue, r1 = 47000, beta = 4050, t0 = 298.15, t1 = 273.15;
            var str = Bindings.Messages2.CelsiusUnit();

            // Zero and negative readings skip the formula and return the raw number followed
            // directly by the unit, with no spacer.
            if (intValue <= 0)
                return intValue.ToString(Bindings.Messages2.NumberFormat()) + str;

            // Readings of 255 or more return the out-of-range text, so the formula only runs for
            // 1–254, where the computed resistance stays positive and the logarithm is defined.
            if (intValue < 0 || intValue >= byte.MaxValue)
            {
                return Bindings.Messages2.OutOfRangeText();
            }

            // The resistance term simplifies to num2 * 255 / v - num2, and T = 1 / (ln(R / r1) /
            // beta + 1 / t0) - t1. For v = 51: R = 400000, ln(400000 / 47000) ≈ 2.1413, and T ≈
            // -15.60 after rounding.
            var num4 = Math.Round(1.0 / (Math.Log((num1 * num2 / (num1 * intValue / num3) - num2) / r1) / beta + 1.0 / t0) - t1, roundTo);
            // The offset depends on the band. At or below -20 it subtracts 3, at or below -5 it
            // subtracts 2, at or below 0 it subtracts 1, from above 0 to 10 it leaves the value as
            // is, and above 10 it adds 1. The v = 51 result of -15.60 therefore ends as -17.60.
            if (num4 <= -20.0) num4 -= 3.0;
            else if (num4 <= -5.0) num4 -= 2.0;
            else if (num4 <= 0.0) --num4;
            else if (!(num4 <= 10.0)) ++num4;

            return num4.ToString(Bindings.Messages2.NumberFormat()) + Bindings.Messages2.Spacer() + str;
        }

        public object Transform(object value)
        {
            return null;
        }
    }

    /// <summary>
    /// Turns a 0–255 reading into degrees Celsius with the beta equation and no extra offset. Zero
    /// and negative readings and the out-of-range text are handled as in
    /// ResistanceTemperatureConverter. Transform returns null.
    /// </summary>
    internal sealed class ThermistorTemperatureConverter : IProcessor
    {
        private readonly int roundTo;

        /// <summary>
        /// Converts to a nonlinear. temperature in degrees celsius.
        /// </summary>
        /// <param name="roundTo">The number of decimal places to round to.</param>
        public ThermistorTemperatureConverter(int roundTo = 2)
        {
            this.roundTo = roundTo;
        }

        public object Process(object value)
        {
            var intValue = (int)value;
            const double r1 = 10000, r10 = 3.3, range = byte.MaxValue, beta = 3435, t0 = 298.15, t1 = 273.15;
            var str = Bindings.Messages2.CelsiusUnit();

            if (intValue <= 0)
                return intValue.ToString(Bindings.Messages2.NumberFormat()) + str;

            if (intValue < 0 || intValue >= byte.MaxValue)
            {
                return Bindings.Messages2.OutOfRangeText();
            }

            // r10 cancels out, so R / r1 = v / (255 - v). A reading of 127.5 would give a ratio of
            // 1, so ln = 0 and T = t0 - t1 = 25. The integer reading 128 gives a ratio of about
            // 1.0079 and a result of about 24.80.
            var temper = Math.Round(1.0 / (Math.Log(r1 * (r10 * intValue / range) / (r10 - r10 * intValue / range) / r1)
                                           / beta + 1.0 / t0) - t1, roundTo);

            return temper.ToString(Bindings.Messages2.NumberFormat()) + Bindings.Messages2.Spacer() + str;
        }

        public object Transform(object value)
        {
            return null;
        }
    }

    /// <summary>
    /// Shows an int multiplied by the fixed scale of 5, and turns text back by dividing by 5.
    /// </summary>
    internal sealed class ScaledIntConverter : IProcessor
    {
        private readonly int scale = 5;

        public object Process(object value)
        {
            var intValue = (int)value;
            return string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.SingleValueFormat(), intValue * scale);
        }

        public object Transform(object value)
        {
            // value must be a string, and text that is not an integer throws ConversionException.
            if (!int.TryParse((string)value, out var duty)) throw new ConversionException();

            if (duty == 0) return duty;
            // Integer division truncates toward zero: "17" gives 3 and "-7" gives -1, so values
            // that are not multiples of 5 do not round-trip.
            return duty / scale;
        }
    }

    /// <summary>
    /// Stores latitude as a signed int in ten-thousandths of a minute, so one degree is 60 * 10000
    /// = 600000 units. A negative value means south.
    /// </summary>
    internal sealed class LatitudeConverter : IProcessor
    {
        /// <summary>
        /// Minutes carry four decimal places: 56789 units read as 5.6789 minutes.
        /// </summary>
        private const int MinutesScale = 10000;

        public object Process(object value)
        {
            var intValue = (int)value;
            // Zero counts as positive, so 0 shows as north.
            var positive = intValue >= 0;
            var temp = Math.Abs(intValue);
            // Example: -23456789 has an absolute value of 23456789, giving 39 degrees and a
            // remainder of 56789, which is 5.6789 minutes, south. More than 90 degrees makes the
            // LatitudeValue constructor throw ArgumentOutOfRangeException, and Process does not
            // catch it. Math.Abs(int.MinValue) throws OverflowException.
            var degree = temp / 600000;
            var minutes = (decimal)(temp % 600000) / MinutesScale;
            var orientation = positive ? Hemisphere.North : Hemisphere.South;

            return new LatitudeValue(degree, minutes, orientation).ToString();
        }

        public object Transform(object value)
        {
            // Spaces become '0' and the coordinate regex replacement runs before the
            // fixed-position parse. Text that fails to parse returns null, and a non-string value
            // throws InvalidCastException in the cast.
            if (!LatitudeValue.TryParse(Regex.Replace(((string)value).Replace(' ', '0'), Bindings.Messages2.CoordinatePattern(), Bindings.Messages2.LatitudeReplacement()), out var result))
            {
                return null;
            }

            // This rebuilds the units as degrees * 600000 plus truncated minutes * 10000. 39
            // degrees and 5.6789 minutes give 23400000 + 56789 = 23456789, negated for south.
            var min = result.Degrees * 60 * MinutesScale;
            var degMin = (int)(result.Minutes * MinutesScale);
            var degMinSec = min + degMin;
            return result.Hemisphere == Hemisphere.North ? degMinSec : -degMinSec;
        }

        private enum Hemisphere
        {
            North,

            South
        }

        /// <summary>
        /// An immutable, range-checked latitude of degrees, decimal minutes and hemisphere, with a
        /// fixed-width text form that TryParse reads back.
        /// </summary>
        private sealed class LatitudeValue
        {
            private const char NorthChar = 'N'; // north

            private const char SouthChar = 'S'; // south

            private const int MinDegrees = 0; // min value in degrees that can be used as latitude

            private const int MaxDegrees = 90; // max value in degrees that can be used as latitude

            private const decimal MinMinutes = 0.0000m;

            private const decimal MaxMinutes = 59.9999m;

            private readonly int degrees;

            private readonly decimal minutes;

            private readonly Hemisphere hemisphere;

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="degrees"> value of the coordinate's degree.</param>
            /// <param name="minutes"> value of the coordinate's minute in decimal.</param>
            /// <param name="hemisphere"> value of orientation in <see cref="LatitudeConverter.Hemisphere"/> style.</param>
            public LatitudeValue(int degrees, decimal minutes, Hemisphere hemisphere)
            {
                // Exactly 90 degrees is allowed only with zero minutes. 90 degrees and 0.5 minutes
                // is rejected here even though each part passes its own range check.
                if ((degrees >= MaxDegrees) && (minutes > MinMinutes)) throw new ArgumentOutOfRangeException(Bindings.Messages2.DegreesOutOfRange());

                // Degrees are checked against 0 and 90 and minutes against 0 and 59.9999, in that
                // order. A failure throws ArgumentOutOfRangeException, which TryParse turns into
                // false.
                if (!ComparableExtensions.IsInRange(degrees, MinDegrees, MaxDegrees)) throw new ArgumentOutOfRangeException(Bindings.Messages2.DegreesOutOfRange());

                this.degrees = degrees;

                if (!ComparableExtensions.IsInRange(minutes, MinMinutes, MaxMinutes)) throw new ArgumentOutOfRangeException(Bindings.Messages2.MinutesOutOfRange());

                this.minutes = minutes;
                this.hemisphere = hemisphere;
            }

            public int Degrees => degrees;

            public decimal Minutes => minutes;

            public Hemisphere Hemisphere => hemisphere;

            public override string ToString()
            {
                var degs = string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.LatitudeDegreesFormat(), Degrees);

                var mins = string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.MinutesFormat(), Minutes);

                var orien = Hemisphere == Hemisphere.North ? NorthChar : SouthChar;

                return string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.CoordinateFormat(), degs, mins, orien);
            }

            /// <summary>
            /// Reads fixed positions: characters 0–1 are degrees, 3–9 are minutes (seven
            /// characters), and 11 is 'N' or 'S'. Characters 2 and 10 are skipped, so text such as
            /// "39x05.6789xS" parses. Anything shorter than 12 characters fails.
            /// </summary>
            public static bool TryParse(string str, out LatitudeValue result)
            {
                result = null;
                if (str.Length < 12)
                {
                    return false;
                }

                var degreeStr = str.Substring(0, 2);
                var minuteStr = str.Substring(3, 7);
                var orienStr = str.Substring(11, 1);

                if (!int.TryParse(degreeStr, out var degreeInternal))
                {
                    return false;
                }

                // Minutes are parsed with the invariant culture, so '.' is always the decimal
                // point. Degrees use int.TryParse with the current culture.
                if (!decimal.TryParse(minuteStr, NumberStyles.Number, CultureInfo.InvariantCulture, out var minuteInternal))
                {
                    return false;
                }

                Hemisphere orientation;
                if (orienStr[0] == 'N')
                {
                    orientation = Hemisphere.North;
                }
                else if (orienStr[0] == 'S')
                {
                    orientation = Hemisphere.South;
                }
                else
                {
                    return false;
                }

                // A value that parses but falls outside the constructor's ranges returns false and
                // leaves result null.
                try
                {
                    result = new LatitudeValue(degreeInternal, minuteInternal, orientation);
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Works like LatitudeConverter, with 600000 units per degree, but for east/west longitude up
    /// to 180 degrees. A negative value means west.
    /// </summary>
    internal sealed class LongitudeConverter : IProcessor
    {
        private const int MinutesScale = 10000;

        public object Process(object value)
        {
            var intValue = (int)value;
            var positive = intValue >= 0;
            var temp = Math.Abs(intValue);
            // Example: -72000000 is 120 degrees and 0 minutes, west. More than 180 degrees throws
            // ArgumentOutOfRangeException from the LongitudeValue constructor.
            var degree = temp / 600000;
            var minutes = (decimal)(temp % 600000) / MinutesScale;
            var orientation = positive ? EastWest.East : EastWest.West;

            return new LongitudeValue(degree, minutes, orientation).ToString();
        }

        public object Transform(object value)
        {
            // Same pipeline as latitude: spaces become zeros, the regex runs with the longitude
            // replacement, and the text is parsed. Failure returns null. East keeps the sign and
            // west negates it.
            if (!LongitudeValue.TryParse(Regex.Replace(((string)value).Replace(' ', '0'), Bindings.Messages2.CoordinatePattern(), Bindings.Messages2.LongitudeReplacement()), out var result))
            {
                return null;
            }

            var min = result.Degrees * 60 * MinutesScale;
            var degMin = (int)(result.Minutes * MinutesScale);
            var degMinSec = min + degMin;
            return result.Hemisphere == EastWest.East ? degMinSec : -degMinSec;
        }

        private enum EastWest
        {
            East,

            West
        }

        /// <summary>
        /// Latitude's counterpart with three-digit degrees and a 180-degree limit. Exactly 180
        /// degrees is allowed only with zero minutes.
        /// </summary>
        private sealed class LongitudeValue
        {
            private const char EastChar = 'E'; // east

            private const char WestChar = 'W'; // west

            private const int MinDegrees = 0; // min value in degrees that can be used as Longitude

            private const int MaxDegrees = 180; // max value in degrees that can be used as Longitude

            private const decimal MinMinutes = 0.0000m;

            private const decimal MaxMinutes = 59.9999m;

            private readonly int degrees;

            private readonly decimal minutes;

            private readonly EastWest hemisphere;

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="degrees"> value of the coordinate's degree.</param>
            /// <param name="minutes"> value of the coordinate's minute in decimal.</param>
            /// <param name="hemisphere"> value of orientation in <see cref="EastWest"/> style.</param>
            public LongitudeValue(int degrees, decimal minutes, EastWest hemisphere)
            {
                if ((degrees >= MaxDegrees) && (minutes > MinMinutes)) throw new ArgumentOutOfRangeException(Bindings.Messages2.DegreesOutOfRange());

                if (!ComparableExtensions.IsInRange(degrees, MinDegrees, MaxDegrees)) throw new ArgumentOutOfRangeException(Bindings.Messages2.DegreesOutOfRange());

                this.degrees = degrees;

                if (!ComparableExtensions.IsInRange(minutes, MinMinutes, MaxMinutes)) throw new ArgumentOutOfRangeException(Bindings.Messages2.MinutesOutOfRange());

                this.minutes = minutes;
                this.hemisphere = hemisphere;
            }

            public int Degrees => degrees;

            public decimal Minutes => minutes;

            public EastWest Hemisphere => hemisphere;

            /// <inheritdoc />
            public override string ToString()
            {
                var degs = string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.LongitudeDegreesFormat(), Degrees);

                var mins = string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.MinutesFormat(), Minutes);

                var orien = Hemisphere == EastWest.East ? EastChar : WestChar;

                return string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.CoordinateFormat(), degs, mins, orien);
            }

            /// <summary>
            /// Fixed positions: characters 0–2 are degrees, 4–10 are minutes, and 12 is 'E' or 'W'.
            /// Characters 3 and 11 are skipped, and anything shorter than 13 characters fails.
            /// </summary>
            public static bool TryParse(string str, out LongitudeValue result)
            {
                result = null;
                if (str.Length < 13)
                {
                    return false;
                }

                var degreeStr = str.Substring(0, 3);
                var minuteStr = str.Substring(4, 7);
                var orienStr = str.Substring(12, 1);

                if (!int.TryParse(degreeStr, out var degreeInternal))
                {
                    return false;
                }

                if (!decimal.TryParse(minuteStr, NumberStyles.Number, CultureInfo.InvariantCulture, out var minuteInternal))
                {
                    return false;
                }

                EastWest orientation;
                if (orienStr[0] == 'E')
                {
                    orientation = EastWest.East;
                }
                else if (orienStr[0] == 'W')
                {
                    orientation = EastWest.West;
                }
                else
                {
                    return false;
                }

                try
                {
                    result = new LongitudeValue(degreeInternal, minuteInternal, orientation);
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Maps keys to values in Process and values back to keys in Transform, using two dictionaries
    /// built once from the same pairs. Both keys and values must therefore be unique, or
    /// ToDictionary throws ArgumentException at construction.
    /// </summary>
    internal class BidirectionalMap<TKey, TValue> : IProcessor
    {
        private readonly Dictionary<TKey, TValue> forward;
        private readonly Dictionary<TValue, TKey> reverse;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="kvPairs">Key-Value pairs to lookup.</param>
        public BidirectionalMap(params KeyValuePair<TKey, TValue>[] kvPairs)
        {
            forward = kvPairs.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            reverse = kvPairs.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="kvTuples">Key-Value tuples to lookup.</param>
        public BidirectionalMap(params (TKey, TValue)[] kvTuples)
        {
            forward = kvTuples.ToDictionary(kvp => kvp.Item1, kvp => kvp.Item2);
            reverse = kvTuples.ToDictionary(kvp => kvp.Item2, kvp => kvp.Item1);
        }

        /// <summary>
        /// A missing key is wrapped in ConversionMismatchException with the original exception
        /// inside. A value of the wrong type fails in the cast first and is not wrapped.
        /// </summary>
        public object Process(object value)
        {
            try
            {
                return forward[(TKey)value];
            }
            catch (KeyNotFoundException e)
            {
                throw new ConversionMismatchException(null, e);
            }
        }

        public object Transform(object value)
        {
            try
            {
                // The reverse lookup reports a missing value as ConversionException, not the
                // mismatch type used by Process.
                return reverse[(TValue)value];
            }
            catch (KeyNotFoundException e)
            {
                throw new ConversionException(null, e);
            }
        }
    }

    /// <summary>
    /// Works like SeparatedNumberConverter, but for a nullable int that needs exactly nine
    /// characters after the separator and spacer texts are removed.
    /// </summary>
    internal sealed class SeparatedIntConverter : IProcessor
    {
        private readonly string separator;

        /// <summary>
        /// Creates a new converter.
        /// </summary>
        /// <param name="separator">The separator string.</param>
        public SeparatedIntConverter(string separator = " ")
        {
            this.separator = separator;
        }

        public object Process(object value)
        {
            // A null value shows as the separator text alone; a boxed non-int throws
            // InvalidCastException.
            if (!((int?)value).HasValue)
                return separator;

            return string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.SeparatedIntFormat(), (int)value);
        }

        public object Transform(object value)
        {
            var str = value as string;
            str = str.Replace(separator, "");
            str = str.Replace(Bindings.Messages2.Spacer(), "");
            if (str.Length != 9 || !int.TryParse(str, out var result))
            {
                return null;
            }

            return result;
        }
    }

    /// <summary>
    /// Splits an unsigned value into a whole part and a scaled remainder for display, and joins the
    /// two back together when parsing.
    /// </summary>
    internal sealed class QuotientRemainderConverter : IProcessor
    {
        private readonly uint divisor;
        private readonly uint remainderDivisor;
        private readonly int wholeDigits;
        private readonly int remainderDigits;

        /// <summary>
        /// Creates a new converter.
        /// </summary>
        /// <param name="divisor">The divisor.</param>
        /// <param name="remDivisor">The remainder divisor.</param>
        /// <param name="digitWhole">The number of decimal places to pad for whole.</param>
        /// <param name="digitRemainder">The number of decimal places to pad for remainder.</param>
        public QuotientRemainderConverter(uint divisor, uint remDivisor, int digitWhole, int digitRemainder)
        {
            this.divisor = divisor;
            remainderDivisor = remDivisor;
            wholeDigits = digitWhole;
            remainderDigits = digitRemainder;
        }

        public object Process(object value)
        {
            var uIntValue = (uint?)value;

            string str;
            if (uIntValue != null)
            {
                // The whole part is v / divisor, padded with spaces on the left to wholeDigits.
                // Example with divisor 1000, remDivisor 10 and digits 3 and 2: v = 12345 gives "
                // 12".
                var wholePart = string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.SingleValueFormat(), uIntValue / divisor).PadLeft(wholeDigits);
                // The remainder is (v % divisor) / remDivisor, padded with zeros to
                // remainderDigits. In the example, 345 / 10 = 34 gives "34", so the last digit of
                // 12345 is not shown.
                var remainder = string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.SingleValueFormat(), uIntValue % divisor / remainderDivisor).PadLeft(remainderDigits, '0');
                str = string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.QuotientRemainderFormat(), wholePart, remainder);
            }
            else
            {
                str = string.Empty;
            }

            return str;
        }

        public object Transform(object value)
        {
            // Spacer text is removed and the text is split on '.'. A null or non-string value
            // leaves both parts empty, so the result is null.
            var num = (value as string)?.Replace(Bindings.Messages2.Spacer(), string.Empty).Split('.');
            var s = num?.ElementAtOrDefault(0) ?? string.Empty;
            // The fraction is padded with zeros on the right, so "12.3" reads as 30 hundredths,
            // like "12.30".
            var s2 = num?.ElementAtOrDefault(1)?.PadRight(remainderDigits, '0') ?? string.Empty;
            uint? ret = null;
            // An unparsable or empty whole part leaves ret null at this point, but a valid
            // fraction still produces a value: ".5" gives 50 * 10 = 500 in the example.
            if (uint.TryParse(s, out var result)) ret = result * divisor;

            // "12.34" gives 12 * 1000 + 34 * 10 = 12340. The digit lost in Process does not come
            // back.
            if (uint.TryParse(s2, out var result2)) ret = (ret ?? 0u) + result2 * remainderDivisor;

            return ret;
        }
    }

    /// <summary>
    /// Shows a signed count of minutes as a sign, hours and minutes, and parses such text back into
    /// minutes.
    /// </summary>
    internal sealed class DurationConverter : IProcessor
    {
        public object Process(object value)
        {
            var duty = (int)value;
            string sign;
            // Zero gets no sign, so 0 shows unsigned while every other value shows a plus or
            // minus.
            if (duty == 0)
            {
                sign = "";
            }
            else if (duty < 0)
            {
                sign = Bindings.Messages2.MinusSign();
            }
            else
            {
                sign = Bindings.Messages2.PlusSign();
            }

            duty = Math.Abs(duty);

            // Example: -135 gives the minus sign, 2 and 15. Math.Abs(int.MinValue) throws
            // OverflowException.
            return string.Format(CultureInfo.InvariantCulture, Bindings.Messages2.DurationFormat(), sign, duty / 60, duty % 60);
        }

        public object Transform(object value)
        {
            var str = value as string;

            // A minus sign anywhere in the text makes the whole result negative, even if it
            // appears after the digits.
            var result = 1;
            if (0 <= str.IndexOf(Bindings.Messages2.MinusSign(), StringComparison.OrdinalIgnoreCase))
            {
                result = -1;
            }

            str = str.Replace(Bindings.Messages2.PlusSign(), "");
            str = str.Replace(Bindings.Messages2.MinusSign(), "");
            str = str.Replace(Bindings.Messages2.Spacer(), "");

            // Text that is only the time separator after sign and spacer removal is rejected
            // instead of being read as zero.
            if (str == Bindings.Messages2.TimeSeparator())
                throw new ConversionException();

            var colon = str.IndexOf(Bindings.Messages2.TimeSeparator(), StringComparison.OrdinalIgnoreCase);
            if (colon < 0)
                throw new ConversionException();

            var hour = 0;
            var hourStr = str.Substring(0, colon);
            // An empty hour part counts as 0. Non-digit text makes int.Parse throw
            // FormatException, which is not wrapped in ConversionException.
            if (!string.IsNullOrEmpty(hourStr)) hour = int.Parse(hourStr, CultureInfo.InvariantCulture);

            var minute = 0;
            var minStr = str.Substring(colon + 1, str.Length - colon - 1);
            // Minutes above 59 are clamped, so hours 1 and minutes 75 give 60 + 59 = 119.
            if (!string.IsNullOrEmpty(minStr)) minute = 59 < (minute = int.Parse(minStr, CultureInfo.InvariantCulture)) ? 59 : minute;

            // Example: "-2", the separator and "15" give (2 * 60 + 15) * -1 = -135.
            return (hour * 60 + minute) * result;
        }
    }

    /// <summary>
    /// Manager class for converters.
    /// </summary>
    internal class ConverterRegistry
    {
        /// <summary>
        /// Holds at most one processor per CodeKind.
        /// </summary>
        private readonly Dictionary<CodeKind, IProcessor> converters = new Dictionary<CodeKind, IProcessor>();

        public void Register(CodeKind type, IProcessor converter)
        {
            // Registering a kind again replaces its earlier processor.
            converters[type] = converter;
        }

        public IProcessor Find(CodeKind? type)
        {
            // Returns null both for a null kind and for a kind that has no registered processor.
            if (type == null) return null;

            converters.TryGetValue(type.Value, out var converter);
            return converter;
        }
    }
}
