using System;
using System.Windows.Input;

namespace Student.ViewModels
{
    /// <summary>
    /// A command that runs an action; always executable (the buttons of the update dialog).
    /// </summary>
    public class RelayCommand : ICommand
    {
        private Action mAction;

        public event EventHandler CanExecuteChanged = delegate { };

        public RelayCommand(Action action)
        {
            mAction = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            mAction();
        }
    }
}
