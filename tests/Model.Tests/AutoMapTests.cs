using System;
using System.Data;
using System.Globalization;
using System.Linq;
using LORBEREL.Common.PasteFromClipboard;
using Model;
using Xunit;

namespace Model.Tests
{
    public class AutoMapTests
    {
        private static DataTable Table(params object[][] rows)
        {
            var table = new DataTable();
            for (var i = 0; i < rows.Max(r => r.Length); i++)
                table.Columns.Add("Column" + (i + 1), typeof(object));
            foreach (var row in rows)
                table.Rows.Add(row.Select(c => c ?? DBNull.Value).ToArray());
            return table;
        }

        private static MappingColumnsConfigurationDto Map(DataTable table) => AutoDataMapperFactory.GetInstance().TryAutoMap(table);

        [Fact]
        public void PastedTableWithHeaderMapsEveryColumn()
        {
            var result = Map(Table(
                new object[] { "Swimlane", "Task", "Start", "End", "Planned Start Date", "Planned End Date", "% Complete", "Notes", "Predecessors" },
                new object[] { "Design", "Sketch", "01/08/2024", "01/19/2024", "01/08/2024", "01/17/2024", "50%", "first pass of the layout", "" },
                new object[] { "Design", "Review", "01/22/2024", "01/26/2024", "01/22/2024", "01/24/2024", "0%", "", "1" },
                new object[] { "Build", "Code", "02/01/2024", "03/15/2024", "02/01/2024", "03/01/2024", "10%", "", "2" }));

            Assert.Equal(0, result.HeaderRowIndex);
            Assert.Equal("Column1", result.SwimlaneTitleColumnName);
            Assert.Equal("Swimlane", result.SwimlaneTitleFriendlyColumnName);
            Assert.Equal("Column2", result.TitleColumnName);
            Assert.Equal("Task", result.TitleFriendlyColumnName);
            Assert.Equal("Column3", result.StartDateColumnName);
            Assert.Equal("Column4", result.EndDateColumnName);
            Assert.Equal("Column5", result.BaselineStartDateColumnName);
            Assert.Equal("Column6", result.BaselineEndDateColumnName);
            Assert.Equal("Column7", result.PercentageColumnName);
            Assert.Equal("Column8", result.NoteColumnName);
            Assert.Equal("Column9", result.PredecessorsColumnName);
            Assert.Null(result.ActivityTitleColumnName);
        }

        [Fact]
        public void PastedTableWithoutHeaderMapsByScanningValues()
        {
            var result = Map(Table(
                new object[] { "Design", "Sketch", "01/08/2024", "01/19/2024" },
                new object[] { "Design", "Review", "01/22/2024", "01/26/2024" },
                new object[] { "Build", "Code", "02/01/2024", "03/15/2024" }));

            Assert.Null(result.HeaderRowIndex);
            Assert.Equal("Column1", result.SwimlaneTitleColumnName);
            Assert.Equal("Column 1", result.SwimlaneTitleFriendlyColumnName);
            Assert.Equal("Column2", result.TitleColumnName);
            Assert.Equal("Column3", result.StartDateColumnName);
            Assert.Equal("Column4", result.EndDateColumnName);
        }

        [Fact]
        public void TypedDateCellsWithoutHeaderMapStartAndEnd()
        {
            var result = Map(Table(
                new object[] { "Sketch", new DateTime(2024, 1, 8), new DateTime(2024, 1, 19) },
                new object[] { "Review", new DateTime(2024, 1, 22), new DateTime(2024, 1, 26) }));

            Assert.Equal("Column1", result.TitleColumnName);
            Assert.Equal("Column2", result.StartDateColumnName);
            Assert.Equal("Column3", result.EndDateColumnName);
        }

        [Fact]
        public void ExcelSerialNumberDatesMapStartAndEnd()
        {
            var withHeader = Map(Table(
                new object[] { "Task", "Start", "Finish", "Owner" },
                new object[] { "Sketch", 45299d, 45310d, "Ann" },
                new object[] { "Review", 45313d, 45317d, "Bob" }));
            Assert.Equal("Column2", withHeader.StartDateColumnName);
            Assert.Equal("Column3", withHeader.EndDateColumnName);

            var withoutHeader = Map(Table(
                new object[] { "Sketch", 45299d, 45310d },
                new object[] { "Review", 45313d, 45317d }));
            Assert.Equal("Column1", withoutHeader.TitleColumnName);
            Assert.Equal("Column2", withoutHeader.StartDateColumnName);
            Assert.Equal("Column3", withoutHeader.EndDateColumnName);
        }

        [Fact]
        public void HeaderSwimlaneStaysWhenTitleFollowsTheDates()
        {
            var result = Map(Table(
                new object[] { "Start", "End", "Task", "Group" },
                new object[] { "01/08/2024", "01/19/2024", "Sketch", "Design" },
                new object[] { "01/22/2024", "01/26/2024", "Review", "Design" }));

            Assert.Equal("Column3", result.TitleColumnName);
            Assert.Equal("Column4", result.SwimlaneTitleColumnName);
            Assert.Equal("Column1", result.StartDateColumnName);
            Assert.Equal("Column2", result.EndDateColumnName);
        }

        [Fact]
        public void TitleIsNotTakenFromAHeaderFoundDateColumn()
        {
            var table = Table(
                new object[] { "Start", "End", "Item", "Owner" },
                new object[] { "01/08/2024", "01/19/2024", "Sketch", "Ann" },
                new object[] { "01/22/2024", "01/26/2024", "Review", "Bob" });

            Assert.Equal("Column3", Map(table).TitleColumnName);
            Assert.Equal("Column3", new AutoDataMapperOld().TryAutoMap(table).TitleColumnName);
        }

        [Fact]
        public void ColumnTakenAsTitleIsNotAlsoNotes()
        {
            var result = Map(Table(
                new object[] { "Activity notes", "Start", "End", "Owner" },
                new object[] { "Sketch", "01/08/2024", "01/19/2024", "Ann" },
                new object[] { "Review", "01/22/2024", "01/26/2024", "Bob" }));

            Assert.Equal("Column1", result.TitleColumnName);
            Assert.Null(result.NoteColumnName);
        }

        [Fact]
        public void EmptyTableMapsNothing()
        {
            var result = Map(new DataTable());
            Assert.Null(result.TitleColumnName);
            Assert.Null(result.HeaderRowIndex);
        }

        [Fact]
        public void ClipboardTextTableIsMapped()
        {
            var text = "Swimlane\tTask\tStart\tEnd\r\nDesign\tSketch\t01/08/2024\t01/19/2024\r\nBuild\tCode\t02/01/2024\t03/15/2024\r\n";
            var table = new CopyPasteDataTableManager(text).ProcessData();

            var result = Map(table);

            Assert.Equal(0, result.HeaderRowIndex);
            Assert.Equal("Swimlane", result.SwimlaneTitleFriendlyColumnName);
            Assert.Equal("Task", result.TitleFriendlyColumnName);
            Assert.Equal("Start", result.StartDateFriendlyColumnName);
            Assert.Equal("End", result.EndDateFriendlyColumnName);
        }
    }
}
