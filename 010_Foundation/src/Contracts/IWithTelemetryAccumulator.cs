/*
 * Exposes an operation's telemetry accumulator, whether to report it after execution, and a
 * post-action name.
 */
namespace Foundation.Contracts
{
    public interface IWithTelemetryAccumulator
    {
        ITelemetryAccumulator InternalTelemetryAccumulator { get; }
        bool ReportTelemetryAccumulatorAfterExecute { get; }
        string PostActionName { get; }        
    }
}
