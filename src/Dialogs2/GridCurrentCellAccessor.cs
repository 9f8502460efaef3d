using System.Drawing;
using System.Windows.Forms;

namespace Dialogs2 {
  /// <summary>
  /// データグリッドビュー カレント セル機能です。
  /// </summary>
  internal sealed class GridCurrentCellAccessor {
    #region メンバー (private)

    private readonly DataGridView dgvCurrentCell;

    #endregion

    public GridCurrentCellAccessor(DataGridView dataGridView)
      => dgvCurrentCell = dataGridView;

    /// <summary>
    /// データグリッドビューのカレント セルの位置の取得。
    /// </summary>
    public Point? GetCurrentCellAddress() {
      // With no current cell, CurrentCellAddress is (-1,-1), so null is returned instead.
      if (dgvCurrentCell.CurrentCell == null)
        return null;

      // X is the column index and Y the row index.
      return dgvCurrentCell.CurrentCellAddress;
    }

    /// <summary>
    /// データグリッドビューのカレント セルの位置の設定。
    /// </summary>
    public void SetCurrentCellAddress(Point? value) {
      // Null clears the current cell, so no cell is current afterwards.
      if (value == null) {
        //初期化して終了
        dgvCurrentCell.CurrentCell = null;
        return;
      }

      // 受け取った位置からカレント セルを設定
      var position = value.Value;
      // The indexer takes the column first, then the row. A point outside the grid throws.
      dgvCurrentCell.CurrentCell = dgvCurrentCell[position.X, position.Y];

      return;
    }


    /// <summary>
    /// データグリッドビューのカレント セルの操作状態を変更。
    /// </summary>
    public void SelectCurrentCell() {
      //選択を解除
      dgvCurrentCell.ClearSelection();

      //カレント セルを選択
      dgvCurrentCell.CurrentCell.Selected = true;
    }
  }
} // namespace Dialogs2
