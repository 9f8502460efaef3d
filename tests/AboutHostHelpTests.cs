using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Configuration;
using App.Contracts;
using App.Core;
using App.Reports;
using App.Shell;
using App.Storage;
using Bindings;
using Constants2;
using Dialogs;
using Dialogs2;
using Messages;
using Xunit;

namespace Tests
{
    [CollectionDefinition("Device stand-in", DisableParallelization = true)]
    public class DeviceStandIn
    {
    }

    /// <summary>
    /// About, the host window, the topic lookup and the CSV export, each built as MainForm.InitUi
    /// builds it. The host window's test shares AppData's port with DeviceTests.
    /// </summary>
    [Collection("Device stand-in")]
    public class AboutHostHelpTests
    {
        /// <summary>
        /// The help file, the topic pages and the CSV exports are all expected in the test output
        /// folder.
        /// </summary>
        private static readonly string Beside = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Message boxes whose owner is disposed answer Cancel without showing.
        /// </summary>
        private static MessageBoxService Silent()
        {
            var owner = new Form();
            owner.Dispose();
            return new MessageBoxService(owner);
        }

        private static void Type(Form form, string text)
        {
            // OnKeyPress is protected, so reflection calls it. Invoke dispatches virtually, so an
            // override on the form runs as well as its KeyPress handlers, once per character.
            MethodInfo press = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in text)
            {
                press.Invoke(form, new object[] { new KeyPressEventArgs(c) });
            }
        }

        /// <summary>
        /// A started timer that answers each message box with OK and hands on its text. Mono's
        /// message box is a form: its text is kept in msgbox_text.
        /// </summary>
        private static System.Windows.Forms.Timer AnsweringMessageBoxes(Action<string> shown)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Matched by type name because Mono's MessageBoxForm is not a public type.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    shown((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    // Setting DialogResult on a modal form closes it, and its ShowDialog returns
                    // OK.
                    box.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts to the thread that first used it, here
        /// another test's: the host window's awaits come back to this test's thread through this.
        /// </summary>
        private sealed class ThisThread : SynchronizationContext
        {
            private readonly Control control;

            public ThisThread(Control control)
            {
                this.control = control;
            }

            /// <summary>
            /// A reload that ends after the test has closed its window has nowhere to come back to.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state)
            {
                try
                {
                    this.control.BeginInvoke(callback, state);
                }
                catch (Exception e) when (e is InvalidOperationException || e is ObjectDisposedException)
                {
                }
            }

            public override void Send(SendOrPostCallback callback, object state)
            {
                // Send blocks until the callback has run on the control's thread.
                this.control.Invoke(callback, state);
            }
        }

