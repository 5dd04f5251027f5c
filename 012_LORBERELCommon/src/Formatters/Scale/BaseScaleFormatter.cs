/*
 * Holds the state that every scale formatter shares and prepares it in one call. Initialize stores
 * the settings, the scale and the hour settings, builds a LocalizedStrings for the UI culture
 * name, and rebuilds a lookup from work-hour slot start to slot position. Subclasses read these
 * fields in GetStringFormat, so Initialize must run before any label is produced.
 */
using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.Scale
{
    public abstract class BaseScaleFormatter : IScaleFormatter

    {
        protected ScaleFormatterSettings ScaleFormatterSettings;
        protected DateTimeScale DateTimeScale;
        protected LocalizedStrings LocalizedStrings;
        protected ScaleFormatterSettingsHour ScaleFormatterSettingsHour;
        protected Dictionary<System.DateTime, int> HourFormatDictionary = new Dictionary<System.DateTime,int>();

        public abstract string GetStringFormat(IRange<System.DateTime> segment);

        public void Initialize(ScaleFormatterSettings scaleFormatterSettings, DateTimeScale dateTimeScale, ScaleFormatterSettingsHour scaleFormatterSettingsHour)
        {
            ScaleFormatterSettings = scaleFormatterSettings;
            DateTimeScale = dateTimeScale;
            ScaleFormatterSettingsHour = scaleFormatterSettingsHour;
            LocalizedStrings = new LocalizedStrings(scaleFormatterSettings.UiCultureName);
            CreateDictionaryOneHourLengthIntervals();
        }

        /// <summary>
        /// The dictionary is cleared first, so a reinitialized formatter never keeps old slots. It
        /// is filled only for an hourly scale that uses work hours. Each one-hour work interval's
        /// start maps to its zero-based order: starts at 8:00, 9:00 and 10:00 map to 0, 1 and 2.
        /// Dictionary.Add throws if two intervals share a start.
        /// </summary>
        public virtual void CreateDictionaryOneHourLengthIntervals()
        {
            HourFormatDictionary.Clear();
            if (DateTimeScale.IntervalType != ScaleInterval.Hours) return;
            if (!ScaleFormatterSettingsHour.UseWorkHour) return;

            var units = new WorkHoursIntervalsGenerator(DateTimeScale.Range, 
                ScaleFormatterSettingsHour.TimeConfiguration, ScaleFormatterSettingsHour.WorkingDays).GetOneHourLengthIntervals();

            int counter = 0;
            foreach (var unit in units)
            {
                HourFormatDictionary.Add(unit.Key.Start, counter++);
            }
        }

        public string LocalizeUnitName(string unitName)
        {
            return LocalizedStrings.Get(unitName);
        }
    }
}
