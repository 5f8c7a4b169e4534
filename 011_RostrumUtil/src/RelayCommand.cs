using System;
using System.Windows.Input;

namespace Rostrum.Util
{
    /// <summary>
    /// Command running a function; its result is not used. Always executable.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Func<bool> execute;

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public RelayCommand(Func<bool> execute)
        {
            this.execute = execute;
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => execute();
    }

    /// <summary>
    /// Command running an action, or a function of the command parameter. Always executable.
    /// </summary>
    public class RelayCommandAction : ICommand
    {
        private readonly Action action;
        private readonly Func<object, bool> func;

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public RelayCommandAction(Action action)
        {
            this.action = action;
        }

        public RelayCommandAction(Func<object, bool> func)
        {
            this.func = func;
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            if (action != null) action();
            else func(parameter);
        }
    }
}
