using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using LORBEREL.Common.Dom.StyleBuilders;

namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// Activity is a colored area with header that spans all rows of a swimlane in which tasks are displayed. It is also display across all time bands.
    /// </summary>
    [Serializable]
    public class SwimlaneActivity
    {
        [JsonProperty] private List<SwimlaneActivityRow> _rows = new List<SwimlaneActivityRow>();

        /// <summary>
        /// Index of activity among parent swimlane's activities.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// GUID
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Activity header text.
        /// </summary>
        public string HeaderText { get; set; }

        /// <summary>
        /// List of all activity rows (containing tasks for each row).
        /// </summary>
        [IgnoreDataMember]
        public IReadOnlyList<SwimlaneActivityRow> Rows => _rows.AsReadOnly();

        /// <summary>
        ///  Rows with renderable tasks or milestones.
        /// </summary>
        [IgnoreDataMember]
        public List<SwimlaneActivityRow> RenderableRows => Rows.Where(a => a.RenderableTasks.Any() || a.RenderableMilestones.Any()).ToList();

        [JsonProperty]
        public bool IsDefault { get; protected set; } = false;

        public SwimlaneActivity()
        {
        }

        public static SwimlaneActivity CreateDefault()
        {
            return new SwimlaneActivity {IsDefault = true, Id = Guid.NewGuid(), Index = 0};
        }

        /// <summary>
        /// Gets the row with the given id, or null if there is none.
        /// </summary>
        public SwimlaneActivityRow GetRowById(Guid id)
        {
            return _rows.SingleOrDefault(a => a.Id == id);
        }

        /// <summary>
        /// Returns the row with the given id, adding it if it does not exist yet.
        /// </summary>
        public SwimlaneActivityRow AddOrReturnExistingRow(Guid id)
        {
            if (id == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(id), "Call AddSingleItemRow instead");
            }

            return GetRowById(id) ?? AddRowCore(id);
        }

        private SwimlaneActivityRow AddRowCore(Guid id)
        {
            var row = new SwimlaneActivityRow {Id = id};
            _rows.Add(row);
            return row;
        }

        public SwimlaneActivityRow AddSingleItemRow()
        {
            return AddRowCore(Guid.Empty);
        }
        
        public void OrderRowsByItemsIndex()
        {
            var newRows = Rows
                .Select(r => new
                {
                    Index = System.Math.Min(r.Tasks.Any() ? r.Tasks.Min(a => a.Index) : int.MaxValue, 
                        r.Milestones.Any() ? r.Milestones.Min(a => a.Index) : int.MaxValue),
                    Row = r
                })
                .OrderBy(a => a.Index)
                .Select(a => a.Row)
                .ToList();
            _rows.Clear();
            foreach (var newRow in newRows)
            {
                _rows.Add(newRow);
            }
        }

        public void AddRows(List<SwimlaneActivityRow> rows)
        {
            _rows.AddRange(rows);
        }

        public void ClearEmptyRows()
        {
            foreach (var row in Rows.Where(a => a.ItemsCount() == 0).ToList())
            {
                _rows.Remove(row);
            }
        }

        public void ClearRows()
        {
            _rows.Clear();
        }

        public List<SwimlaneMilestone> GetAllSwimlaneMilestones()
        {
            return Rows.SelectMany(r => r.Milestones).ToList();
        }

        public List<SwimlaneTask> GetAllSwimlaneTasks()
        {
            return Rows.SelectMany(r => r.Tasks).ToList();
        }

        /// <summary>
        /// Visual style for the activity rectangle.
        /// </summary>
        public SwimlaneActivityStyle Style { get; set; } = new SwimlaneActivityStyle();

    }
}
