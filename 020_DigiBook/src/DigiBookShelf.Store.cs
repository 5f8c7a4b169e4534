using System.Collections.ObjectModel;
using DigiBook.Entity;

namespace DigiBook
{
    public partial class DigiBookShelf
    {
        /// <summary>
        /// Items of the book store list (bookStore.ItemsSource).
        /// </summary>
        public ObservableCollection<BookStoreItem> BookStoreCollection { get; } = new ObservableCollection<BookStoreItem>();

        /// <summary>
        /// The shelf's MELNETOR download thread; a new download is started only while it is not
        /// running.
        /// </summary>
        private System.Threading.Thread shelfMELNETORBookTheard = new System.Threading.Thread(() => { });

        /// <summary>
        /// Pages needed for count items, perPage a page.
        /// </summary>
        private int GetTotalPageCount(int count, int perPage)
        {
            return count / perPage + (count % perPage > 0 ? 1 : 0);
        }
    }
}
