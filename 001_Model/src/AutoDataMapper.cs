using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using DataObjects;
using LORBEREL.Common;
using Utility = LORBEREL.Common.Utility;
using Brabetro.Extensions.System;

namespace Model
{
    public class AutoDataMapper
    {
        //Auto mapping can be created without a known header row, but add this known header threshold
        //to improve the probability of the title column being auto-mapped correctly
        //(assumes fewer data rows would not always have the title in the same column)
        private readonly int _maxRowsCountForHeaderDetection = 20;
        //The values are in the range of 0.0 and 1.0 where eg "0.8" represent 80% of values in the
        //column have to be of matching type to be 'detected' as start date column.
        private readonly double _titleColumnValidationThreshold = 0.15;
        private readonly double _swimlaneTitleColumnValidationThreshold = 0.15;
        private readonly double _activityTitleColumnValidationThreshold = 0.15;
        private readonly double _dateColumnValidationThreshold = 0.15;
        private readonly double _percentageColumnValidationThreshold = double.Epsilon;
        private readonly double _notesColumnValidationThreshold = double.Epsilon;
        //At least chars count to evaluate the cell content as notes (rather than eg Title)
        private readonly int _notesCellContentMinLength = 10;

        private readonly DataTable _originalSource;
        private readonly DataTable _filteredSource;
        private readonly List<int> _reservedColumns;
        private int? _uniqueIdColumnIndex;
        private int? _swimlaneTitleColumnIndex;
        private int? _activityTitleColumnIndex;
        private int? _titleColumnIndex;
        private int? _startDateColumnIndex;
        private int? _endDateColumnIndex;
        private int? _percentageColumnIndex;
        private int? _notesColumnIndex;
        private int? _headerRowIndex;

        private readonly MappingColumnsConfigurationDto _result;

        public AutoDataMapper(DataTable source, int? headerRowIndex = null)
        {
            this._headerRowIndex = headerRowIndex;
            this._originalSource = source;
            this._filteredSource = FilterEmptyRows(source);
            this._reservedColumns = new List<int>();
            this._result = new MappingColumnsConfigurationDto();
            //Clear
            this._titleColumnIndex = null;
            this._startDateColumnIndex = null;
            this._endDateColumnIndex = null;
            this._percentageColumnIndex = null;
            this._notesColumnIndex = null;
            this._swimlaneTitleColumnIndex = null;
            this._activityTitleColumnIndex = null;
            this._uniqueIdColumnIndex = null;
        }

        public MappingColumnsConfigurationDto TryAutoMap()
        {
            using (new DurationLogger(nameof(TryAutoMap)))
            {
                TryAutoMapCore();
            }

            FixOverlappedMappings();
            FillResult();

            //Prevent callers from modifying this class-level variable
            return Utility.ObjectCloner.DeepClone(_result);
        }

        private void CalcColumnNames(int columnIndex, out string columnName, out string columnFriendlyName)
        {
            //NOTE: Header row might be missing
            DataColumn column = _originalSource.Columns[columnIndex];
            columnName = column.ColumnName;
            columnFriendlyName = columnName.InsertSpaceBeforeColumnNumber();
            DataRow? headerRow = _headerRowIndex == null ? null : _originalSource.Rows[_headerRowIndex.Value];
            if (headerRow != null)
            {
                string? headerColumnName = headerRow[columnIndex] as string;
                if (!string.IsNullOrEmpty(headerColumnName))
                {
                    columnFriendlyName = headerColumnName!;
                }
            }
        }

