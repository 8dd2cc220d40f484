using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Jalbeno.Core.Wpf.Commands
{
    /// <summary>
    /// Simple class implementing ICommand interface for WPF commands.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields

        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        #endregion Fields

        /// <summary>
        ///  Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <remarks>
        /// CanExecute() will always return true. If your command does
        ///    not make sense in a certain command, use the
        ///    RelayCommand(Action, CanExecute) constructor instead.
        /// </remarks>
        /// <param name="execute">The command to execute.</param>
        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">The command to execute.</param>
        /// <param name="canExecute">
        ///   The method that determines whether a given command
        ///   is valid to execute for a given command parameter.
        /// </param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Execute calls the delegate without a null check, so a missing action is rejected
            // here instead of at first use.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            // A null predicate is allowed and makes CanExecute always return true.
            _canExecute = canExecute;
        }

        #region ICommand Members

        /// <summary>
        /// Determines whether a command is valid to execute,
        ///    given a specific command parameter.
        /// </summary>
        /// <param name="parameter">
        /// The command parameter to be passed.
        /// </param>
        /// <returns>True if 
        /// the command can be executed</returns>
        /// <remarks>
        /// Defers CanExecute command to delegate
        /// CanExecute specified in constructor.
        /// </remarks>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // Defer to the function specified in the constructor.
            return _canExecute == null || _canExecute(parameter);
        }

        /// <summary>
        /// Event to track whether a command's ability to execute has changed
        /// </summary>
        /// <remarks>We are wrapping CommandManager.RequerySuggested event
        /// to avoid memory leaks and performance problems.</remarks>
        public event EventHandler CanExecuteChanged
        {
            // Nothing here raises the event. WPF re-queries CanExecute whenever CommandManager
            // suggests it, such as after input or focus changes. CommandManager holds these
            // handlers only weakly, so a subscriber must keep its own reference to its handler.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Executes the actual command handler.
        /// </summary>
        /// <param name="parameter">
        /// The parameter to pass to the command handler
        /// </param>
        public void Execute(object parameter)
        {
            // CanExecute is not consulted here, so a direct caller runs the action even when the
            // predicate would return false.
            _execute(parameter);
        }

        #endregion ICommand Members
    }
}
