/*
 * Points at one value in a ParameterRegistry by key and column index, with an optional converter
 * kind, and reads it back as a typed value, as text or as a flag. Each read indexes the list
 * returned by EntriesFor(key) with the column index. When Format is set, the value then goes
 * through the converter found for that kind.
 */
namespace App.Reports.Grouping
{
    using App.Configuration;
    using App.Converters;
    using App.Reports;
    using Bindings;
    using System;

    internal sealed class CellReference
    {
        private readonly FieldId key;
        private readonly uint columnIndex;
        private readonly CodeKind? format;

        public FieldId Key
        {
            get { return this.key; }
        }

        public uint ColumnIndex
        {
            get { return this.columnIndex; }
        }

        public CodeKind? Format
        {
            get { return this.format; }
        }

        public CellReference(FieldId key, uint? columnIndex = null, CodeKind? format = null)
        {
            this.key = key;
            // A missing column index means index 0, the first entry.
            this.columnIndex = columnIndex ?? 0;
            this.format = format;
        }

        public CellReference(FieldId key, CodeKind? format) : this(key, null, format)
        {
        }

        /// <summary>
        /// This is the shared read path. The column index is cast to int to index the entries, and
        /// the raw inner value passes through converters.Find(Format).Process only when Format has
        /// a value.
        /// </summary>
        private static object ReadValue(CellReference reference, ParameterRegistry registry, ConverterRegistry converters)
        {
            object value = registry.EntriesFor(reference.Key)[(int)reference.ColumnIndex].GetInnerValue();
            if (reference.Format != null)
            {
                return converters.Find(new CodeKind?(reference.Format.Value)).Process(value);
            }
            return value;
        }

        /// <summary>
        /// The `is T` test rejects null as well as values of another type. A null read with T =
        /// bool therefore throws ConversionMismatchException.
        /// </summary>
        public static T Evaluate<T>(CellReference reference, ParameterRegistry registry, ConverterRegistry converters)
        {
            object value = ReadValue(reference, registry, converters);
            if (value is T)
            {
                T result = (T)value;
                return result;
            }
            throw new ConversionMismatchException();
        }

        public static string EvaluateText(CellReference reference, ParameterRegistry registry, ConverterRegistry converters)
        {
            try
            {
                // Non-string values come back as null through the `as` cast. Only a
                // ConversionMismatchException raised while reading or converting is replaced by
                // ResourceStrings.ResourceText013.
                return ReadValue(reference, registry, converters) as string;
            }
            catch (ConversionMismatchException)
            {
                return ResourceStrings.ResourceText013;
            }
        }

        /// <summary>
        /// A null reference yields false instead of throwing. Otherwise the entry's secondary flag
        /// is returned, and no converter is involved.
        /// </summary>
        public static bool EvaluateFlag(CellReference reference, ParameterRegistry registry)
        {
            if (reference == null)
            {
                return false;
            }
            return registry.EntriesFor(reference.Key)[(int)reference.ColumnIndex].CheckSecondaryFlag();
        }
    }

    public static class TextResources
    {
        /// <summary>
        /// Read from Messages2 once, when the class is first initialized.
        /// </summary>
        public static readonly string Caption = Messages2.GetString42();
    }
}
