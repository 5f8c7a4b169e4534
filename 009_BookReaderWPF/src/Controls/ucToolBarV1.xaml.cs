/*
 * Floating toolbar positioned on a Canvas and backed by a static view model shared with its popup
 * controls. The constructor replaces that VM, hides two buttons for certain users and picks a
 * height. The Loaded handler mirrors the Canvas position into the VM. Drag handlers move the
 * toolbar only when the new position stays inside fixed bounds. The expand toggle's state also
 * changes the vertical bound.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucToolBarV1.xaml 的交互逻辑
    /// </summary>
    public partial class ucToolBarV1 : UserControl
    {
        /// <summary>
        /// Reassigned in every constructor, so other controls reading VM get whichever toolbar was
        /// built last.
        /// </summary>
        public static ucToolBarV1VM VM = new ucToolBarV1VM();

        public ucToolBarV1()
        {
            InitializeComponent();

            VM = new ucToolBarV1VM();
            this.DataContext = VM;

            // The role is lower-cased before comparing; a null role gives null, and only the
            // user-name test can then match.
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "student" || Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test" || Rostrum.BusinessContext.BusinessContext.CurrentUser.UserName == "游客")
            {
                resourceCenter.Visibility = Visibility.Collapsed;
                Insert.Visibility = Visibility.Collapsed;
                // Two buttons are collapsed in this branch, and the toolbar height is 491 instead
                // of 633.
                VM.HeighDouble = 491;
                VM.WidthDouble = 76;
            }
            else
            {
                VM.HeighDouble = 633;
                VM.WidthDouble = 76;
            }
               

            VM.uControlToolBarV1 = this;

            this.Loaded += new RoutedEventHandler(UcToolBarV1_Loaded);
        }

        void UcToolBarV1_Loaded(object sender, RoutedEventArgs e)
        {
            VM.left = Canvas.GetLeft(this);
            VM.top = Canvas.GetTop(this);
            Canvas.SetLeft(this, VM.left);
            Canvas.SetTop(this, VM.top);
        }

        private void DragDelta(object sender, DragDeltaEventArgs e)
        {
            //是否超出屏幕宽度
            if (Canvas.GetLeft(this) + e.HorizontalChange + VM.WidthDouble * 2 > SystemParameters.PrimaryScreenWidth) { return; }

            if (Canvas.GetLeft(this) + e.HorizontalChange - VM.WidthDouble < 0) return;

            // Collapsed, the top may go to -20; expanded, it may go to 40−HeighDouble, for example
            // -593 at height 633.
            if (!VM.IsExpand)
            {
                if (Canvas.GetTop(this) + e.VerticalChange + 20 < 0) { return; }
            }
            else
            {
                if (Canvas.GetTop(this) + e.VerticalChange + VM.HeighDouble - 40 < 0) { return; }
            }

            VM.left = Canvas.GetLeft(this) + e.HorizontalChange;
            VM.top = Canvas.GetTop(this) + e.VerticalChange;

            Canvas.SetLeft(this, VM.left);
            Canvas.SetTop(this, VM.top);
        }

        private void DragStarted(object sender, DragStartedEventArgs e)
        {
            VM.IsMove = true;
        }


        private void DragCompleted(object sender, DragCompletedEventArgs e)
        {
            VM.IsMove = false;
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            if (btns.Visibility == Visibility.Visible)
            {
                btns.Visibility = Visibility.Collapsed;
                // IsExpand stays in step with btns because DragDelta reads it to choose the
                // vertical bound.
                VM.IsExpand = false;
                (sender as ToggleButton).ToolTip = "展开";
            }
            else
            {
                btns.Visibility = Visibility.Visible;
                VM.IsExpand = true;
                (sender as ToggleButton).ToolTip = "折叠";
            }
        }

    }
}
