/*
 * Collects tag writes, keyed by shape name, before they are applied. TagsRequestForUpdate gathers
 * a list of name/value requests per shape for swimlane-attached milestone dates, deriving the
 * shape name from the milestone id. TagsRequests maps each shape name to one TagsRequest. A
 * TagsRequest holds at most one value per tag name, and each value is produced by
 * KnownTagsNames.TagFormatter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Core;

namespace LORBEREL.Drivers.PptComApi
{
    public class TagsRequestForUpdate
    {
        /// <summary>
        /// The list for a shape keeps every request in the order added, including repeats of the
        /// same tag name.
        /// </summary>
        private readonly Dictionary<string, List<TagRequest>> _items = new Dictionary<string, List<TagRequest>>();
        public IReadOnlyDictionary<string, List<TagRequest>> Items => _items;

        public bool Any() => _items.Count > 0;

        private void Add(string shapeName, TagRequest tagRequest)
        {
            if (_items.ContainsKey(shapeName))
                _items[shapeName].Add(tagRequest);
            else
                _items.Add(shapeName, new List<TagRequest> { tagRequest});
        }

        /// <summary>
        /// Shape names come from VisualsIdGenerator using the id, element type and part, so both
        /// date methods below target the same milestone shape name.
        /// </summary>
        private string GenerateShapeName(Guid id, VisualTimelineElementType elementType, object timelineElementTypePart)
        {
            return VisualsIdGenerator.GenerateUniqueId(id, elementType, timelineElementTypePart);
        }

        public void AddSwimlaneAttachedMilestoneDate(Milestone milestone)
        {
            var shapeName  =
                GenerateShapeName(milestone.Id, VisualTimelineElementType.SwimlaneAttachedMilestone, VisualSwimlaneAttachedMilestoneElementPart.MilestoneShape);

            // This literal equals KnownTagsNames.Milestone.TagDate, and the two must stay the same
            // text.
            var tagRequest = CreateDateTagRequest("BrabetroDate", milestone.Date);
            Add(shapeName, tagRequest);
        }

        public void AddSwimlaneAttachedMilestoneBaselineDate(Milestone milestone)
        {
            var shapeName =
                GenerateShapeName(milestone.Id, VisualTimelineElementType.SwimlaneAttachedMilestone, VisualSwimlaneAttachedMilestoneElementPart.MilestoneShape);

            // Reads milestone.BaselineData.Date, so BaselineData must not be null. The literal
            // equals KnownTagsNames.Milestone.TagBaselineDate.
            var tagRequest = CreateDateTagRequest("BrabetroBaselineDate", milestone.BaselineData.Date);
            Add(shapeName, tagRequest);
        }

        /// <summary>
        /// Dates go through TagFormatter and are therefore written in the round-trip O format, the
        /// same text that TagDateFormatter gives.
        /// </summary>
        private static TagRequest CreateDateTagRequest(string tagName, DateTime date)
        {
            return new TagRequest
            {
                TagName = tagName,
                TagValue = new KnownTagsNames.TagFormatter(date).ToString()
            };
        }
    }

    public class TagsRequests
    {
        private readonly Dictionary<string, TagsRequest> _items = new Dictionary<string, TagsRequest>();

        public void Add(string shapeName, TagsRequest request)
        {
            // Dictionary.Add rejects an existing key, so a second request for the same shape name
            // throws.
            _items.Add(shapeName, request);
        }

        /// <summary>
        /// Each request's own ShapeName becomes its key. A duplicate or null ShapeName throws
        /// part-way through, and the requests added before it stay in the collection.
        /// </summary>
        public void Add(IEnumerable<TagsRequest> requests)
        {
            foreach (var request in requests)
            {
                Add(request.ShapeName, request);
            }
        }
        
        public bool TryGet(string shapeName, out TagsRequest result)
        {
            return _items.TryGetValue(shapeName, out result);
        }
    }

    public class TagsRequest : IEnumerable<TagRequest>
    {
        /// <summary>
        /// Keyed by tag name, so a later Add for the same name replaces the earlier value.
        /// Enumeration yields the values in whatever order Dictionary gives.
        /// </summary>
        private readonly Dictionary<string, TagRequest> _items = new Dictionary<string, TagRequest>();
        public string ShapeName { get; set; }

        public IEnumerator<TagRequest> GetEnumerator()
        {
            return _items.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.Values.GetEnumerator();
        }

        private void Add(string tagName, string tagValue)
        {
            _items[tagName] = new TagRequest
            {
                TagName = tagName,
                TagValue = tagValue
            };
        }

        /// <summary>
        /// This is the only public way to add, so values must come through TagFormatter, which is
        /// where unsupported types throw.
        /// </summary>
        public void Add(string tagName, KnownTagsNames.TagFormatter tagFormatterValue)
        {
            Add(tagName, tagFormatterValue.ToString());
        }

    }

    public class TagRequest
    {
        public string TagName { get; set; }
        public string TagValue { get; set; }
    }
}
