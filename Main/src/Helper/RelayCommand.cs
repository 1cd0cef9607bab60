using System;
using System.Windows;
using System.Windows.Input;

namespace Main.Helper
{
    /// <summary>
    /// Command of the view models. Execute runs the action on the UI thread, queued behind what
    /// the dispatcher is doing; ExecuteInCallingThread runs it at once on the caller's thread.
    /// With catch_exceptions (the default) an exception thrown by the action goes to
    /// WLExceptionHandler instead of up the stack.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;
        private readonly bool _catchExceptions;

        public RelayCommand(Action<object> execute, bool catch_exceptions = true)
            : this(execute, null, catch_exceptions)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute, bool catch_exceptions = true)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
            _catchExceptions = catch_exceptions;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (Application.Current == null)
            {
                ExecuteInCallingThread(parameter);
                return;
            }
            Application.Current.Dispatcher.BeginInvoke((Action)(() => ExecuteInCallingThread(parameter)));
        }

        public void ExecuteInCallingThread(object parameter = null)
        {
            ExecuteInCallingThread(parameter, _catchExceptions);
        }

        /// <summary>
        /// As ExecuteInCallingThread, with catch_exceptions chosen by the caller for this run.
        /// </summary>
        public void ExecuteInCallingThread(object parameter, bool catch_exceptions)
        {
            if (!catch_exceptions)
            {
                _execute(parameter);
                return;
            }
            try
            {
                _execute(parameter);
            }
            catch (Exception ex)
            {
                WLExceptionHandler.HandleException(ex);
            }
        }
    }
}
