/*
 * Numeric presets for pen stroke widths and eraser radii, ordered from smallest to largest.
 */
namespace BookReader.WPF.Entity
{
    public class PencilWidth
    {
        public const float Thin = 2;
        public const float Medium = 4;
        public const float Thick = 6;
        public const float Thicker = 8;
    }

    public class EraseRadiuss
    {
        public const int Small = 4;
        public const int Medium = 9;
        public const int Large = 16;
        public const int Larger = 20;
    }
}
