// Maps a pasted block of text (tab-separated rows, as the clipboard holds a copied spreadsheet range) to
// timeline fields, the way the add-in's paste import does: clipboard text -> DataTable -> auto-mapper.
using System;
using System.IO;
using LORBEREL.Common.PasteFromClipboard;
using Model;

namespace Model.Example
{
    internal static class Program
    {
        private const string Sample =
            "Swimlane\tTask\tStart\tEnd\t% Complete\tNotes\n" +
            "Design\tSketch\t01/08/2024\t01/19/2024\t50%\tfirst pass of the layout\n" +
            "Design\tReview\t01/22/2024\t01/26/2024\t0%\t\n" +
            "Build\tCode\t02/01/2024\t03/15/2024\t10%\t\n";

        private static int Main(string[] args)
        {
            // The text comes from a file, from standard input ("-"), or is the sample above.
            var text = args.Length == 0 ? Sample : args[0] == "-" ? Console.In.ReadToEnd() : File.ReadAllText(args[0]);
            var table = new CopyPasteDataTableManager(text).ProcessData();
            var mapping = AutoDataMapperFactory.GetInstance().TryAutoMap(table);

            Console.WriteLine($"{table.Rows.Count} rows, {table.Columns.Count} columns; header row: {(mapping.HeaderRowIndex?.ToString() ?? "none")}");
            Print("swimlane", mapping.SwimlaneTitleColumnName, mapping.SwimlaneTitleFriendlyColumnName);
            Print("sub-swimlane", mapping.ActivityTitleColumnName, mapping.ActivityTitleFriendlyColumnName);
            Print("title", mapping.TitleColumnName, mapping.TitleFriendlyColumnName);
            Print("start", mapping.StartDateColumnName, mapping.StartDateFriendlyColumnName);
            Print("end", mapping.EndDateColumnName, mapping.EndDateFriendlyColumnName);
            Print("baseline start", mapping.BaselineStartDateColumnName, mapping.BaselineStartDateFriendlyColumnName);
            Print("baseline end", mapping.BaselineEndDateColumnName, mapping.BaselineEndDateFriendlyColumnName);
            Print("percentage", mapping.PercentageColumnName, mapping.PercentageFriendlyColumnName);
            Print("notes", mapping.NoteColumnName, mapping.NoteFriendlyColumnName);
            Print("predecessors", mapping.PredecessorsColumnName, mapping.PredecessorsFriendlyColumnName);
            return 0;
        }

        private static void Print(string field, string column, string friendlyName)
        {
            Console.WriteLine($"{field,-15}: {(column == null ? "-" : column + " (" + friendlyName + ")")}");
        }
    }
}
