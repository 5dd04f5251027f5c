/*
 * Relay command that runs its action at most once per throttle window, dropping calls inside the
 * window instead of queuing them.
 */
using System;

namespace Foundation.MvvmUtils
{
    public class ThrottleRelayCommand : RelayCommand
    {
        private readonly TimeSpan _throttleTime;
        private DateTime _lastExecutionTime;

        public ThrottleRelayCommand(Action<object> executeCommand, TimeSpan throttleTime) : base(executeCommand)
        {
            _throttleTime = throttleTime;
            _lastExecutionTime = DateTime.MinValue;
        }

        public override void Execute(object parameter)
        {
            // With a 1 s window, calls at 0, 0.4 and 1.2 s run the first and third; the time is
            // stored before executing, so a throwing action still opens a window.
            if (DateTime.Now - _lastExecutionTime >= _throttleTime)
            {
                _lastExecutionTime = DateTime.Now;
                base.Execute(parameter);
            }
        }
    }
}
