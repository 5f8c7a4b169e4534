/*
 * Code-behind that only builds the control's XAML layout through InitializeComponent. It has no
 * logic, state or handlers of its own.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// ucNewStudentIDcard.xaml 的交互逻辑
    /// </summary>
    public partial class ucNewStudentIDcard : UserControl
    {
        public ucNewStudentIDcard()
        {
            InitializeComponent();
        }
    }
}
