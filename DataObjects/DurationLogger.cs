using System;
using System.Diagnostics;

namespace DataObjects
{
    /// <summary>Measures the time of an operation from construction to Dispose and writes it to the trace.</summary>
    public sealed class DurationLogger : IDisposable
    {
        private readonly string _operationName;
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        public DurationLogger(string operationName)
        {
            _operationName = operationName;
        }

        public void Dispose()
        {
            _stopwatch.Stop();
            Trace.WriteLine($"{_operationName} took {_stopwatch.ElapsedMilliseconds} ms");
        }
    }
}
