using System;
using System.Windows.Input;

namespace Foundation.MvvmUtils
{
    /// <summary>
    /// Command that runs the given action with the command parameter; always executable unless a predicate says otherwise.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        // nothing raises it: no caller tells when the predicate's answer changes
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

        public virtual void Execute(object parameter) => _execute(parameter);
    }
}
