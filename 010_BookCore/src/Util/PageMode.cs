/*
 * Selects single-page or double-page layout. SinglePage is the default value, 0.
 */
namespace BookCore.Util
{
    public enum PageMode
    {
        SinglePage,
        DoublePage
    }
}
