/*
 * Connector line thickness. NoLine and Hidden both equal Invisible, which is 0.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	public enum ConnectorThickness
	{
		Invisible,

		Thin,

		Thick,

		CommandCheck,

		NoLine = Invisible,

		Hidden = Invisible
	}
}
