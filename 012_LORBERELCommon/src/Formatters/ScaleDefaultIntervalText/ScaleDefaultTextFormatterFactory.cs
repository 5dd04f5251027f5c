/*
 * Maps each scale interval to one formatter instance and hands that instance out after
 * initializing it with the stored settings. Configure must be called first. It stores the settings
 * and rebuilds the map, choosing the fiscal or the calendar year formatter by whether a fiscal
 * year is in use. Create reuses one instance per interval, so a second Create re-initializes and
 * returns the same object given out earlier.
 */
using System;
using System.Collections.Generic;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    public class ScaleDefaultTextFormatterFactory
    {
        private readonly Dictionary<ScaleInterval, IScaleDefaultTextFormatter> _registeredFormatters = new Dictionary<ScaleInterval, IScaleDefaultTextFormatter>();
        private ScaleDefaultTextFormatterSettings _scaleFormatterSettings;

        public void Configure(ScaleDefaultTextFormatterSettings scaleFormatterSettings)
        {
            _scaleFormatterSettings = scaleFormatterSettings;
            RegisterDefaultFormatters();
        }

        private void RegisterDefaultFormatters()
        {
            // Clearing first lets Configure run more than once; without it, Add would throw on the
            // keys already present.
            _registeredFormatters.Clear();
            // InUse is true whenever the fiscal start month is anything other than January.
            if (_scaleFormatterSettings.FiscalYear.InUse)
            {
                _registeredFormatters.Add(ScaleInterval.Years, new ScaleInFiscalYearYearsDefaultIntervalTextFormatter());
            }
            else
            {
                _registeredFormatters.Add(ScaleInterval.Years, new ScaleInYearsDefaultIntervalTextFormatter());
            }
            _registeredFormatters.Add(ScaleInterval.IsoWeeks, new ScaleInIsoWeeksDefaultIntervalTextFormatter());
            _registeredFormatters.Add(ScaleInterval.Months, new ScaleInMonthsDefaultIntervalTextFormatter());
            _registeredFormatters.Add(ScaleInterval.Quarters, new ScaleInQuartersDefaultIntervalTextFormatter());
            _registeredFormatters.Add(ScaleInterval.Days, new ScaleInDaysDefaultIntervalTextFormatter());
            _registeredFormatters.Add(ScaleInterval.Weeks, new ScaleInWeeksDefaultIntervalTextFormatter());
            _registeredFormatters.Add(ScaleInterval.Hours, new ScaleInHoursDefaultIntervalTextFormatter());
        }

        public IScaleDefaultTextFormatter Create(ScaleInterval scaleInterval)
        {
            // An interval with no entry in the map raises ArgumentException instead of returning
            // null.
            if (_registeredFormatters.ContainsKey(scaleInterval))
            {
                var selectedFormatter = _registeredFormatters[scaleInterval];
                // Settings are re-applied on every Create, so a formatter picks up whatever
                // Configure stored last.
                selectedFormatter.Initialize(_scaleFormatterSettings);
                return selectedFormatter;
            }
            else
            {
                throw new ArgumentException("undefined scaleInterval");
            }
        }
    }
}
