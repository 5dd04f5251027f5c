using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	/// <summary>
	/// Defines all type months in calendar
	/// </summary>
	public enum Month
	{
		/// <summary>January</summary>
		January = 1,

		/// <summary>February</summary>
		February = 2,
		/// <summary>March</summary>
		March = 3,

		/// <summary>April</summary>
		April = 4,

		/// <summary>May</summary>
		May = 5,

		/// <summary>June</summary>
		June = 6,

		/// <summary>July</summary>
		July = 7,

		/// <summary>August</summary>
		August = 8,

		/// <summary>September</summary>
		September = 9,

		/// <summary>October</summary>
		October = 10,

		/// <summary>November</summary>
		November = 11,

		/// <summary>December</summary>
		December = 12
	}
}
