using System;

namespace UI.Helper
{
    /// <summary>
    /// The wizard's command: Foundation's RelayCommand, which runs the given action with the
    /// command parameter.
    /// </summary>
    public class RelayCommand : Foundation.MvvmUtils.RelayCommand
    {
        public RelayCommand(Action<object> execute)
            : base(execute)
        {
        }
    }
}
