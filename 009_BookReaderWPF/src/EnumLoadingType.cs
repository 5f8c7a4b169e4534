/*
 * Loading animation styles; only a double-arc style is defined.
 */
namespace BookReader.WPF
{
    public enum EnumLoadingType
    {
        DoubleArc = 0,
    }
}
