using LORBEREL.Common.Dom;

namespace LORBEREL.Common.ColorProvider
{
  /// <summary>
  ///   Provides default <see cref="Color" />. In Pro, Project, this will return the color as defined by the user.
  /// </summary>
  public interface IDefaultColorProvider
  {
    /// <summary>
    ///   Gets by default <see cref="Color.Auto" />
    /// </summary>
    /// <returns />
    Color GetDefaultMilestoneColor();


    /// <summary>
    ///   Gets by default <see cref="Color.Auto" />
    /// </summary>
    /// <returns />
    Color GetDefaultTaskColor();
  }
}
