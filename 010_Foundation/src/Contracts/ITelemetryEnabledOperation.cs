/*
 * An operation with a telemetry action name and group, runnable with or without a parameter.
 */
namespace Foundation.Contracts
{
    public interface ITelemetryEnabledOperation
    {
        string ActionName { get; }

        string ActionGroup { get; }

        void Execute();

        void Execute(object param);
    }
}
