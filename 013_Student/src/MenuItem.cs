/*
 * Describes one bindable menu entry: its text, a command with its parameter, and logo paths for
 * the normal, hover and checked states.
 */
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;

namespace Student
{
    public class MenuItem:ViewModelBase
    {
        public string MenuName { get; set; }
        public string CmdPar { get; set; }

        public ICommand Cmd { get; set; }

        public bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        /// <summary>
        /// Entries start visible. Only IsChecked and IsShow raise change notifications, so other
        /// properties changed after binding are not announced to the view.
        /// </summary>
        public bool _IsShow = true;

        public string Logo { get; set; }
        public string MouseOverLogo { get; set; }
        public string CheckedLogo { get; set; }

        public bool IsShow
        {
            get { return _IsShow; }
            set
            {
                _IsShow = value;
                RaisePropertyChanged(() => IsShow);
            }
        }
    }
}
