using System;
using System.Linq;
using System.Threading.Tasks;
using App.Configuration;
using App.Contracts;
using App.Core;
using App.Reports;
using Bindings;
using CUNCA;
using DataModel;
using Dialogs2;

namespace OFF9GZ
{
    /// <summary>
    /// The device jobs of the menu, the host window and the grid's cell commands. Each job opens
    /// its own session on the port and echo setting that the port picker stores, runs it on a
    /// worker thread, and shows a failure through ErrorReporter.
    /// </summary>
    internal sealed class DataStore
    {
        /// <summary>
        /// DeviceSession's own default rate.
        /// </summary>
        private const int BaudRate = 38400;

        /// <summary>
        /// The controller this program is made for, as the sessions send it and QuerySession
        /// reads it back (two bytes each, decimal digits in each nibble).
        /// </summary>
        private const int DeviceType = 0x0000;

        private const int DeviceVersion = 0x0000;

        private readonly RegisterBank registers;

        private readonly DocumentController documents;

        private readonly StartupPrompt startupPrompt;

        private readonly MessageBoxService output;

        public DataStore(RegisterBank registers, DocumentController documents, StartupPrompt startupPrompt, MessageBoxService output)
        {
            this.registers = registers;
            this.documents = documents;
            this.startupPrompt = startupPrompt;
            this.output = output;
        }

        /// <summary>
        /// Before a read: the device must answer as the type and version this program is made for.
        /// </summary>
        public bool CheckBeforeRead()
        {
            return this.Report(this.CheckDevice());
        }

        /// <summary>
        /// Reads the device's memory into the Active image, as DocumentController.OpenFile does
        /// with a file; the image then differs from the file, so the document is marked edited.
        /// </summary>
        public async Task<bool> ReadFromDeviceAsync(IProgress<ProgressInfo> progress)
        {
            MemoryBlock block = await Task.Run(() => this.Upload(progress));
            Tier result = block.GetResultCode();
            if (result == Tier.None)
            {
                result = this.Load(block.GetData().ToArray());
            }

            return this.Report(result);
        }

        /// <summary>
        /// Before a write: no setting may show a warning, and the device must answer as CheckBeforeRead asks.
        /// </summary>
        public bool CheckBeforeWrite(bool hasWarnings)
        {
            if (hasWarnings)
            {
                return this.Report(Tier.SettingsHaveWarnings);
            }

            return this.CheckBeforeRead();
        }

        /// <summary>
        /// Writes the Active image to the device. The update SaveFile applies goes into Active
        /// first, so the device holds what a saved file would.
        /// </summary>
        public async Task<bool> WriteToDeviceAsync(IProgress<ProgressInfo> progress)
        {
            this.registers.ApplyRegisterUpdate(ViewMode.Active, Constants2.CheckValueUpdate.Save, this.startupPrompt.PromptFlag().IsEnabled(), AppData.GetExportOptions().GetCopies());
            byte[] data = this.registers.ReadRegisterBytes(ViewMode.Active);
            DocumentBase result = await Task.Run(() =>
            {
                using (BlockWriter writer = new BlockWriter(DeviceType, DeviceVersion, AppData.GetPrintOptions().Level, BaudRate, AppData.GetPrintOptions().Enabled))
                {
                    return writer.Write(progress, data, DocumentController.Blocks);
                }
            });
            return this.Report(result.GetResultCode());
        }

        /// <summary>
        /// Compares the device's memory with the Active image under its own progress dialog; a
        /// difference is reported as CompareMismatch.
        /// </summary>
        public async Task<bool> CompareWithDeviceAsync()
        {
            // Created on the UI thread so that its reports arrive there; the job starts before the
            // modal dialog is shown, and its last report closes it.
            Progress<ProgressInfo> progress = new Progress<ProgressInfo>();
            Task<Tier> task = this.CompareAsync(progress);
            MessageBusHolder.Bus().Publish(Messages2.ProgressFormKey(), new ValueTuple<string, Progress<ProgressInfo>>(ResourceStrings.ResourceText050, progress));
            return this.Report(await task);
        }

        /// <summary>
        /// Reads the device information into the registry's device entries.
        /// </summary>
        public async Task ReadDeviceInfoAsync()
        {
            FileRecord info = await Task.Run(() => this.Query());
            if (this.Report(info.GetResultCode()))
            {
                this.registers.GetPrimaryRegister().VerifyBytes(info.GetPayload().ToArray(), 0);
            }
        }

