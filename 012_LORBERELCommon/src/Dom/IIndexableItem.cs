/*
 * Settable Guid identity paired with a settable integer Index.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
	public interface IIndexableItem
	{
		Guid Id { get; set; }
		int Index { get; set; }
	}
}
