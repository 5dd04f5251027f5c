using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Foundation.Contracts.TelemetryV3;
using Foundation.MvvmUtils;
using Foundation.Telemetry;
using Xunit;

namespace Foundation.Tests
{
    public sealed class RecordingTelemetry : ITelemetryV3, ITelemetryV3Factory
    {
        public readonly List<string> Events = new List<string>();
        public readonly List<IDictionary<string, string>> Properties = new List<IDictionary<string, string>>();
        public bool FailOnCreate;

        public ITelemetryV3 Create() => FailOnCreate ? throw new InvalidOperationException("telemetry down") : this;
        public ITelemetryV3 WithEnvironmentData() => this;
        public void TrackEvent(string eventName, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null)
        {
            Events.Add("event " + eventName);
            Properties.Add(properties);
        }
        public void TrackMetric(string operationName, double value) => Events.Add("metric " + operationName);
        public void TrackException(Exception exception, IDictionary<string, string> properties, bool isTerminating = false)
        {
            Events.Add("exception " + exception.Message);
            Properties.Add(properties);
        }
        public void TrackRequest(string actionName, DateTimeOffset startTime, TimeSpan duration, string responseCode, bool success) => Events.Add("request " + actionName);
        public void TrackTrace(string message, TelemetryV3SeverityLevel severityLevel = TelemetryV3SeverityLevel.Information, Exception ex = null) => Events.Add("trace " + message);
    }

    public class TelemetryTests
    {
        [Fact]
        public void ReportCallSendsActionNameGroupAndExtraData()
        {
            var telemetry = new RecordingTelemetry();

            new TelemetryReportService().ReportCall(telemetry, "Ribbon", () => "NewTimeline",
                () => new Dictionary<string, string> { { "Source", "button" }, { "ActionGroup", "Overridden" } });

            Assert.Equal(new[] { "event NewTimeline" }, telemetry.Events);
            Assert.Equal("NewTimeline", telemetry.Properties[0]["ActionName"]);
            Assert.Equal("Overridden", telemetry.Properties[0]["ActionGroup"]);
            Assert.Equal("button", telemetry.Properties[0]["Source"]);
        }

        [Fact]
        public void AFailingTelemetryFactoryDoesNotBreakTheCaller()
        {
            var telemetry = new RecordingTelemetry { FailOnCreate = true };
            new TelemetryReportService().ReportCall(telemetry, "Ribbon", () => "NewTimeline");
            Assert.Empty(telemetry.Events);
        }

        [Fact]
        public void TelemetryRelayCommandReportsEachRunAndTracksFailures()
        {
            var telemetry = new RecordingTelemetry();
            var runs = new List<object>();
            var state = "first";
            var command = new SimpleTelemetryRelayCommand(p => { runs.Add(p); if ((string)p == "bad") throw new InvalidOperationException("broken"); },
                p => p != null, telemetry, "Wizard", () => state);

            Assert.False(command.CanExecute(null));
            Assert.True(command.CanExecute("ok"));
            command.Execute("ok");
            state = "second";
            var thrown = Assert.Throws<InvalidOperationException>(() => command.Execute("bad"));

            Assert.Equal("broken", thrown.Message);
            Assert.Equal(new object[] { "ok", "bad" }, runs);
            Assert.Equal(new[] { "event first", "event second", "exception broken" }, telemetry.Events);
            Assert.Equal("Wizard", telemetry.Properties[2]["ActionGroup"]);
            Assert.Equal("second", telemetry.Properties[2]["ActionName"]);
        }

        [Fact]
        public void ThrottleRelayCommandDropsCallsInsideTheWindow()
        {
            var runs = 0;
            var command = new ThrottleRelayCommand(_ => runs++, TimeSpan.FromMinutes(1));

            command.Execute(null);
            command.Execute(null);
            Assert.Equal(1, runs);

            var unthrottled = new ThrottleRelayCommand(_ => runs++, TimeSpan.Zero);
            unthrottled.Execute(null);
            unthrottled.Execute(null);
            Assert.Equal(3, runs);
        }

