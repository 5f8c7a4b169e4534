/*
 * Window that presents ad data through an AdViewModel built from the window and that list, closes
 * on its close button, and fades the image in whenever BeginAnimation is called.
 */
using GalaSoft.MvvmLight.Messaging;
using Student.Entity;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Student
{
    /// <summary>
    /// AdView.xaml 的交互逻辑
    /// </summary>
    public partial class AdView : Window
    {
        public AdView(List<AdData> adData)
        {
            InitializeComponent();
            DataContext = new AdViewModel(this, adData);
        }

        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void BeginAnimation()
        {

            DoubleAnimation doubleAnimation = new DoubleAnimation();
            // Setting From restarts the fade from full transparency on every call, reaching full
            // opacity after 500 ms.
            doubleAnimation.From = 0;
            doubleAnimation.To = 1;
            doubleAnimation.Duration = TimeSpan.FromMilliseconds(500);
            imgBox.BeginAnimation(Image.OpacityProperty, doubleAnimation);
        }
    }
}
