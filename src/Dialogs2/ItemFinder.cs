/*
 * Looks up grid cells across all selection hosts by walking each host's child groups and then each
 * group's columns. Every lookup enumerates the host sequence again, so later changes to the hosts
 * are seen. The owner and id searches filter on a cell's CellReference key and column index. The
 * point search falls back to the closest selectable, visible cell when the exact cell cannot be
 * chosen.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using App.Configuration;
using App.Reports.Grouping;

namespace Dialogs2
{
  internal sealed class ItemFinder
  {
    private readonly IEnumerable<ISelectionHost> hosts;

    public ItemFinder(IEnumerable<ISelectionHost> hosts) => this.hosts = hosts;

    /// <summary>
    /// 位置を指定してモジュールデバイスを取得する
    /// </summary>
    /// <param name="point">位置</param>
    /// <returns>モジュールデバイス</returns>
    public IGridCell FindAtPoint(Point point)
    {
      // Position must equal point exactly; returns null when no cell sits there or when there are
      // no hosts.
      return this
        .AllItems()
        .Where(cell => cell.Position() == point)
        .FirstOrDefault();
    }

    /// <summary>
    /// TTY-USBデバイス番号とモジュール番号を指定してモジュールデバイスを取得する
    /// </summary>
    /// <param name="owner">TTY-USBデバイス番号</param>
    /// <param name="id">モジュール番号</param>
    /// <returns>モジュールデバイス</returns>
    public IGridCell FindByOwnerAndId(FieldId owner, uint id)
    {
      // First keeps cells whose reference Key equals owner, then returns the first of those whose
      // ColumnIndex equals id. Cells whose Reference() is not a CellReference never match.
      return
        this
          .AllItems()
          .Where(cell => cell.Reference() is CellReference reference && reference.Key == owner)
          .FirstOrDefault(cell => cell.Reference() is CellReference reference && reference.ColumnIndex == id);
    }

    /// <summary>
    /// TTY-USBデバイス番号とモジュール番号を指定して全ての該当モジュールデバイスを取得する
    /// </summary>
    /// <param name="owner">TTY-USBデバイス番号</param>
    /// <param name="id">モジュール番号</param>
    /// <returns>モジュールデバイス群</returns>
    public IGridCell[] FindAllByOwnerAndId(FieldId owner, uint id) =>
      this
        .hosts
        .SelectMany(host => host.Children)
        .Where(group => group.Columns().Any(cell => cell.Reference() is CellReference reference && reference.Key == owner))
        .SelectMany(group => group.Columns())
        .Where(cell => cell.Reference() is CellReference reference && reference.ColumnIndex == id)
        // 配列として返す
        .ToArray();

    /// <summary>
    /// 周波数調整位置を指定して対応する受信モジュールデバイスを取得する
    /// </summary>
    /// <param name="point">周波数調整位置</param>
    /// <returns>受信モジュールデバイス</returns>
    public IGridCell FindNearest(Point? point)
    {
      // A null point uses lifted nullable equality, equals no cell's Position, and so takes the
      // same fallback as an unknown point.
      var device = this
        .AllItems()
        .FirstOrDefault(cell => cell.Position() == point);
      // 存在しない場合は先頭の選択可能なものを返す
      if (device == null)
        return this.FirstSelectable();
      // A cell found at the point is returned only if it is both selectable and visible; otherwise
      // the closest such cell wins. Example: from (3,5), candidates (3,9) and (4,5) have X
      // distances 0 and 1, so (3,9) is returned. The result is null when nothing is selectable.
      var reachables = this.SelectableItems();
      // 指定した座標が範囲に存在すれば要求を受け入れる
      // 要求の座標は受信モジュールデバイスの座標と完全に一致しなくても受け入れる
      if (reachables.Contains(device))
        return device;
      // 第1番目は行、第2番目は列、共に近いものを返す
      return
        reachables
          // 行
          .OrderBy(cell => System.Math.Abs(cell.Position().X - device.Position().X))
          // 行が一致するものが複数存在した場合に近いものを先に選出する
          .ThenBy(cell => System.Math.Abs(cell.Position().Y - device.Position().Y))
          .FirstOrDefault();
    }

    /// <summary>
    /// Yields cells in host, group, column order; that order decides FirstOrDefault results and
    /// breaks remaining ties in FindNearest.
    /// </summary>
    private IEnumerable<IGridCell> AllItems() =>
      this.hosts
        .SelectMany(host => host.Children)
        .SelectMany(group => group.Columns());

    private IEnumerable<IGridCell> SelectableItems() =>
      this.AllItems()
        .Where(cell => cell.IsSelectable())
        .Where(cell => cell.IsVisible());

    /// <summary>
    /// Null when no cell is both selectable and visible.
    /// </summary>
    private IGridCell FirstSelectable() =>
      this.SelectableItems().FirstOrDefault();
  }
}
