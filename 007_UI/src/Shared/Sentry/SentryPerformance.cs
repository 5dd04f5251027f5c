using System;
using System.Collections.Generic;
using System.Diagnostics;
using Sentry;

namespace Shared.Sentry
{
    /// <summary>
    /// Spans, breadcrumbs and memory samples around the setup's phases. Spans are children of the
    /// transaction that BeginTransaction binds to the scope; without one (or with the SDK off)
    /// StartPhaseSpan gives null and the other calls accept it.
    /// </summary>
    public static class SentryPerformance
    {
        public static void AddBreadcrumbBeforeExceptionCapture(Exception exception, bool isBackgroundOperation)
        {
            SentrySdk.AddBreadcrumb(
                exception?.Message ?? "exception",
                isBackgroundOperation ? "exception.background" : "exception.ui",
                "error",
                new Dictionary<string, string>
                {
                    { "type", exception?.GetType().FullName ?? string.Empty },
                    { "managed_memory_mb", (GC.GetTotalMemory(false) / (1024 * 1024)).ToString() },
                },
                BreadcrumbLevel.Error);
        }

        public static void RunInSpan(string operation, string description, Action action)
        {
            var span = StartPhaseSpan(operation, description);
            try
            {
                action();
                FinishPhaseSpan(span);
            }
            catch
            {
                FinishPhaseSpan(span, SpanStatus.InternalError);
                throw;
            }
        }

        public static ISpan StartPhaseSpan(string operation, string description)
        {
            return SentrySdk.GetSpan()?.StartChild(operation, description);
        }

        public static void FinishPhaseSpan(ISpan span, SpanStatus status = SpanStatus.Ok)
        {
            if (span != null && !span.IsFinished)
            {
                span.Finish(status);
            }
        }

        public static void RecordMemorySample(string label)
        {
            using (var process = Process.GetCurrentProcess())
            {
                SentrySdk.AddBreadcrumb(
                    "memory " + label,
                    "memory",
                    null,
                    new Dictionary<string, string>
                    {
                        { "working_set_mb", (process.WorkingSet64 / (1024 * 1024)).ToString() },
                        { "managed_memory_mb", (GC.GetTotalMemory(false) / (1024 * 1024)).ToString() },
                    });
            }
        }

        /// <summary>Starts a transaction, binds it to the scope and finishes it when disposed.</summary>
        public static IDisposable BeginTransaction(string name, string operation)
        {
            var transaction = SentrySdk.StartTransaction(name, operation);
            SentrySdk.ConfigureScope(scope => scope.Transaction = transaction);
            return new TransactionScope(transaction);
        }

        private sealed class TransactionScope : IDisposable
        {
            private ITransactionTracer _transaction;

            public TransactionScope(ITransactionTracer transaction) { _transaction = transaction; }

            public void Dispose()
            {
                _transaction?.Finish();
                _transaction = null;
            }
        }
    }
}
