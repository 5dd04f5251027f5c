/*
 * Guesses which columns of a DataTable hold a task's title, start date, end date, percentage and
 * notes, and reports them as a MappingColumnsConfigurationDto. TryAutoMap makes a copy without
 * blank rows, picks a header row from the first rows of the original table, matches header text
 * against keyword lists, and falls back to scanning cell contents for the date and title columns.
 * Each match is kept as a column ordinal in instance fields and added to a reserved list that
 * content scans skip. Overlapping percentage and notes matches are then dropped, and the ordinals
 * become column names and header-row text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataObjects;
using Brabetro.Extensions.System;

namespace Model
{
	/// <summary>
	/// Detection state lives in fields that TryAutoMap does not reset, so a second call on the same
	/// instance starts with the header row, column indexes and reserved columns left by the first.
	/// </summary>
	public class AutoDataMapperOld : IAutoDataMapper
	{
		/// <summary>
		/// Set on each TryAutoMap call; the header row index and column names are read from this
		/// table, not from the filtered copy.
		/// </summary>
		private DataTable _originalSource;
		/// <summary>
		/// Copy of the source without blank rows, used only by content scans; DataTable.Copy keeps
		/// column order, so ordinals found here also index the original.
		/// </summary>
		private DataTable _filteredSource;
		/// <summary>
		/// Ordinals already claimed by a header or scan match; content scans skip them, header
		/// matching does not.
		/// </summary>
		private readonly List<int> _reservedColumns;
		/// <summary>
		/// Index into the original table's rows, not the filtered copy.
		/// </summary>
		private int? _headerRowIndex;
		private readonly MappingColumnsConfigurationDto _result;
		private readonly double _titleColumnValidationThreshold;
		private readonly double _dateColumnValidationThreshold;
		private readonly int _maxRowsCountForHeaderDetection;
		private readonly double _percentageColumnValidationThreshold;
		private readonly double _notesColumnValidationThreshold;
		private readonly int _notesCellContentMinLength;

		/// <summary>
		/// Each keyword list is matched as a case-insensitive substring of a header cell, so "Due
		/// Date" counts as an end-date header.
		/// </summary>
		private static readonly List<string> _knownStartDateColumnHeaders = new List<string> { "Start" };
		private static readonly List<string> _knownPercentageColumnHeaders = new List<string> { "%", "Progress", "Track", "Percentage", "Percent" };
		private static readonly List<string> _knownNotesColumnHeaders = new List<string> { "Observations", "Notes", "Comments", "Additional" };
		private static readonly List<string> _knownEndDateColumnHeaders = new List<string> { "End", "Finish", "Due" };
		private static readonly List<string> _knownTitleColumnHeaders = new List<string> { "Title", "Task", "Milestone", "Activity", "Description", "Deliverables", "Name" };

		private int? _titleColumnIndex;
		private int? _startDateColumnIndex;
		private int? _endDateColumnIndex;
		private int? _percentageColumnIndex;
		private int? _notesColumnIndex;

		/// <summary>
		/// A threshold of 0.15 means a column needs at least 15% of its data rows to be valid
		/// cells, for example 3 of 20.
		/// </summary>
		public AutoDataMapperOld()
		{
			_reservedColumns = new List<int>();
			_result = new MappingColumnsConfigurationDto();
			_maxRowsCountForHeaderDetection = 20;
			_titleColumnValidationThreshold = 0.15;
			_dateColumnValidationThreshold = 0.15;
			_percentageColumnValidationThreshold = double.Epsilon;
			_notesColumnValidationThreshold = double.Epsilon;
			_notesCellContentMinLength = 10;
		}

		public MappingColumnsConfigurationDto TryAutoMap(DataTable source)
		{
			_originalSource = source;
			// Blank rows are removed once here so the content scans' ratios count only rows with
			// some content.
			_filteredSource = FilterEmptyRows(source);

			using (new DataObjects.DurationLogger("TryAutoMap"))
			{
				TryAutoMapCore();
			}

			// Runs after all detection so overlaps from header matching, which ignores reserved
			// columns, are resolved before names are filled in.
			FixOverlappedMappings();
			FillResult();

			// Hands back ObjectCloner.DeepClone of _result rather than the field itself, which
			// this instance keeps and refills on later calls.
			return LORBEREL.Common.Utility.ObjectCloner.DeepClone(_result);
		}

		/// <summary>
		/// The friendly name is the header row's cell text when that cell is a non-empty string; a
		/// non-string cell or a missing header row leaves the value derived from the column name.
		/// </summary>
		private void CalcColumnNames(int columnIndex, out string columnName, out string columnFriendlyName)
		{
			var column = _originalSource.Columns[columnIndex];
			columnName = column.ColumnName;
			columnFriendlyName = columnName.InsertSpaceBeforeColumnNumber();

			var friendlyNameRow = _headerRowIndex != null
				? _originalSource.Rows[_headerRowIndex.Value]
				: null;

			if (friendlyNameRow != null)
			{
				var value = friendlyNameRow[columnIndex] as string;

				if (!string.IsNullOrEmpty(value))
				{
					columnFriendlyName = value;
				}
			}
		}

		/// <summary>
		/// Kinds with no detected column leave their DTO properties as they were, so values set by
		/// an earlier call stay in place.
		/// </summary>
		private void FillResult()
		{
			if (_titleColumnIndex != null)
			{
				CalcColumnNames(_titleColumnIndex.Value, out var columnName, out var columnFriendlyName);
				_result.TitleColumnName = columnName;
				_result.TitleFriendlyColumnName = columnFriendlyName;
			}

			if (_startDateColumnIndex != null)
			{
				CalcColumnNames(_startDateColumnIndex.Value, out var columnName, out var columnFriendlyName);
				_result.StartDateColumnName = columnName;
				_result.StartDateFriendlyColumnName = columnFriendlyName;
			}

			if (_endDateColumnIndex != null)
			{
				CalcColumnNames(_endDateColumnIndex.Value, out var columnName, out var columnFriendlyName);
				_result.EndDateColumnName = columnName;
				_result.EndDateFriendlyColumnName = columnFriendlyName;
			}

			if (_percentageColumnIndex != null)
			{
				CalcColumnNames(_percentageColumnIndex.Value, out var columnName, out var columnFriendlyName);
				_result.PercentageColumnName = columnName;
				_result.PercentageFriendlyColumnName = columnFriendlyName;
			}

			if (_notesColumnIndex != null)
			{
				CalcColumnNames(_notesColumnIndex.Value, out var columnName, out var columnFriendlyName);
				_result.NoteColumnName = columnName;
				_result.NoteFriendlyColumnName = columnFriendlyName;
			}

			_result.HeaderRowIndex = _headerRowIndex;
		}

		/// <summary>
		/// Percentage is resolved first, so the notes check compares against the already-cleared
		/// percentage index.
		/// </summary>
		private void FixOverlappedMappings()
		{
			FixOverlappedPercentageCompletedColumnMapping();
			FixOverlappedNotesColumnMapping();
		}

		private void FixOverlappedPercentageCompletedColumnMapping()
		{
			if (_percentageColumnIndex == null)
			{
				return;
			}

			// A column whose header holds keywords of two kinds, such as "Start %", is matched as
			// both; the title and date mappings win.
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
			}
		}

		/// <summary>
		/// Notes yields to title, both dates and percentage.
		/// </summary>
		private void FixOverlappedNotesColumnMapping()
		{
			if (_notesColumnIndex == null)
			{
				return;
			}

			if (_titleColumnIndex == _notesColumnIndex)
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

			if (_percentageColumnIndex == _notesColumnIndex)
			{
				_notesColumnIndex = null;
			}
		}

		/// <summary>
		/// The order matters: date scans run before the title scan so their columns are reserved,
		/// otherwise a column of date strings would count as string cells and could be taken as the
		/// title.
		/// </summary>
		private void TryAutoMapCore()
		{
			if (_originalSource?.Rows == null || _originalSource.Rows.Count == 0)
			{
				return;
			}

			if (_headerRowIndex == null)
			{
				TryDetectHeaderRow();
			}

			if (_headerRowIndex != null)
			{
				TryDetectColumnsViaHeaders();
			}

			if (_startDateColumnIndex == null)
			{
				TryDetectStartDateColumnViaScan();
			}

			if (_endDateColumnIndex == null)
			{
				TryDetectEndDateColumnViaScan();
			}

			if (_titleColumnIndex == null)
			{
				TryDetectTitleColumnViaScan();
			}
		}

		/// <summary>
		/// Every kind is matched against the whole header row, independently of the others, so one
		/// column may be claimed by several kinds.
		/// </summary>
		private void TryDetectColumnsViaHeaders()
		{
			if (_headerRowIndex == null)
			{
				throw new InvalidOperationException("Verify header row has been detected before calling this method");
			}

			var headerRow = _originalSource.Rows[_headerRowIndex.Value];

			ScanHeaderRowForColumnTitleHint(headerRow, IsKnownTitleColumnHeader, ref _titleColumnIndex);
			ScanHeaderRowForColumnTitleHint(headerRow, IsKnownStartDateColumnHeader, ref _startDateColumnIndex);
			ScanHeaderRowForColumnTitleHint(headerRow, IsKnownEndDateColumnHeader, ref _endDateColumnIndex);
			ScanHeaderRowForColumnTitleHint(headerRow, IsKnownPercentageColumnHeader, ref _percentageColumnIndex);
			ScanHeaderRowForColumnTitleHint(headerRow, IsKnownNotesColumnHeader, ref _notesColumnIndex);
		}

		/// <summary>
		/// Takes the first column, left to right, whose header cell passes the selector; non-string
		/// cells become null and never match.
		/// </summary>
		private void ScanHeaderRowForColumnTitleHint(DataRow headerRow, Func<string, bool> selector, ref int? result)
		{
			foreach (DataColumn column in _originalSource.Columns)
			{
				var text = headerRow[column] as string;

				if (selector(text))
				{
					result = column.Ordinal;
					_reservedColumns.Add(column.Ordinal);
					break;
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

		private bool IsKnownEndDateColumnHeader(string text)
		{
			return IsKnownColumnHeader(text, _knownEndDateColumnHeaders);
		}

		/// <summary>
		/// A null header text is never a match.
		/// </summary>
		private bool IsKnownColumnHeader(string text, List<string> knownColumnHeaders)
		{
			if (text == null) return false;

			return knownColumnHeaders.Any(i => text.IndexOf(i, StringComparison.CurrentCultureIgnoreCase) >= 0);
		}

		private bool IsKnownTitleColumnHeader(string text)
		{
			return IsKnownColumnHeader(text, _knownTitleColumnHeaders);
		}

		private void TryDetectStartDateColumnViaScan()
		{
			TryDetectDateColumnViaScan(0, ref _startDateColumnIndex);
		}

		/// <summary>
		/// The end date is only looked for to the right of the start column, so without a start
		/// column no end date is found by scanning.
		/// </summary>
		private void TryDetectEndDateColumnViaScan()
		{
			if (_startDateColumnIndex == null)
			{
				return;
			}

			TryDetectDateColumnViaScan(_startDateColumnIndex.Value + 1, ref _endDateColumnIndex);
		}

		private void TryDetectNotesColumnViaScan()
		{
			if (_titleColumnIndex == null)
			{
				return;
			}

			TryDetectColumnViaScan<string>(_titleColumnIndex.Value + 1, _notesColumnValidationThreshold, ref _notesColumnIndex, i => i.Length >= _notesCellContentMinLength);
		}

		/// <summary>
		/// Picks the first unreserved column, from firstColumnToScanIndex on, whose share of valid
		/// data cells reaches the threshold. A cell already of type T is valid without the default
		/// or filter checks; otherwise it must convert to a non-null, non-default value that passes
		/// the filter.
		/// </summary>
		private void TryDetectColumnViaScan<T>(
			int firstColumnToScanIndex,
			double validCellsRatioThreshold,
			ref int? result,
			Func<T, bool> filter = null)
		{
			// Row positions here are in the filtered table, so the header's original index cannot
			// be used directly.
			var firstDataRowIndex = GetFirstFilteredDataRowIndex();
			var rowsCount = _filteredSource.Rows.Count - firstDataRowIndex;

			for (int i = firstColumnToScanIndex; i < _filteredSource.Columns.Count; i++)
			{
				if (_reservedColumns.Contains(i))
				{
					continue;
				}

				var column = _filteredSource.Columns[i];

				var validCellsCount = 0;

				for (int j = firstDataRowIndex; j < _filteredSource.Rows.Count; j++)
				{
					var dataCell = _filteredSource.Rows[j][column];

					var isValidCell = dataCell is T;

					if (!isValidCell)
					{
						var converter = Converters.ConverterFactory.CreateConverter(dataCell, typeof(T));

						if (converter != null)
						{
							var convertedObject = converter.Invoke<T>(dataCell);

							var conditions = new Func<bool>[]
							{
								() => convertedObject != null,
								() => !convertedObject.Equals(default(T)),
								() => filter != null
									? filter(convertedObject)
									: true
							};

							// All stops at the first false condition, so Equals is never called on
							// a null conversion result.
							isValidCell = conditions.All(fn => fn());
						}
					}

					validCellsCount += isValidCell ? 1 : 0;
				}

				// With no data rows this is 0/0, which gives NaN; NaN fails the comparison below,
				// so no column is picked.
				var validCellsRatio = validCellsCount / (double)rowsCount;

				if (validCellsRatio >= validCellsRatioThreshold)
				{
					result = column.Ordinal;
					_reservedColumns.Add(result.Value);
					break;
				}
			}
		}

		private void TryDetectDateColumnViaScan(int firstColumnToScanIndex, ref int? dateColumnIndex)
		{
			TryDetectColumnViaScan<DateTime>(firstColumnToScanIndex, _dateColumnValidationThreshold, ref dateColumnIndex, null);
		}

		private void TryDetectTitleColumnViaScan()
		{
			TryDetectColumnViaScan<string>(firstColumnToScanIndex: 0, validCellsRatioThreshold: _titleColumnValidationThreshold, result: ref _titleColumnIndex, filter: null);
		}

		private void TryDetectPercentageCompletedColumnViaScan()
		{
			TryDetectColumnViaScan<double>(firstColumnToScanIndex: 0, validCellsRatioThreshold: _percentageColumnValidationThreshold, result: ref _percentageColumnIndex, filter: i => i.IsBetween(0d, 100d));
		}

		private int GetFirstDataRowIndex()
		{
			return _headerRowIndex != null ? _headerRowIndex.Value + 1 : 0;
		}

		/// <summary>
		/// Counts the rows up to and including the header that AllCellsAreNullOrEmpty does not
		/// flag, the same test FilterEmptyRows uses to drop rows. With the header at original row 3
		/// and rows 0 and 2 blank, rows 1 and 3 remain, so filtered data starts at index 2.
		/// </summary>
		private int GetFirstFilteredDataRowIndex()
		{
			if (_headerRowIndex == null)
			{
				return 0;
			}

			var index = 0;

			for (int i = 0; i <= _headerRowIndex.Value; i++)
			{
				if (!_originalSource.Rows[i].AllCellsAreNullOrEmpty())
				{
					index++;
				}
			}

			return index;
		}

		/// <summary>
		/// Checks at most the first 20 rows and keeps the row with the highest score; a strict
		/// greater-than means ties keep the earliest row. If no row scores 3 or more, the header
		/// index stays null.
		/// </summary>
		private void TryDetectHeaderRow()
		{
			var rowsCount = Math.Min(_maxRowsCountForHeaderDetection, _originalSource.Rows.Count);

			var bestHeaderRowCandidateValidCellsCount = 0;
			var bestHeaderRowIndex = 0;
			var headerRowDetected = false;

			for (int i = 0; i < rowsCount; i++)
			{
				var row = _originalSource.Rows[i];
				var headerRowCandidateValidCellsCount = CalcHeaderRowCandidateValidCellsCount(row);

				if (headerRowCandidateValidCellsCount < 3)
				{
					continue;
				}

				if (headerRowCandidateValidCellsCount > bestHeaderRowCandidateValidCellsCount)
				{
					bestHeaderRowCandidateValidCellsCount = headerRowCandidateValidCellsCount;
					bestHeaderRowIndex = i;
					headerRowDetected = true;
				}
			}

			if (headerRowDetected)
			{
				_headerRowIndex = bestHeaderRowIndex;
			}
		}

		/// <summary>
		/// Scores a row by the distinct non-empty string cells that do not convert to a date. Cells
		/// "Task", "Task", "Owner", a number and a date string give 2, because Except also removes
		/// duplicates.
		/// </summary>
		private int CalcHeaderRowCandidateValidCellsCount(DataRow row)
		{
			var nonEmptyCells = row.ItemArray
				.Where(i => i != null && i.GetType() != typeof(DBNull))
				.ToList();

			if (nonEmptyCells.Count == 0)
			{
				return 0;
			}

			var nonEmptyStringCells = nonEmptyCells.Where(i => i is string)
				.Cast<string>()
				.ToList();

			if (nonEmptyStringCells.Count == 0)
			{
				return 0;
			}

			var nonEmptyStringCellsRef = nonEmptyStringCells.Where(i => !string.IsNullOrEmpty(i))
				.ToList();

			var dateCells = GetDateCells(nonEmptyStringCellsRef);

			var result = nonEmptyStringCellsRef.Except(dateCells)
				.ToList();

			return result.Count;
		}

		/// <summary>
		/// A string counts as a date when its conversion to DateTime? yields a value.
		/// </summary>
		private List<object> GetDateCells(IEnumerable<string> nonEmptyStringCells)
		{
			var dateCells = new List<object>();

			foreach (var i in nonEmptyStringCells)
			{
				if (Converters.ConverterFactory.CreateConverter(i, typeof(DateTime?)).Invoke<DateTime?>(i) != null)
				{
					dateCells.Add(i);
				}
			}

			return dateCells;
		}

		/// <summary>
		/// Returns null for a null source; the source table itself is never changed.
		/// </summary>
		private DataTable FilterEmptyRows(DataTable source)
		{
			if (source == null)
			{
				return null;
			}

			var result = source.Copy();
			var rowsToRemove = new List<DataRow>(result.Rows.Count);

			// Rows are gathered first and removed after the loop so removal does not shift the
			// indexes being walked.
			for (int i = 0; i < result.Rows.Count; i++)
			{
				var row = result.Rows[i];

				if (row.AllCellsAreNullOrEmpty())
				{
					rowsToRemove.Add(row);
				}
			}

			foreach (var i in rowsToRemove)
			{
				result.Rows.Remove(i);
			}

			return result;
		}
	}
}
