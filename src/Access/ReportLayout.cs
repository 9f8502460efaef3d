/*
 * Stacks a header, a body and a footer vertically inside one rectangle and drives their measuring
 * and painting. Arrange sets the header and footer heights and measures the body; SetBounds then
 * reads those heights to place the three parts, and Paint draws them top to bottom.
 */
using System.Drawing;
// ReSharper disable All

namespace Access
{
    internal sealed class ReportLayout
    {
        private readonly TextHeader header;
        private readonly ReportSection body;
        private readonly CaptionRenderer footer;

        public TextHeader GetHeader() => header;
        public ReportSection GetBody() => body;
        public CaptionRenderer GetFooter() => footer;

        public Rectangle GetBounds()
        {
            // The result is the smallest rectangle covering all three parts, so any gap or overlap
            // between them is included.
            return Rectangle.Union(GetHeader().GetBounds(), Rectangle.Union(GetBody().GetBounds(), GetFooter().GetBounds()));
        }

        public void SetBounds(Rectangle bounds)
        {
            GetHeader().SetBounds(new Rectangle(bounds.X, bounds.Y, bounds.Width, GetHeader().GetHeight()));
            GetFooter().SetBounds(new Rectangle(bounds.X, bounds.Bottom - GetFooter().GetHeight(), bounds.Width, GetFooter().GetHeight()));
            // The body starts under the header and gets the height that remains between the header
            // and the footer. For example, bounds at Y 0 with height 500, a 40 header and a 30
            // footer give a body at Y 40 with height 430. Nothing clamps this height when the
            // header and footer together exceed the bounds.
            GetBody().SetBounds(new Rectangle(bounds.X, bounds.Y + GetHeader().GetHeight(), bounds.Width, bounds.Height - (GetHeader().GetHeight() + GetFooter().GetHeight())));
        }

        public ReportLayout(TextHeader header, ReportSection body, CaptionRenderer footer)
        {
            this.header = header;
            this.body = body;
            this.footer = footer;
        }

        public void Arrange(Graphics graphics)
        {
            GetHeader().UpdateHeight(graphics);
            GetBody().Measure(graphics);
            GetFooter().UpdateHeight(graphics);
        }

        public void Paint(Graphics graphics)
        {
            GetHeader().Paint(graphics);
            GetBody().Paint(graphics);
            GetFooter().Render(graphics);
        }
    }
}
