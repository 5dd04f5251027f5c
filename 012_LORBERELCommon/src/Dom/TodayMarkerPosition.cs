/*
 * Today marker placement, with implicit values Hide 0 through CommandCheck 4.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	public enum TodayMarkerPosition
	{
		Hide,

		Above,

		Below,

		Auto,

		/// <summary>CommandCheck</summary>
		CommandCheck
	}
}
