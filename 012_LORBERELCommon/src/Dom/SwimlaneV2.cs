/*
 * Swimlane that owns an ordered list of activities behind read-only access, with an Id, a z-order
 * Index, header text and a style created up front.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneV2
    {
        [JsonProperty] private List<SwimlaneActivity> _activities = new List<SwimlaneActivity>();
        public Guid Id { get; set; }
        public int Index { get; set; }
        public string HeaderText { get; set; }

        [IgnoreDataMember]
        public IReadOnlyList<SwimlaneActivity> Activities { get { return _activities.AsReadOnly(); } }

        /// <summary>
        /// A lone activity is always returned, even if it is hidden or default; with two or more,
        /// hidden and default activities are dropped. Each read builds a new list.
        /// </summary>
        [IgnoreDataMember]
        public List<SwimlaneActivity> RenderableActivities {  get{
                if (_activities.Count() == 1) return _activities.ToList();
                return _activities.Where(i => i.Style.IsVisible && !i.IsDefault).ToList();
            } }

        [IgnoreDataMember]
        public bool HasDefaultActivity => _activities.Any(a => a.IsDefault);

        public SwimlaneV2Style Style { get; set; } = new SwimlaneV2Style();

        public void AddActivity(SwimlaneActivity activity)
        {
            _activities.Add(activity);
        }

        public void RemoveActivity(SwimlaneActivity activity)
        {
            _activities.Remove(activity);
        }

        /// <summary>
        /// Removes the given activity exactly as RemoveActivity does; nothing checks that it is the
        /// default one.
        /// </summary>
        public void RemoveDefaultActivity(SwimlaneActivity activity)
        {
            _activities.Remove(activity);
        }

        public void ClearActivities()
        {
            _activities.Clear();
        }
    }
}
