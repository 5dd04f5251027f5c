/*
 * Am/pm marker style, with None at 0 and four case variants numbered 1 to 4.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	public enum AmPmDesignatorType
	{
		None,
		AmPmUpperCase,
		AmPmLowerCase,
		ApUpperCase,
		ApLowerCase
	}
}
