/*
 * Copies the formatted value of the grid's current cell to the clipboard as a DataObject. With no
 * current cell nothing happens, and a clipboard failure is swallowed so the copy is skipped.
 */
using System.Windows.Forms;

namespace Dialogs2 {
  /// <summary>
  /// データグリッドビューのセルコピー機能です。
  /// </summary>
  internal sealed class CellClipboardCopier {

    #region メンバー (private readonly)

    private readonly DataGridView dgvCells;

    #endregion

    public CellClipboardCopier(DataGridView dataGridView)
      => dgvCells = dataGridView;

    /// <summary>
    /// セルコピー機能。
    /// </summary>
    public void CopyCell() {
      if (dgvCells.CurrentCell == null)
        return;

      var cells = new DataObject(dgvCells.CurrentCell.FormattedValue);

      try {
        Clipboard.SetDataObject(cells);
      } catch (System.Runtime.InteropServices.ExternalException) {
        //クリップボードの取得に失敗した場合は、処理を行わない
      }
    }
  } // internal sealed class CellClipboardCopier { ... }
} // namespace Dialogs2
