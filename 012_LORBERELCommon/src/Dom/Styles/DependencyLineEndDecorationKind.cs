/*
 * Line end decoration: None is 0 and Arrow is 1. Triangle reuses Arrow's value and label.
 */
using System.ComponentModel;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.Styles
{
	public enum DependencyLineEndDecorationKind
	{
		/// <summary>no Arow</summary>
		[Description("No Arrow")]
		None,

		/// <summary>end arrow</summary>
		[Description("End Arrow")]
		Arrow,

		[Description("End Arrow")]
		Triangle = Arrow
	}
}
