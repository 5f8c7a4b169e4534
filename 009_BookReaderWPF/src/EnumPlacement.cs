/*
 * Twelve placements: the first word names the side, the second the position along that side.
 */
namespace BookReader.WPF
{
    public enum EnumPlacement
    {
        LeftTop = 0,
        LeftCenter = 1,
        LeftBottom = 2,
        RightTop = 3,
        RightCenter = 4,
        RightBottom = 5,
        TopLeft = 6,
        TopCenter = 7,
        TopRight = 8,
        BottomLeft = 9,
        BottomCenter = 10,
        BottomRight = 11,
    }
}
