using System.IO;
using System.Linq;
using App.Configuration;
using App.Core;
using Bindings;
using Constants2;
using Dialogs2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The parameter registry as MainForm builds it: the primary register of a RegisterBank.
    /// </summary>
    public class RegistryTests
    {
        private static RegisterBank NewBank()
        {
            return new RegisterBank(new StartupPrompt(new MessageBoxService(null)));
        }

        [Fact]
        public void ValueSetThroughItsStateIsStoredInTheImageAndReadBack()
        {
            RegisterBank bank = NewBank();
            ISessionState level = bank.GetPrimaryRegister().EntriesFor(FieldId.Level3)[0];
            byte[] before = bank.ReadRegisterBytes(ViewMode.Active);

            level.ExecuteWithArgument(77);

            Assert.False(before.SequenceEqual(bank.ReadRegisterBytes(ViewMode.Active)));
            Assert.Equal(77, level.GetInnerValue());
            // Changing Active leaves Pinned as it was, so the two now differ.
            Assert.False(bank.RegistersEqual(ViewMode.Active, ViewMode.Pinned));
        }

        [Fact]
        public void RefusedValueLeavesTheImageUnchanged()
        {
            RegisterBank bank = NewBank();
            ISessionState number = bank.GetPrimaryRegister().EntriesFor(FieldId.Field122)[0];
            number.ExecuteWithArgument((int?)1234567);
            byte[] before = bank.ReadRegisterBytes(ViewMode.Active);

            // 123456789 is refused. The image stays byte for byte the same and the value keeps
            // 1234567.
            number.ExecuteWithArgument((int?)123456789);

            Assert.Equal(before, bank.ReadRegisterBytes(ViewMode.Active));
            Assert.Equal(1234567, number.GetInnerValue());
        }

        [Fact]
        public void StepUpStopsAtItsBound()
        {
            ISessionState value = NewBank().GetPrimaryRegister().EntriesFor(FieldId.Value34)[0];
            value.ExecuteWithArgument(25400);

            // The first step reaches the 25500 bound and the second has no effect. ExecuteChecked
            // then steps back down to 25400.
            value.ExecuteCheckedAlt();
            value.ExecuteCheckedAlt();

            Assert.Equal(25500, value.GetInnerValue());
            value.ExecuteChecked();
            Assert.Equal(25400, value.GetInnerValue());
        }

        [Fact]
        public void RegisterBytesWrittenAndReadBackGiveEqualRegistries()
        {
            RegisterBank bank = NewBank();
            ParameterRegistry registry = bank.GetPrimaryRegister();
            registry.EntriesFor(FieldId.Text01)[0].ExecuteWithArgument("Title");
            registry.EntriesFor(FieldId.PrimaryName)[5].ExecuteWithArgument("Slot5");
            registry.EntriesFor(FieldId.Mode39)[0].ExecuteWithArgument(DisplayMode.Third);
            registry.EntriesFor(FieldId.Row11Col17)[0].ExecuteWithArgument(-1234);

            RegisterBank other = NewBank();
            // Bytes from one bank written into a fresh one must give the same values at every
            // index of every field.
            other.WriteRegisterBytes(ViewMode.Active, bank.ReadRegisterBytes(ViewMode.Active));

            ParameterRegistry copy = other.GetPrimaryRegister();
            foreach (var entry in registry)
            {
                for (int index = 0; index < entry.Value.Count; index++)
                {
                    Assert.Equal(entry.Value[index].GetInnerValue(), copy.EntriesFor(entry.Key)[index].GetInnerValue());
                }
            }
            Assert.Equal("Slot5", copy.EntriesFor(FieldId.PrimaryName)[5].GetInnerValue());
        }

        [Fact]
        public void SlotUpdateIsStoredAndMakesTheImageValid()
        {
            RegisterBank bank = NewBank();
            // The Active image of a fresh bank is not valid.
            Assert.False(bank.ValidateRegister(ViewMode.Active, false));

            bank.ApplyRegisterUpdate(ViewMode.Active, CheckValueUpdate.Save, false, (int)ColumnKind.Column9);

            Assert.Equal(ColumnKind.Column9, bank.GetRegisterStatus(ViewMode.Active));
            Assert.True(bank.ValidateRegister(ViewMode.Active, true));
        }

        [Fact]
        public void ThreeCsvTablesHaveAHeaderAndOneRowPerIndex()
        {
            ParameterRegistry registry = NewBank().GetPrimaryRegister();
            registry.EntriesFor(FieldId.PrimarySlotUsed)[3].ExecuteWithArgument(true);
            string[] paths = { Messages2.FirstTablePath(), Messages2.SecondTablePath(), Messages2.ThirdTablePath() };
            try
            {
                registry.ExportAllTables();

                // Each table has one row per index, from BaseOffset plus ExtraCount, and one
                // header line.
                uint rows = ColumnSet.BaseOffset + ColumnSet.ExtraCount;
                foreach (string path in paths)
                {
                    Assert.Equal(rows + 1, (uint)File.ReadAllLines(path).Length);
                }
                // Column A is marked where the slot is not used.
                Assert.Equal(string.Empty, File.ReadAllLines(paths[0])[4].Split(',')[3]);
                Assert.Equal(Messages2.ColumnAMark(), File.ReadAllLines(paths[0])[5].Split(',')[3]);
            }
            finally
            {
                // File.Delete does not throw for a file that does not exist.
                foreach (string path in paths)
                {
                    File.Delete(path);
                }
            }
        }
    }
}
