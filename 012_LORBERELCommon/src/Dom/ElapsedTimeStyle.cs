/*
 * Elapsed-time style. Thick is 1 and Thin is 2, the reverse of the order in ConnectorThickness.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	public enum ElapsedTimeStyle
	{
		Hide,

		Thick,

		Thin,

		CommandCheck
	}
}
