/*
 * Derives new Font objects from an existing one. ToRegular keeps family and size but clears the
 * style. WithSize keeps family and style and sets a new size. Callers own the returned fonts and
 * should dispose them.
 */
using System;
using System.Drawing;
using Bindings;

namespace Fonts
{
    public static class FontExtensions
    {
        public static Font ToRegular(this Font e)
        {
            return new Font(e, FontStyle.Regular);
        }

        public static Font WithSize(this Font e, float p)
        {
            if (e == null)
            {
                throw new ArgumentNullException(Messages2.fky());
            }

            return new Font(e.FontFamily, p, e.Style);
        }
    }
}
