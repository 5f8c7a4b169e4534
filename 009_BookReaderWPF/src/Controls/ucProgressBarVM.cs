/*
 * Holds a progress bar's visibility and integer value for WPF binding, starting collapsed at 1 and
 * raising PropertyChanged on each set so bound views refresh.
 */
using System.ComponentModel;
using System.Windows;

namespace BookReader.WPF.Controls
{
    public class ucProgressBarVM : INotifyPropertyChanged
    {
        private Visibility _ProgressBarVis = Visibility.Collapsed;

        public Visibility ProgressBarVis
        {
            get => _ProgressBarVis;
            // Notifies even when the new value equals the old one.
            set
            {
                _ProgressBarVis = value;
                OnPropertyChanged("ProgressBarVis");
            }
        }

        private int _ProgressBarValue = 1;

        public int ProgressBarValue
        {
            get => _ProgressBarValue;
            set
            {
                _ProgressBarValue = value;
                OnPropertyChanged(nameof(ProgressBarValue));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };
        public void OnPropertyChanged(string name) => PropertyChanged(this, new PropertyChangedEventArgs(name));
    }
}
