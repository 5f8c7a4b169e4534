using System.ComponentModel;
using DigiBook.Bussiness;

namespace DigiBook
{
    /// <summary>
    /// DataContext of DigiBookShelf (DigiBookShelf.VM): the busy overlay and the login state the
    /// shelf checks before it loads.
    /// </summary>
    public class DigiBookShelfViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool isBusy;
        /// <summary>
        /// Shows the busy overlay of the shelf.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBusy)));
            }
        }

        /// <summary>
        /// A user is logged in to the textbook platform (DigiContext.CurrentUser is set at login).
        /// </summary>
        public bool IsMelnetorLogined => DigiContext.CurrentUser != null;
    }
}
