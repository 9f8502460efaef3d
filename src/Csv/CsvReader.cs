using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Extensions;

namespace Csv
{
    /// <summary>
    /// Reads a whole file into a CsvDocument using the encoding chosen at construction, or UTF-8
    /// when none is given.
    /// </summary>
    public sealed class CsvReader
    {
        private readonly Encoding encoding;

        public CsvReader() => encoding = Encoding.UTF8;

        public CsvReader(Encoding encoding)
        {
            this.encoding = encoding ??
                throw new ArgumentNullException("encoding");
        }

        public CsvDocument ReadDocument(string path)
        {
            // File.Exists also returns false for an invalid path or one the caller cannot access,
            // so those cases throw ArgumentException here too.
            if (!System.IO.File.Exists(path))
            {
                throw new ArgumentException("文件不存在！");
            }

            // Every line becomes one record, blank lines included, and a blank line gives a record
            // with a single empty field.
            return CsvDocument.Parse(System.IO.File.ReadAllLines(path, encoding));
        }
    }

    public sealed class CsvField
    {
        private string value = string.Empty;

        public string Value
        {
            get => value;
            set => this.value = value;
        }
    }

    public sealed class CsvRecord : IList<CsvField>
    {
        private readonly List<CsvField> fields;

        public CsvRecord() => fields = new List<CsvField>();

        public CsvRecord(IEnumerable<CsvField> values)
        {
            // ToList copies the sequence, so later changes to the caller's collection do not reach
            // this record.
            List<CsvField> list = values?.ToList();

            fields = list ??
                throw new ArgumentNullException("values");
        }

        /// <summary>
        /// Splits at every comma and trims each piece, so "a, b ,c" gives "a", "b" and "c", and an
        /// empty string gives one empty field. Quote characters stay part of the text.
        /// </summary>
        public static CsvRecord Parse(string s)
        {
            return new CsvRecord(
                Regex.Split(s, ",")
                    .Select(value => value.Trim())
                    .Select(value => new CsvField { Value = value }));
        }

        /// <summary>
        /// Every field is followed by a comma, the last one too, and a value holding a comma is
        /// wrapped in quotes: fields "a" and "b,c" give a,"b,c",
        /// </summary>
        public string ToLine()
        {
            return
                this.Select(value => value.Value)
                .Select(
                    value =>
                        value.Contains(",")
                            ? $"\"{value}\""
                            : value)
                .Select(value => $"{value},")
                .JoinStrings();
        }

        public CsvField this[int index]
        {
            get => fields[index];
            set => fields[index] = value;
        }

        public int Count => fields.Count;

        public bool IsReadOnly => ((ICollection<CsvField>)fields)
            .IsReadOnly;

        public void Add(CsvField item)
        {
            ((ICollection<CsvField>)fields).Add(item);
        }

        public void Clear()
        {
            ((ICollection<CsvField>)fields).Clear();
        }

        public bool Contains(CsvField item)
        {
            return ((ICollection<CsvField>)fields)
                .Contains(item);
        }

        public void CopyTo(CsvField[] array, int arrayIndex)
        {
            ((ICollection<CsvField>)fields)
                .CopyTo(array, arrayIndex);
        }

        public IEnumerator<CsvField> GetEnumerator()
        {
            return ((IEnumerable<CsvField>)fields)
                .GetEnumerator();
        }

        public int IndexOf(CsvField item)
        {
            return ((IList<CsvField>)fields).IndexOf(item);
        }

        public void Insert(int index, CsvField item)
        {
            ((IList<CsvField>)fields).Insert(index, item);
        }

        public bool Remove(CsvField item)
        {
            return ((ICollection<CsvField>)fields)
                .Remove(item);
        }

        public void RemoveAt(int index)
        {
            ((IList<CsvField>)fields).RemoveAt(index);
        }

        System.Collections.IEnumerator
        System.Collections.IEnumerable.GetEnumerator()
        {
            return fields.GetEnumerator();
        }
    }

    public sealed class CsvDocument : IList<CsvRecord>
    {
        private readonly List<CsvRecord> records;

        public CsvDocument() => records = new List<CsvRecord>();

        public CsvDocument(IEnumerable<CsvRecord> values)
        {
            // Copies the records, so the caller's collection stays independent of this document.
            List<CsvRecord> list = values?.ToList();

            records = list ??
                throw new ArgumentNullException("values");
        }

        /// <summary>
        /// One record per input string, in order. A null sequence throws from Select before the
        /// constructor's null check is reached.
        /// </summary>
        public static CsvDocument Parse(IEnumerable<string> values)
        {
            return new CsvDocument(values.Select(CsvRecord.Parse));
        }

        public string[] ToLines() => this.Select(value => value.ToLine()).ToArray();

        public CsvRecord this[int index]
        {
            get => records[index];
            set => records[index] = value;
        }

        public int Count => records.Count;

        public bool IsReadOnly => ((ICollection<CsvRecord>)records).IsReadOnly;

        public void Add(CsvRecord item)
        {
            ((ICollection<CsvRecord>)records).Add(item);
        }

        public void Clear()
        {
            ((ICollection<CsvRecord>)records).Clear();
        }

        public bool Contains(CsvRecord item)
        {
            return ((ICollection<CsvRecord>)records).Contains(item);
        }

        public void CopyTo(CsvRecord[] array, int arrayIndex)
        {
            ((ICollection<CsvRecord>)records).CopyTo(array, arrayIndex);
        }

        public IEnumerator<CsvRecord> GetEnumerator()
        {
            return ((IEnumerable<CsvRecord>)records).GetEnumerator();
        }

        public int IndexOf(CsvRecord item)
        {
            return ((IList<CsvRecord>)records).IndexOf(item);
        }

        public void Insert(int index, CsvRecord item)
        {
            ((IList<CsvRecord>)records).Insert(index, item);
        }

        public bool Remove(CsvRecord item)
        {
            return ((ICollection<CsvRecord>)records).Remove(item);
        }

        public void RemoveAt(int index)
        {
            ((IList<CsvRecord>)records).RemoveAt(index);
        }

        System.Collections.IEnumerator
        System.Collections.IEnumerable.GetEnumerator()
        {
            return records.GetEnumerator();
        }
    }
}
