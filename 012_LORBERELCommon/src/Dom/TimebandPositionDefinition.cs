/*
 * Timeband placement. Down equals Bottom (2), so the next member, Custom, takes 3.
 */
namespace LORBEREL.Common.Dom
{
	public enum TimebandPositionDefinition
	{
		Top,

		Middle,

		Bottom,

		Down = Bottom,

		Custom
	}
}
