using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Configuration;
using App.Contracts;
using App.Shell;
using App.Storage;
using Grid;
using Launcher;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window listens on the process-wide message bus, so these tests run alone.
    /// </summary>
    [CollectionDefinition(nameof(MainFormTests), DisableParallelization = true)]
    [Collection(nameof(MainFormTests))]
    public class MainFormTests
    {
        private static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void TheZoomCommandsOfTheViewMenuScaleTheSheet()
        {
            // As Main starts it: the settings first, then the window, shown.
            AppData.Load();
            int kept = AppData.GetZoom();
            try
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    var commands = Field<MainPresenter>(form, "model").GetCommands();
                    var grid = Field<GridSummaryPanel>(form, "summaryPanel").Grid;
                    commands.Execute(StatusCode.Code28, SettingNames.SettingValue08);
                    Assert.NotEqual(0, grid.RowCount);

                    // Code31 is the menu's 60 % and Code35 its 150 %; the sheet's font is 12.75 pt at 100 %.
                    commands.Execute(StatusCode.Code31);
                    Assert.Equal(60, AppData.GetZoom());
                    Assert.Equal(7.65f, grid.DefaultCellStyle.Font.Size, 2);
                    int small = grid.Columns.Cast<DataGridViewColumn>().Sum(column => column.Width);

                    commands.Execute(StatusCode.Code35);
                    Assert.Equal(150, AppData.GetZoom());
                    Assert.Equal(19.125f, grid.DefaultCellStyle.Font.Size, 2);
                    Assert.True(grid.Columns.Cast<DataGridViewColumn>().Sum(column => column.Width) > small);
                }
            }
            finally
            {
                AppData.SetZoom(kept);
            }
        }
    }
}