        private void FillResult()
        {
            if (_uniqueIdColumnIndex != null)
            {
                CalcColumnNames(_uniqueIdColumnIndex.Value, out string columnName, out string columnFriendlyName);
                _result.UniqueIdColumnName = columnName;
                _result.UniqueIdFriendlyColumnName = columnFriendlyName;
            }
            if (_swimlaneTitleColumnIndex != null)
            {
                CalcColumnNames(_swimlaneTitleColumnIndex.Value, out string columnName, out string columnFriendlyName);
                _result.SwimlaneTitleColumnName = columnName;
                _result.SwimlaneTitleFriendlyColumnName = columnFriendlyName;
            }
            if (_activityTitleColumnIndex != null)
            {
                CalcColumnNames(_activityTitleColumnIndex.Value, out string columnName, out string columnFriendlyName);
                _result.ActivityTitleColumnName = columnName;
                _result.ActivityTitleFriendlyColumnName = columnFriendlyName;
            }
            if (_titleColumnIndex != null)
            {
                CalcColumnNames(_titleColumnIndex.Value, out string columnName, out string columnFriendlyName);
                _result.TitleColumnName = columnName;
                _result.TitleFriendlyColumnName = columnFriendlyName;
            }
            if (_startDateColumnIndex != null)
            {
                CalcColumnNames(_startDateColumnIndex.Value, out string columnName, out string columnFriendlyName);
                _result.StartDateColumnName = columnName;
                _result.StartDateFriendlyColumnName = columnFriendlyName;
            }
            if (_endDateColumnIndex != null)
            {
                CalcColumnNames(_endDateColumnIndex.Value, out string columnName, out string columnFriendlyName);
                _result.EndDateColumnName = columnName;
                _result.EndDateFriendlyColumnName = columnFriendlyName;
            }

            if (_percentageColumnIndex.HasValue)
            {
                CalcColumnNames(_percentageColumnIndex.Value, out string columnName, out string columnFriendlyName);
                _result.PercentageColumnName = columnName;
                _result.PercentageFriendlyColumnName = columnFriendlyName;
            }
            if (_notesColumnIndex.HasValue)
            {
                CalcColumnNames(_notesColumnIndex.Value, out string columnName, out string columnFriendlyName);
                _result.NoteColumnName = columnName;
                _result.NoteFriendlyColumnName = columnFriendlyName;
            }
            _result.HeaderRowIndex = _headerRowIndex;
        }

        private void FixOverlappedMappings()
        {
            FixOverlappedActivityTitleColumnMapping();
            FixOverlappedSwimlaneTitleColumnMapping();
            FixOverlappedPercentageCompletedColumnMapping();
            FixOverlappedNotesColumnMapping();
        }

        /// <summary>
        /// Overlapped columns might happen under rare conditions when eg there is only title column in the table.
        /// That will match both as swimlane title and title column and that is considered as mapping error.
        /// </summary>
        private void FixOverlappedSwimlaneTitleColumnMapping()
        {
            if(_swimlaneTitleColumnIndex != null &&
                (_titleColumnIndex == _swimlaneTitleColumnIndex || _swimlaneTitleColumnIndex == _startDateColumnIndex || _swimlaneTitleColumnIndex == _endDateColumnIndex))
            {
                _swimlaneTitleColumnIndex = null;
            }    
        }

        /// <summary>
        /// Overlapped columns might happen under rare conditions when eg there is only title column in the table.
        /// That will match both as activity title and title column and that is considered as mapping error.
        /// </summary>
        private void FixOverlappedActivityTitleColumnMapping()
        {
            if(_activityTitleColumnIndex != null &&
                (_activityTitleColumnIndex == _titleColumnIndex || _activityTitleColumnIndex == _swimlaneTitleColumnIndex || 
                 _activityTitleColumnIndex == _startDateColumnIndex || _activityTitleColumnIndex == _endDateColumnIndex))
            {
                _activityTitleColumnIndex = null;
            }    
        }

        /// <summary>
        /// Overlapped columns might happen under rare conditions when eg there is only title column in the table.
        /// That will match both as percentage and title column and that is considered as mapping error.
        /// </summary>
        private void FixOverlappedPercentageCompletedColumnMapping()
        {
            if (_percentageColumnIndex == null)
                return;

            if(_titleColumnIndex == _percentageColumnIndex)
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
            }
        }

        /// <summary>
        /// Overlapped columns might happen under rare conditions when eg there is only title column in the table.
        /// That will match both as title and notes columns and that is considered as mapping error.
        /// </summary>
        private void FixOverlappedNotesColumnMapping()
        {
            if (_notesColumnIndex == null)
                return;

            if(_titleColumnIndex == _notesColumnIndex)
            {
                _notesColumnIndex = null;
                return;
            }
            if (_startDateColumnIndex == _notesColumnIndex)
            {
                _notesColumnIndex = null;
                return;
            }
            if (_endDateColumnIndex == _notesColumnIndex)
            {
                _notesColumnIndex = null;
            }

            //nulify if notes column is the same as percentage completed column
            if (_percentageColumnIndex == _notesColumnIndex)
            {
                _notesColumnIndex = null;
            }
        }

