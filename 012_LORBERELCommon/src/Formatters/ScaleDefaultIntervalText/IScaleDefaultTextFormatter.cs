using LORBEREL.Common;using System;
using System.Collections.Generic;

namespace LORBEREL.Common.Formatters.ScaleDefaultIntervalText
{
  /// <summary>
  /// Could evolve to a default design text provider for timeband items, aware of horizontal placement.
  /// </summary>
  public interface IScaleDefaultTextFormatter
  {
    void Initialize(ScaleDefaultTextFormatterSettings scaleFormatterSettings);
    IReadOnlyList<String> GetDefaultTextByUnitFormat(String format);
  }
}
