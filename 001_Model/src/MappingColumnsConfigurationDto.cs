/*
 * Holds a column mapping for an imported table, as returned by IAutoDataMapper.TryAutoMap. For
 * each field (title, start and end dates, baseline dates, percentage, note, predecessors, swimlane
 * title, activity title, unique id) it keeps a source column name and a matching friendly name,
 * plus the header row index. All members are plain settable properties with no validation.
 */
using System;

namespace Model
{
    /// <summary>
    /// Marked for runtime serialization, so every property must stay serializable.
    /// </summary>
    [Serializable]
    public class MappingColumnsConfigurationDto
    {
        public string TitleColumnName { get; set; }
        public string StartDateColumnName { get; set; }
        public string EndDateColumnName { get; set; }
        public string BaselineStartDateColumnName { get; set; }
        public string BaselineEndDateColumnName { get; set; }
        public string PercentageColumnName { get; set; }
        public string NoteColumnName { get; set; }
        public string PredecessorsColumnName { get; set; }
        public string TitleFriendlyColumnName { get; set; }
        public string StartDateFriendlyColumnName { get; set; }
        public string EndDateFriendlyColumnName { get; set; }
        public string BaselineStartDateFriendlyColumnName { get; set; }
        public string BaselineEndDateFriendlyColumnName { get; set; }
        public string PercentageFriendlyColumnName { get; set; }
        public string NoteFriendlyColumnName { get; set; }
        public string PredecessorsFriendlyColumnName { get; set; }
        /// <summary>
        /// Nullable, so an unset index is distinct from row 0.
        /// </summary>
        public int? HeaderRowIndex { get; set; }
        public string SwimlaneTitleColumnName { get; set; }
        public string SwimlaneTitleFriendlyColumnName { get; set; }
        public string ActivityTitleColumnName { get; set; }
        public string ActivityTitleFriendlyColumnName { get; set; }
        public string UniqueIdColumnName { get; set; }
        public string UniqueIdFriendlyColumnName { get; set; }
    }
}
