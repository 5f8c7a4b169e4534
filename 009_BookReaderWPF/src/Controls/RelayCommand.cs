/*
 * Wraps a parameterless action as a WPF command. Execute ignores its parameter and runs the
 * action, and CanExecute reports true every time.
 */
using System;
using System.Windows.Input;

namespace BookReader.WPF.Controls
{
    public class RelayCommand : ICommand
    {
        public event EventHandler CanExecuteChanged = (sender, e) => { };

        private Action mAction;
        public RelayCommand(Action action)
        {
            this.mAction = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            this.mAction();
        }
    }
}
