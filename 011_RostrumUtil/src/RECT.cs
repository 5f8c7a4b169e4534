/*
 * Axis-aligned integer rectangle whose hit test counts points on all four edges as inside.
 */
namespace Rostrum.Util
{
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public bool contain(int x, int y)
        {
            // For example, with Left 0 and Right 10, x 10 is inside.
            return x >= Left && x <= Right && y >= Top && y <= Bottom;
        }
    }
}
