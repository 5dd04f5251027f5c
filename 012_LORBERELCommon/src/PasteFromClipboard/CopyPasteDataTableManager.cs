/*
 * Turns clipboard text copied from a spreadsheet (cells separated by tabs, rows by new lines) into a
 * DataTable of string columns, one row per line, the first line included. A cell copied with a tab, a
 * new line or a quote in it comes in double quotes, with its quotes doubled.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace LORBEREL.Common.PasteFromClipboard
{
    public class CopyPasteDataTableManager : ICopyPasteDataManager<DataTable>
    {
        private readonly string _clipboardText;

        public CopyPasteDataTableManager(string clipboardText)
        {
            _clipboardText = clipboardText;
        }

        public DataTable ProcessData()
        {
            var rows = ParseRows(_clipboardText ?? string.Empty);
            var table = new DataTable();
            var columnCount = rows.Count == 0 ? 0 : rows.Max(r => r.Count);
            for (var i = 0; i < columnCount; i++)
            {
                table.Columns.Add(new DataColumn("Column" + (i + 1), typeof(string)));
            }

            foreach (var cells in rows)
            {
                var row = table.NewRow();
                for (var i = 0; i < cells.Count; i++)
                {
                    row[i] = cells[i];
                }

                table.Rows.Add(row);
            }

            return table;
        }

        private static List<List<string>> ParseRows(string text)
        {
            var rows = new List<List<string>>();
            var cells = new List<string>();
            var cell = new StringBuilder();
            var i = 0;
            var quoted = false;
            while (i < text.Length)
            {
                var c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i += 2; continue; }
                    if (c == '"') { quoted = false; i++; continue; }
                    cell.Append(c);
                    i++;
                    continue;
                }

                if (c == '"' && cell.Length == 0) { quoted = true; i++; continue; }
                if (c == '\t') { cells.Add(cell.ToString()); cell.Clear(); i++; continue; }
                if (c == '\r' || c == '\n')
                {
                    cells.Add(cell.ToString());
                    cell.Clear();
                    rows.Add(cells);
                    cells = new List<string>();
                    i += c == '\r' && i + 1 < text.Length && text[i + 1] == '\n' ? 2 : 1;
                    continue;
                }

                cell.Append(c);
                i++;
            }

            // The text usually ends with a line break; only a last line with content makes a row.
            if (cell.Length > 0 || cells.Count > 0)
            {
                cells.Add(cell.ToString());
                rows.Add(cells);
            }

            return rows;
        }
    }
}
