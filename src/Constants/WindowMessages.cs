/*
 * Sends window messages through User32 SendMessage to a control handle: SetRedraw toggles
 * redrawing with message 11, and ScrollLines sends one scroll message per line, chosen by
 * GetScrollMessage, and then a closing 0x115 message with wParam 8.
 */
namespace Constants
{
    using System.Runtime.InteropServices;
    public static class WindowMessages
    {
        /// <summary>
        /// Passing true for suspend sends wParam 0 and false sends 1, so call with true to stop
        /// redrawing and with false to resume it.
        /// </summary>
        public static void SetRedraw(HandleRef handle, bool suspend) => User32.SendMessage(handle, 11, suspend ? (System.IntPtr)0 : (System.IntPtr)1, System.IntPtr.Zero);


        public static void ScrollLines(HandleRef handle, bool vertical, int lines) {
            int count = System.Math.Abs(lines);

            var direction = GetScrollMessage(vertical, lines);

            var message = direction.Item1;
            var wParam = direction.Item2;

            // For lines = -3 with vertical true, this sends 0x115 with wParam 1 three times; lines
            // = 0 sends nothing here, only the closing message.
            for (int i = 0; i < count; i++)
            {
                User32.SendMessage(handle, message, wParam, (System.IntPtr)0);
            }

            // End scroll
            User32.SendMessage(handle, 0x115, (System.IntPtr)8, System.IntPtr.Zero);
        }

        private static (int Message, nint WParam) GetScrollMessage(bool vertical, int lines) {
            if (vertical)
            {
                int code = lines < 0 ? 1 : 0;
                return (0x115, (System.IntPtr)code);
            }
            else
            {
                int code = lines < 0 ? 1 : 0;
                return (0x114, (System.IntPtr)code);
            }
        }


        static class User32
        {
            [DllImport("User32.dll", EntryPoint = "SendMessage")]
            public static extern System.IntPtr SendMessage(HandleRef p0, int p1, System.IntPtr p2, System.IntPtr p3);
        }
    }
}
