/*
 * Maps each scale interval to one formatter instance and hands it out ready to use. Configure
 * stores the settings and rebuilds the default map. It must therefore run before Create, and
 * before any custom registration that should survive. Create then re-initializes the mapped
 * instance with the stored settings on every call.
 */
using System;
using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    public class ScaleFormatterFactory : IScaleFormatterFactory
    {
        private readonly Dictionary<ScaleInterval, IScaleFormatter> _registeredFormatters = new Dictionary<ScaleInterval, IScaleFormatter>();
        private ScaleFormatterSettings _scaleFormatterSettings;
        private DateTimeScale _dateTimeScale;
        private ScaleFormatterSettingsHour _scaleFormatterSettingsHour;

        private void RegisterDefaultFormatters()
        {
            // Clearing drops any custom formatter registered earlier. When FiscalYear.InUse is
            // set, the fiscal-year variants replace the ISO week, month, quarter and year
            // formatters.
            _registeredFormatters.Clear();

            if (_scaleFormatterSettings.FiscalYear.InUse)
            {
                _registeredFormatters.Add(ScaleInterval.IsoWeeks, new ScaleInFiscalYearIsoWeeksFormatter());
                _registeredFormatters.Add(ScaleInterval.Months, new ScaleInFiscalYearMonthsFormatter());
                _registeredFormatters.Add(ScaleInterval.Quarters, new ScaleInFiscalYearQuartersFormatter());
                _registeredFormatters.Add(ScaleInterval.Years, new ScaleInFiscalYearYearsFormatter());
            }
            else
            {
                _registeredFormatters.Add(ScaleInterval.IsoWeeks, new ScaleInIsoWeeksFormatter());
                _registeredFormatters.Add(ScaleInterval.Months, new ScaleInMonthsFormatter());
                _registeredFormatters.Add(ScaleInterval.Quarters, new ScaleInQuartersFormatter());
                _registeredFormatters.Add(ScaleInterval.Years, new ScaleInYearsFormatter());
            }

            _registeredFormatters.Add(ScaleInterval.Days, new ScaleInDaysFormatter());
            _registeredFormatters.Add(ScaleInterval.Weeks, new ScaleInWeeksFormatter());
            _registeredFormatters.Add(ScaleInterval.Hours, new ScaleInHoursFormatter());
            _registeredFormatters.Add(ScaleInterval.Minutes, new ScaleInMinutesFormatter());
            _registeredFormatters.Add(ScaleInterval.DaysWithCaptions, new ScaleInDaysWithCaptionsFormatter());
        }

        /// <summary>
        /// Adds the formatter or replaces the one already mapped to the interval; the mapping lasts
        /// until the next Configure call.
        /// </summary>
        public void RegisterCustomFormatter(ScaleInterval scaleInterval, IScaleFormatter customFormatterInstance)
        {
            if (_registeredFormatters.ContainsKey(scaleInterval))
            {
                _registeredFormatters[scaleInterval] = customFormatterInstance;
            }
            else
            {
                _registeredFormatters.Add(scaleInterval, customFormatterInstance);
            }
        }

        /// <summary>
        /// The same instance is returned every time for an interval, so each Create call
        /// re-initializes state that earlier callers still hold, for example clearing and
        /// rebuilding its hour dictionary. An unregistered interval throws ArgumentException.
        /// </summary>
        public IScaleFormatter Create(ScaleInterval scaleInterval)
        {
            if (_registeredFormatters.ContainsKey(scaleInterval))
            {
                var scaleInFormatter = _registeredFormatters[scaleInterval];
                scaleInFormatter.Initialize(_scaleFormatterSettings, _dateTimeScale, _scaleFormatterSettingsHour);
                
                return scaleInFormatter;
            }
            throw new ArgumentException("No scale formatter registered for this scaleInterval type", "scaleInterval");
        }

        /// <summary>
        /// Order matters: the fields must be set before RegisterDefaultFormatters reads FiscalYear
        /// from the settings.
        /// </summary>
        public void Configure(ScaleFormatterSettings scaleFormatterSettings, DateTimeScale dateTimeScale, ScaleFormatterSettingsHour scaleFormatterSettingsHour)
        {
            _scaleFormatterSettings = scaleFormatterSettings;
            _dateTimeScale = dateTimeScale;
            _scaleFormatterSettingsHour = scaleFormatterSettingsHour;
            RegisterDefaultFormatters();
        }
    }
}
