/*
 * Sets up a loading window and, once it is initialized, sets its width and height from
 * SizeCalculator.SetSizeByScreen called with 85, 85 and 1920.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Rostrum.Util;

namespace Rostrum.Controls
{
    /// <summary>
    /// LoadingWin.xaml 的交互逻辑
    /// </summary>
    public partial class LoadingWin : Window
    {
        public LoadingWin()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            Size size = SizeCalculator.SetSizeByScreen(85, 85, 1920);
            this.Width = size.Width;
            this.Height = size.Height;
        }
    }
}
