/*
 * Runs the File menu operations (new, open, save, save as and slot switching) for a memory image
 * held in a RegisterBank, and tracks whether the edited image has changed since it was last saved
 * or loaded. Files go through HexImageFile over the single Blocks range. A load fills a
 * zero-initialized buffer, writes it into the Loaded view and then copies it into Active. A save
 * applies the save update to Active and writes its bytes out. The dirty state comes from comparing
 * the Active and Pinned views, and ClearDirty syncs the two so that later comparisons start from
 * the current content.
 */
namespace CUNCA
{
    using App.Configuration;
    using App.Contracts;
    using App.Core;
    using App.Reports;
    using Bindings;
    using Dialogs2;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// RH850総合ツールの[ファイル]メニューに関する操作を取り扱うクラス
    /// </summary>
    internal sealed partial class DocumentController
    {
        /// <summary>
        /// This single range is both written by Save and checked for coverage by Load. Bytes
        /// outside it are never saved. DataStore reads and writes the device over the same range.
        /// </summary>
        internal static readonly IReadOnlyList<SizePair> Blocks = new List<SizePair>()
        {
            new SizePair(Constants2.ColumnSet.SavedRangeStart, Constants2.ColumnSet.ImageLastAddress),
        };

        /// <summary>
        /// Maps a slot index, cast to ColumnKind, to a path that begins with the application
        /// startup path. LoadSlot reads the slot image from that path, and an unknown key gives an
        /// empty string.
        /// </summary>
        private readonly KeyedTextLookup<Constants2.ColumnKind> dee;

        /// <summary>
        /// Holds the image in the views named by ViewMode. IsDirty compares Active with Pinned,
        /// ReadFile fills Loaded, and LoadSlot fills Visible.
        /// </summary>
        private readonly RegisterBank registers;

        /// <summary>
        /// PromptFlag is passed to every ApplyRegisterUpdate call here. New, open and slot
        /// switching disable it unless CommandLineFlag is enabled.
        /// </summary>
        private readonly StartupPrompt startupPrompt;

        /// <summary>
        /// Sticky flag. Once IsDirty sees Active differ from Pinned, or MarkDirty is called, it
        /// stays true until ClearDirty runs, even if the two views match again later.
        /// </summary>
        private bool dirty;

        /// <summary>
        /// An empty value means the document is untitled. GetFilePath then falls back to a default
        /// name and HasFilePath returns false.
        /// </summary>
        private string filePath;

        private readonly MessageBoxService output;

        /// <summary>
        /// Initial directory for both file dialogs. Each successful open or save replaces it with
        /// that file's directory and stores it through AppData.SetDocumentName.
        /// </summary>
        private string folder;

        /// <summary>
        /// Raised after an open, a reset or a slot load. A successful save does not raise it.
        /// </summary>
        private EventHandler changed;

        /// <summary>
        /// 作業フォルダを取得する
        /// </summary>
        /// <returns>パス名</returns>
        public string GetFolder()
        {
            return this.folder;
        }

        /// <summary>
        /// 作業フォルダを保存する
        /// </summary>
        /// <param name="value">パス名</param>
        public void SetFolder(string value)
        {
            this.folder = value;
        }

        /// <summary>
        /// 編集状態のファイル名
        /// </summary>
        /// <returns>ファイル名</returns>
        public string GetFilePath()
        {
            if (!string.IsNullOrEmpty(this.filePath))
            {
                return this.filePath;
            }

            // An untitled document still gets a default name inside the working folder, so the
            // prompt in ConfirmDiscard and the save dialog have a name to show.
            return Path.Combine(this.GetFolder(), ResourceStrings.ResourceText035);
        }

        /// <summary>
        /// 編集状態のファイル名を設定する
        /// </summary>
        /// <param name="value">ファイル名</param>
        public void SetFilePath(string value)
        {
            this.filePath = value;
        }