        /// <summary>
        /// Sends one command whose payload travels as hex text; no reply is awaited.
        /// </summary>
        public async Task SendAsync(byte command, byte[] payload)
        {
            ByteBuffer result = await Task.Run(() =>
            {
                using (ProtocolSession session = new ProtocolSession(DeviceType, DeviceVersion, AppData.GetPrintOptions().Level, BaudRate, AppData.GetPrintOptions().Enabled))
                {
                    return session.SendRequest(command, payload, false);
                }
            });
            this.Report(result.GetResultCode());
        }

        /// <summary>
        /// Sends one command whose payload is already text, padded with '0' to three characters.
        /// </summary>
        public async Task SendAsciiAsync(byte command, byte[] payload)
        {
            ByteBuffer result = await Task.Run(() =>
            {
                using (ShortCommandSession session = new ShortCommandSession(DeviceType, DeviceVersion, AppData.GetPrintOptions().Level, BaudRate, AppData.GetPrintOptions().Enabled))
                {
                    return session.SendRequest(command, payload, false);
                }
            });
            this.Report(result.GetResultCode());
        }

        /// <summary>
        /// Asks the device for a one-byte value and stores it in the field's first entry.
        /// </summary>
        public async Task RequestAsync(FieldId field, byte command)
        {
            ByteBuffer result = await Task.Run(() =>
            {
                using (ProtocolSession session = new ProtocolSession(DeviceType, DeviceVersion, AppData.GetPrintOptions().Level, BaudRate, AppData.GetPrintOptions().Enabled))
                {
                    return session.SendRequest(command, new byte[1], true);
                }
            });
            if (this.Report(result.GetResultCode()))
            {
                this.registers.GetPrimaryRegister().EntriesFor(field)[0].ExecuteWithArgument((int)result.GetBytes().First());
            }
        }

        private Tier CheckDevice()
        {
            FileRecord info = this.Query();
            if (info.GetResultCode() != Tier.None)
            {
                return info.GetResultCode();
            }

            if (info.GetDeviceType() != DeviceType)
            {
                return Tier.DeviceTypeMismatch;
            }

            if (info.GetDeviceVersion() != DeviceVersion)
            {
                return Tier.DeviceVersionMismatch;
            }

            return Tier.None;
        }

        private FileRecord Query()
        {
            using (QuerySession session = new QuerySession(DeviceType, DeviceVersion, AppData.GetPrintOptions().Level, BaudRate, AppData.GetPrintOptions().Enabled))
            {
                return session.QueryInfo();
            }
        }

        private MemoryBlock Upload(IProgress<ProgressInfo> progress)
        {
            using (FirmwareUploader uploader = new FirmwareUploader(DeviceType, DeviceVersion, AppData.GetPrintOptions().Level, BaudRate, AppData.GetPrintOptions().Enabled))
            {
                return uploader.UploadPages(progress, DocumentController.Blocks);
            }
        }

        /// <summary>
        /// The checks of DocumentController.ReadFile, in its order: an image that fails validation
        /// gives ImageValidationFailed and read-only mode ReadOnlyMode, the texts of OutOfRange and
        /// ReadOnly.
        /// </summary>
        private Tier Load(byte[] data)
        {
            this.registers.WriteRegisterBytes(ViewMode.Loaded, data);
            if (!this.registers.ValidateRegister(ViewMode.Loaded, false))
            {
                return Tier.ImageValidationFailed;
            }

            if (RegisterBank.IsReadOnlyMode())
            {
                return Tier.ReadOnlyMode;
            }

            this.registers.CopyRegister(ViewMode.Active, ViewMode.Loaded);
            this.documents.SyncSlot(ViewMode.Active, Constants2.CheckValueUpdate.Load);
            this.documents.MarkDirty();
            return Tier.None;
        }

        private async Task<Tier> CompareAsync(IProgress<ProgressInfo> progress)
        {
            byte[] image = this.registers.ReadRegisterBytes(ViewMode.Active);
            MemoryBlock block = await Task.Run(() => this.Upload(progress));
            progress.Report(new ProgressInfo());
            if (block.GetResultCode() != Tier.None)
            {
                return block.GetResultCode();
            }

            byte[] data = block.GetData().ToArray();
            foreach (SizePair range in DocumentController.Blocks)
            {
                int count = range.GetSecond() - range.GetFirst() + 1;
                if (!data.Skip(range.GetFirst()).Take(count).SequenceEqual(image.Skip(range.GetFirst()).Take(count)))
                {
                    return Tier.CompareMismatch;
                }
            }

            return Tier.None;
        }

        /// <summary>
        /// Tier.None shows nothing and gives true.
        /// </summary>
        private bool Report(Tier result)
        {
            ErrorReporter.ShowError(result, this.output);
            return result == Tier.None;
        }
    }
}
