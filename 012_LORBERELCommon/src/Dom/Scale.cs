/*
 * Scale model holding the date range, interval type, display format, working days, fiscal year and
 * today-marker text. After deserialization, CorrectInvalidFormat replaces a format that the chosen
 * interval does not allow with that interval's default. The constructor turns on automatic scale
 * type and creates a FiscalYear.
 */
using System;
using log4net;
using log4net.Core;
using LORBEREL.Common.DataAccess.Serialization;
using LORBEREL.Common.Formatters.Scale;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
  [Serializable]
  [Obsolete("We try to use ScaleV2")]
  public class Scale
  {
    public Scale()
    {
      AutoScaleType = true;
      FiscalYear = new FiscalYear();
    }

    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public string Format { get; set; }
    public ScaleInterval Type { get; set; }
    public bool AutoDateRange { get; set; }
    public WorkingDays WorkingDays { get; set; }
    public FiscalYear FiscalYear { get; set; }
    public string TodayMarkerText { get; set; }

    public bool AutoScaleType { get; set; }

    [IgnoreDataMember]
    public ScaleInterval? OldType { get; set; }

    /// <summary>
    /// Called by the serializer once the fields are filled, so the stored Format is checked against
    /// the stored Type.
    /// </summary>
    [OnDeserialized]
    private void SetValuesOnDeserialized(StreamingContext context)
    {
      CorrectInvalidFormat();
    }

    #region CorrectInvalidFormat logic
    /// <summary>
    /// Устанавливает в поле format корректный формат по умолчанию в случае, если формат не разрешен для выбранной шкалы.
    /// </summary>
    public void CorrectInvalidFormat()
    {
      // Only Days, Weeks and Months are checked, and any other interval keeps its Format as is. At
      // most one branch applies, since Type is compared with three distinct values.
      if (Type == ScaleInterval.Days && !ScaleFormats.DayFormats.IsFormatAllowed(Format))
      {
        Format = ScaleFormats.DayFormats.DefaultFormat;
      }

      if (Type == ScaleInterval.Weeks && !ScaleFormats.WeekFormats.IsFormatAllowed(Format))
      {
        Format = ScaleFormats.WeekFormats.DefaultFormat;
      }

      if (Type == ScaleInterval.Months && !ScaleFormats.MonthFormats.IsFormatAllowed(Format))
      {
        Format = ScaleFormats.MonthFormats.DefaultFormat;
      }
    }
    #endregion
  }
}
