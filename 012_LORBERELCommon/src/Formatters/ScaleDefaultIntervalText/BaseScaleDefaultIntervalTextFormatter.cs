/*
 * Base for all scale formatters, holding the settings and localized strings they read. Initialize
 * must run before GetDefaultTextByUnitFormat, because subclasses use ScaleFormatterSettings
 * without a null check.
 */
using System.Collections.Generic;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
    public abstract class BaseScaleDefaultIntervalTextFormatter: IScaleDefaultTextFormatter
    {
        protected ScaleDefaultTextFormatterSettings ScaleFormatterSettings;
        protected LocalizedStrings LocalizedStrings;
        public abstract IReadOnlyList<string> GetDefaultTextByUnitFormat(string format);

        public void Initialize(ScaleDefaultTextFormatterSettings scaleFormatterSettings)
        {
            ScaleFormatterSettings = scaleFormatterSettings;
            // The strings are rebuilt on every Initialize call, so they follow the culture of the
            // latest settings.
            LocalizedStrings = new LocalizedStrings(scaleFormatterSettings.UiCultureName);
        }
    }
}
