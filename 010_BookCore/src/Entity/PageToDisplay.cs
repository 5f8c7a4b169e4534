/*
 * Value type giving a page index with its two scroll bar positions, all zero by default.
 */
namespace BookCore.Entity
{
    public struct PageToDisplay
    {
        public int scroll_bar_x;
        public int scroll_bar_y;
        public int page_index;
    }
}
