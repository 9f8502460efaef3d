using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Contracts;
using App.Core;
using App.Reports;
using Bindings;
using Constants2;
using CUNCA;
using Dialogs2;
using OFF9GZ;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DataStore as MainForm builds it, against the device stand-in (stubs/device) linked as COM3 in
    /// the working directory. The process needs LD_PRELOAD of stubs/device/ptyshim.so.
    /// </summary>
    [Collection("Device stand-in")]
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// Four levels up from the test output folder is the repository root, where stubs/device
        /// lives.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        private readonly RegisterBank registers;

        private readonly DataStore store;

        private Process device;

        /// <summary>
        /// The owner is disposed, so the error boxes answer Cancel without showing.
        /// </summary>
        public DeviceTests()
        {
            // No message loop runs here: the awaits must not resume through a WinForms context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var owner = new Form();
            owner.Dispose();
            var messageBox = new MessageBoxService(owner);
            var prompt = new StartupPrompt(messageBox);
            prompt.ApplyCommandLine();
            this.registers = new RegisterBank(prompt);
            // KeyedTextLookup joins each text to the runner's folder: it climbs to the root and comes
            // down to the presets beside the tests.
            var up = string.Concat(Application.StartupPath.Split(Path.DirectorySeparatorChar).Where(s => s.Length > 0).Select(s => Path.DirectorySeparatorChar + ".."));
            var presets = new[] { ResourceStrings.ResourceText024, ResourceStrings.ResourceText025, ResourceStrings.ResourceText026, ResourceStrings.ResourceText027, ResourceStrings.ResourceText028, ResourceStrings.ResourceText029, ResourceStrings.ResourceText030 };
            // The presets map to ColumnKind 7 through 13 by their index (i + 7), matching the list
            // in DocumentTests.
            var documents = new DocumentController(new KeyedTextLookup<ColumnKind>(presets.Select((text, i) => ((ColumnKind)(i + 7), up + AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + text)).ToArray()), this.registers, prompt, messageBox);
            documents.LoadSlot(AppData.GetExportOptions().GetCopies());
            documents.ResetDocument();
            this.store = new DataStore(this.registers, documents, prompt, messageBox);
            // Level 3 names COM3, the link that Start creates in the working directory.
            AppData.GetPrintOptions().Level = 3;
            AppData.GetPrintOptions().Enabled = false;
        }

        public void Dispose()
        {
            this.Stop();
        }

        private void Start(string options = "")
        {
            var info = new ProcessStartInfo("python3", $"{Root}/stubs/device/device.py --port COM3 --dir \"{Environment.CurrentDirectory}\" {options}") { UseShellExecute = false, RedirectStandardOutput = true };
            this.device = Process.Start(info);
            // The first line says the link is there.
            this.device.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Also runs from Dispose. It skips a device that was never started or has already exited.
        /// Deleting the COM3 link lets the next test's stub create it again, and File.Delete does
        /// not throw when the link is gone.
        /// </summary>
        private void Stop()
        {
            if (this.device != null && !this.device.HasExited)
            {
                this.device.Kill();
                this.device.WaitForExit();
            }
            File.Delete(Path.Combine(Environment.CurrentDirectory, "COM3"));
        }

        [Fact]
        public async Task WriteThenReadGivesTheSameImageAndACheckFindsADifference()
        {
            this.Start();
            byte[] image = this.registers.ReadRegisterBytes(ViewMode.Active);
            // Fills 0x100..0x17F with i * 3 cut to a byte. For example, 0x100 gives 768, stored as
            // 0x00, and 0x101 gives 771, stored as 0x03.
            for (int i = 0x100; i < 0x180; i++)
            {
                image[i] = (byte)(i * 3);
            }
            this.registers.WriteRegisterBytes(ViewMode.Active, image);
            Assert.True(this.store.CheckBeforeWrite(false));
            Assert.True(await this.store.WriteToDeviceAsync(new Progress<ProgressInfo>()));
            // The image as it stands after the write is the reference for the read-back below.
            byte[] written = this.registers.ReadRegisterBytes(ViewMode.Active);
            Assert.True(await this.store.CompareWithDeviceAsync());

            // The image is zeroed so the read must restore every byte.
            this.registers.WriteRegisterBytes(ViewMode.Active, new byte[written.Length]);
            Assert.True(this.store.CheckBeforeRead());
            Assert.True(await this.store.ReadFromDeviceAsync(new Progress<ProgressInfo>()));
            Assert.Equal(written, this.registers.ReadRegisterBytes(ViewMode.Active));

            byte[] changed = written.ToArray();
            // Flips one byte inside the written range, so the compare must report a difference.
            changed[0x120] ^= 0xFF;
            this.registers.WriteRegisterBytes(ViewMode.Active, changed);
            Assert.False(await this.store.CompareWithDeviceAsync());
        }

        [Fact]
        public void NoAnswerEndsInTheTimeout()
        {
            this.Start("--silent");
            // With --silent the stub never answers.
            Assert.False(this.store.CheckBeforeRead());
            using (var session = new QuerySession(0, 0, 3, 38400, false))
            {
                Assert.Equal(Tier.Timeout, session.QueryInfo().GetResultCode());
            }
        }
    }
}