        /// <summary>
        /// 編集状態のファイル名の名前部
        /// </summary>
        /// <returns>ファイル名の名前部</returns>
        public string GetFileName()
        {
            return Path.GetFileName(this.GetFilePath());
        }

        /// <summary>
        /// 編集状態のファイルを開いているかを取得する
        /// </summary>
        /// <returns>判定結果</returns>
        public bool HasFilePath()
        {
            return !string.IsNullOrEmpty(this.filePath);
        }

        /// <summary>
        /// 編集済みイベントを追加する
        /// </summary>
        /// <param name="ev">追加するイベント</param>
        public void AddChanged(EventHandler ev)
        {
            EventHandler current = this.changed;
            EventHandler previous;
            // Lock-free add: the handler is combined onto a snapshot, and the result is published
            // only if the field still holds that snapshot. Otherwise CompareExchange returns the
            // newer value and the loop retries on it.
            do
            {
                previous = current;
                var combined = (EventHandler)Delegate.Combine(previous, ev);
                current = Interlocked.CompareExchange(ref this.changed, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// 編集済みイベントを削除する
        /// </summary>
        /// <param name="ev">削除するイベント</param>
        public void RemoveChanged(EventHandler ev)
        {
            EventHandler current = this.changed;
            EventHandler previous;
            // Same compare-and-swap loop as AddChanged. When the last handler is removed,
            // Delegate.Remove yields null and OnChanged invokes nothing.
            do
            {
                previous = current;
                var removed = (EventHandler)Delegate.Remove(previous, ev);
                current = Interlocked.CompareExchange(ref this.changed, removed, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// インスタンスを初期化する. <para />
        /// </summary>
        /// <param name="tool">システム管理テーブル情報</param>
        /// <param name="registers">レジスタ管理</param>
        /// <param name="startupPrompt">起動時設定</param>
        /// <param name="output">UI 出力デバイス</param>
        public DocumentController(KeyedTextLookup<Constants2.ColumnKind> tool, RegisterBank registers, StartupPrompt startupPrompt, MessageBoxService output)
        {
            this.filePath = string.Empty;
            // Fallback only: InitializeFolder replaces it with the stored folder or the user's
            // Personal folder when either is available.
            this.folder = Environment.CurrentDirectory;
            this.dee = tool;
            this.registers = registers;
            this.startupPrompt = startupPrompt;
            this.output = output;

            this.InitializeFolder();
        }

        /// <summary>
        /// 作業フォルダを初期化する. <para />
        /// </summary>
        private void InitializeFolder()
        {
            // A stored folder name from AppData wins. Otherwise the Personal special folder is
            // used, and if that is empty the current directory set by the constructor remains.
            if (string.IsNullOrEmpty(AppData.GetDocumentName()))
            {
                var folderpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (!string.IsNullOrEmpty(folderpath))
                {
                    this.SetFolder(folderpath);
                }
            }
            else
            {
                this.SetFolder(AppData.GetDocumentName());
            }
        }

        /// <summary>
        /// 編集済み状態を判定する.
        /// </summary>
        /// <returns>判定結果</returns>
        public bool IsDirty()
        {
            // The views are compared only while the flag is clear, so once it is set the flag is
            // returned without another comparison.
            if (!this.dirty)
            {
                if (!this.registers.RegistersEqual(ViewMode.Active, ViewMode.Pinned))
                {
                    this.dirty = true;
                }
            }

            return this.dirty;
        }

        /// <summary>
        /// 編集状態を抹消する操作
        /// </summary>
        public void ClearDirty()
        {
            // After this copy Pinned and Active hold the same content. Call it only once Active
            // has been saved or replaced, or unsaved edits will stop counting as changes.
            this.registers.CopyRegister(ViewMode.Pinned, ViewMode.Active);
            this.dirty = false;
        }

        /// <summary>
        /// 編集済み状態にする操作
        /// </summary>
        public void MarkDirty()
        {
            this.dirty = true;
        }

        /// <summary>
        /// アップデートファイル操作確認<para />
        /// </summary>
        /// <param name="saveAs">名前付けて保存</param>
        /// <returns>確認結果</returns>
        public DialogResult ConfirmDiscard(bool saveAs)
        {
            var result = DialogResult.Cancel;

            // A clean document returns Yes without showing any prompt, so the caller goes ahead.
            if (!this.IsDirty())
            {
                result = DialogResult.Yes;
            }
            else
            {
                string text;

                // The saveAs prompt omits the file name. The other prompt formats the current file
                // name into its text.
                if (saveAs)
                {
                    text = ResourceStrings.ResourceText033;
                }
                else
                {
                    text = string.Format(CultureInfo.InvariantCulture, ResourceStrings.ResourceText034, this.GetFileName());
                }

                result = this.output.Show(new MessageBoxRequest(text, ResourceStrings.ResourceText004, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1));
                // Yes means save first. The Save As dialog is used when saveAs is set or no path
                // exists, otherwise the file is saved over the current path. A cancelled or failed
                // save turns the result into Cancel so callers abort. No is returned unchanged and
                // lets the caller discard the edits.
                if (result == DialogResult.Yes)
                {
                    var writed = false;
                    if (saveAs || !this.HasFilePath())
                    {
                        writed = this.SaveAs();
                    }
                    else
                    {
                        writed = this.SaveFile(this.GetFilePath());
                    }

                    if (!writed)
                    {
                        result = DialogResult.Cancel;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 切替後画面の情報を取得します <para />
        /// </summary>
        /// <param name="index">載せられている操作画面の状態</param>
        public void LoadSlot(int index)
        {
            // The slot index is cast to ColumnKind to find the slot file. An unknown key gives an
            // empty path, which HexImageFile.Load rejects as IoError.
            var file = this.dee.GetText((Constants2.ColumnKind)index);
            var exp = new HexImageFile(Constants2.ColumnSet.ProcessId, Constants2.ColumnSet.RecordLength, Constants2.ColumnSet.RomSize);
            // Bytes that no record covers stay zero in the image.
            var data = Enumerable.Repeat((byte)0, Constants2.ColumnSet.MemoryImageSize).ToArray();

            Priority error;
            error = exp.Load(file, data, Blocks);
            // A slot image that fails to load shows the error plus two further messages, then ends
            // the process with exit code 0. The rest of the method runs only on success.
            if (error != Priority.None)
            {
                ErrorReporter.Report(error, this.output);

                var text = string.Format(CultureInfo.InvariantCulture, ResourceStrings.ResourceText031, file);
                this.output.Show(new MessageBoxRequest(text, ResourceStrings.ResourceText005, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1));
                this.output.Show(new MessageBoxRequest(ResourceStrings.ResourceText032, ResourceStrings.ResourceText005, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1));
                System.Environment.Exit(0);
            }

            this.registers.WriteRegisterBytes(ViewMode.Visible, data);
            // The load update is applied only when the written Visible image validates. The
            // changed event is raised either way.
            if (this.registers.ValidateRegister(ViewMode.Visible, false))
            {
                this.registers.ApplyRegisterUpdate(ViewMode.Visible, Constants2.CheckValueUpdate.Load, this.startupPrompt.PromptFlag().IsEnabled(), index);
            }

            this.OnChanged(new EventArgs());
        }

        /// <summary>
        /// 新規作成操作. <para />
        /// </summary>
        public void ResetDocument()
        {
            // Replaces the edited image with the Visible slot image, then resyncs Pinned and
            // clears the path, so the document becomes untitled and clean.
            this.registers.CopyRegister(ViewMode.Active, ViewMode.Visible);

            this.ClearDirty();
            this.SetFilePath(string.Empty);

            this.OnChanged(new EventArgs());
        }

        /// <summary>
        /// 編集済みイベントの呼び出し.
        /// </summary>
        /// <param name="e">イベント引数</param>
        private void OnChanged(EventArgs e)
        {
            this.changed?.Invoke(this, e);
        }

        /// <summary>
        /// 閉じる操作<para />
        /// 編集状態を消す<para />
        /// </summary>
        public void NewDocument()
        {
            // Cancel, including a save that failed inside ConfirmDiscard, leaves the document
            // untouched.
            if (this.ConfirmDiscard(false) == DialogResult.Cancel)
            {
                return;
            }

            this.ResetDocument();

            // The load update runs on the fresh Active image using the slot number currently
            // stored in the export options.
            this.registers.ApplyRegisterUpdate(ViewMode.Active, Constants2.CheckValueUpdate.Load, this.startupPrompt.PromptFlag().IsEnabled(), AppData.GetExportOptions().GetCopies());

            if (!this.startupPrompt.CommandLineFlag().IsEnabled())
            {
                this.startupPrompt.PromptFlag().Disable();
            }
        }

        /// <summary>
        /// ファイル読み込み操作
        /// </summary>
        public void OpenDocument()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = ResourceStrings.ResourceText036;
                dialog.FilterIndex = 0;
                dialog.FileName = string.Empty;

                dialog.InitialDirectory = this.GetFolder();

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.OpenFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// ファイルパス名を指定してファイルを読み込む
        /// </summary>
        /// <param name="fileName">ファイルパス名</param>
        public void OpenFile(string fileName)
        {
            // Reopening the file already being edited (compared case-insensitively) passes true. A
            // requested save then goes through the Save As dialog instead of writing over the file
            // about to be read.
            var overwrite = string.Equals(fileName, this.GetFilePath(), StringComparison.OrdinalIgnoreCase);
            if (this.ConfirmDiscard(overwrite) == DialogResult.Cancel)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // ReadFile may have filled the Loaded view even when it returns an error. Loaded is
            // copied into Active only when ReadFile succeeds.
            var error = this.ReadFile(fileName);
            if (error != Priority.None)
            {
                ErrorReporter.Report(error, this.output);
            }
            else
            {
                this.SetFolder(Path.GetDirectoryName(fileName));
                AppData.SetDocumentName(this.GetFolder());
                this.SetFilePath(fileName);

                AppData.GetRecentFiles().AddToFront(fileName);

                this.registers.CopyRegister(ViewMode.Active, ViewMode.Loaded);
                // SyncSlot switches to the slot recorded in the new Active image, without
                // resetting the document, and then applies the load update to Active.
                this.SyncSlot(ViewMode.Active, Constants2.CheckValueUpdate.Load);

                // Syncing after the copy makes the freshly opened file count as unchanged.
                this.ClearDirty();

                if (!this.startupPrompt.CommandLineFlag().IsEnabled())
                {
                    this.startupPrompt.PromptFlag().Disable();
                }

                this.OnChanged(new EventArgs());
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns the first failure: a HexImageFile load error, OutOfRange when the Loaded view
        /// fails validation, or ReadOnly when the bank is in read-only mode. Both of the last two
        /// leave the data already written to Loaded.
        /// </summary>
        private Priority ReadFile(string fileName)
        {
            var exp = new HexImageFile(Constants2.ColumnSet.ProcessId, Constants2.ColumnSet.RecordLength, Constants2.ColumnSet.RomSize);
            var data = Enumerable.Repeat((byte)0, Constants2.ColumnSet.MemoryImageSize).ToArray();

            var result = exp.Load(fileName, data, Blocks);
            if (result != Priority.None)
            {
                return result;
            }

            this.registers.WriteRegisterBytes(ViewMode.Loaded, data);

            if (!this.registers.ValidateRegister(ViewMode.Loaded, false))
            {
                return Priority.OutOfRange;
            }

            if (RegisterBank.IsReadOnlyMode())
            {
                return Priority.ReadOnly;
            }

            return Priority.None;
        }

        /// <summary>
        /// フラッシュメモリ情報データファイルを書き込む.
        /// </summary>
        /// <returns>判定結果</returns>
        public bool SaveAs()
        {
            // Returns false when the dialog is cancelled or the save fails. ConfirmDiscard turns
            // that false into Cancel.
            var saved = false;
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = ResourceStrings.ResourceText037;
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.FileName = this.GetFileName();

                saveFileDialog.InitialDirectory = this.GetFolder();

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    saved = this.SaveFile(saveFileDialog.FileName);
                }
            }

            return saved;
        }

        /// <summary>
        /// ファイルパス名を指定してファイルを保存する
        /// </summary>
        /// <param name="fileName">ファイルパス名</param>
        /// <returns>判定結果</returns>
        public bool SaveFile(string fileName)
        {
            var result = false;

            Cursor.Current = Cursors.WaitCursor;

            // The save update runs on Active before its bytes are read, so the written file
            // includes whatever ApplyRegisterUpdate changes.
            this.registers.ApplyRegisterUpdate(ViewMode.Active, Constants2.CheckValueUpdate.Save, this.startupPrompt.PromptFlag().IsEnabled(), AppData.GetExportOptions().GetCopies());

            var exp = new HexImageFile(Constants2.ColumnSet.ProcessId, Constants2.ColumnSet.RecordLength, Constants2.ColumnSet.RomSize);
            var device = this.registers.GetPrimaryRegister();
            // The file title is the first Text01 entry of the primary register, cast to string.
            exp.SetTitle((string)device.EntriesFor(FieldId.Text01)[0].GetInnerValue());

            var data = this.registers.ReadRegisterBytes(ViewMode.Active);
            // Only bytes inside Blocks are written, so anything outside that range is not kept in
            // the file.
            var error = exp.Save(fileName, data, Blocks);
            if (error != Priority.None)
            {
                ErrorReporter.Report(error, this.output);
            }
            else
            {
                // On success the folder, current path and recent-files list follow the new file,
                // and ClearDirty resyncs Pinned with the saved Active content.
                this.SetFolder(Path.GetDirectoryName(fileName));
                AppData.SetDocumentName(this.GetFolder());
                this.SetFilePath(fileName);

                AppData.GetRecentFiles().AddToFront(fileName);

                this.ClearDirty();
                result = true;
            }

            Cursor.Current = Cursors.Default;

            return result;
        }

        /// <summary>
        /// 指定された処理対象デバイスに変わったら
        /// </summary>
        /// <param name="newDevice">新しい処理対象デバイスの情報</param>
        /// <param name="trans">動作画面を更新する可否</param>
        public void SwitchSlot(int newDevice, bool trans)
        {
            // A slot number equal to the stored one returns at once, so the slot is not reloaded.
            if (newDevice == AppData.GetExportOptions().GetCopies())
            {
                return;
            }

            // The new slot is stored first, because LoadSlot reads it back to pick the file. A
            // load failure there ends the process.
            AppData.GetExportOptions().SetCopies(newDevice);
            this.LoadSlot(AppData.GetExportOptions().GetCopies());

            // When trans is set, the edited document is replaced by the new slot image and its
            // path is cleared, without asking about unsaved changes.
            if (trans)
            {
                this.ResetDocument();

                if (!this.startupPrompt.CommandLineFlag().IsEnabled())
                {
                    this.startupPrompt.PromptFlag().Disable();
                }
            }
        }

        /// <summary>
        /// CRCチェック値を更新
        /// </summary>
        /// <param name="device">エリア識別キー</param>
        /// <param name="crckey">CRCCHECK種別</param>
        public void SyncSlot(ViewMode device, Constants2.CheckValueUpdate crckey)
        {
            // Reads the slot number stored in the given view and switches to it without touching
            // the document. It then applies the update to that same view with that slot number.
            var newDevice = (int)this.registers.GetRegisterStatus(device);
            this.SwitchSlot(newDevice, false);

            this.registers.ApplyRegisterUpdate(device, crckey, this.startupPrompt.PromptFlag().IsEnabled(), newDevice);
        }
    }
}
