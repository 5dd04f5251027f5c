using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	public enum MilestoneOnTaskPosition
	{
		/// <summary>None</summary>
		None,

		/// <summary>Above</summary>
		Above,

		/// <summary>Below</summary>
		Below,

		/// <summary>
		/// Center
		/// </summary>
		Center,

		/// <summary>On its task, for a milestone with a pole</summary>
		StaticOnTask,

		/// <summary>On its task, for a milestone without a pole</summary>
		DynamicOnTask
	}
}
