using System;
using App.Contracts;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        private static RegistryPath TestKey()
        {
            // A new GUID subkey per run keeps tests from sharing or inheriting stored values.
            return new RegistryPath(ConverterMode.yes, "ProgramTests", Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void RecentFilesWrittenThroughTheRegistryReadBackInOrder()
        {
            RegistryPath key = TestKey();
            try
            {
                var saved = new RegistryBinding<RecentFiles>(key, new StringListSerializer(), () => new RecentFiles(10));
                saved.Value.AddToFront("a.hex");
                saved.Value.AddToFront("b.hex");
                // Adding "a.hex" again moves it to the front instead of adding a second copy.
                saved.Value.AddToFront("a.hex");
                saved.Save();

                var loaded = new RegistryBinding<RecentFiles>(key, new StringListSerializer(), () => new RecentFiles(10));
                loaded.Load();

                Assert.Equal(new[] { "a.hex", "b.hex" }, loaded.Value);
            }
            finally
            {
                RegistryStore.Delete(key);
            }
        }

        [Fact]
        public void AMissingKeyThrowsAndLoadKeepsTheValue()
        {
            var binding = new RegistryBinding<int>(TestKey(), new IntSerializer(), () => 5);

            // A missing key throws on Load, and the value stays what the factory gave.
            Assert.Throws<StorageException>(() => binding.Load());
            Assert.Equal(5, binding.Value);
        }
    }
}
