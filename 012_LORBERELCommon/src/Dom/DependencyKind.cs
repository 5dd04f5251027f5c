/*
 * Four link kinds, each with a long name and a two-letter alias that share the values 0 to 3.
 */
namespace LORBEREL.Common.Dom
{
  public enum DependencyKind
  {
    FinishToStart = 0,
    FS = 0,
    StartToFinish = 1,
    SF = 1,
    StartToStart = 2,
    SS = 2,
    FinishToFinish = 3,
    FF = 3
  }
}
