using System;
using System.Windows.Input;

namespace Student
{
    /// <summary>
    /// A command that hands its CommandParameter to the action; always executable.
    /// </summary>
    public class RelayParameterizedCommand : ICommand
    {
        Action<object> mAction;

        public event EventHandler CanExecuteChanged = delegate { };

        public RelayParameterizedCommand(Action<object> action)
        {
            mAction = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            mAction(parameter);
        }
    }
}