        private void TryAutoMapCore()
        {
            //HANDLE COMMON ERRORS
            //1.Table is null or empty. It is considered that column mapping cannot be completed as there is
            //  no data and this is treated in the caller code appropriately
            if (_originalSource?.Rows == null ||_originalSource.Rows.Count == 0)
            {
                return;
            }

            //Mapping cannot be achieved solely via scan-mapping for columns with identically
            //typed values (eg dates). Hence, before scan-mapping for each specific scanning
            //type, respective hint mapping has to take place. This hint mapping is considered
            //best effort as it cannot be 100% guaranteed the header would have matching content.
            if (!_headerRowIndex.HasValue)
            {
                //The header row is optional as it can be missing. In this case the headers names
                //the columns will be automatically generated (eg "Column1", "Column2", etc)
                TryDetectHeaderRow();
            }

            if (_headerRowIndex.HasValue)
            {
                TryDetectColumnsViaHeaders();
            }
            
            //This algorithm expects the date columns forming together as range
            //Therefore start date column is first scanned for and end date column is scanned from
            //the found columns index +1 forward
            if (!_startDateColumnIndex.HasValue)
            {
                TryDetectStartDateColumnViaScan();
            }

            if (!_endDateColumnIndex.HasValue)
            {
                TryDetectEndDateColumnViaScan();
            }

            if (!_swimlaneTitleColumnIndex.HasValue)
            {
                TryDetectSwimlaneTitleColumnViaScan();
            }

            if (!_activityTitleColumnIndex.HasValue)
            {
                TryDetectActivityTitleColumnViaScan();
            }

            if (!_titleColumnIndex.HasValue)
            {
                TryDetectTitleColumnViaScan();
            }

            if (!_titleColumnIndex.HasValue && _swimlaneTitleColumnIndex.HasValue)
            {
                //Even tho swimlane title scanning relies on title column validation threshold,
                //under some condition it cannot help to detect which column is title.
                //This happens when there is only one title column in the table - then no
                //matter how high is the threshold it will match this column so there will be no
                //other column remaining to be detected as main title column. in this case
                //main title column is mapped as swimlane title column as best effort
                _titleColumnIndex = _swimlaneTitleColumnIndex;
                return;
            }

            //If swimlane title column precedes and title column follows the start date column, swap them
            if (_swimlaneTitleColumnIndex < _startDateColumnIndex && _startDateColumnIndex < _titleColumnIndex)
            {
                _titleColumnIndex = _titleColumnIndex.Swap(ref _swimlaneTitleColumnIndex);
            }
        }

