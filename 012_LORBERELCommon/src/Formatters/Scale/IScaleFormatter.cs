/*
 * Initialize takes scale settings, hour settings and a DateTimeScale. GetStringFormat returns a
 * format string for one DateTime range segment.
 */
using LORBEREL.Common.Dom;using System;

namespace LORBEREL.Common.Formatters.Scale
{
  public interface IScaleFormatter
  {
    void Initialize(ScaleFormatterSettings scaleFormatterSettings, DateTimeScale dateTimeScale, ScaleFormatterSettingsHour scaleFormatterSettingsHour);
    String GetStringFormat(IRange<DateTime> segment);
  }
}
