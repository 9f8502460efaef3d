/*
 * Draws a black horizontal bar with a caption aligned to the bottom-right of a caller-supplied
 * rectangle, and measures how tall that drawing needs to be. A caller usually sets the caption,
 * calls UpdateHeight with a Graphics to store the measured height, sets the bounds, then calls
 * Render. The bounds, caption and cached font are state shared by the measuring and drawing
 * methods. No call order is enforced, and the bounds stay Rectangle.Empty until SetBounds is
 * called.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Fonts;
namespace Access {
    sealed class CaptionRenderer {
        #region MyRegion
        /// <summary>
        /// MeasureHeight adds LineOffset, LineThickness and TextPadding to the measured text
        /// height, so changing any of these changes the height it reports.
        /// </summary>
        const float FontSize = 14;
        const byte TextPadding = 1;
        const int LineThickness = 2;
        const byte LineOffset = 5;

        Rectangle bounds = Rectangle.Empty;
        Font font;
        string caption;

        public string GetCaption() => caption;

        public void SetCaption(string value) {
            caption = value;
        }

        public Font GetFont() {
            // The font is built on first use and then cached, so every measure and draw call uses
            // the same Font instance.
            if (font == null)
                font = FontExtensions.ToRegular(FontExtensions.WithSize(SystemFonts.DefaultFont, FontSize));
            return font;
        }

        int height;

        public int GetHeight() => height;

        public void SetHeight(int value) {
            height = value;
        }

        public Rectangle GetBounds() => bounds;

        public void SetBounds(Rectangle value) {
            bounds = value;
        }

        public void UpdateHeight(Graphics graphics) => SetHeight(MeasureHeight(graphics));

        public int MeasureHeight(Graphics graphics) {
            // For example, a measured text height of 16.3 gives 1 + 17 = 18 from
            // MeasureTextHeight, so the result is 5 + 2 + 18 = 25.
            var textHeight = MeasureTextHeight(graphics);
            return LineOffset + LineThickness + textHeight;
        }

        int MeasureTextHeight(Graphics graphics) {
            using (var format = CreateFormat(StringAlignment.Far, StringAlignment.Far)) {
                // The sequence holds only the caption, so the maximum is just that caption's
                // measured height, using the same font and format that DrawCaption uses.
                var lineHeight = Enumerable.Max(new[] { GetCaption()}.Select(line => graphics.MeasureString(line, GetFont(), PointF.Empty, format).Height));
                return TextPadding + (int)Math.Ceiling(lineHeight);
            }
        }

        public void Render(Graphics graphics) {
            DrawLine(graphics);
            DrawCaption(graphics);
        }

        void DrawCaption(Graphics graphics) {
            using (var brush = new SolidBrush(Color.Black))
            using (var format = CreateFormat(StringAlignment.Far, StringAlignment.Far)) {
                graphics.DrawString(GetCaption(), GetFont(), brush, bounds, format);
            }
        }

        static StringFormat CreateFormat(StringAlignment alignment, StringAlignment lineAlignment) {
            StringFormat result = null;
            StringFormat format = null;
            // If the initializer throws, finally disposes the half-built format. On success format
            // is set to null, so the returned object is not disposed here and the caller owns it,
            // as the using blocks do.
            try {
                format = new StringFormat(StringFormat.GenericDefault) {
                    Alignment = alignment,
                    LineAlignment = lineAlignment
                };
                result = format;
                format = null;
            } finally {
                format?.Dispose();
            }
            return result;
        }

        void DrawLine(Graphics graphics) {
            using (var brush = new SolidBrush(Color.Black))
                graphics.FillRectangle(brush, new Rectangle(bounds.X, bounds.Y + LineOffset, bounds.Width, LineThickness));
        }
        #endregion
    }
}
