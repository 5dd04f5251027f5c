/*
 * Builds a dictionary with the action name and group, merges in optional extra data, and sends it
 * as one event through a tracker made by the given factory. Only failures in creating the tracker
 * or sending the event are caught and logged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Foundation.Contracts.TelemetryV3;
using log4net;
using Brabetro.Extensions.System;

namespace Foundation.Telemetry
{
    public class TelemetryReportService
    {
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void ReportCall(
            ITelemetryV3Factory telemetryV3Factory,
            string actionGroup,
            Func<string> actionNameFunc,
            Func<Dictionary<string, string>> collectAdditionalData = null)
        {
            // The name and extra-data callbacks run before the try block, so any exception they
            // throw reaches the caller.
            var actionName = actionNameFunc.Invoke();

            var data = new Dictionary<string, string>
            {
                {"ActionName", actionName},
                {"ActionGroup", actionGroup},
            };

            var addiitinalData = collectAdditionalData?.Invoke();

            if (addiitinalData != null)
            {
                data.AddRange(addiitinalData);
            }

            try
            {
                // A null tracker skips the event silently. A null factory throws
                // NullReferenceException, which is caught and logged like any other failure.
                var trackingService = telemetryV3Factory.Create();
                trackingService?.TrackEvent(actionName, data);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
