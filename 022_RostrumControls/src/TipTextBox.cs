/*
 * Paints the hint as a VisualBrush background built from a grey TextBlock whenever the text is
 * empty, and swaps it for plain white once there is text. The check reruns on every text change
 * and whenever TipText changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Rostrum.Controls
{
    /// <summary>
    /// TextBox showing TipText in grey while it is empty.
    /// </summary>
    public class TipTextBox : TextBox
    {
        /// <summary>
        /// The callback redraws on a new TipText even while text is present; in that case it only
        /// sets white again.
        /// </summary>
        public static readonly DependencyProperty TipTextProperty =
            DependencyProperty.Register("TipText", typeof(string), typeof(TipTextBox),
                new PropertyMetadata("", (d, e) => ((TipTextBox)d).ShowTip()));

        public string TipText
        {
            get { return (string)GetValue(TipTextProperty); }
            set { SetValue(TipTextProperty, value); }
        }

        public TipTextBox()
        {
            TextChanged += (s, e) => ShowTip();
        }

        private void ShowTip()
        {
            if (string.IsNullOrEmpty(Text))
            {
                var tip = new TextBlock { Text = TipText, Foreground = Brushes.Gray, Margin = new Thickness(4, 2, 0, 0) };
                // Stretch None at the top-left keeps the hint unscaled where typed text would
                // start. Setting Background locally overrides any background a style gives.
                Background = new VisualBrush(tip) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Top };
            }
            else
            {
                Background = Brushes.White;
            }
        }
    }
}
