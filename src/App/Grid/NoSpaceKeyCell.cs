/*
 * Text box cell on which Space and Backspace never start an edit, while the base decides for all
 * other keys.
 */
using System.Windows.Forms;

namespace App.Grid
{
    internal class NoSpaceKeyCell : TextBoxCell
    {
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            if (e == null)
            {
                return false;
            }
            // KeyCode drops modifiers, so Shift+Space is refused as well.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Back)
            {
                return false;
            }
            return base.KeyEntersEditMode(e);
        }
    }
}
