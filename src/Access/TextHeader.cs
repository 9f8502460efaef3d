/*
 * Draws a title aligned left and a subtitle aligned right on the same line, with a filled
 * horizontal rule beneath them. UpdateHeight stores the measured height so the owner can reserve
 * that much space, and Paint draws into whatever bounds were assigned afterward. The font is built
 * on first use from the system default font at 14 points and then kept.
 */
using System;
using System.Drawing;
using System.Linq;
using Fonts;
// ReSharper disable All

namespace Access
{
    /// <summary>
    /// Prints a header and footer of a single report.
    /// </summary>
    internal sealed class TextHeader
    {
        private const float TitleFontSize = 14f;
        private const byte LineSpacing = 1;
        private const int RuleThickness = 2;
        private const byte RuleMargin = 5;

        private Font font;

        private string title;
        private string subtitle;
        private int height;
        private Rectangle bounds = Rectangle.Empty;

        public string GetTitle()
        {
            return title;
        }

        public void SetTitle(string value)
        {
            title = value;
        }

        public string GetSubtitle()
        {
            return subtitle;
        }

        public void SetSubtitle(string value)
        {
            subtitle = value;
        }

        public Font GetFont()
        {
            // The font is created only while the field is null and is cached afterward, so later
            // calls return the same instance.
            return font ?? (font = FontExtensions.ToRegular(FontExtensions.WithSize(SystemFonts.DefaultFont, TitleFontSize)));
        }

        public int GetHeight()
        {
            return height;
        }

        public void SetHeight(int value)
        {
            height = value;
        }

        public Rectangle GetBounds()
        {
            return bounds;
        }

        public void SetBounds(Rectangle value)
        {
            bounds = value;
        }

        public void UpdateHeight(Graphics graphics)
        {
            SetHeight(MeasureHeight(graphics));
        }

        public int MeasureHeight(Graphics graphics)
        {
            // If the taller string measures 20.3, the text height is 21 plus 1 line spacing, which
            // is 22. Adding the 2-pixel rule and the 5-pixel margin gives 29.
            return MeasureTextHeight(graphics) + RuleThickness + RuleMargin;
        }

        private int MeasureTextHeight(Graphics graphics)
        {
            using StringFormat format = CreateFormat(StringAlignment.Near);

            // Both strings are measured with no width limit and only the taller one counts,
            // because they share a single line.
            return (int) Math.Ceiling((from line in new string[2] {GetTitle(), GetSubtitle()}
                    select graphics.MeasureString(line, GetFont(), PointF.Empty, format).Height)
                .Max()) + LineSpacing;
        }

        public void Paint(Graphics graphics)
        {
            DrawText(graphics);
            DrawRule(graphics);
        }

        private void DrawText(Graphics graphics)
        {
            using var solidBrush = new SolidBrush(Color.Black);
            using StringFormat nearFormat = CreateFormat(StringAlignment.Near);
            using StringFormat farFormat = CreateFormat(StringAlignment.Far);
            // Both strings use the full bounds; only their alignment keeps the title and the
            // subtitle apart.
            graphics.DrawString(GetTitle(), GetFont(), solidBrush, GetBounds(), nearFormat);
            graphics.DrawString(GetSubtitle(), GetFont(), solidBrush, GetBounds(), farFormat);
        }

        private static StringFormat CreateFormat(StringAlignment alignment)
        {
            var format = new StringFormat(StringFormat.GenericDefault);

            format.Alignment = alignment;

            return format;
        }

        private void DrawRule(Graphics graphics)
        {
            using var solidBrush = new SolidBrush(Color.Black);

            // The rule ends one pixel plus RuleMargin above the bottom edge. For bounds at Y 0
            // with height 29, Bottom is 29 and the rule's top is 29 - 1 - 2 - 5 = 21, so it covers
            // rows 21 and 22.
            graphics.FillRectangle(solidBrush, new Rectangle(GetBounds().X, GetBounds().Bottom - 1 - RuleThickness - RuleMargin, GetBounds().Width, RuleThickness));
        }
    }
}
