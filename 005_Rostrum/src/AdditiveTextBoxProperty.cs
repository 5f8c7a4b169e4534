/*
 * Defines four attached properties whose change callbacks choose which one of three visibility
 * flags on a LoginViewModel is turned on. Each property is registered with a default of true and
 * the AffectsMeasure option. Its callback casts the sender to one fixed control type
 * (UcListComboBox, PasswordBox or TextBox) and reads that control's DataContext as a
 * LoginViewModel. When the new value is true, the callback sets exactly one of LoginBorderVisible,
 * PasswordBorderVisible and VerifyCodeVisible and clears the other two. A false value leaves the
 * flags alone, so the most recent true assignment decides which one is shown.
 */
using DigiBook_V3.ViewModels;
using Rostrum.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Rostrum
{
    public class AdditiveTextBoxProperty
    {
        public static bool GetFocused(DependencyObject dp)
        {
            // The value is cast to bool even though the property is registered as object, so a
            // non-bool value stored through SetValue would fail here.
            return (bool)dp.GetValue(FocusedProperty);
        }

        public static void SetFocused(DependencyObject dp, bool value)
        {
            dp.SetValue(FocusedProperty, value);
        }

        // Using a DependencyProperty as the backing store for Focused.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FocusedProperty =
            DependencyProperty.RegisterAttached("Focused", typeof(object), typeof(AdditiveTextBoxProperty),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure, OnFocusedPropertyChanged));


        /// <summary>
        /// Expects a UcListComboBox, because DataContext is read from the cast result without a
        /// null check. Because the default is already true, setting true on an element still at its
        /// default does not change the effective value, so WPF raises no change and this method
        /// does not run. The value has to go to false first.
        /// </summary>
        private static void OnFocusedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            UcListComboBox u = sender as UcListComboBox;
            LoginViewModel login = u.DataContext as LoginViewModel;
            // Only a true value acts. A DataContext that is not a LoginViewModel is ignored.
            if (login != null && (bool)e.NewValue)
            {
                login.LoginBorderVisible = true;
                login.PasswordBorderVisible = false;
                login.VerifyCodeVisible = false;
            }
        }

        public static bool GetPWDFocused(DependencyObject dp)
        {
            return (bool)dp.GetValue(PWDFocusedProperty);
        }

        public static void SetPWDFocused(DependencyObject dp, bool value)
        {
            dp.SetValue(PWDFocusedProperty, value);
        }
        public static readonly DependencyProperty PWDFocusedProperty =
         DependencyProperty.RegisterAttached("PWDFocused", typeof(object), typeof(AdditiveTextBoxProperty),
             new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure, OnPWDFocusedPropertyChanged));


        /// <summary>
        /// Same pattern for a PasswordBox host: a true value makes PasswordBorderVisible the only
        /// flag of the three that is set.
        /// </summary>
        private static void OnPWDFocusedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PasswordBox p = sender as PasswordBox;
            LoginViewModel login = p.DataContext as LoginViewModel;
            if (login != null && (bool)e.NewValue)
            {
                login.LoginBorderVisible = false;
                login.PasswordBorderVisible = true;
                login.VerifyCodeVisible = false;
            }
        }

        public static bool GettxtPWDFocused(DependencyObject dp)
        {
            return (bool)dp.GetValue(txtPWDFocusedProperty);
        }

        public static void SettxtPWDFocused(DependencyObject dp, bool value)
        {
            dp.SetValue(txtPWDFocusedProperty, value);
        }
        public static readonly DependencyProperty txtPWDFocusedProperty =
         DependencyProperty.RegisterAttached("txtPWDFocused", typeof(object), typeof(AdditiveTextBoxProperty),
             new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure, OntxtPWDFocusedPropertyChanged));


        /// <summary>
        /// Sets the same password flag as the PasswordBox callback, so a TextBox carrying
        /// txtPWDFocused and a PasswordBox carrying PWDFocused drive one shared state.
        /// </summary>
        private static void OntxtPWDFocusedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox p = sender as TextBox;
            LoginViewModel login = p.DataContext as LoginViewModel;
            if (login != null && (bool)e.NewValue)
            {
                login.LoginBorderVisible = false;
                login.PasswordBorderVisible = true;
                login.VerifyCodeVisible = false;
            }
        }

        //VerifyCode

        public static bool GetVerifyCodeFocused(DependencyObject dp)
        {
            return (bool)dp.GetValue(VerifyCodeFocusedProperty);
        }

        public static void SetVerifyCodeFocused(DependencyObject dp, bool value)
        {
            dp.SetValue(VerifyCodeFocusedProperty, value);
        }
        public static readonly DependencyProperty VerifyCodeFocusedProperty =
         DependencyProperty.RegisterAttached("VerifyCodeFocused", typeof(object), typeof(AdditiveTextBoxProperty),
             new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure, OnVerifyCodeFocusedPropertyChanged));
        /// <summary>
        /// For a TextBox host, a true value turns on VerifyCodeVisible and clears both border
        /// flags.
        /// </summary>
        private static void OnVerifyCodeFocusedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox p = sender as TextBox;
            LoginViewModel login = p.DataContext as LoginViewModel;
            if (login != null && (bool)e.NewValue)
            {
                login.LoginBorderVisible = false;
                login.PasswordBorderVisible = false;
                login.VerifyCodeVisible = true;
            }
        }
        //VerifyCode
    }
}
