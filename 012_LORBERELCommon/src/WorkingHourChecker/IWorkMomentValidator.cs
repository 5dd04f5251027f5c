namespace LORBEREL.Common.WorkingHourChecker
{
  /// <summary>
  /// A WorkMomentValidator is in charge of validating a specific step
  /// </summary>
  public interface IWorkMomentValidator
  {
    bool IsValid( WorkMoment moment );
  }
}
