/*
 * Today marker placements numbered from one: Above, Below, Auto.
 */
namespace LORBEREL.Common
{
	public enum ThemeTodayMarkerPosition
	{
		Above = 1,
		Below,
        Auto
	}
}
