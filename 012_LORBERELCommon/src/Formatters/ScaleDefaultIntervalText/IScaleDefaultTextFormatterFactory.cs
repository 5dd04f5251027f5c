/*
 * Configure takes settings and a DateTimeScale, and Create returns a default-text formatter for a
 * given ScaleInterval.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
  internal interface IScaleDefaultTextFormatterFactory
  {
    IScaleDefaultTextFormatter Create(ScaleInterval scaleInterval);
    void Configure(ScaleDefaultTextFormatterSettings scaleFormatterSettings, DateTimeScale dateTimeScale);
  }
}
