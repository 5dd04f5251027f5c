/*
 * Links a timeline document's elements to the names of the slide shapes drawn for them: one
 * TimebandMap, plus lists of MilestoneMap and TaskMap. The constructor fills all three, so callers
 * can add entries or read the timeband straight away. The query methods flatten these maps into
 * lists of names. They differ in scope and in how they treat missing names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORBEREL.Common.Dom.Mapping
{
    /// <summary>
    ///     Represents a Map of the current <see cref="TimelineDocument" />
    /// This object is used to map each active <see cref="TimelineDocument" /> element to a <see cref="LORBEREL.Common.Dom.Timeline.Shape" />
    /// </summary>
    [Serializable]
    public class TimelineDocumentMap
    {
        #region Constructor
        public TimelineDocumentMap()
        {
            // The setters are public, so any of these can later be replaced with null, and the
            // name methods then throw NullReferenceException on the first access.
            this.Milestones = new List<MilestoneMap>();
            this.Tasks = new List<TaskMap>();
            this.Timeband = new TimebandMap();
        }
        #endregion

        /// <summary>
        /// Gets or sets the milestones.
        /// </summary>
        /// <value>
        /// The milestones.
        /// </value>
        public List<MilestoneMap> Milestones { get; set; }
        /// <summary>
        /// Gets or sets the tasks.
        /// </summary>
        /// <value>
        /// The tasks.
        /// </value>
        public List<TaskMap> Tasks { get; set; }
        /// <summary>
        /// Gets or sets the timeband.
        /// </summary>
        /// <value>
        /// The timeband.
        /// </value>
        public TimebandMap Timeband { get; set; }

        /// <summary>
        /// Collects names in a fixed order: six timeband names, then for each milestone its title,
        /// date, connector (only when set) and marker, then ten names per task. For example, fully
        /// named timeband shapes, one milestone without a connector and one task with only title
        /// and marker give 6 + 3 + 2 = 11 names.
        /// </summary>
        public List<string> GetShapesNames()
        {
            var result = new List<string>();

            //Add Timeband Elements Names
            result.Add (this.Timeband.LeftEndCapsShapeName);
            result.Add (this.Timeband.RightEndCapsShapeName);
            result.Add (this.Timeband.TodayMarkerShapeName);
            result.Add (this.Timeband.TodayMarkerTextShapeName);
            result.Add (this.Timeband.ElapsedRectangleShapeName);
            result.Add (this.Timeband.ElapsedTimeShapeName);

            //Add Milestone Elements Names
            foreach (var milestoneMap in this.Milestones)
            {
                result.Add (milestoneMap.TitleShapeName);
                result.Add (milestoneMap.DateShapeName);
                if (!string.IsNullOrEmpty (milestoneMap.ConnectorShapeName))
                {
                    result.Add (milestoneMap.ConnectorShapeName);
                }
                result.Add (milestoneMap.MarkerShapeName);
            }

            //Add Task Elements Names
            foreach (var taskMap in this.Tasks)
            {
                result.Add (taskMap.TitleShapeName);
                result.Add (taskMap.LeftDateShapeName);
                result.Add (taskMap.RightDateShapeName);
                result.Add (taskMap.MarkerShapeName);
                result.Add (taskMap.HorizontalConnectorShapeName);
                result.Add (taskMap.VerticalLeftConnectorShapeName);
                result.Add (taskMap.VerticalRightConnectorShapeName);
                result.Add (taskMap.DurationTextShapeName);
                result.Add (taskMap.PercentageMarkerShapeName);
                result.Add (taskMap.PercentageTextShapeName);
            }

            // Filtering once at the end removes every null or empty name and keeps the order of
            // the rest. Duplicate names are not removed.
            result = result.Where (i => !string.IsNullOrEmpty (i)).ToList();
            return result;
        }

        /// <summary>
        /// Gets the Timeband shapes names.
        /// </summary>
        /// <returns></returns>
        public List<string> GetTimebandShapesNames()
        {
            // Always returns exactly six entries in this order, including null or empty names, so
            // callers must handle those themselves.
            return new List<string>
            {
                Timeband.LeftEndCapsShapeName,
                Timeband.RightEndCapsShapeName,
                Timeband.TodayMarkerShapeName,
                Timeband.TodayMarkerTextShapeName,
                Timeband.ElapsedRectangleShapeName,
                Timeband.ElapsedTimeShapeName
            };
        }

        /// <summary>
        /// Gets the milestones shapes names.
        /// </summary>
        /// <returns></returns>
        public List<string> GetMilestonesShapesNames()
        {
            var result = new List<string>();

            //Add Milestone Elements Names
            foreach ( var milestoneMap in this.Milestones )
            {
                result.Add ( milestoneMap.TitleShapeName );
                result.Add ( milestoneMap.DateShapeName );
                // Only an empty connector name is skipped; null title, date or marker names are
                // kept. An empty Milestones list returns an empty list.
                if ( !string.IsNullOrEmpty ( milestoneMap.ConnectorShapeName ) )
                {
                    result.Add ( milestoneMap.ConnectorShapeName );
                }
                result.Add ( milestoneMap.MarkerShapeName );
            }

            return result;
        }
    }
}
