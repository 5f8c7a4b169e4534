using System;
using System.Linq;
using System.Windows.Input;

namespace Rostrum.Controls
{
    /// <summary>
    /// <例>
    ///     <Button Content="Save"
    ///             Command="{Binding Path=CommandSave}"
    ///             CommandParameter="ahihidongok" />
    ///
    ///     public ICommand CommandSave
    ///     {
    ///         get
    ///         {
    ///             return (ICommand)new RelayParameterizedCommand(param => HogeMethod(param));
    ///         }
    ///     }
    ///
    /// </例>
    /// </summary>
    public class RelayParameterizedCommand : ICommand
    {
        #region Field

        /// <summary>
        /// Holds the action given to the constructor. Execute passes every parameter to it
        /// unchanged.
        /// </summary>
        Action<Object> mAction;
        #endregion

        #region ICommand Members

        /// <summary>
        /// Starts as an empty delegate so it is never null. Nothing here raises it, since
        /// CanExecute is always true and has no state to re-query.
        /// </summary>
        public event EventHandler CanExecuteChanged = delegate { };

        #endregion

        #region Constructor

        /// <summary>
        /// action must not be null: Execute calls it without a check and would throw
        /// NullReferenceException.
        /// </summary>
        public RelayParameterizedCommand(Action<Object> action)
        {
            mAction = action;
        }

        #endregion

        #region Override Method
        /// <summary>
        /// Called to determine whether the command is available for execution or not.
        /// </summary>
        /// <param name="parameter">Optional command parameter.</param>
        /// <returns>True if the command can be executed, false if not.</returns>
        /// <remarks>
        /// When CanExecute is called from the RelayParameterizedCommand, the method will always return true.
        /// </remarks>
        public bool CanExecute(object parameter)
        {
            return true;
        }
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter">Optional command parameter.</param>
        /// <remarks>
        /// When Execute is called from the RelayParameterizedCommand the delegate (or Action) taken by the constructor will be invoked.
        /// </remarks>
        public void Execute(object parameter)
        {
            // Receives the bound CommandParameter as is, or null when none is bound.
            mAction(parameter);
        }

        #endregion
    }
}
