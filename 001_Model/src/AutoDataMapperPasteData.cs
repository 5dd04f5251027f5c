/*
 * Guesses which columns of a pasted DataTable hold swimlane, activity and task titles, start, end
 * and baseline dates, progress, notes and predecessors, and returns their column names in a
 * MappingColumnsConfigurationDto. TryAutoMap keeps the raw table for header lookups and a copy
 * without empty rows for cell scans. TryAutoMapCore then finds a header row, matches its texts
 * against fixed keyword lists, and falls back to left-to-right scans that accept the first
 * unreserved column whose share of typed cells meets a threshold. All steps share the nullable
 * index fields and the _reservedColumns list, which stops two scans from claiming one column.
 * After the core pass, overlapping mappings are dropped, title, swimlane and activity are
 * reordered to sit before the dates, and the remaining indices become column and display names;
 * nothing resets these fields, so an instance carries its state from one TryAutoMap call into the
 * next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataObjects;
using Model.Converters;
using LORBEREL.Common.Utility;
using Brabetro.Extensions.System;

namespace Model
{
    /// <summary>
    /// Used through TryAutoMap, which is the only public member besides the constructor.
    /// </summary>
    public class AutoDataMapperPasteData : IAutoDataMapper
    {
        /// <summary>
        /// The reserved-column list and the result DTO are created once here and reused by every
        /// later TryAutoMap call on this instance.
        /// </summary>
        public AutoDataMapperPasteData()
        {
            _reservedColumns = new List<int>();
            _result = new MappingColumnsConfigurationDto();
        }

        /// <summary>
        /// A null source is tolerated: FilterEmptyRows returns null and TryAutoMapCore's sanity
        /// check returns at once, so only the overlap, ordering and fill steps run, on whatever
        /// indices the fields already hold.
        /// </summary>
        public MappingColumnsConfigurationDto TryAutoMap(DataTable source)
        {
            _originalSource = source;
            // Scans measure cell ratios against this copy, so fully empty rows do not dilute the
            // thresholds; header lookups and names still read _originalSource, whose row indices
            // the copy no longer matches once rows are removed.
            _filteredSource = FilterEmptyRows(source);
            /* auto map more generic properties first, and then after having identified "special cells",
             * auto map more specific ones */
            using (new DurationLogger("TryAutoMap"))
                TryAutoMapCore();
            // Duplicates are dropped before the ordering rule because that rule adds title,
            // swimlane and activity to one candidate list; a swimlane equal to the title would
            // survive the title's removal and be handed the same index again.
            FixOverlappedMappings();
            EnforceSwimlaneColumnIndexRule();
            // Reads the final indices, so it has to come after both adjustments.
            FillResult();
            return _result.DeepClone();
        }

        /// <summary>
        /// Among the columns left of the earliest date column, gives the swimlane the leftmost, the
        /// activity the next and the title the rightmost; only swimlane and activity found by scan
        /// take part. Example: title 0, scanned swimlane 2, scanned activity 3, start date 4 gives
        /// candidates [0, 2, 3], so title becomes 3, swimlane 0 and activity 2. With title 5 and
        /// start date 2 no candidate is left: title stays 5 and scanned swimlane and activity are
        /// cleared.
        /// </summary>
        private void EnforceSwimlaneColumnIndexRule()
        {
            /* columns assumed or scan-detected need to stick to the same traversal order rule,
             * which is:
             *      SwimlaneNameColumn,
             *      ActivityNameColumn,
             *      TitleColumn,
             *      StartDateColumn,
             *      EndDateColumn,
             *      ... */

            if (_titleColumnIndex == null)
                return;
            // The title column always takes part, however it was found.
            var indexCandidates = new List<int> { _titleColumnIndex.Value };
            if (_swimlaneTitleColumnIndex != null && _swimlaneDetectedViaScan)
                indexCandidates.Add(_swimlaneTitleColumnIndex.Value);
            if (_activityTitleColumnIndex != null && _activityDetectedViaScan)
                indexCandidates.Add(_activityTitleColumnIndex.Value);
            // Sorting lets Last pick the rightmost candidate for the title and First the leftmost
            // for swimlane, then activity.
            indexCandidates = indexCandidates.OrderBy(i => i).ToList();
            // Either date column may be missing; GetMin uses whichever exists, and with neither no
            // candidate is filtered out.
            var minDateIndex = GetMin(_startDateColumnIndex, _endDateColumnIndex);
            if (minDateIndex != null)
                indexCandidates = indexCandidates.Where(i => i < minDateIndex).ToList();
            if (indexCandidates.Any())
            {
                _titleColumnIndex = indexCandidates.Last(); /* excluded SwimlanTitle and ActivityTitle columns if any */
                indexCandidates.Remove(_titleColumnIndex.Value);
            }
            else
            {
                if (_swimlaneDetectedViaScan) _swimlaneTitleColumnIndex = null;
                if (_activityDetectedViaScan) _activityTitleColumnIndex = null;
                return;
            }

            // Reached only when at least one candidate remained; the title took the largest, so
            // whatever is left lies to its left.
            if (_swimlaneDetectedViaScan)
            {
                if (indexCandidates.Any())
                {
                    _swimlaneTitleColumnIndex = indexCandidates.First();
                    indexCandidates.Remove(_swimlaneTitleColumnIndex.Value);
                }
                else
                {
                    // Both are cleared and the method ends here, including an activity column that
                    // came from a header.
                    _swimlaneTitleColumnIndex = null;
                    _activityTitleColumnIndex = null;
                    return;
                }
            }

            if (_activityDetectedViaScan)
            {
                if (indexCandidates.Any())
                {
                    _activityTitleColumnIndex = indexCandidates.First();
                }
                else
                {
                    _activityTitleColumnIndex = null;
                }

            }
        }

        /// <summary>
        /// Returns the smaller of two optional column indices, or null when both are null, using -1
        /// as "nothing yet", which relies on indices never being negative. Examples: (null, 3)
        /// gives 3, (4, 2) gives 2.
        /// </summary>
        private int? GetMin(int? first, int? second)
        {
            var result = -1;

            if (first != null)
                result = first.Value;

            if (second != null && (result == -1 || result > second.Value))
                result = second.Value;

            if (result > -1)
                return result;

            return null;
        }

        /// <summary>
        /// The display name is the header row's cell text when that cell is a non-empty string;
        /// otherwise it is the column name passed through InsertSpaceBeforeColumnNumber.
        /// </summary>
        private void CalcColumnNames(int columnIndex, out string columnName, out string columnFriendlyName)
        {
            var column = _originalSource.Columns[columnIndex];
            columnName = column.ColumnName;
            columnFriendlyName = columnName.InsertSpaceBeforeColumnNumber();
            // _headerRowIndex counts rows of _originalSource, not of the filtered copy, so the row
            // must be read from the original table.
            var headerRow = _headerRowIndex == null ? null : _originalSource.Rows[_headerRowIndex.Value];
            if (headerRow != null)
            {
                var cellContentAsString = headerRow[columnIndex] as string;
                if (!string.IsNullOrEmpty(cellContentAsString))
                {
                    columnFriendlyName = cellContentAsString;
                }
            }
        }

        /// <summary>
        /// Copies each mapped index into its pair of name fields on _result. Fields whose index is
        /// null are left untouched, so values written by an earlier call on this instance stay in
        /// the DTO; HeaderRowIndex alone is always overwritten, including with null.
        /// </summary>
        private void FillResult()
        {
            string columnName;
            string columnFriendlyName;

            if (_swimlaneTitleColumnIndex != null)
            {
                CalcColumnNames(_swimlaneTitleColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.SwimlaneTitleColumnName = columnName;
                _result.SwimlaneTitleFriendlyColumnName = columnFriendlyName;
            }

            if (_activityTitleColumnIndex != null)
            {
                CalcColumnNames(_activityTitleColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.ActivityTitleColumnName = columnName;
                _result.ActivityTitleFriendlyColumnName = columnFriendlyName;
            }

            if (_titleColumnIndex != null)
            {
                CalcColumnNames(_titleColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.TitleColumnName = columnName;
                _result.TitleFriendlyColumnName = columnFriendlyName;
            }

            if (_startDateColumnIndex != null)
            {
                CalcColumnNames(_startDateColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.StartDateColumnName = columnName;
                _result.StartDateFriendlyColumnName = columnFriendlyName;
            }

            if (_endDateColumnIndex != null)
            {
                CalcColumnNames(_endDateColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.EndDateColumnName = columnName;
                _result.EndDateFriendlyColumnName = columnFriendlyName;
            }

            if (_baselineStartDateColumnIndex != null)
            {
                CalcColumnNames(_baselineStartDateColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.BaselineStartDateColumnName = columnName;
                _result.BaselineStartDateFriendlyColumnName = columnFriendlyName;
            }

            if (_baselineEndDateColumnIndex != null)
            {
                CalcColumnNames(_baselineEndDateColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.BaselineEndDateColumnName = columnName;
                _result.BaselineEndDateFriendlyColumnName = columnFriendlyName;
            }

            if (_percentageColumnIndex != null)
            {
                CalcColumnNames(_percentageColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.PercentageColumnName = columnName;
                _result.PercentageFriendlyColumnName = columnFriendlyName;
            }

            if (_notesColumnIndex != null)
            {
                CalcColumnNames(_notesColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.NoteColumnName = columnName;
                _result.NoteFriendlyColumnName = columnFriendlyName;
            }

            if (_predecessorsColumnIndex != null)
            {
                CalcColumnNames(_predecessorsColumnIndex.Value, out columnName, out columnFriendlyName);
                _result.PredecessorsColumnName = columnName;
                _result.PredecessorsFriendlyColumnName = columnFriendlyName;
            }

            _result.HeaderRowIndex = _headerRowIndex;
        }

        /// <summary>
        /// Drops secondary mappings that share a column with a more important one. Swimlane goes
        /// before activity so that activity is compared with the swimlane that survived, and
        /// percentage before notes for the same reason. Title and date columns are never cleared
        /// here, and predecessors and baseline dates are not checked.
        /// </summary>
        private void FixOverlappedMappings()
        {
            FixOverlappedSwimlaneColumnMapping();
            FixOverlappedActivityColumnMapping();
            FixOverlappedPercentageCompletedColumnMapping();
            FixOverlappedNotesColumnMapping();
        }

        private void FixOverlappedSwimlaneColumnMapping()
        {
            if (_swimlaneTitleColumnIndex == null)
                return;
            // Activity is not compared here; it is compared with the surviving swimlane in the
            // next step.
            if (_swimlaneTitleColumnIndex == _titleColumnIndex ||
                _swimlaneTitleColumnIndex == _startDateColumnIndex ||
                _swimlaneTitleColumnIndex == _endDateColumnIndex)
                _swimlaneTitleColumnIndex = null;
        }

        private void FixOverlappedActivityColumnMapping()
        {
            if (_activityTitleColumnIndex == null)
                return;
            // Two null nullable ints compare equal, but the early return guarantees the activity
            // side is non-null, so a missing title or date column never clears it.
            if (_activityTitleColumnIndex == _titleColumnIndex ||
                _activityTitleColumnIndex == _swimlaneTitleColumnIndex ||
                _activityTitleColumnIndex == _startDateColumnIndex ||
                _activityTitleColumnIndex == _endDateColumnIndex)
                _activityTitleColumnIndex = null;
        }

        /// <summary>
        /// Clears the percentage column when it coincides with the title, start or end column; the
        /// checks stop at the first match.
        /// </summary>
        private void FixOverlappedPercentageCompletedColumnMapping()
        {
            if (_percentageColumnIndex == null)
                return;
            if (_titleColumnIndex == _percentageColumnIndex)
            {
                _percentageColumnIndex = null;
                return;
            }

            if (_startDateColumnIndex == _percentageColumnIndex)
            {
                _percentageColumnIndex = null;
                return;
            }

            if (_endDateColumnIndex == _percentageColumnIndex)
            {
                _percentageColumnIndex = null;
                return;
            }
        }

        /// <summary>
        /// Same checks as for the percentage column, plus the percentage column itself, whose
        /// overlaps have already been settled when this runs.
        /// </summary>
        private void FixOverlappedNotesColumnMapping()
        {
            if (_notesColumnIndex == null)
                return;
            if (_titleColumnIndex == _notesColumnIndex)
                { _notesColumnIndex = null; return; }
            if (_startDateColumnIndex == _notesColumnIndex)
            {
                _notesColumnIndex = null;
                return;
            }

            if (_endDateColumnIndex == _notesColumnIndex)
            {
                _notesColumnIndex = null;
                return;
            }

            if (_percentageColumnIndex == _notesColumnIndex)
            {
                _notesColumnIndex = null;
            }
        }

        /// <summary>
        /// Fills the index fields in stages: header row, header keywords, empty-column reservation,
        /// date validation or scan, then title, swimlane and activity scans; every reservation and
        /// scan result narrows what later scans may pick. Clearing _headerRowIndex when headers
        /// yield no date column means FillResult uses no header texts as display names and reports
        /// no header row, yet the keyword matches found through that row are kept.
        /// </summary>
        private void TryAutoMapCore()
        {
            /* sanity check */
            if (_originalSource?.Rows == null || _originalSource.Rows.Count == 0)
                return;

            // A header row set by an earlier call on this instance is reused, not detected again.
            if (_headerRowIndex == null)
                TryDetectHeaderRow();

            /* try detect columns based on headers */
            if (_headerRowIndex != null)
                TryDetectColumnsViaHeaders();

            /* empty columns are reserved so that scans skip them */
            FilterEmptyColumns(_originalSource);

            /* without any date column the detected header row is not trusted */
            if (_startDateColumnIndex == null && _endDateColumnIndex == null && _baselineStartDateColumnIndex == null && _baselineEndDateColumnIndex == null)
                _headerRowIndex = null;

            /* we need to reserve some columns so they don't interfere wrongly with startDateColumnValidThreshold and endDateColumnValidThreshold filters */
            if (_baselineStartDateColumnIndex != null)
                _reservedColumns.Add(_baselineStartDateColumnIndex.Value);
            if (_baselineEndDateColumnIndex != null)
                _reservedColumns.Add(_baselineEndDateColumnIndex.Value);

            /* verify potential start date candidate (if any) is actually valid, meaning densely populated by dates most of the time */
            if (_startDateColumnIndex != null && !DataInColumnIsValid<DateTime>(_startDateColumnIndex.Value, _startDateColumnValidationThreshold))
                _startDateColumnIndex = null;

            // The scan starts at column 0 and skips reserved columns, such as baseline dates and
            // empty columns; with the 0.08 threshold, 4 date cells in 50 non-empty rows are
            // enough.
            if (_startDateColumnIndex == null)
                TryDetectStartDateColumnViaScan();

            // The end-date threshold is stricter, 0.15: in 40 rows 6 date cells pass, while 5 give
            // 0.125 and fail.
            if (_endDateColumnIndex != null && !DataInColumnIsValid<DateTime>(_endDateColumnIndex.Value, _endDateColumnValidationThreshold))
                _endDateColumnIndex = null;

            // The end scan only looks right of the start column and does nothing when there is no
            // start column.
            if (_endDateColumnIndex == null)
                TryDetectEndDateColumnViaScan();

            // A header-found baseline column that fails here was already reserved above, so the
            // following scan skips it and looks further right.
            if (_baselineStartDateColumnIndex != null && !DataInColumnIsValid<DateTime>(_baselineStartDateColumnIndex.Value, _baselineStartDateColumnValidationThreshold))
                _baselineStartDateColumnIndex = null;

            // The baseline chain continues rightwards: baseline start is sought only after the end
            // column, baseline end only after baseline start.
            if (_baselineStartDateColumnIndex == null)
                TryDetectBaselineStartDateColumnViaScan();

            if (_baselineEndDateColumnIndex != null && !DataInColumnIsValid<DateTime>(_baselineEndDateColumnIndex.Value, _baselineEndDateColumnValidationThreshold))
                _baselineEndDateColumnIndex = null;

            if (_baselineEndDateColumnIndex == null)
                TryDetectBaselineEndDateColumnViaScan();

            /* date columns found via headers are reserved too, so the title scan skips them */
            if (_startDateColumnIndex != null)
                _reservedColumns.Add(_startDateColumnIndex.Value);
            // Scan-found date columns are already reserved by TryDetectColumnViaScan; adding them
            // again is harmless because the list is only tested with Contains.
            if (_endDateColumnIndex != null)
                _reservedColumns.Add(_endDateColumnIndex.Value);

            // Date cells held as strings count as text, so the title scan runs only after date
            // columns are reserved; it takes the first unreserved column from 0 with at least 15
            // percent string cells.
            if (_titleColumnIndex == null)
                TryDetectTitleColumnViaScan();

            // Scans for a swimlane when headers gave none, or when the header match landed on the
            // title column; the scan starts right of the title and does nothing without one.
            if (_swimlaneTitleColumnIndex == null || (_titleColumnIndex != null && _titleColumnIndex.Value == _swimlaneTitleColumnIndex.Value))
            {
                TryDetectSwimlaneTitleColumnViaScan();
                // Decides whether EnforceSwimlaneColumnIndexRule may move or clear the swimlane;
                // when this branch is skipped the flag keeps its earlier value.
                _swimlaneDetectedViaScan = _swimlaneTitleColumnIndex != null;
            }

            // Same idea for the activity: rescanned when missing or sharing a column with the
            // title or swimlane, starting right of the swimlane.
            if (_activityTitleColumnIndex == null ||
                (_titleColumnIndex != null && _titleColumnIndex.Value == _activityTitleColumnIndex.Value) ||
                (_swimlaneTitleColumnIndex != null && _swimlaneTitleColumnIndex.Value == _activityTitleColumnIndex.Value))
            {
                TryDetectActivityTitleColumnViaScan();
                _activityDetectedViaScan = _activityTitleColumnIndex != null;
            }


        }

        /// <summary>
        /// Takes, for each field, the first column from the left whose header contains a keyword.
        /// Activity goes before swimlane because "Subswimlane" also contains "swimlane"; passing
        /// the activity column as except keeps the swimlane off it. Likewise start and end exclude
        /// the baseline columns, whose keywords "Planned Start Date" and "Planned End Date" contain
        /// "Start" and "End". Each exclusion covers only one column.
        /// </summary>
        private void TryDetectColumnsViaHeaders()
        {
            if (_headerRowIndex == null)
                throw new InvalidOperationException("Verify header row has been detected before calling this method");

            var headerRow = _originalSource.Rows[_headerRowIndex.Value];

            /* priority order for knowking columns header is swimlane -> activity -> title -> metadataFields -> otherFields */
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownActivityTitleColumnHeader, ref _activityTitleColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownSwimlaneTitleColumnHeader, ref _swimlaneTitleColumnIndex, except: _activityTitleColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownTitleColumnHeader, ref _titleColumnIndex, except: _swimlaneTitleColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownBaselineStartDateColumnHeader, ref _baselineStartDateColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownBaselineEndDateColumnHeader, ref _baselineEndDateColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownStartDateColumnHeader, ref _startDateColumnIndex, except: _baselineStartDateColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownEndDateColumnHeader, ref _endDateColumnIndex, except: _baselineEndDateColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownPercentageColumnHeader, ref _percentageColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownNotesColumnHeader, ref _notesColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownPredecessorsColumnHeader, ref _predecessorsColumnIndex);
        }

        /// <summary>
        /// Writes the first column whose text satisfies selector and whose ordinal differs from
        /// except; when none qualifies, result keeps its previous value. Non-string header cells
        /// become null and never match. Example: headers "Planned Start Date", "Start Date" with
        /// except 0 give 1 for the start date.
        /// </summary>
        private void ScanHeaderRowForColumnTitleHint(DataRow headerRow, Func<string, bool> selector, ref int? result, int? except = null)
        {
            foreach (DataColumn column in _originalSource.Columns)
            {
                var text = headerRow[column] as string;
                if (selector(text))
                {
                    if (except == null || column.Ordinal != except.Value)
                    {
                        result = column.Ordinal;
                        return;
                    }
                }
            }
        }

        private bool IsKnownStartDateColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownStartDateColumnHeaders);
        }

        private bool IsKnownPercentageColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownPercentageColumnHeaders);
        }

        private bool IsKnownNotesColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownNotesColumnHeaders);
        }

        private bool IsKnownPredecessorsColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownPredecessorsColumnHeaders);
        }

        private bool IsKnownEndDateColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownEndDateColumnHeaders);
        }

        private bool IsKnownBaselineStartDateColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownBaselineStartDateColumnHeaders);
        }

        private bool IsKnownBaselineEndDateColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownBaselineEndDateColumnHeaders);
        }

        /// <summary>
        /// Matches when text contains any keyword anywhere, ignoring case under the current
        /// culture, so "Due Date" matches the end list through "Due" and "Task Name" the title list
        /// through "Task".
        /// </summary>
        private bool IsKnownColumnHeader(string text, List<string> knownColumnHeaders)
        {
            if (text == null)
                return false;
            return knownColumnHeaders.Any(i => text.IndexOf(i, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }

        private bool IsKnownSwimlaneTitleColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownSwimlaneTitleColumnHeaders);
        }

        private bool IsKnownActivityTitleColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownActivityTitleColumnHeaders);
        }

        private bool IsKnownTitleColumnHeader(string text)
        {
            return IsKnownColumnHeader(text, _knownTitleColumnHeaders);
        }

        private void TryDetectStartDateColumnViaScan()
        {
            TryDetectDateColumnViaScan(0, ref _startDateColumnIndex, _startDateColumnValidationThreshold);
        }

        private void TryDetectEndDateColumnViaScan()
        {
            if (_startDateColumnIndex != null)
                TryDetectDateColumnViaScan(_startDateColumnIndex.Value + 1, ref _endDateColumnIndex, _endDateColumnValidationThreshold);
        }

        private void TryDetectBaselineStartDateColumnViaScan()
        {
            if (_endDateColumnIndex != null)
                TryDetectDateColumnViaScan(_endDateColumnIndex.Value + 1, ref _baselineStartDateColumnIndex, _baselineStartDateColumnValidationThreshold);
        }

        private void TryDetectBaselineEndDateColumnViaScan()
        {
            if (_baselineStartDateColumnIndex != null)
                TryDetectDateColumnViaScan(_baselineStartDateColumnIndex.Value + 1, ref _baselineEndDateColumnIndex, _baselineEndDateColumnValidationThreshold);
        }

        /// <summary>
        /// Takes the first unreserved column at or after firstColumnToScanIndex whose share of
        /// valid T cells in the filtered rows reaches the threshold, and reserves it so later scans
        /// skip it. With no filtered rows the ratio is 0/0, which is NaN, so no column is chosen;
        /// when nothing qualifies, result keeps its earlier value.
        /// </summary>
        private void TryDetectColumnViaScan<T>(int firstColumnToScanIndex, double validCellsRatioThreshold, ref int? result)
        {
            var rowsCount = _filteredSource.Rows.Count;
            for (int i = firstColumnToScanIndex; i < _filteredSource.Columns.Count; i++)
            {
                if (_reservedColumns.Contains(i))
                    continue;
                var validCellsCount = GetValidCellsCount<T>(i);
                if ((double) validCellsCount / rowsCount >= validCellsRatioThreshold)
                {
                    result = i;
                    _reservedColumns.Add(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Counts cells that are already T, or that a converter from ConverterFactory turns into
        /// something other than null and default(T). For DateTime this leaves out
        /// DateTime.MinValue; for string every string cell counts, empty ones included. A null
        /// converter means the cell is simply not counted.
        /// </summary>
        private int GetValidCellsCount<T>(int columnIndex)
        {
            var column = _filteredSource.Columns[columnIndex];
            var result = 0;
            for (int k = 0; k < _filteredSource.Rows.Count; k++)
            {
                var value = _filteredSource.Rows[k][column];
                var isValidCell = value is T;
                if (!isValidCell)
                {
                    /* try to convert */
                    var converter = ConverterFactory.CreateConverter(value, typeof(T));
                    if (converter != null)
                    {
                        var convertedValue = converter.Invoke<T>(value);
                        if (convertedValue != null &&
                            !EqualityComparer<T>.Default.Equals(convertedValue, default(T)))
                            isValidCell = true;
                    }
                }

                result += isValidCell ? 1 : 0;
            }

            return result;
        }

        /// <summary>
        /// True when the share of DateTime cells over the filtered rows reaches the threshold;
        /// every caller passes DateTime. With no filtered rows the ratio is NaN and the result is
        /// false, so a header-found date column is dropped.
        /// </summary>
        private bool DataInColumnIsValid<T>(int columnIndex, double validCellsRatioThreshold)
        {
            var validCellsCount = GetValidCellsCount<DateTime>(columnIndex);
            var rowsCount = _filteredSource.Rows.Count;
            return (double) validCellsCount / rowsCount >= validCellsRatioThreshold;
        }

        private void TryDetectDateColumnViaScan(int firstColumnToScanIndex, ref int? dateColumnIndex, double dateColumnValidationThreshold)
        {
            TryDetectColumnViaScan<DateTime>(firstColumnToScanIndex, dateColumnValidationThreshold, ref dateColumnIndex);
        }

        private void TryDetectSwimlaneTitleColumnViaScan()
        {
            if (_titleColumnIndex != null)
                TryDetectColumnViaScan<string>(_titleColumnIndex.Value + 1, _swimlaneTitleColumnValidationThreshold, ref _swimlaneTitleColumnIndex);
        }

        private void TryDetectActivityTitleColumnViaScan()
        {
            if (_swimlaneTitleColumnIndex != null)
                TryDetectColumnViaScan<string>(_swimlaneTitleColumnIndex.Value + 1, _activityTitleColumnValidationThreshold, ref _activityTitleColumnIndex);
        }

        private void TryDetectTitleColumnViaScan()
        {
            TryDetectColumnViaScan<string>(0, _titleColumnValidationThreshold, ref _titleColumnIndex);

        }

        /// <summary>
        /// Picks, among the first 20 rows of the original table, the row with the most non-date
        /// text cells, needing at least 4; ties keep the earlier row because the comparison is
        /// strict. Example: row 0 with 3 text cells is skipped, and row 1 with 6 beats row 2 with
        /// 6. When no row reaches 4, _headerRowIndex stays as it was.
        /// </summary>
        private void TryDetectHeaderRow()
        {
            int maxRowsCount = Math.Min(_maxRowsCountForHeaderDetection, _originalSource.Rows.Count);
            var candidateMaxValidCellsCount = 0;
            int candidateHeaderRowIndex = 0;
            bool foundHeaderRowCandidate = false;
            for (int i = 0; i < maxRowsCount; i++)
            {
                var row = _originalSource.Rows[i];
                var validCellsCount = CalcHeaderRowCandidateValidCellsCount(row);
                if (validCellsCount >= 4 && validCellsCount > candidateMaxValidCellsCount)
                {
                    candidateMaxValidCellsCount = validCellsCount;
                    candidateHeaderRowIndex = i;
                    foundHeaderRowCandidate = true;
                }
            }

            if (foundHeaderRowCandidate)
                _headerRowIndex = candidateHeaderRowIndex;
        }

        /// <summary>
        /// Scores a row by its distinct non-empty string cells that do not convert to a date;
        /// numbers, DateTime values and DBNull do not count, and whitespace-only strings do.
        /// </summary>
        private int CalcHeaderRowCandidateValidCellsCount(DataRow row)
        {
            var nonDbNullCells = row.ItemArray
                .Where(i => i != null && i.GetType() != typeof(DBNull))
                .ToList();
            if (nonDbNullCells.Count == 0)
                return 0;
            var nonEmptyCells = nonDbNullCells
                .Where(i => i is string)
                .Cast<string>()
                .ToList();
            if (nonEmptyCells.Count == 0)
                return 0;

            var nonEmptyStringCells = nonEmptyCells.Where(i => !string.IsNullOrEmpty(i)).ToList();
            var dateCells = GetDateCells(nonEmptyStringCells);
            // Except also removes duplicates, so two columns both headed "Name" count once.
            var otherCells = nonEmptyStringCells.Except(dateCells).ToList();

            return otherCells.Count;
        }

        /// <summary>
        /// Keeps the strings that the DateTime? converter turns into a non-null value; these are
        /// taken out of the header score.
        /// </summary>
        private List<object> GetDateCells(IEnumerable<string> nonEmptyStringCells)
        {
            var dateCells = new List<object>();
            foreach (var item in nonEmptyStringCells)
            {
                var cellAsNullableDateTime = ConverterFactory.CreateConverter(item, typeof(DateTime?)).Invoke<DateTime?>(item);
                if (cellAsNullableDateTime != null)
                    dateCells.Add(item);
            }

            return dateCells;
        }

        /// <summary>
        /// Rows are collected first and removed afterwards, since removing inside the index loop
        /// would shift the remaining rows and skip the one after each removal.
        /// </summary>
        private DataTable FilterEmptyRows(DataTable source)
        {
            if (source == null)
                return null;

            var result = source.Copy();
            var emptyRows = new List<DataRow>(result.Rows.Count);

            for (int i = 0; i < result.Rows.Count; i++)
            {
                var row = result.Rows[i];
                if (row.AllCellsAreNullOrEmpty())
                    emptyRows.Add(row);
            }

            foreach (var emptyRow in emptyRows)
            {
                result.Rows.Remove(emptyRow);
            }

            return result;
        }

        /// <summary>
        /// Reserves each column whose cells are all null, DBNull, empty or whitespace, with
        /// non-string values tested through ToString. The original table still has its header row,
        /// so a column with only a header text is not empty; this runs after header matching, so it
        /// only affects the scans.
        /// </summary>
        private void FilterEmptyColumns(DataTable source)
        {
            if (source == null)
                return;

            var clone = source.Copy();

            for (int i = 0; i < clone.Columns.Count; i++)
            {
                var column = clone.Columns[i];
                bool columnIsEmpty = true;
                foreach (DataRow row in clone.Rows)
                {
                    var cellContent = row[column] as string ?? (row[column] is DBNull ? null : row[column]?.ToString());
                    if (!string.IsNullOrEmpty(cellContent) && !string.IsNullOrWhiteSpace(cellContent))
                        columnIsEmpty = false;
                }

                if (columnIsEmpty)
                    _reservedColumns.Add(i);
            }
        }

        private DataTable _originalSource;
        private DataTable _filteredSource;
        /// <summary>
        /// Shared by every scan: holds empty columns, date columns and each scan result, so no scan
        /// claims a column another scan or reservation already holds. It is never cleared.
        /// </summary>
        private readonly List<int> _reservedColumns;
        /// <summary>
        /// Row index in _originalSource, not in the filtered copy.
        /// </summary>
        private int? _headerRowIndex;
        private readonly MappingColumnsConfigurationDto _result;
        private int? _swimlaneTitleColumnIndex;
        private int? _activityTitleColumnIndex;
        private int? _titleColumnIndex;
        private int? _startDateColumnIndex;
        private int? _endDateColumnIndex;
        private int? _baselineStartDateColumnIndex;
        private int? _baselineEndDateColumnIndex;
        private int? _percentageColumnIndex;
        private int? _notesColumnIndex;
        private int? _predecessorsColumnIndex;
        /// <summary>
        /// Set only after a scan; marks the swimlane and activity columns that
        /// EnforceSwimlaneColumnIndexRule may move or clear.
        /// </summary>
        private bool _swimlaneDetectedViaScan;
        private bool _activityDetectedViaScan;
        /// <summary>
        /// Minimum share of valid cells over the non-empty rows for a scan or validation to accept
        /// a column; the start-date thresholds are lower, 0.08 against 0.15.
        /// </summary>
        private readonly double _swimlaneTitleColumnValidationThreshold = 0.15;
        private readonly double _activityTitleColumnValidationThreshold = 0.15;
        private readonly double _titleColumnValidationThreshold = 0.15;
        private readonly double _startDateColumnValidationThreshold = 0.08;
        private readonly double _endDateColumnValidationThreshold = 0.15;
        private readonly double _baselineStartDateColumnValidationThreshold = 0.08;
        private readonly double _baselineEndDateColumnValidationThreshold = 0.15;
        /// <summary>
        /// Header detection looks at no more than this many leading rows of the original table.
        /// </summary>
        private readonly int _maxRowsCountForHeaderDetection = 20;
        /// <summary>
        /// Keyword lists for IsKnownColumnHeader, matched as case-insensitive substrings, so order
        /// within a list does not matter.
        /// </summary>
        private static readonly List<string> _knownStartDateColumnHeaders = new List<string> { "Start" };
        private static readonly List<string> _knownPercentageColumnHeaders = new List<string> { "%", "Progress", "Track", "Percentage", "Percent" };
        private static readonly List<string> _knownNotesColumnHeaders = new List<string> { "Observations", "Notes", "Comments", "Additional" };
        private static readonly List<string> _knownPredecessorsColumnHeaders = new List<string> { "Predecessors" };
        private static readonly List<string> _knownEndDateColumnHeaders = new List<string> { "End", "Finish", "Due" };
        private static readonly List<string> _knownBaselineStartDateColumnHeaders = new List<string> { "Planned Start Date" };
        private static readonly List<string> _knownBaselineEndDateColumnHeaders = new List<string> { "Planned End Date" };
        private static readonly List<string> _knownSwimlaneTitleColumnHeaders = new List<string> { "Swimlane", "Group", "Swim lane" };
        private static readonly List<string> _knownActivityTitleColumnHeaders = new List<string> { "Subswimlane", "Sub swimlane", "Sub-swimlane" };
        private static readonly List<string> _knownTitleColumnHeaders = new List<string> { "Title", "Task", "Milestone", "Activity", "Description", "Deliverables", "Name" };
    }
}