        [Fact]
        public void FingerprintNamesTheOuterAndRootExceptions()
        {
            Exception caught;
            try { Throw(); caught = null; }
            catch (Exception ex) { caught = new InvalidOperationException("wrapped", ex); }

            var key = ExceptionFingerprint.From(caught);
            var parts = key.Split('|');
            Assert.Equal("System.InvalidOperationException", parts[0]);
            Assert.Equal("System.IO.FileNotFoundException", parts[1]);
            Assert.Equal("0x80070002", parts[2]);
            Assert.Contains("Throw", parts[3]);
            Assert.Equal(key, ExceptionFingerprint.From(new InvalidOperationException("other text", caught.InnerException)));

            var aggregate = ExceptionFingerprint.From(new AggregateException(new TimeoutException(), new OutOfMemoryException()));
            Assert.StartsWith("System.AggregateException|System.TimeoutException|", aggregate);
            Assert.Equal(ExceptionFingerprint.NoException, ExceptionFingerprint.From(null));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Throw() => throw new System.IO.FileNotFoundException("missing", "a.txt");

        [Fact]
        public void ThrottleLetsAFewReportsThroughPerWindowAndCountsTheRest()
        {
            var throttle = new RepeatedExceptionThrottle(TimeSpan.FromMinutes(1), maxPerWindow: 2, maxFingerprints: 2);
            var start = new DateTime(2026, 1, 1, 12, 0, 0, DateTimeKind.Utc);

            Assert.True(throttle.ShouldReport("a", start, out var suppressed));
            Assert.True(throttle.ShouldReport("a", start.AddSeconds(1), out suppressed));
            Assert.False(throttle.ShouldReport("a", start.AddSeconds(2), out suppressed));
            Assert.False(throttle.ShouldReport("a", start.AddSeconds(3), out suppressed));
            Assert.True(throttle.ShouldReport("a", start.AddMinutes(2), out suppressed));
            Assert.Equal(2, suppressed);
        }

        [Fact]
        public void ThrottleForgetsTheOldestFingerprintWhenFull()
        {
            var throttle = new RepeatedExceptionThrottle(TimeSpan.FromMinutes(1), 1, 2);
            var start = new DateTime(2026, 1, 1, 12, 0, 0, DateTimeKind.Utc);
            throttle.ShouldReport("a", start, out _);
            throttle.ShouldReport("b", start.AddSeconds(1), out _);
            Assert.False(throttle.ShouldReport("a", start.AddSeconds(2), out _));

            throttle.ShouldReport("c", start.AddSeconds(3), out _);

            Assert.True(throttle.ShouldReport("a", start.AddSeconds(4), out _));
            Assert.Throws<ArgumentOutOfRangeException>(() => new RepeatedExceptionThrottle(TimeSpan.FromMinutes(1), 0, 1));
        }

        [Fact]
        public void ResourceExhaustionIsFoundAnywhereInTheChain()
        {
            Assert.True(ResourceExhaustionClassifier.IsResourceExhaustion(new OutOfMemoryException()));
            Assert.True(ResourceExhaustionClassifier.IsResourceExhaustion(new COMException("no memory", unchecked((int)0x8007000E))));
            Assert.True(ResourceExhaustionClassifier.IsResourceExhaustion(new InvalidOperationException("x", new Win32Exception(8))));
            Assert.True(ResourceExhaustionClassifier.IsResourceExhaustion(new AggregateException(new TimeoutException(), new AggregateException(new OutOfMemoryException()))));
            Assert.False(ResourceExhaustionClassifier.IsResourceExhaustion(new COMException("busy", unchecked((int)0x8001010A))));
            Assert.False(ResourceExhaustionClassifier.IsResourceExhaustion(new Win32Exception(5)));
            Assert.False(ResourceExhaustionClassifier.IsResourceExhaustion(null));
        }
    }
}
