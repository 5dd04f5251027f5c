/*
 * Configure takes the three objects IScaleFormatter.Initialize accepts, and Create returns an
 * IScaleFormatter per ScaleInterval.
 */
using LORBEREL.Common.Dom;namespace LORBEREL.Common.Formatters.Scale
{
  public interface IScaleFormatterFactory
  {
    IScaleFormatter Create(ScaleInterval scaleInterval);
    void Configure(ScaleFormatterSettings scaleFormatterSettings, DateTimeScale dateTimeScale, ScaleFormatterSettingsHour scaleFormatterSettingsHour);
  }
}
