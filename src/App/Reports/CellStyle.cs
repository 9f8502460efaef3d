using App.Configuration;
using Bindings;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.Reports {
    /// <summary>
    /// Immutable. A null text or colour and a NotSet alignment mean "not set", which MergeStyles
    /// uses to fall back to the base style.
    /// </summary>
    internal sealed class CellStyle {
        private readonly string text;
        private readonly Color? backColor;
        private readonly Color? foreColor;
        private readonly Color? borderColor;
        private readonly DataGridViewContentAlignment alignment;

        public string GetText() {
            return this.text;
        }

        public Color? GetBackColor() {
            return this.backColor;
        }

        public Color? GetForeColor() {
            return this.foreColor;
        }

        public Color? GetBorderColor() {
            return this.borderColor;
        }

        public DataGridViewContentAlignment GetAlignment() {
            return this.alignment;
        }

        public CellStyle(string text = null, Color? backColor = null, Color? foreColor = null, Color? borderColor = null,
            DataGridViewContentAlignment alignment = DataGridViewContentAlignment.NotSet) {
            this.text = text;
            this.backColor = backColor;
            this.foreColor = foreColor;
            this.borderColor = borderColor;
            this.alignment = alignment;
        }
    }

    internal static class CellStyleResolver {
        /// <summary>
        /// Returns false only for kind 0; a kind with no entry in the table still throws from
        /// GetStyle.
        /// </summary>
        public static bool TryGetStyle(Alignment kind, out CellStyle style) {
            style = GetStyle(kind);
            return style != null;
        }

        public static CellStyle GetStyle(Alignment kind) {
            // Kind 0 means no style.
            if (kind == 0) {
                return null;
            }

            // Throws KeyNotFoundException for a nonzero kind with no entry in styles.
            return styles[kind];
        }

        /// <summary>
        /// Each set field of overrideStyle wins over the same field of baseStyle. Example: base
        /// Alignment4 (White back, MiddleLeft) with override Alignment2 (Black border, MiddleRight)
        /// gives White back, Black border and MiddleRight.
        /// </summary>
        public static CellStyle MergeStyles(CellStyle baseStyle, CellStyle overrideStyle) {
            // Never returns null: when both inputs are null, an all-unset style is returned.
            if (overrideStyle == null && baseStyle == null) {
                return new CellStyle(null, null, null, null, DataGridViewContentAlignment.NotSet);
            }

            if (overrideStyle == null) {
                return baseStyle;
            }

            if (baseStyle == null) {
                return overrideStyle;
            }

            return new CellStyle(
                overrideStyle.GetText() ?? baseStyle.GetText(),
                overrideStyle.GetBackColor() ?? baseStyle.GetBackColor(),
                overrideStyle.GetForeColor() ?? baseStyle.GetForeColor(),
                overrideStyle.GetBorderColor() ?? baseStyle.GetBorderColor(),
                !overrideStyle.GetAlignment().Equals(DataGridViewContentAlignment.NotSet) ? overrideStyle.GetAlignment() : baseStyle.GetAlignment());
        }

        /// <summary>
        /// Entries that leave alignment unset take it from the base style when merged. Alignment11
        /// and Alignment12 set the fore colour equal to the back colour, so any text is drawn in
        /// the background colour.
        /// </summary>
        private static readonly IReadOnlyDictionary<Alignment, CellStyle>
            styles = new Dictionary<Alignment, CellStyle>() {
                {Alignment.Alignment1, new
                    CellStyle(alignment:DataGridViewContentAlignment.MiddleRight) },
                {Alignment.Alignment2, new
                    CellStyle(borderColor:Color.Black,
                    alignment:DataGridViewContentAlignment.MiddleRight) },
                {Alignment.Alignment3, new
                    CellStyle(alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment4, new
                    CellStyle(backColor:Color.White,
                    alignment:DataGridViewContentAlignment.MiddleLeft) },
                {Alignment.Alignment5, new
                    CellStyle(backColor:Color.White,
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment6, new
                    CellStyle(backColor:Color.White,
                    alignment:DataGridViewContentAlignment.MiddleRight) },
                {Alignment.Alignment7, new
                    CellStyle(backColor:Color.Teal, alignment:DataGridViewContentAlignment.MiddleRight) },
                {Alignment.Alignment8, new
                    CellStyle(backColor:Color.Green,
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment9, new
                    CellStyle(backColor:Color.Blue,
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment10, new
                    CellStyle(alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment11, new CellStyle(null, Color.Silver, Color.Silver, SystemColors.Window) },
                {Alignment.Alignment12, new CellStyle(null, Color.Olive, Color.Olive, Color.Olive) },
                {Alignment.Alignment13, new
                    CellStyle(Messages2.gwa(),
                    backColor:Color.Olive,
                    foreColor:Color.Olive,
                    borderColor:Color.Olive) },
                {Alignment.Alignment14, new
                    CellStyle(Messages2.gwa(),
                    backColor:Color.Olive,
                    foreColor:Color.Olive,
                    borderColor:Color.Olive,
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment16, new
                    CellStyle(Messages2.gwb(),
                    alignment:DataGridViewContentAlignment.MiddleCenter) },
                {Alignment.Alignment15, new CellStyle(Messages2.fnm()) }
            };
    }
}
