/*
 * Times actions with a stopwatch, keeping a running total and the latest duration per action name,
 * both in whole milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Foundation.Instrumentation
{
    public class DurationInstrumentation
    {
        private readonly Dictionary<string, long> operationsDurations = new Dictionary<string, long>();

        private long totalTime;

        public long TotalTime
        {
            get { return totalTime; }
        }

        public IReadOnlyDictionary<string, long> OperationsDurations
        {
            get { return operationsDurations; }
        }

        public void Start()
        {
        }

        public void E(Action action, string actionName)
        {
            var sw = new Stopwatch();
            sw.Start();

            // If the action throws, nothing is recorded for it.
            action.Invoke();

            sw.Stop();

            totalTime += sw.ElapsedMilliseconds;

            // A repeated name overwrites: "A" taking 10 ms and then 30 ms leaves TotalTime at 40
            // but a stored 30.
            operationsDurations[actionName] = sw.ElapsedMilliseconds;
        }

        public void Stop()
        {
        }
    }
}