        private static void WaitFor(Func<bool> done)
        {
            // Waits at most 300 × 50 ms, about 15 seconds. DoEvents pumps messages so that
            // continuations posted through ThisThread can run.
            for (int i = 0; i < 300 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Fails the test if the condition never came true within the wait.
            Assert.True(done());
        }

        [Fact]
        public void TheCloseWordClosesAboutAndRaisesTheStartupFlagOnceConfirmed()
        {
            using (var owner = new Form())
            {
                var messageBox = new MessageBoxService(owner);
                var prompt = new StartupPrompt(messageBox);
                string confirmation = null;
                // Two timers: Mono doesn't fire a timer again while its own Tick still runs, and
                // the confirmation box opens inside the typing.
                var typing = new System.Windows.Forms.Timer { Interval = 50 };
                typing.Tick += (sender, e) =>
                {
                    // Stopped before typing so that the word is typed once only.
                    typing.Stop();
                    Type(Application.OpenForms.OfType<AboutForm>().Single(), "x" + Messages2.CloseWatchWord());
                };
                typing.Start();
                var answer = AnsweringMessageBoxes(text => confirmation = text);

                // Both timers fire inside this call, and the asserts rely on it returning only
                // after About has closed.
                new ConnectionFormPresenter(owner, prompt, messageBox).ShowForm(null);
                typing.Dispose();
                answer.Dispose();

                Assert.Equal(ResourceStrings.ResourceText080, confirmation);
                Assert.True(prompt.StartupFlag().IsEnabled());
            }
        }

        [Fact]
        public void TheHostWindowReloadsThroughTheDataStoreWhenShownAndOnOkAndF5()
        {
            // AppData's print Level carries the port number. Port 61 gives COM61, apart from the
            // COM3 of DeviceTests.
            const int port = 61;
            string stub = Path.GetFullPath(Path.Combine(Beside, "..", "..", "..", "..", "stubs", "device", "device.py"));
            string info = "00000005" + "0000000A" + "12345678" + "0003" + "56312E3032000000" + "534E2D30303031000000000000000000" + "3030303041424344" + "3030303031323334";
            var device = Process.Start(new ProcessStartInfo("python3", "\"" + stub + "\" --port COM" + port + " --dir \"" + Environment.CurrentDirectory + "\" --info " + info + " --verbose")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            int queries = 0;
            device.ErrorDataReceived += (sender, e) =>
            {
                // With --verbose the stub writes what it receives to stderr. Each line starting
                // "<- E0" is counted as one query.
                if (e.Data != null && e.Data.StartsWith("<- E0", StringComparison.Ordinal))
                {
                    // The handler runs on a pool thread while the test thread reads the count.
                    Interlocked.Increment(ref queries);
                }
            };
            // Blocks until the stub's first line, which says the link exists, so the controller
            // never opens a port that is not there yet.
            device.StandardOutput.ReadLine();
            device.BeginErrorReadLine();
            AppData.GetPrintOptions().Level = port;
            AppData.GetPrintOptions().Enabled = false;
            SynchronizationContext previous = SynchronizationContext.Current;
            try
            {
                using (var parent = new Form())
                {
                    var parts = new MainFormParts(Silent());
                    StartupPrompt prompt = parts.Prompt;
                    ParameterRegistry registry = parts.Registry;
                    var controller = new MainFormController(parent, parts.Rules, prompt, registry, parts.NewDataStore(), parts.Converters);
                    parent.Show();
                    // Stops control creation from installing a WinForms context over ThisThread.
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    // Set after parent.Show because BeginInvoke needs the parent's handle to
                    // exist.
                    SynchronizationContext.SetSynchronizationContext(new ThisThread(parent));

                    controller.ShowOrClose();
                    var host = (HostForm)prompt.Owner();
                    WaitFor(() => registry.IsReady());
                    Assert.Equal("SN-0001", registry.GetSerialText());
                    Assert.Equal(10, registry.GetMaximum());
                    // Showing the window queries the device exactly once.
                    Assert.Equal(1, queries);

                    host.OkButton.PerformClick();
                    WaitFor(() => queries == 2);
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, new object[] { new KeyEventArgs(Keys.F5) });
                    WaitFor(() => queries == 3);

                    // A second call closes the host window and disposes it.
                    controller.ShowOrClose();
                    Assert.Null(prompt.Owner());
                    Assert.True(host.IsDisposed);
                }
            }
            finally
            {
                // Restored in finally so that later tests on this thread get the usual context and
                // auto-install.
                SynchronizationContext.SetSynchronizationContext(previous);
                WindowsFormsSynchronizationContext.AutoInstall = true;
                // kill sends SIGTERM, unlike Process.Kill, which sends SIGKILL.
                Process.Start("kill", device.Id.ToString()).WaitForExit();
                device.WaitForExit();
            }
        }

        [Fact]
        public void TheLookupOpensThePageOfTheCellsSheetBesideTheHelpFile()
        {
            string help = Path.Combine(Beside, Messages2.HelpFileName());
            Assert.True(File.Exists(help));
            // Every distinct page named in CodeMessages must exist beside the tests. The page name
            // is given as the failure message.
            Assert.All(MessageTables.CodeMessages.Values.Distinct(), page => Assert.True(File.Exists(Path.Combine(Beside, page)), page));
            Assert.Equal(string.Format(Messages2.TopicFileFormat(), SettingNames.SettingValue35), MessageTables.CodeMessages[FieldId.Field1008]);

            using (var owner = new Form())
            {
                new HelpTopicLauncher(help, new LookupWindowLauncher(owner, help), Silent()).ShowTopic(FieldId.Field1008);
                // Single fails if the lookup opened no window or more than one. Closing it keeps
                // it out of later tests' OpenForms checks, such as the Empty check below.
                BrowserForm window = Application.OpenForms.OfType<BrowserForm>().Single();
                window.Close();
            }
        }

        [Fact]
        public void AMissingHelpFileGivesItsPathAndNoWindow()
        {
            string help = Path.Combine(Beside, "missing", Messages2.HelpFileName());
            string message = null;
            var timer = AnsweringMessageBoxes(text => message = text);
            using (var owner = new Form())
            {
                new HelpTopicLauncher(help, new LookupWindowLauncher(owner, help), new MessageBoxService(owner)).ShowTopic(FieldId.Field1008);
            }
            // Disposed only after the lookup returns, so the timer can still answer the box.
            timer.Dispose();

            Assert.Equal(string.Format(ResourceStrings.ResourceText086, help), message);
            Assert.Empty(Application.OpenForms.OfType<BrowserForm>());
        }

        [Fact]
        public void TheExportCommandWritesTheThreeCsvTables()
        {
            string[] paths = { Messages2.FirstTablePath(), Messages2.SecondTablePath(), Messages2.ThirdTablePath() };
            using (var form = new Form())
            {
                using (var model = new MainFormParts(Silent()).NewModel(form))
                {
                    // Old exports are deleted just before the command, so the checks read only
                    // this run's files.
                    Array.ForEach(paths, File.Delete);

                    model.GetCommands().Execute(StatusCode.Code92, null);
                }
            }

            foreach (string path in paths)
            {
                string[] lines = File.ReadAllLines(path);
                File.Delete(path);
                // One header line plus BaseOffset + ExtraCount data rows.
                Assert.Equal((int)(1 + ColumnSet.BaseOffset + ColumnSet.ExtraCount), lines.Length);
                Assert.StartsWith(Messages2.IndexHeader() + "," + Messages2.FirstMarkHeader() + ",", lines[0]);
                Assert.StartsWith(ParameterRegistry.FormatValue(0) + ",", lines[1]);
            }
        }
    }
}