        /// <summary>
        /// Detects well known column headers via texts. Such will indicate with large certainty values
        /// in this column are start or end dates, values are percentages, texts are longer note mark
        /// up text sections, etc
        /// Order MATTERS - headers for date columns can be perceived as valid headers for activity title or activity summary, etc
        /// </summary>
        private void TryDetectColumnsViaHeaders()
        {
            if (!_headerRowIndex.HasValue)
            {
                throw new InvalidOperationException("Verify header row has been detected before calling this method");
            }

            DataRow headerRow = _originalSource.Rows[_headerRowIndex.Value];
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownUniqueIdColumnHeader, ref _uniqueIdColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownSwimlaneTitleColumnHeader, ref _swimlaneTitleColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownActivityTitleColumnHeader, ref _activityTitleColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownTitleColumnHeader, ref _titleColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownStartDateColumnHeader, ref _startDateColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownEndDateColumnHeader, ref _endDateColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownPercentageColumnHeader, ref _percentageColumnIndex);
            ScanHeaderRowForColumnTitleHint(headerRow, IsKnownNotesColumnHeader, ref _notesColumnIndex);
        }

        private void ScanHeaderRowForColumnTitleHint(DataRow headerRow, Func<string, bool> selector, ref int? result)
        {
            foreach (DataColumn column in _originalSource.Columns)
            {
                string? headerText = headerRow[column] as string;
                if(selector(headerText))
                {
                    result = column.Ordinal;
                    return;
                }
            }
        }

        private static readonly List<string> _knownStartDateColumnHeaders = new List<string> { "Start" };
        private static readonly List<string> _knownPercentageColumnHeaders = new List<string> { "%", "Progress", "Track", "Percentage", "Percent" };
        private static readonly List<string> _knownNotesColumnHeaders = new List<string> { "Observations", "Notes", "Comments", "Additional" };
        private static readonly List<string> _knownEndDateColumnHeaders = new List<string> { "End", "Finish", "Due" };

        private bool IsKnownStartDateColumnHeader(string text)
            => IsKnownColumnHeader(text, _knownStartDateColumnHeaders);

        private bool IsKnownPercentageColumnHeader(string text)
            => IsKnownColumnHeader(text, _knownPercentageColumnHeaders);

        private bool IsKnownNotesColumnHeader(string text)
            => IsKnownColumnHeader(text, _knownNotesColumnHeaders);

        private bool IsKnownEndDateColumnHeader(string text)
            => IsKnownColumnHeader(text, _knownEndDateColumnHeaders);

        private bool IsKnownColumnHeader(string text, List<string> knownColumnHeaders)
        { 
            if(text == null)
                return false;
            return knownColumnHeaders.Any(i=>text.IndexOf(i, StringComparison.CurrentCultureIgnoreCase)>=0);
        }

        private static readonly List<string> _knownUniqueIdColumnHeaders = new List<string> { "ID", "Ids", "UID" };
        private bool IsKnownUniqueIdColumnHeader(string text)
            => _knownUniqueIdColumnHeaders.Any(i => i.Equals(text, StringComparison.InvariantCultureIgnoreCase));

        private static readonly List<string> _knownSwimlaneTitleColumnHeaders = new List<string> { "Swimlane", "Group", "Swim lane" };
        private bool IsKnownSwimlaneTitleColumnHeader(string text)
            => _knownSwimlaneTitleColumnHeaders.Any(i => i.Equals(text, StringComparison.InvariantCultureIgnoreCase));

        private static readonly List<string> _knownActivityTitleColumnHeaders = new List<string> { "Subswimlane", "Sub swimlane", "Sub-swimlane" };
        private bool IsKnownActivityTitleColumnHeader(string text)
            => _knownActivityTitleColumnHeaders.Any(i => i.Equals(text, StringComparison.InvariantCultureIgnoreCase));

        private static readonly List<string> _knownTitleColumnHeaders = new List<string> { "Title", "Task", "Milestone", "Activity", "Description", "Deliverables", "Name" };
        private bool IsKnownTitleColumnHeader(string text)
            => IsKnownColumnHeader(text, _knownTitleColumnHeaders);

        private void TryDetectStartDateColumnViaScan()
        {
            TryDetectDateColumnViaScan(/*firstColumnToScanIndex*/0, ref _startDateColumnIndex);
        }

        private void TryDetectEndDateColumnViaScan()
        {
            if(_startDateColumnIndex.HasValue)
            {
                TryDetectDateColumnViaScan(_startDateColumnIndex.Value + 1, ref _endDateColumnIndex);
            }
        }

        private void TryDetectNotesColumnViaScan()
        {
            if(_titleColumnIndex.HasValue)
            {
                TryDetectColumnViaScan<string>(_titleColumnIndex.Value + 1, _notesColumnValidationThreshold, ref _notesColumnIndex,
                    i=>i.Length >= _notesCellContentMinLength);
            }
        }

        private void TryDetectColumnViaScan<T>(
            int firstColumnToScanIndex, double validCellsRatioThreshold, ref int? result, Func<T,bool>? filter = null)
        {
            /*
                Else scans all other columns iteratively to detect which column is of specific type.
            */
            int rowsCount = _filteredSource.Rows.Count;
            for (int columnIndex = firstColumnToScanIndex; columnIndex < _filteredSource.Columns.Count; columnIndex++)
            {
                //Skip reserved columns - these are columns already scanned, applicable for start date column and end date column
                if (_reservedColumns.Contains(columnIndex))
                    continue;

                DataColumn column = _filteredSource.Columns[columnIndex];
                int matchingValuesCount = 0;
                for (int rowIndex = 0; rowIndex < _filteredSource.Rows.Count; rowIndex++)
                {
                    object? value = _filteredSource.Rows[rowIndex][column];
                    bool isTypeMatch = value is T;
                    //Convert
                    if (!isTypeMatch)
                    {
                        var converter = Converters.ConverterFactory.CreateConverter(value, typeof(T));
                        if(converter != null)
                        {
                            T outputValue = converter.Invoke<T>(value);
                            if (outputValue != null && outputValue!.Equals(default(T)) == false)
                            {
                                isTypeMatch = filter == null || filter(outputValue);
                            }
                        }
                    }
                    matchingValuesCount += isTypeMatch ? 1 : 0;
                }
                if (matchingValuesCount / (double)rowsCount >= validCellsRatioThreshold)
                {
                    result = column.Ordinal;
                    _reservedColumns.Add(result!.Value);
                    return;
                }
            }
        }

        private void TryDetectDateColumnViaScan(int firstColumnToScanIndex, ref int? dateColumnIndex)
        {
            this.TryDetectColumnViaScan<DateTime>(firstColumnToScanIndex, _dateColumnValidationThreshold, ref dateColumnIndex);
        }

        private void TryDetectTitleColumnViaScan()
        {
            if(_activityTitleColumnIndex.HasValue)
            {
                TryDetectColumnViaScan<string>(_activityTitleColumnIndex.Value+1, _titleColumnValidationThreshold, ref _titleColumnIndex);
            }
            else if(_swimlaneTitleColumnIndex.HasValue)
            {
                TryDetectColumnViaScan<string>(_swimlaneTitleColumnIndex.Value+1, _titleColumnValidationThreshold, ref _titleColumnIndex);
            }
            else
            {
                TryDetectColumnViaScan<string>(0, _titleColumnValidationThreshold, ref _titleColumnIndex);
            }
        }

        private void TryDetectSwimlaneTitleColumnViaScan()
        {
            TryDetectColumnViaScan<string>(0, _swimlaneTitleColumnValidationThreshold, ref _swimlaneTitleColumnIndex);
        }

        private void TryDetectActivityTitleColumnViaScan()
        {
            if(_swimlaneTitleColumnIndex.HasValue)
            {
                TryDetectColumnViaScan<string>(_swimlaneTitleColumnIndex.Value+1, _activityTitleColumnValidationThreshold, ref _activityTitleColumnIndex);
            }
            else
            {
                TryDetectColumnViaScan<string>(0, _activityTitleColumnValidationThreshold, ref _activityTitleColumnIndex);
            }
        }

        private void TryDetectPercentageCompletedColumnViaScan()
        {
            TryDetectColumnViaScan<double>(0, _percentageColumnValidationThreshold, ref _percentageColumnIndex,
                i=>i.IsBetween(0, 100));
        }

        private int GetFirstDataRowIndex() => (_headerRowIndex + 1).GetValueOrDefault();

        private void TryDetectHeaderRow()
        {
            //Header row is not always present
            //Base logic is header row has at least 3 non-empty text cells that are not dates
            //Numeric and date cells are not considered
            int maxScanRowsCount = Math.Min(_maxRowsCountForHeaderDetection, _originalSource.Rows.Count);
            int candidateValidCellsCount = 0;
            int candidateRowIndex = 0;
            bool headerDetected = false;
            for (int rowIndex = 0; rowIndex < maxScanRowsCount; rowIndex++)
            {
                DataRow row = _originalSource.Rows[rowIndex];
                int headerCandidateValidCellsCount = CalcHeaderRowCandidateValidCellsCount(row);
                //Min 3 text cells across the row
                if (headerCandidateValidCellsCount >= 3)
                {
                    if (headerCandidateValidCellsCount > candidateValidCellsCount)
                    {
                        //Stich to this row as being the candidate row for a header row
                        candidateValidCellsCount = headerCandidateValidCellsCount;
                        candidateRowIndex = rowIndex;
                        headerDetected = true;
                    }
                }
            }

            if (headerDetected)
            {
                //Header row is detected
                _headerRowIndex = candidateRowIndex;
            }
        }

        private int CalcHeaderRowCandidateValidCellsCount(DataRow row)
        {
            //Basic cells verification
            List<object> nonEmptyCells = row.ItemArray.Where(i => i != null && i.GetType() != typeof(DBNull)).ToList();
            if (nonEmptyCells.Count == 0)
            {
                return 0;
            }

            List<string> stringCells = nonEmptyCells.Where(i => i is string).Cast<string>().ToList();
            if (stringCells.Count == 0)
            {
                return 0;
            }

            List<string> nonEmptyStringCells = stringCells.Where(i=>string.IsNullOrEmpty(i) == false).ToList();
            List<object> dateCells = GetDateCells(nonEmptyStringCells);
            List<object> headerCandidateCells = nonEmptyStringCells.Except(dateCells).ToList();
            return headerCandidateCells.Count;
        }

        private List<object> GetDateCells(IEnumerable<string> nonEmptyStringCells)
        {
            List<object> dateCells = new List<object>();
            foreach (string cell in nonEmptyStringCells)
            {
                DateTime? date = Converters.ConverterFactory.CreateConverter(cell, typeof(DateTime?))
                    .Invoke<DateTime?>(cell);
                if (date != null)
                    dateCells.Add(cell);
            }

            return dateCells;
        }

        private DataTable FilterEmptyRows(DataTable source)
        {
            if (source == null)
            {
                return null;
            }

            DataTable originalSource = source.Copy();

            //Remove all rows with all empty cells
            List<DataRow> rowsToRemove = new List<DataRow>(originalSource.Rows.Count);
            for (int index = 0; index < originalSource.Rows.Count; index++)
            {
                DataRow row = originalSource.Rows[index];
                if (row.AllCellsAreNullOrEmpty())
                {
                    rowsToRemove.Add(row);
                }
            }

            foreach (DataRow rowToRemove in rowsToRemove)
            {
                originalSource.Rows.Remove(rowToRemove);
            }

            return originalSource;
        }
    }
}
