using System.Windows.Controls;

namespace DigiBook.Controls
{
    /// <summary>
    /// Busy panel with a message (loading_text).
    /// </summary>
    public partial class Loading : UserControl
    {
        public Loading()
        {
            InitializeComponent();
        }
    }
}
