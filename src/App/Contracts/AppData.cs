/*
 * Keeps the application's persisted settings as static registry-backed bindings and exposes each
 * one through small get and set methods. Each binding pairs a registry path under
 * RegistryKeys.RootKeyPath with a serializer and a lambda that builds a value of its type. Load
 * reads the bindings as a group. If any read fails with a storage-related exception, Load falls
 * back to ResetAll, reads folderPaths on its own, and resets again when the stored version differs
 * from ExpectedVersion. Initialize deletes the root key and writes the bindings back. Getters and
 * setters only go through each binding's Value.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace App.Contracts
{
    internal static class AppData
    {
        /// <summary>
        /// Load compares the stored version with this number as its last step; any other stored
        /// value sends it through ResetAll. The version binding's own lambda also yields this
        /// number.
        /// </summary>
        public const int ExpectedVersion = 753951;

        /// <summary>
        /// Passed as the RecentFiles capacity, so the list never keeps more than this many entries.
        /// </summary>
        public const int RecentFileLimit = 10;

        /// <summary>
        /// Shares the ConfigKeyPath location with documentName and printOptions, each with its own
        /// serializer.
        /// </summary>
        private static readonly RegistryBinding<int> version = new RegistryBinding<int>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.ConfigKeyPath)
        }), new IdSerializer(), () => ExpectedVersion);

        private static readonly RegistryBinding<SectionCollection> sessionState = new RegistryBinding<SectionCollection>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.ThemeKeyPath)
        }), new SectionCollectionSerializer(), () => new SectionCollection());

        private static readonly RegistryBinding<string> documentName = new RegistryBinding<string>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.ConfigKeyPath)
        }), new StringSerializer(), () => "");

        private static readonly RegistryBinding<RecentFiles> recentFiles = new RegistryBinding<RecentFiles>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.CacheKeyPath)
        }), new StringListSerializer(), () => new RecentFiles(RecentFileLimit));

        /// <summary>
        /// The lambda caps the window at 800x600 and at 90% of the primary screen's working area.
        /// It centres the window horizontally and puts 30% of the spare height above it.
        /// </summary>
        private static readonly RegistryBinding<Rectangle> windowBounds = new RegistryBinding<Rectangle>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.SessionKeyPath)
        }), new RectangleSerializer(), () =>
        {
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // On an 800x600 working area the 90% caps win: (int)(720.0) by (int)(540.0) gives
            // 720x540.
            Size size = new Size(Math.Min(800, (int)(workingArea.Width * 0.9)), Math.Min(600, (int)(workingArea.Height * 0.9)));
            // For a 1920x1040 working area: the size is min(800, 1728) by min(600, 936) = 800x600,
            // X = (1920 - 800) / 2 = 560 and Y = (int)((1040 - 600) * 0.3) = 132.
            return new Rectangle(new Point((workingArea.Width - size.Width) / 2, (int)((workingArea.Height - size.Height) * 0.3)), size);
        });

        private static readonly RegistryBinding<int> limit = new RegistryBinding<int>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.SessionKeyPath)
        }), new IntSerializer(), () => 200);

        /// <summary>
        /// normalWindow and tallWindow share WindowKeyPath but give their serializers different
        /// paths, BackupKeyPath and ExportKeyPath. Both lambdas place a Normal-state window at the
        /// origin, sized 300x300 here and 350x530 below.
        /// </summary>
        private static readonly RegistryBinding<WindowPlacement> normalWindow = new RegistryBinding<WindowPlacement>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.WindowKeyPath)
        }), new WindowStateSerializer(RegistryKeys.BackupKeyPath), () =>
        {
            Size size = new Size(300, 300);
            return new WindowPlacement(new Rectangle(Point.Empty, size), FormWindowState.Normal);
        });

        private static readonly RegistryBinding<WindowPlacement> tallWindow = new RegistryBinding<WindowPlacement>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.WindowKeyPath)
        }), new WindowStateSerializer(RegistryKeys.ExportKeyPath), () =>
        {
            Size size = new Size(350, 530);
            return new WindowPlacement(new Rectangle(Point.Empty, size), FormWindowState.Normal);
        });

        private static readonly RegistryBinding<int> zoom = new RegistryBinding<int>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.LogKeyPath)
        }), new PollIntervalSerializer(), () => 100);

        private static readonly RegistryBinding<bool> enabled = new RegistryBinding<bool>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.LogKeyPath)
        }), new BoolSerializer(), () => true);

        private static readonly RegistryBinding<int> startPage = new RegistryBinding<int>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.LogKeyPath)
        }), new BoundedIntSerializer(), () => 100);

        private static readonly RegistryBinding<LevelSetting> printOptions = new RegistryBinding<LevelSetting>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.ConfigKeyPath)
        }), new LevelSerializer(), () => new LevelSetting(1, true));

        private static readonly RegistryBinding<ExportOptions> exportOptions = new RegistryBinding<ExportOptions>(new RegistryPath(ConverterMode.yes, new string[]
        {
            Path.Combine(RegistryKeys.RootKeyPath, RegistryKeys.ProfileKeyPath)
        }), new IndexedFlagSerializer(), () => new ExportOptions(7, false));

        /// <summary>
        /// Unlike the other bindings here it uses ConverterMode.no and the bare root path. Load
        /// reads it in a separate try block, and ResetAll does not touch it.
        /// </summary>
        private static readonly RegistryBinding<ProfileEntry> folderPaths = new RegistryBinding<ProfileEntry>(new RegistryPath(ConverterMode.no, new string[]
        {
            RegistryKeys.RootKeyPath
        }), new ProfileSerializer(), () => new ProfileEntry("", "", ""));

        public static RecentFiles GetRecentFiles()
        {
            return recentFiles.Value;
        }

        public static Rectangle GetWindowBounds()
        {
            return windowBounds.Value;
        }

        public static void SetWindowBounds(Rectangle value)
        {
            windowBounds.Value = value;
        }

        public static int GetLimit()
        {
            return limit.Value;
        }

        public static void SetLimit(int value)
        {
            limit.Value = value;
        }

        public static WindowPlacement GetNormalWindow()
        {
            return normalWindow.Value;
        }

        public static WindowPlacement GetTallWindow()
        {
            return tallWindow.Value;
        }

        public static SectionCollection GetSessionState()
        {
            return sessionState.Value;
        }

        /// <summary>
        /// Private because only Load reads it, for the version check.
        /// </summary>
        private static int GetVersion()
        {
            return version.Value;
        }

        public static int GetZoom()
        {
            return zoom.Value;
        }

        public static void SetZoom(int value)
        {
            zoom.Value = value;
        }

        public static bool IsEnabled()
        {
            return enabled.Value;
        }

        public static void SetEnabled(bool value)
        {
            enabled.Value = value;
        }

        public static int GetStartPage()
        {
            return startPage.Value;
        }

        public static void SetStartPage(int value)
        {
            startPage.Value = value;
        }

        public static LevelSetting GetPrintOptions()
        {
            return printOptions.Value;
        }

        public static string GetDocumentName()
        {
            return documentName.Value;
        }

        public static void SetDocumentName(string value)
        {
            documentName.Value = value;
        }

        public static ExportOptions GetExportOptions()
        {
            return exportOptions.Value;
        }

        public static ProfileEntry GetFolderPaths()
        {
            return folderPaths.Value;
        }

        public static void Load()
        {
            // The first listed exception from any Load call skips the remaining loads in this
            // block and runs ResetAll, which also overwrites the values already loaded.
            try
            {
                recentFiles.Load();
                printOptions.Load();
                version.Load();
                documentName.Load();
                zoom.Load();
                enabled.Load();
                startPage.Load();
                windowBounds.Load();
                limit.Load();
                normalWindow.Load();
                tallWindow.Load();
                tallWindow.Load();
                exportOptions.Load();
                sessionState.Load();
            }
            catch (Exception ex) when (ex is SecurityException || ex is IOException || ex is UnauthorizedAccessException || ex is StorageException)
            {
                ResetAll();
            }
            // folderPaths is read outside the first block, so a failure here neither triggers
            // ResetAll nor is undone by it; its listed exceptions are swallowed.
            try
            {
                folderPaths.Load();
            }
            catch (Exception ex) when (ex is SecurityException || ex is IOException || ex is UnauthorizedAccessException || ex is StorageException)
            {
            }
            // Runs after both blocks, whether or not a reset already happened.
            if (GetVersion() != ExpectedVersion)
            {
                ResetAll();
            }
        }

        /// <summary>
        /// Deletes everything under RootKeyPath, then saves the current in-memory values.
        /// folderPaths is not saved here. The listed exceptions are swallowed, so a failure partway
        /// leaves the later bindings unsaved.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                RegistryStore.Delete(ConverterMode.yes, RegistryKeys.RootKeyPath);
                printOptions.Save();
                version.Save();
                documentName.Save();
                recentFiles.Save();
                zoom.Save();
                enabled.Save();
                startPage.Save();
                windowBounds.Save();
                limit.Save();
                exportOptions.Save();
                normalWindow.Save();
                tallWindow.Save();
                sessionState.Save();
            }
            catch (Exception ex) when (ex is SecurityException || ex is IOException || ex is UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Calls Reset on the bindings listed below; folderPaths is not among them.
        /// </summary>
        private static void ResetAll()
        {
            printOptions.Reset();
            version.Reset();
            documentName.Reset();
            recentFiles.Reset();
            zoom.Reset();
            enabled.Reset();
            startPage.Reset();
            windowBounds.Reset();
            limit.Reset();
            normalWindow.Reset();
            exportOptions.Reset();
            sessionState.Reset();
        }
    }
}
