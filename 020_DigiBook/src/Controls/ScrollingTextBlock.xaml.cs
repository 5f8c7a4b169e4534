/*
 * A user control that, once loaded, scrolls an inner text element back and forth horizontally when
 * the text is wider than the control. StartAnimation measures the overflow and animates the text's
 * left margin between 0 and minus that overflow. On each Completed event it flips isScrollingLeft
 * and restarts the same animation object in the other direction, so the motion repeats
 * indefinitely. The three dependency properties are registered without defaults or change
 * callbacks, so setting them does not re-run the measurement.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace DigiBook.Controls
{
    public partial class ScrollingTextBlock : UserControl
    {
        public static readonly DependencyProperty ScrollingTextProperty =
            DependencyProperty.Register("ScrollingText", typeof(string), typeof(ScrollingTextBlock));

        public static readonly DependencyProperty ScrollingTextFontSizeProperty =
            DependencyProperty.Register("ScrollingTextFontSize", typeof(double), typeof(ScrollingTextBlock));

        public static readonly DependencyProperty ScrollingTextAlignmentProperty =
            DependencyProperty.Register("ScrollingTextAlignment", typeof(TextAlignment), typeof(ScrollingTextBlock));

        /// <summary>
        /// 滚动的文字内容
        /// </summary>
        public string ScrollingText
        {
            get { return (string)GetValue(ScrollingTextProperty); }
            set { SetValue(ScrollingTextProperty, value); }
        }

        /// <summary>
        /// 滚动文字字体大小
        /// </summary>
        public double ScrollingTextFontSize
        {
            get { return (double)GetValue(ScrollingTextFontSizeProperty); }
            set { SetValue(ScrollingTextFontSizeProperty, value); }
        }

        /// <summary>
        /// 滚动文字水平对齐方式
        /// </summary>
        public TextAlignment ScrollingTextAlignment
        {
            get { return (TextAlignment)GetValue(ScrollingTextAlignmentProperty); }
            set { SetValue(ScrollingTextAlignmentProperty, value); }
        }

        /// <summary>
        /// Toggled before each restart. When it is true, the next leg moves the margin from
        /// -overflow back to 0. When it is false, the next leg moves it from 0 to -overflow. It
        /// starts false because the first leg already goes from 0 to -overflow.
        /// </summary>
        private bool isScrollingLeft = false; 

        public ScrollingTextBlock()
        {
            this.InitializeComponent();

            // Measurement waits for Loaded because ActualWidth of both elements is 0 before
            // layout. Text changed later, or a resize, is not measured again.
            this.Loaded += (sender, e) =>
            {
                StartAnimation();
            };
        }

        private void StartAnimation()
        {
            double actualWidth = this.txtScrollingText.ActualWidth;
            // This is the overflow in device-independent pixels. For example, text 300 wide in a
            // control 200 wide gives 100. Zero or a negative value means the text fits, and
            // nothing animates.
            double scrollableWidth = actualWidth - this.ActualWidth;
            if (scrollableWidth > 0)
            {
                // Each leg takes 80 ms per pixel of overflow, so 100 px takes 8 seconds each way
                // and the speed stays the same for any text length.
                TimeSpan interval = TimeSpan.FromMilliseconds(scrollableWidth * 80);

                // 初始化-最开始从右边开始
                ThicknessAnimation animation = new ThicknessAnimation()
                {
                    From = new Thickness(0, 0, 0, 0),
                    To = new Thickness(-scrollableWidth, 0, 0, 0),
                    Duration = interval
                };

                // 动画执行结束后，转向
                animation.Completed += (sender, e) =>
                {
                    // 左右往返
                    this.isScrollingLeft = !this.isScrollingLeft;
                    // 向左
                    if (isScrollingLeft)
                    {
                        animation.From = new Thickness(-scrollableWidth, 0, 0, 0);
                        animation.To = new Thickness(0, 0, 0, 0);
                    }
                    // 向右
                    else
                    {
                        animation.From = new Thickness(0, 0, 0, 0);
                        animation.To = new Thickness(-scrollableWidth, 0, 0, 0);
                    }
                    animation.Duration = interval;

                    // Starting the modified animation again replaces the previous one on Margin.
                    // The Completed handler stays attached to the same object, so the cycle keeps
                    // repeating.
                    this.txtScrollingText.BeginAnimation(FrameworkElement.MarginProperty, animation);
                };

                // 执行动画
                this.txtScrollingText.BeginAnimation(FrameworkElement.MarginProperty, animation);
            }
        }
    }
}
