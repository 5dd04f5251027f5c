/*
 * Wraps a relay command so each execution first reports a usage event for an action group and
 * name, then runs the base command, and on failure also tracks the exception before rethrowing it.
 * The action name is supplied as a function and evaluated at report time, so it can reflect state
 * at that moment; the string overloads wrap a fixed name in a lambda. Extra properties come from a
 * collector that defaults to an empty dictionary and is replaced only by the last constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using Foundation.Contracts.TelemetryV3;
using Foundation.Telemetry;

namespace Foundation.MvvmUtils
{
    public class SimpleTelemetryRelayCommand : RelayCommand
    {
        /// <summary>
        /// Logger
        /// </summary>
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Func<string> ActionNameFunc { get; }
        private string ActionGroup { get; }

        private readonly ITelemetryV3Factory _telemetryV3Factory;

        private readonly Func<Dictionary<string, string>> _collectAdditionalData = () => new Dictionary<string, string>();

        public SimpleTelemetryRelayCommand(Action<object> executeCommand, ITelemetryV3Factory telemetryV3Factory,
            string actionGroup, Func<string> actionName) : base(executeCommand)
        {
            ActionNameFunc = actionName;
            ActionGroup = actionGroup;
            _telemetryV3Factory = telemetryV3Factory;
        }

        public SimpleTelemetryRelayCommand(Action<object> executeCommand, Predicate<object> canExecute,
            ITelemetryV3Factory telemetryV3Factory, string actionGroup, Func<string> actionName) : base(executeCommand,
            canExecute)
        {
            ActionNameFunc = actionName;
            ActionGroup = actionGroup;
            _telemetryV3Factory = telemetryV3Factory;
        }

        public SimpleTelemetryRelayCommand(Action<object> executeCommand, Predicate<object> canExecute,
            ITelemetryV3Factory telemetryV3Factory, string actionGroup, string actionName) : this(executeCommand,
            canExecute, telemetryV3Factory, actionGroup, () => actionName)
        {
        }

        /// <summary>
        /// Chains to the first constructor for name, group and factory, then overwrites the default
        /// collector; this overload takes no canExecute predicate.
        /// </summary>
        public SimpleTelemetryRelayCommand(Action<object> executeCommand, ITelemetryV3Factory telemetryV3Factory,
            string actionGroup, string actionName, Func<Dictionary<string, string>> collectAdditionalData) : this(
            executeCommand, telemetryV3Factory, actionGroup, () => actionName)
        {
            _collectAdditionalData = collectAdditionalData;
        }

        public override void Execute(object parameter)
        {
            // Usage is reported before the base runs and regardless of its outcome, so an
            // execution that throws is both counted as a usage and tracked as an exception; a new
            // report service is created per call.
            new TelemetryReportService().ReportCall(this._telemetryV3Factory, ActionGroup, ActionNameFunc,
                _collectAdditionalData);

            try
            {
                base.Execute(parameter);
            }
            catch (Exception ex)
            {
                // Track exception and rethrow to preserve original behavior
                ReportException(ex);
                // A bare throw keeps the original stack trace for callers.
                throw;
            }
        }

        private void ReportException(Exception ex)
        {
            // ActionNameFunc is evaluated again here; if it, the factory or the tracking call
            // throws, the failure is only logged, so the original exception still leaves Execute.
            try
            {
                var telemetry = _telemetryV3Factory.Create();
                var properties = new Dictionary<string, string>
                {
                    { "ActionName", ActionNameFunc() },
                    { "ActionGroup", ActionGroup }
                };
                telemetry.TrackException(ex, properties, false);
            }
            catch (Exception telemetryEx)
            {
                // Never let telemetry failures break the app, but log them
                Logger.Error(telemetryEx);
            }
        }
    }
}
