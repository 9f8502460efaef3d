using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using App.Contracts;
using App.Core;
using App.Reports;
using Bindings;
using Constants2;
using CUNCA;
using Dialogs2;
using Xunit;

namespace Tests
{
    public class DocumentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        private readonly RegisterBank registers;

        private readonly DocumentController documents;

        /// <summary>
        /// Built as MainForm.CreateDocumentController builds it. The owner is disposed, so every
        /// message box answers Cancel without showing.
        /// </summary>
        public DocumentTests()
        {
            Directory.CreateDirectory(this.folder);
            var owner = new Form();
            owner.Dispose();
            var messageBox = new MessageBoxService(owner);
            var prompt = new StartupPrompt(messageBox);
            prompt.ApplyCommandLine();
            this.registers = new RegisterBank(prompt);
            this.documents = new DocumentController(new KeyedTextLookup<ColumnKind>(new (ColumnKind, string)[]
            {
                (ColumnKind.Column7, BesideTests(ResourceStrings.ResourceText024)),
                (ColumnKind.Column8, BesideTests(ResourceStrings.ResourceText025)),
                (ColumnKind.Column9, BesideTests(ResourceStrings.ResourceText026)),
                (ColumnKind.Column10, BesideTests(ResourceStrings.ResourceText027)),
                (ColumnKind.Column11, BesideTests(ResourceStrings.ResourceText028)),
                (ColumnKind.Column12, BesideTests(ResourceStrings.ResourceText029)),
                (ColumnKind.Column13, BesideTests(ResourceStrings.ResourceText030))
            }), this.registers, prompt, messageBox);
            this.documents.LoadSlot(AppData.GetExportOptions().GetCopies());
            this.documents.ResetDocument();
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// KeyedTextLookup joins its text to Application.StartupPath, the runner's folder here: the
        /// presets are beside the tests, so the text climbs to the root and comes down to them.
        /// </summary>
        private static string BesideTests(string text)
        {
            // Each non-empty segment of StartupPath becomes one "/.." step. For example,
            // "/opt/runner/bin" gives "/../../..", which reaches the root, and the absolute test
            // folder follows. The text is appended directly, so it must begin with a separator.
            var up = string.Concat(Application.StartupPath.Split(Path.DirectorySeparatorChar).Where(s => s.Length > 0).Select(s => Path.DirectorySeparatorChar + ".."));
            return up + AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + text;
        }

        private ISessionState Title()
        {
            return this.registers.GetPrimaryRegister().EntriesFor(FieldId.Text01)[0];
        }

        private static Priority LoadAsDocuments(string path, byte[] image)
        {
            // Loads the file apart from DocumentController to get the error code the file itself
            // gives.
            var file = new HexImageFile(ColumnSet.ProcessId, ColumnSet.RecordLength, ColumnSet.RomSize);
            return file.Load(path, image, new[] { new SizePair(ColumnSet.SavedRangeStart, ColumnSet.ImageLastAddress) });
        }

        /// <summary>
        /// Saves the document, damages a copy of the file and opens it: the document keeps its
        /// path and image. Returns the error the file gives.
        /// </summary>
        private Priority OpenDamaged(Func<string[], string[]> damage)
        {
            var path = Path.Combine(this.folder, "saved");
            Assert.True(this.documents.SaveFile(path));
            var damaged = Path.Combine(this.folder, "damaged");
            File.WriteAllLines(damaged, damage(File.ReadAllLines(path)));
            var before = this.registers.ReadRegisterBytes(ViewMode.Active);

            this.documents.OpenFile(damaged);

            // A rejected file leaves both the document's path and its image as they were.
            Assert.Equal(path, this.documents.GetFilePath());
            Assert.Equal(before, this.registers.ReadRegisterBytes(ViewMode.Active));
            // Loaded into a blank image, so the result depends only on the damaged file.
            return LoadAsDocuments(damaged, new byte[ColumnSet.MemoryImageSize]);
        }

        [Fact]
        public void SaveThenOpenGivesTheSameImageAndTitle()
        {
            this.Title().ExecuteWithArgument("Title 7");
            var path = Path.Combine(this.folder, "saved");
            Assert.True(this.documents.SaveFile(path));
            var saved = this.registers.ReadRegisterBytes(ViewMode.Active);
            this.documents.ResetDocument();
            Assert.Equal(string.Empty, this.Title().GetInnerValue());

            this.documents.OpenFile(path);

            Assert.Equal(saved, this.registers.ReadRegisterBytes(ViewMode.Active));
            Assert.Equal("Title 7", this.Title().GetInnerValue());
            Assert.Equal(path, this.documents.GetFilePath());
            // Opening a file puts its path first in the recent files.
            Assert.Equal(path, AppData.GetRecentFiles().GetItem(0));
            Assert.False(this.documents.IsDirty());
        }

        [Fact]
        public void ADamagedHeaderIsAnInvalidFormat()
        {
            // Drops the first character of the header line.
            Assert.Equal(Priority.InvalidFormat, this.OpenDamaged(lines => lines.Select((l, i) => i == 0 ? l.Substring(1) : l).ToArray()));
        }

        [Fact]
        public void AShortRecordIsAnInvalidFormat()
        {
            // Cuts the last two characters from the fourth line.
            Assert.Equal(Priority.InvalidFormat, this.OpenDamaged(lines => lines.Select((l, i) => i == 3 ? l.Substring(0, l.Length - 2) : l).ToArray()));
        }

        [Fact]
        public void AMissingRangeIsBlocked()
        {
            // Removes the fifth line.
            Assert.Equal(Priority.Blocked, this.OpenDamaged(lines => lines.Where((l, i) => i != 4).ToArray()));
        }

        [Fact]
        public void ASlotSwitchLoadsThatSlotsPreset()
        {
            // Always picks a slot other than the current one: 9 when the current slot is 8,
            // otherwise 8.
            var (slot, presetText) = AppData.GetExportOptions().GetCopies() == 8 ? (9, ResourceStrings.ResourceText026) : (8, ResourceStrings.ResourceText025);

            this.documents.SwitchSlot(slot, true);

            var preset = new byte[ColumnSet.MemoryImageSize];
            Assert.Equal(Priority.None, LoadAsDocuments(BesideTests(presetText), preset));
            Assert.Equal(slot, AppData.GetExportOptions().GetCopies());
            // Slot numbers are used directly as ColumnKind values.
            Assert.Equal((ColumnKind)slot, this.registers.GetRegisterStatus(ViewMode.Active));
            Assert.Equal(preset, this.registers.ReadRegisterBytes(ViewMode.Active));
            // Switching slots leaves the document with no file path.
            Assert.False(this.documents.HasFilePath());
        }

        /// <summary>
        /// A write to the device is refused while any entry warns (MainPresenter.CheckAndReport).
        /// </summary>
        [Fact]
        public void EveryPresetLoadsWithNoWarnings()
        {
            var start = AppData.GetExportOptions().GetCopies();
            // Range(7, 7) gives the slots 7 to 13. The test ends back on the starting slot so that
            // the shared AppData setting is left as it was found.
            foreach (var slot in Enumerable.Range(7, 7).Append(start))
            {
                this.documents.SwitchSlot(slot, true);
                Assert.DoesNotContain(this.registers.GetPrimaryRegister(), entries => entries.Value.Any(entry => entry.CheckPrimaryFlag()));
            }
        }

        [Fact]
        public void NewWithUnsavedChangesAsksFirstAndCancelKeepsTheDocument()
        {
            this.Title().ExecuteWithArgument("Edited");

            // The unsaved-changes box answers Cancel because its owner is disposed, so the edit
            // must survive.
            this.documents.NewDocument();

            Assert.True(this.documents.IsDirty());
            Assert.Equal("Edited", this.Title().GetInnerValue());
        }
    }
}
