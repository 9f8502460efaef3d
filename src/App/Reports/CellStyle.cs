/*
 * Holds per-cell display settings for grid cells and maps each Alignment value to one of them. A
 * CellStyle carries optional text, three foreground colours (normal, selected, and selected while
 * the grid lacks focus) and an alignment, where null or NotSet means unset. CellStyleResolver
 * looks styles up in a fixed table built once when the class is first used, and MergeStyles layers
 * one style over another field by field so unset fields fall through to the base.
 */
using App.Configuration;
using Bindings;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.Reports {
    /// <summary>
    /// All fields are readonly and set only in the constructor, so the table's instances are shared
    /// between callers without copying.
    /// </summary>
    internal sealed class CellStyle {
        private readonly string text;
        private readonly Color? foreColor;
        private readonly Color? selectionForeColor;
        private readonly Color? inactiveSelectionForeColor;
        private readonly DataGridViewContentAlignment alignment;

        public string GetText() {
            return this.text;
        }

        public Color? GetForeColor() {
            return this.foreColor;
        }

        public Color? GetSelectionForeColor() {
            return this.selectionForeColor;
        }

        public Color? GetInactiveSelectionForeColor() {
            return this.inactiveSelectionForeColor;
        }

        public DataGridViewContentAlignment GetAlignment() {
            return this.alignment;
        }

        /// <summary>
        /// Every parameter is optional; each one left out stays unset (null or NotSet), which
        /// MergeStyles treats as taking the base style's value.
        /// </summary>
        public CellStyle(string text = null, Color? foreColor = null, Color? selectionForeColor = null, Color? inactiveSelectionForeColor = null,
            DataGridViewContentAlignment alignment = DataGridViewContentAlignment.NotSet) {
            this.text = text;
            this.foreColor = foreColor;
            this.selectionForeColor = selectionForeColor;
            this.inactiveSelectionForeColor = inactiveSelectionForeColor;
            this.alignment = alignment;
        }
    }

    /// <summary>
    /// Holds no state apart from the table, so lookups for the same kind return the same CellStyle
    /// instance each time.
    /// </summary>
    internal static class CellStyleResolver {
        /// <summary>
        /// Returns false only for the zero Alignment: every table value is non-null, and a kind
        /// missing from the table throws from the lookup in GetStyle instead of returning false.
        /// </summary>
        public static bool TryGetStyle(Alignment kind, out CellStyle style) {
            style = GetStyle(kind);
            return style != null;
        }

        public static CellStyle GetStyle(Alignment kind) {
            // Zero is the enum's default value and has no entry, so it means no style; any other
            // value not in styles makes the indexer throw KeyNotFoundException.
            if (kind == 0) {
                return null;
            }

            return styles[kind];
        }

        /// <summary>
        /// Each set field of overrideStyle wins over the same field of baseStyle. Example: base
        /// Alignment4 (White text, MiddleLeft) with override Alignment2 (Black selected text while
        /// the grid has no focus, MiddleRight) gives both colours and MiddleRight.
        /// </summary>
        public static CellStyle MergeStyles(CellStyle baseStyle, CellStyle overrideStyle) {
            // Two nulls give an empty style rather than null, so callers always get an object
            // back.
            if (overrideStyle == null && baseStyle == null) {
                return new CellStyle(null, null, null, null, DataGridViewContentAlignment.NotSet);
            }

            // With one side null the other instance is returned as it is, not a new object.
            if (overrideStyle == null) {
                return baseStyle;
            }

            if (baseStyle == null) {
                return overrideStyle;
            }

            // Alignment is a plain enum rather than a nullable, so ?? cannot pick it and NotSet is
            // checked explicitly instead.
            return new CellStyle(
                overrideStyle.GetText() ?? baseStyle.GetText(),
                overrideStyle.GetForeColor() ?? baseStyle.GetForeColor(),
                overrideStyle.GetSelectionForeColor() ?? baseStyle.GetSelectionForeColor(),
                overrideStyle.GetInactiveSelectionForeColor() ?? baseStyle.GetInactiveSelectionForeColor(),
                !overrideStyle.GetAlignment().Equals(DataGridViewContentAlignment.NotSet) ? overrideStyle.GetAlignment() : baseStyle.GetAlignment());
        }

        /// <summary>
        /// Entries that leave alignment unset take it from the base style when merged. Alignment11
        /// to Alignment14 keep their text colour when the cell is selected (Alignment11 turns it to
        /// the window colour while the grid has no focus).
        /// </summary>
        private static readonly IReadOnlyDictionary<Alignment, CellStyle>
            styles = new Dictionary<Alignment, CellStyle>() {
                {Alignment.Alignment1, new
                    CellStyle(alignment:DataGridViewContentAlignment.MiddleRight) },
                {Alignment.Alignment2, new
                    CellStyle(inactiveSelectionForeColor:Color.Black,
                    alignment:DataGridViewContentAlignment.MiddleRight) },
                {Alignment.Alignment3, new
                    CellStyle(alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment4, new
                    CellStyle(foreColor:Color.White,
                    alignment:DataGridViewContentAlignment.MiddleLeft) },
                {Alignment.Alignment5, new
                    CellStyle(foreColor:Color.White,
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment6, new
                    CellStyle(foreColor:Color.White,
                    alignment:DataGridViewContentAlignment.MiddleRight) },
                {Alignment.Alignment7, new
                    CellStyle(foreColor:Color.Teal, alignment:DataGridViewContentAlignment.MiddleRight) },
                {Alignment.Alignment8, new
                    CellStyle(foreColor:Color.Green,
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment9, new
                    CellStyle(foreColor:Color.Blue,
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment10, new
                    CellStyle(alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment11, new CellStyle(null, Color.Silver, Color.Silver, SystemColors.Window) },
                {Alignment.Alignment12, new CellStyle(null, Color.Olive, Color.Olive, Color.Olive) },
                {Alignment.Alignment13, new
                    CellStyle(Messages2.gwa(),
                    foreColor:Color.Olive,
                    selectionForeColor:Color.Olive,
                    inactiveSelectionForeColor:Color.Olive) },
                {Alignment.Alignment14, new
                    CellStyle(Messages2.gwa(),
                    foreColor:Color.Olive,
                    selectionForeColor:Color.Olive,
                    inactiveSelectionForeColor:Color.Olive,
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment16, new
                    CellStyle(Messages2.gwb(),
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment15, new CellStyle(Messages2.fnm()) }
            };
    }
}
