/*
 * Read-only telemetry gathered during an operation: extra string data, elapsed time per named
 * operation, and an optional base-operation elapsed time.
 */
using System;
using System.Collections.Generic;


namespace Foundation.Contracts
{
    public interface ITelemetryAccumulator
    {
        IReadOnlyDictionary<string, string> AdditionalTelemetryData { get; }

        IReadOnlyDictionary<string, TimeSpan> OperationElapsedTimes { get; }

        TimeSpan? GetBaseOperationElapsed { get; }
    }    
}
