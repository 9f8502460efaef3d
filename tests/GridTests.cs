using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using App.Collections;
using App.Configuration;
using App.Core;
using App.Grid;
using App.Reports;
using App.Shell;
using App.Storage;
using Bindings;
using CUNCA;
using Dialogs2;
using EditingControls;
using Grid;
using OFF9GZ;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sheet view listens on the process-wide message bus, so these tests run alone.
    /// </summary>
    [CollectionDefinition(nameof(GridTests), DisableParallelization = true)]
    [Collection(nameof(GridTests))]
    public class GridTests
    {
        [Fact]
        public void ASheetLoadsOneRowPerLayoutRowWithTheValuesItsCellsRead()
        {
            // Index 2 of LinkedSlotB is set before the sheet is built. The test expects it at
            // column 1, row 3, shown through the cell's formatter when it first appears.
            using (var view = new SheetView(SettingNames.SettingValue08, registry => registry.EntriesFor(FieldId.LinkedSlotB)[2].ExecuteWithArgument((int?)2500)))
            {
                Assert.Equal(ReportLayouts.GetSheet(SettingNames.SettingValue08).GetRules().GetGroups().Sum(group => group.Rows.Count), view.Grid.RowCount);
                // The cast to DecoratedTextCell throws if any grid cell is of another type. Cells
                // without a value source are labels and are not checked.
                var cells = view.Grid.Rows.Cast<DataGridViewRow>().SelectMany(row => row.Cells.Cast<DecoratedTextCell>()).Where(cell => cell.GetValueSource() != null).ToArray();
                Assert.NotEmpty(cells);
                Assert.All(cells, cell => Assert.Equal(view.Entry(cell).GetInnerValue(), cell.Value));
                var stored = view.Cell(1, 3);
                Assert.Equal(2500, stored.Value);
                Assert.Equal(stored.GetFormatter().Process(2500), stored.FormattedValue);
            }
        }

        [Fact]
        public void EverySheetOfTheTreeLoadsIntoTheGrid()
        {
            using (var view = new SheetView(SettingNames.SettingValue01))
            {
                foreach (var key in typeof(SettingNames).GetFields().Select(field => (string)field.GetValue(null)))
                {
                    // Code28 switches the sheet in the same view. Each pass therefore also checks
                    // that the previous sheet's rows are replaced, not added to.
                    view.Model.GetCommands().Execute(StatusCode.Code28, key);
                    Assert.Equal(ReportLayouts.GetSheet(key).GetRules().GetGroups().Sum(group => group.Rows.Count), view.Grid.RowCount);
                }
            }
        }

        [Fact]
        public void EditingACellStoresTheParsedValueAndARefusedValueLeavesIt()
        {
            using (var view = new SheetView(SettingNames.SettingValue08))
            {
                var cell = view.Cell(1, 1);
                Edit(view, cell, "1.5");
                Assert.Equal(cell.GetFormatter().Transform("1.5"), view.Entry(cell).GetInnerValue());
                Assert.Equal("1.5", cell.FormattedValue);

                // "x" is refused. EndEdit still succeeds, and both the entry and the shown text
                // keep 1.5.
                Edit(view, cell, "x");
                Assert.Equal(cell.GetFormatter().Transform("1.5"), view.Entry(cell).GetInnerValue());
                Assert.Equal("1.5", cell.FormattedValue);
            }
        }

        [Fact]
        public void KeysMoveTheCurrentCellOnlyToEditableCells()
        {
            using (var view = new SheetView(SettingNames.SettingValue08))
            {
                view.Grid.CurrentCell = view.Cell(1, 1);
                // Column 0 holds labels and row 0 the heading, so Left and Up have nowhere to go.
                view.Press(Keys.Left);
                Assert.Equal(new Point(1, 1), view.Grid.CurrentCellAddress);
                view.Press(Keys.Up);
                Assert.Equal(new Point(1, 1), view.Grid.CurrentCellAddress);
                view.Press(Keys.Right);
                Assert.Equal(new Point(2, 1), view.Grid.CurrentCellAddress);
                view.Press(Keys.Down);
                Assert.Equal(new Point(2, 2), view.Grid.CurrentCellAddress);
                // Whatever the key sequence, including Home and End, the current cell never lands
                // on one that cannot be edited.
                foreach (var key in new[] { Keys.Left, Keys.Left, Keys.Up, Keys.Up, Keys.Home, Keys.End, Keys.Down, Keys.Right, Keys.Right })
                {
                    view.Press(key);
                    Assert.True(view.Grid.GetCurrentGridCell().GetEditOnDoubleClick());
                }
            }
        }

        [Fact]
        public void AListCellOffersItsChoicesAndStoresThePickedOne()
        {
            using (var view = new SheetView(SettingNames.SettingValue06))
            {
                // On this sheet row 0 holds an editable list cell.
                var cell = (FilteredListCell)view.Cell(1, 0);
                view.Grid.CurrentCell = cell;
                Assert.True(view.Grid.BeginEdit(false));
                var editor = Assert.IsType<ListEditingControl>(view.Grid.EditingControl);
                var offered = editor.GetPopupContent().Select(item => item.GetTag().GetValue()).ToArray();
                // The choices are offered in the order the descriptor for the cell's format lists
                // them.
                Assert.Equal(DescriptorTable.FindDescriptor(cell.GetValueSource().Format.Value).Select(entry => entry.GetTag().GetValue()), offered);

                // "popup" is a private field of PopupLabel read by name, so renaming it breaks the
                // test at run time rather than at compile time.
                var popup = (SelectionForm)typeof(PopupLabel).GetField("popup", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                Assert.True(popup.Visible);
                var picked = editor.GetPopupContent().Last().GetTag();
                // OnSelected is raised directly, as a pick in the popup would raise it. Picking
                // must both store the value and leave edit mode.
                typeof(SelectionForm).GetMethod("OnSelected", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(popup, new object[] { new CellValueArgs(picked, false) });
                Assert.Equal(picked.GetValue(), view.Entry(cell).GetInnerValue());
                Assert.False(view.Grid.IsCurrentCellInEditMode);
            }
        }

        [Fact]
        public void TheContextMenuRangeCommandsDoWhatGridEditControllerSays()
        {
            using (var view = new SheetView(SettingNames.SettingValue28, registry =>
            {
                registry.EntriesFor(FieldId.TotalsFirst)[0].ExecuteWithArgument(7);
                registry.EntriesFor(FieldId.TotalsSecond)[0].ExecuteWithArgument(8);
            }))
            {
                int First(int index) => (int)view.Registry.EntriesFor(FieldId.TotalsFirst)[index].GetInnerValue();
                int Second(int index) => (int)view.Registry.EntriesFor(FieldId.TotalsSecond)[index].GetInnerValue();
                // Rows 2, 3, 4 hold indices 0, 1, 2.
                Click(view, view.Cell(2, 2), CommandKeys.CopyRange);
                // Pasting at index 2 writes both fields, not only the clicked column.
                Click(view, view.Cell(2, 4), CommandKeys.PasteRange);
                Assert.Equal((7, 8), (First(2), Second(2)));
                Assert.Equal(7, view.Cell(2, 4).Value);

                // Up swaps index 2 with index 1 and the current cell follows.
                Click(view, view.Cell(2, 4), CommandKeys.ExtendSelection);
                // Index 1 held 0 in both fields, so after the swap index 2 reads 0, 0.
                Assert.Equal((7, 8, 0, 0), (First(1), Second(1), First(2), Second(2)));
                Assert.Equal(new Point(2, 3), view.Grid.CurrentCellAddress);

                // Clearing writes each entry's default back.
                Click(view, view.Cell(2, 3), CommandKeys.ToggleFilter);
                // The default comes from the entry's own GetInner, not from a literal.
                Assert.Equal(view.Registry.EntriesFor(FieldId.TotalsFirst)[1].GetInner(), First(1));
                // Index 0 is untouched by clearing index 1.
                Assert.Equal((7, 8), (First(0), Second(0)));
            }
        }

        [Fact]
        public void CtrlCCopiesTheCurrentCellsText()
        {
            // The device information the program reads from the device: the cell shows a code made
            // from its two hex texts.
            var info = new byte[62];
            Encoding.ASCII.GetBytes("1A").CopyTo(info, 38);
            Encoding.ASCII.GetBytes("2B").CopyTo(info, 46);
            // The buffer is verified at offset 0 before the first sheet loads.
            using (var view = new SheetView(SettingNames.SettingValue34, registry => registry.VerifyBytes(info, 0)))
            {
                var cell = view.Cell(1, 1);
                // The text is checked to be non-empty first, so the clipboard comparison cannot
                // pass on two empty strings.
                Assert.NotEqual("", cell.FormattedValue);
                view.Grid.CurrentCell = cell;
                var message = new Message();
                // The message is empty, so the copy path has to work from the key data alone.
                // ProcessCmdKey is non-public and is reached by name, so renaming it breaks this
                // test at run time.
                var processed = (bool)typeof(NavigatingGrid).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view.Grid, new object[] { message, Keys.Control | Keys.C });
                Assert.True(processed);
                // Clipboard access needs a single-threaded apartment thread.
                Assert.Equal(cell.FormattedValue, Clipboard.GetDataObject().GetData(typeof(string)));
            }
        }

        private static void Edit(SheetView view, DecoratedTextCell cell, string text)
        {
            view.Grid.CurrentCell = cell;
            // BeginEdit(true) selects the whole content, so the assigned text replaces it.
            Assert.True(view.Grid.BeginEdit(true));
            Assert.IsType<MaskedEditingControl>(view.Grid.EditingControl).Text = text;
            // EndEdit succeeds even for refused text. The refusal shows only in the stored value.
            Assert.True(view.Grid.EndEdit());
        }

        private static void Click(SheetView view, DecoratedTextCell cell, string item)
        {
            view.Grid.CurrentCell = cell;
            // Items are looked up by key. A missing key gives null, and the click throws.
            cell.ContextMenuStrip.Items[item].PerformClick();
        }

        /// <summary>
        /// The sheet view as MainForm.InitUi joins it: the model, its Presenter, a SheetPresenter and
        /// a GridSummaryPanel on a shown form. Only the window title is a stand-in.
        /// </summary>
        private sealed class SheetView : IDisposable
        {
            public readonly Form Form = new Form { Size = new Size(1000, 700) };
            public readonly GridSummaryPanel Panel = new GridSummaryPanel { Dock = DockStyle.Fill };
            public readonly ParameterRegistry Registry;
            public readonly MainPresenter Model;

            public SheetView(string sheet, Action<ParameterRegistry> prepare = null)
            {
                // The prepare action goes into the parts before the model is built, so values it
                // sets are in place when the first sheet loads.
                var parts = new MainFormParts(new MessageBoxService(Form), prepare);
                Registry = parts.Registry;
                Model = parts.NewModel(Form);
                Model.BindTrayIcon(new Title());
                Form.Controls.Add(Panel);
                new SheetPresenter(Panel, Model.GetRibbon(), parts.Converters);
                // The form is shown before the first sheet loads, and the list test expects the
                // popup to be visible.
                Form.Show();
                Model.GetCommands().Execute(StatusCode.Code28, sheet);
            }

            public NavigatingGrid Grid => Panel.Grid;

            public DecoratedTextCell Cell(int column, int row) => Grid.GetGridCell(column, row);

            /// <summary>
            /// The entry is chosen by the cell's source key and its column index.
            /// </summary>
            public ISessionState Entry(DecoratedTextCell cell) => Registry.EntriesFor(cell.GetValueSource().Key)[(int)cell.GetValueSource().ColumnIndex];

            /// <summary>
            /// Sends a key to the grid as its window procedure would, outside the editor.
            /// </summary>
            public void Press(Keys key)
            {
                // ProcessDataGridViewKey is DataGridView's non-public key handler. Calling it
                // directly skips the message loop and any open editor.
                var process = typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance);
                process.Invoke(Grid, new object[] { new KeyEventArgs(key) });
            }

            public void Dispose()
            {
                // The page view can be null and is disposed before the model that holds it.
                Model.GetRibbon().PageView?.Dispose();
                Model.Dispose();
                Form.Dispose();
            }

            /// <summary>
            /// Title only keeps what is set on it. Close does nothing.
            /// </summary>
            private sealed class Title : ILayout
            {
                private string name;
                private bool visible = true;
                private Rectangle bounds;
                private int spacing;
                public string Name() => name;
                public void SetName(string value) => name = value;
                public bool IsVisible() => visible;
                public void SetVisible(bool value) => visible = value;
                public Rectangle Bounds() => bounds;
                public void SetBounds(Rectangle value) => bounds = value;
                public int Spacing() => spacing;
                public void SetSpacing(int value) => spacing = value;
                public void Close()
                {
                }
            }
        }
    }
}
