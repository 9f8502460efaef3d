/*
 * Exports three index tables to CSV files and registers one session entry per FieldId, binding
 * each to a getter, a setter and optional extra delegates. ExportAllTables calls WriteTable once
 * per table, passing the same row count and a set of PrimaryController delegates that WriteTable
 * queries for every row index. RegisterEntries calls AddEntry once per field. Many of its string
 * and bool setters come from static DelegateCache fields that are filled on first use and reused
 * afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using App.Configuration;
using App.Core;
using Csv;

namespace Bindings
{
    internal partial class ParameterRegistry : IEnumerable<KeyValuePair<FieldId, IReadOnlyList<ISessionState>>>, IEnumerable, IDisposable
    {
        /// <summary>
        /// All of these are readonly, so each value is fixed once construction finishes and cannot
        /// change while tables are written or entries registered.
        /// </summary>
        private readonly int IdWidth;
        private readonly int NameWidth;
        private readonly int SecondsPerHour;
        private readonly uint MaskLow;
        private readonly uint MaskHigh;
        private readonly int StartOffset;
        private readonly int EndOffset;
        private readonly int FloorValue;
        private readonly int RightPadding;
        private readonly int LowerBound706;
        private readonly int BottomPadding;
        private readonly int GroupSize;
        private readonly int ByteMax;
        private readonly int ColumnSpacing;
        private readonly int ByteLimit;
        private readonly int FooterRows;
        private readonly int ChannelMax;
        private readonly int LowerBound343;
        private readonly int SectionCount;
        private readonly int LineLimit;
        private readonly int CharLimit;
        private readonly int BurstCount;
        private readonly int ItemStride;
        private readonly int ScaleFactor;
        private readonly int PollCount;
        private readonly int KindCode;
        private readonly int SensorMax;
        private readonly int FirstFlag;
        private readonly int AlarmMax;
        private readonly int LowerBound724;
        private readonly int FourthFlag;
        private readonly int FifthMarker;
        private readonly int FanMax;
        private readonly int MinOffset;
        private readonly int EighthMarker;
        /// <summary>
        /// These compile-time constants are inlined at each use, unlike the readonly fields around
        /// them, which are set per instance.
        /// </summary>
        private const int BatchSize = 10;
        private const int DefaultLimit = 15;
        private const int IndexStep = 3;
        private const int BufferSize = 16;
        /// <summary>
        /// Readonly fixes only the array references; the elements of these arrays can still be
        /// changed.
        /// </summary>
        private readonly int[] ColumnIndexes;
        private readonly int[] ModeValues;
        private readonly int LowThreshold;
        private readonly int MaxSigned;
        private readonly int HighThreshold;
        private readonly int MaxUnsigned;
        /// <summary>
        /// Keyed by FieldId, with the same key and value types as the pairs this class enumerates.
        /// </summary>
        private readonly Dictionary<FieldId, IReadOnlyList<ISessionState>> Entries;
        private readonly StartupPrompt Source;
        /// <summary>
        /// Supplies the per-table delegates used by ExportAllTables and the min-index getters and
        /// setters used by RegisterEntries.
        /// </summary>
        private readonly Constants2.RegisterSource PrimaryController;
        private readonly DeviceInfo SecondaryController;
        private readonly SettingAccessors SettingAccessors;
        /// <summary>
        /// This is the only field declared here without readonly, so it can change after
        /// construction.
        /// </summary>
        private bool IsLoaded;

        /// <summary>
        /// Writes the tables in order, first, second, then third, and each call passes only the
        /// matching A, B or C delegates, so a table never mixes columns from another. Every table
        /// gets the same row count from LimitSum cast to int. No exception is caught here, so if
        /// one write throws, the tables after it are not written.
        /// </summary>
        public void ExportAllTables()
        {
            WriteTable(Messages2.FirstTablePath(), (int)LimitSum,
                PrimaryController.GetFirstMarkedA, PrimaryController.GetSecondMarkedA,
                PrimaryController.IsColumnAOnA, PrimaryController.IsColumnBOnA,
                PrimaryController.IsColumnCOnA, PrimaryController.IsColumnDOnA,
                PrimaryController.IsColumnEOnA, PrimaryController.GetNameA);
            WriteTable(Messages2.SecondTablePath(), (int)LimitSum,
                PrimaryController.GetFirstMarkedB, PrimaryController.GetSecondMarkedB,
                PrimaryController.IsColumnAOnB, PrimaryController.IsColumnBOnB,
                PrimaryController.IsColumnCOnB, PrimaryController.IsColumnDOnB,
                PrimaryController.IsColumnEOnB, PrimaryController.GetNameB);
            WriteTable(Messages2.ThirdTablePath(), (int)LimitSum,
                PrimaryController.GetFirstMarkedC, PrimaryController.GetSecondMarkedC,
                PrimaryController.IsColumnAOnC, PrimaryController.IsColumnBOnC,
                PrimaryController.IsColumnCOnC, PrimaryController.IsColumnDOnC,
                PrimaryController.IsColumnEOnC, PrimaryController.GetNameC);
        }

        /// <summary>
        /// Builds the whole CSV in memory, with one header record and one record per index from 0
        /// to rowCount minus 1. Only then does it write the file, so an exception from any delegate
        /// leaves the file at path untouched.
        /// </summary>
        private void WriteTable(string path, int rowCount, Func<int> firstMarked, Func<int> secondMarked, Func<uint, bool> columnA, Func<uint, bool> columnB, Func<uint, bool> columnC, Func<uint, bool> columnD, Func<uint, bool> columnE, Func<uint, string> name)
        {
            CsvDocument document = new CsvDocument();

            // The nine header fields must stay in the same order as the nine fields added to each
            // row below, or the columns will no longer line up.
            CsvRecord header = new CsvRecord();
            header.Add(new CsvField { Value = Messages2.IndexHeader() });
            header.Add(new CsvField { Value = Messages2.FirstMarkHeader() });
            header.Add(new CsvField { Value = Messages2.SecondMarkHeader() });
            header.Add(new CsvField { Value = Messages2.ColumnAHeader() });
            header.Add(new CsvField { Value = Messages2.ColumnBHeader() });
            header.Add(new CsvField { Value = Messages2.ColumnCHeader() });
            header.Add(new CsvField { Value = Messages2.ColumnDHeader() });
            header.Add(new CsvField { Value = Messages2.ColumnEHeader() });
            header.Add(new CsvField { Value = Messages2.NameHeader() });
            document.Add(header);

            // Comparing a uint with an int widens both to long, so a zero or negative rowCount
            // gives no rows and only the header is written. For example, rowCount 3 gives indexes
            // 0, 1 and 2, and rowCount -5 gives a header-only file.
            for (uint index = 0u; index < rowCount; index++)
            {
                CsvRecord row = new CsvRecord();
                row.Add(new CsvField { Value = FormatValue(index) });
                // firstMarked is invoked again for every row, so it is read fresh each time rather
                // than once per table. Its int result is compared with the uint index as a long,
                // so a negative marker never matches. If it returns 2, only the row for index 2
                // gets the mark.
                row.Add(new CsvField { Value = index == firstMarked() ? Messages2.FirstMarkHeader() : string.Empty });
                row.Add(new CsvField { Value = index == secondMarked() ? Messages2.SecondMarkHeader() : string.Empty });
                // Columns A, B and E are filled when their predicate returns false, while columns
                // C and D below are filled when it returns true. Any other row gets an empty
                // field.
                row.Add(new CsvField { Value = !columnA(index) ? Messages2.ColumnAMark() : string.Empty });
                row.Add(new CsvField { Value = !columnB(index) ? Messages2.ColumnBHeader() : string.Empty });
                row.Add(new CsvField { Value = columnC(index) ? Messages2.ColumnCMark() : string.Empty });
                row.Add(new CsvField { Value = columnD(index) ? Messages2.ColumnDMark() : string.Empty });
                row.Add(new CsvField { Value = !columnE(index) ? Messages2.ColumnEHeader() : string.Empty });
                // A null name is turned into an empty string, so every field in the record holds a
                // non-null value.
                row.Add(new CsvField { Value = name(index) ?? string.Empty });
                document.Add(row);
            }

            // File.WriteAllLines creates the file or replaces an existing one at path, rather than
            // adding to it.
            File.WriteAllLines(path, document.ToLines());
        }

        /// <summary>
        /// The meaning of each argument depends on its position: the FieldId, a getter, a setter,
        /// then ten optional delegates. In the calls below only the third, sixth, eighth and ninth
        /// optional slots are ever filled. Reordering arguments would bind a delegate to the wrong
        /// role.
        /// </summary>
        private void RegisterEntries()
        {
            // This entry uses methods of this class for both getter and setter, with every
            // optional slot left null.
            AddEntry<int>(FieldId.CurrentLevel, GetCurrentLevel, SetCurrentLevel, null, null, null, null, null, null, null, null, null, null);
            // CurrentValue puts FindNextCandidate and FindPreviousCandidate in the eighth and
            // ninth optional slots. The MinIndex entries below fill those same slots with
            // IncrementBounded and DecrementBounded.
            AddEntry<int>(FieldId.CurrentValue, ReadCurrentValue, StoreCurrentValue, null, null, null, null, null, null, null, FindNextCandidate, FindPreviousCandidate, null);
            // The ?? with assignment stores the handler in the static cache field on the first
            // call and hands back that same stored delegate on every later registration.
            AddEntry<string>(FieldId.ErrorMessage, BuildErrorMessage, DelegateCache.OnNameChanged ?? (DelegateCache.OnNameChanged = DelegateCache.DelegateTargets.OnNameChangedHandler), null, null, null, null, null, null, null, null, null, null);
            // The three NotReady entries and the three State entries follow the same cached-setter
            // pattern, each with its own cache field, so none shares a delegate instance with
            // another.
            AddEntry<bool>(FieldId.NotReadyA, IsNotReadyA, DelegateCache.OnNotReadyAChanged ?? (DelegateCache.OnNotReadyAChanged = DelegateCache.DelegateTargets.OnNotReadyAChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<bool>(FieldId.NotReadyB, IsNotReadyB, DelegateCache.OnNotReadyBChanged ?? (DelegateCache.OnNotReadyBChanged = DelegateCache.DelegateTargets.OnNotReadyBChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<bool>(FieldId.NotReadyC, IsNotReadyC, DelegateCache.OnNotReadyCChanged ?? (DelegateCache.OnNotReadyCChanged = DelegateCache.DelegateTargets.OnNotReadyCChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<bool>(FieldId.StateA, IsStateA, DelegateCache.OnStateAChanged ?? (DelegateCache.OnStateAChanged = DelegateCache.DelegateTargets.OnStateAChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<bool>(FieldId.StateB, IsStateB, DelegateCache.OnStateBChanged ?? (DelegateCache.OnStateBChanged = DelegateCache.DelegateTargets.OnStateBChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<bool>(FieldId.StateC, IsStateC, DelegateCache.OnStateCChanged ?? (DelegateCache.OnStateCChanged = DelegateCache.DelegateTargets.OnStateCChangedHandler), null, null, null, null, null, null, null, null, null, null);
            // CounterA is the only entry here with a delegate in the sixth optional slot, where it
            // gets IsCounterBReached.
            AddEntry<int>(FieldId.CounterA, GetCounterA, SetCounterA, null, null, null, null, null, IsCounterBReached, null, null, null, null);
            AddEntry<int>(FieldId.CounterB, GetCounterB, SetCounterB, null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.CounterC, GetCounterC, SetCounterC, null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.CounterD, GetCounterD, SetCounterD, null, null, null, null, null, null, null, null, null, null);
            AddEntry<bool>(FieldId.FlagA, GetFlagA, SetFlagA, null, null, null, null, null, null, null, null, null, null);
            // Each MinIndex entry reads and writes through PrimaryController, has its own clamp
            // method in the third optional slot and takes the shared IncrementBounded and
            // DecrementBounded step pair. It is followed by a string entry with a cached setter.
            AddEntry<int>(FieldId.MinIndex, PrimaryController.GetMinIndex, PrimaryController.SetMinIndex, null, null, ClampToMinIndex, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinText, GetMinText, DelegateCache.OnMinTextChanged ?? (DelegateCache.OnMinTextChanged = DelegateCache.DelegateTargets.OnMinTextChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.MinIndexB, PrimaryController.GetMinIndexB, PrimaryController.SetMinIndexB, null, null, ClampToMinIndexB, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinTextB, GetMinTextB, DelegateCache.OnMinTextBChanged ?? (DelegateCache.OnMinTextBChanged = DelegateCache.DelegateTargets.OnMinTextBChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.MinIndexC, PrimaryController.GetMinIndexC, PrimaryController.SetMinIndexC, null, null, ClampToMinIndexC, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinTextC, GetMinTextC, DelegateCache.OnMinTextCChanged ?? (DelegateCache.OnMinTextCChanged = DelegateCache.DelegateTargets.OnMinTextCChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.MinIndexD, PrimaryController.GetMinIndexD, PrimaryController.SetMinIndexD, null, null, ClampToMinIndexD, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinTextD, GetMinTextD, DelegateCache.OnMinTextDChanged ?? (DelegateCache.OnMinTextDChanged = DelegateCache.DelegateTargets.OnMinTextDChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.MinIndexE, PrimaryController.GetMinIndexE, PrimaryController.SetMinIndexE, null, null, ClampToMinIndexE, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinTextE, GetMinTextE, DelegateCache.OnMinTextEChanged ?? (DelegateCache.OnMinTextEChanged = DelegateCache.DelegateTargets.OnMinTextEChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.MinIndexF, PrimaryController.GetMinIndexF, PrimaryController.SetMinIndexF, null, null, ClampToMinIndexF, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinTextF, GetMinTextF, DelegateCache.OnMinTextFChanged ?? (DelegateCache.OnMinTextFChanged = DelegateCache.DelegateTargets.OnMinTextFChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.MinIndexG, PrimaryController.GetMinIndexG, PrimaryController.SetMinIndexG, null, null, ClampToMinIndexG, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinTextG, GetMinTextG, DelegateCache.OnMinTextGChanged ?? (DelegateCache.OnMinTextGChanged = DelegateCache.DelegateTargets.OnMinTextGChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.MinIndexH, PrimaryController.GetMinIndexH, PrimaryController.SetMinIndexH, null, null, ClampToMinIndexH, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinTextH, GetMinTextH, DelegateCache.OnMinTextHChanged ?? (DelegateCache.OnMinTextHChanged = DelegateCache.DelegateTargets.OnMinTextHChangedHandler), null, null, null, null, null, null, null, null, null, null);
            AddEntry<int>(FieldId.MinIndexI, PrimaryController.GetMinIndexI, PrimaryController.SetMinIndexI, null, null, ClampToMinIndexI, null, null, null, null, IncrementBounded, DecrementBounded, null);
            AddEntry<string>(FieldId.MinTextI, GetMinTextI, DelegateCache.OnMinTextIChanged ?? (DelegateCache.OnMinTextIChanged = DelegateCache.DelegateTargets.OnMinTextIChangedHandler), null, null, null, null, null, null, null, null, null, null);
            // The SecondaryMin entries keep the same slot layout but use IncrementUnsigned and
            // DecrementFloor in place of the bounded step pair.
            AddEntry<int>(FieldId.SecondaryMin, PrimaryController.GetSecondaryMin, PrimaryController.SetSecondaryMin, null, null, ClampToSecondaryMin, null, null, null, null, IncrementUnsigned, DecrementFloor, null);
            AddEntry<string>(FieldId.SecondaryMinText, GetSecondaryMinText, DelegateCache.OnSecondaryMinTextChanged ?? (DelegateCache.OnSecondaryMinTextChanged = DelegateCache.DelegateTargets.OnSecondaryMinTextChangedHandler), null, null, null, null, null, null, null, null, null, null);
            // SecondaryMinB is registered with the same step pair as SecondaryMin but with its own
            // clamp and its own text entry after it.
            AddEntry<int>(FieldId.SecondaryMinB, PrimaryController.GetSecondaryMinB, PrimaryController.SetSecondaryMinB, null, null, ClampToSecondaryMinB, null, null, null, null, IncrementUnsigned, DecrementFloor, null);
            AddEntry<string>(FieldId.SecondaryMinTextB, GetSecondaryMinTextB, DelegateCache.OnSecondaryMinTextBChanged ?? (DelegateCache.OnSecondaryMinTextBChanged = DelegateCache.DelegateTargets.OnSecondaryMinTextBChangedHandler), null, null, null, null, null, null, null, null, null, null);
        }
    }
}
