using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Rostrum.Controls
{
    /// <summary>
    /// Busy overlay: a spinner that turns while the control is visible (port of the reader's Loading
    /// without its cancel button).
    /// </summary>
    public partial class Loading : UserControl
    {
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(80) };
        private double angle;

        public Loading()
        {
            InitializeComponent();
            timer.Tick += (s, e) =>
            {
                angle = (angle + 45) % 360;
                LoadingImage.RenderTransform = new RotateTransform(angle, LoadingImage.ActualWidth / 2, LoadingImage.ActualHeight / 2);
            };
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible) timer.Start();
            else timer.Stop();
        }
    }
}
