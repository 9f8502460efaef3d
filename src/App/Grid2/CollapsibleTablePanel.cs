/*
 * Lets a TableLayoutPanel hide and restore whole rows while callers keep addressing rows by their
 * original index. HideRow takes a row's controls out of Controls, stores them with the row's
 * RowStyle in hiddenRows under that original index, moves every later row's controls up one cell
 * and shrinks RowCount; ShowRow reverses these steps. GetLayoutRow turns an original index into
 * the current layout row by subtracting the hidden rows above it, so both methods rely on
 * hiddenRows matching what is actually removed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Grid2 {
    internal class CollapsibleTablePanel : TableLayoutPanel {
        private IContainer components;
        /// <summary>
        /// Keyed by original row index; each value holds the removed RowStyle and the row's
        /// controls in column order, which ShowRow re-adds by position.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, System.ValueTuple<RowStyle, System.Collections.Generic.List<Control>>> hiddenRows = new System.Collections.Generic.Dictionary<int, (RowStyle, System.Collections.Generic.List<Control>)>();

        public CollapsibleTablePanel() {
            InitializeComponent();
            DoubleBuffered = true;
        }

        public void HideRow(int rowIndex) {
            // Hiding an already hidden row returns here, so its stored controls and style are
            // never overwritten.
            if (hiddenRows.ContainsKey(rowIndex)) {
                return;
            }

            var row = GetLayoutRow(rowIndex);
            var controls = new System.Collections.Generic.List<Control>();
            for (var colNum = 0; colNum < ColumnCount; colNum++) {
                var control = GetControlFromPosition(colNum, row);
                Controls.Remove(control);
                controls.Add(control);
            }

            hiddenRows.Add(rowIndex, (RowStyles[row], controls));
            RowStyles.RemoveAt(row);
            // The row's own controls are already out of Controls, so each control from the row
            // below can move into the freed cells without two controls sharing one.
            for (var rowNum = row + 1; rowNum < RowCount; rowNum++) {
                for (var colNum = 0; colNum < ColumnCount; colNum++) {
                    var control = GetControlFromPosition(colNum, rowNum);
                    if (control == null) {
                        continue;
                    }

                    SetCellPosition(control, new TableLayoutPanelCellPosition(colNum, rowNum - 1));
                }
            }

            RowCount--;
        }

        public void ShowRow(int rowIndex) {
            if (!hiddenRows.ContainsKey(rowIndex)) {
                return;
            }

            var row = GetLayoutRow(rowIndex);
            // RowCount grows first and the loop runs from the old last row upward, so each control
            // moves into a cell that is already empty, leaving row free for the restored controls.
            RowCount++;
            for (var rowNum = RowCount - 1 - 1; rowNum >= row; rowNum--) {
                for (var colNum = 0; colNum < ColumnCount; colNum++) {
                    var control = GetControlFromPosition(colNum, rowNum);
                    if (control == null) {
                        continue;
                    }

                    SetCellPosition(control, new TableLayoutPanelCellPosition(colNum, rowNum + 1));
                }
            }

            var (style, controls) = hiddenRows[rowIndex];
            hiddenRows.Remove(rowIndex);

            RowStyles.Insert(row, style);
            for (var colNum = 0; colNum < ColumnCount; colNum++) {
                var column = controls[colNum];
                Controls.Add(column);
                SetCellPosition(column, new TableLayoutPanelCellPosition(colNum, row));
            }
        }

        /// <summary>
        /// Example: with original rows 1 and 3 hidden, index 4 maps to layout row 2. A key equal to
        /// rowIndex is not counted, so ShowRow can call this before removing its own entry.
        /// </summary>
        private int GetLayoutRow(int rowIndex) {
            var num = rowIndex;
            foreach (var keyValuePair in hiddenRows) {
                if (keyValuePair.Key < rowIndex) {
                    num--;
                }
            }

            return num;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
        }
    }
}
