using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// 教材: the SDK's bookshelf (DigiBook.DigiBookShelf); MainViewModel switches its shelf through DigiSDKContext.
    /// </summary>
    public class ucDigiBookShelf : UserControl
    {
        public ucDigiBookShelf()
        {
            Content = new DigiBook.DigiBookShelf();
        }
    }
}
