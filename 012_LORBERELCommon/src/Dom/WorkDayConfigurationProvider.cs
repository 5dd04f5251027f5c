/*
 * Builds TimeConfiguration instances with time use switched off. The full variant takes
 * working-hour bounds from the user settings, and the free-edition variant takes them from
 * DateTimeUtils day start and end. Each call returns a new object.
 */
namespace LORBEREL.Common.Dom
{
  public class WorkDayConfigurationProvider
  {
    #region Public
    public static TimeConfiguration GetTimeConfiguration()
    {
      return new TimeConfiguration
      {
        UseTime = false,
        WorkDayStart = DataObjects.BrabetroUserSettingsEx.GetStartHourWorkingInterval(),
        WorkDayEnd = DataObjects.BrabetroUserSettingsEx.GetEndHourWorkingInterval()
      };
    }

    public static TimeConfiguration GetTimeConfigurationFreeEdition()
    {
      return new TimeConfiguration
      {
        UseTime = false,
        WorkDayStart = DateTimeUtils.DayStart(),
        WorkDayEnd = DateTimeUtils.DayEnd()
      };
    }
    #endregion
  }
}
