/*
 * Holds Win32 window-message and virtual-key numbers as public static readonly ints. Because they
 * are readonly fields rather than const, their values are read at run time. That also means they
 * cannot serve as switch case labels, so callers must compare them with if tests.
 */
namespace Rostrum.MessageHub
{
    public class Constant
    {
        public static readonly int WM_JSTOCSHARP = 0x4A;

        public static readonly int WM_SETFOCUS = 0x7;
        public static readonly int WM_SYSCOMMAND = 0x112;
        public static readonly int WM_ACTIVATEAPP = 0x1C;
        public static readonly int WM_MOUSEMOVE = 0x0200;
        public static readonly int WM_LBUTTONDOWN = 0x0201;
        public static readonly int WM_RBUTTONDOWN = 0x0204;
        public static readonly int WM_MBUTTONDOWN = 0x0207;


        public static readonly int WM_MOUSEWHEEL = 0x020A;

        public static readonly int WM_KEYDOWN = 0x0100;
        public static readonly int WM_CLOSE = 0x0010;
        public static readonly int WM_DRAWCLIPBOARD = 0x0308;
        public static readonly int VK_ESCAPE = 0x1B;


    }
}
