/*
 * Snapshots a timeline document when Init is called and later reports whether a given document
 * differs from that snapshot, using TimelineDocument's own equivalence check. Init must run before
 * HasChanged.
 */
using LORBEREL.Common.Dom;
using LORBEREL.Core;

namespace Foundation
{
	public class ChangeDetectionTimelineDocument : IChangeDetection<TimelineDocument>
	{
		private TimelineDocument _initialState;

		public void Init(TimelineDocument obj)
		{
			_initialState = obj.DeepCloneJson();
		}

		public bool HasChanged(TimelineDocument obj)
		{
			return !TimelineDocument.Equivalency.AreEquivalent(_initialState, obj);
		}
	}
}
