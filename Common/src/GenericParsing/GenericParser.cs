using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GenericParsing {
  /// <summary>
  /// Reads delimited text from a file one row at a time. A field that starts with the text qualifier runs to the
  /// matching qualifier, so it may hold delimiters and line breaks; a doubled qualifier inside it stands for one.
  /// Blank rows are skipped.
  /// </summary>
  public class GenericParser : IDisposable {
    #region Fields
    private TextReader _reader;
    private ParserState _state = ParserState.NoDataSource;
    private List<string> _columnNames = new List<string>();
    private List<string> _values = new List<string>();
    private int _fileRowNumber;
    private int _expectedColumnCount;
    #endregion

    #region Properties
    /// <summary>
    /// The character between two fields. Comma by default.
    /// </summary>
    public char ColumnDelimiter { get; set; } = ',';

    /// <summary>
    /// The character that encloses a field. Double quote by default; null when fields are never enclosed.
    /// </summary>
    public char? TextQualifier { get; set; } = '"';

    /// <summary>
    /// The first row holds the column names and is not returned by Read.
    /// </summary>
    public bool FirstRowHasHeader { get; set; }

    /// <summary>
    /// The first row sets the number of columns; Read throws on a later row with another number.
    /// </summary>
    public bool FirstRowSetsExpectedColumnCount { get; set; }

    /// <summary>
    /// Values and column names come back without leading and trailing white space.
    /// </summary>
    public bool TrimResults { get; set; }

    /// <summary>
    /// The most characters one row may take; Read throws on a longer row.
    /// </summary>
    public int MaxBufferSize { get; set; } = 4096;

    public ParserState State {
      get { return _state; }
    }

    /// <summary>
    /// The number in the file of the current row, the first row being 1. Blank rows and the header count.
    /// </summary>
    public int FileRowNumber {
      get { return _fileRowNumber; }
    }

    /// <summary>
    /// The number of values in the current row.
    /// </summary>
    public int ColumnCount {
      get { return _values.Count; }
    }

    /// <summary>
    /// The value in the given column of the current row, or null when there is no such column.
    /// </summary>
    public string this[int columnIndex] {
      get { return (columnIndex >= 0 && columnIndex < _values.Count) ? _values[columnIndex] : null; }
    }

    /// <summary>
    /// The value under the given header in the current row, or null when there is no such header.
    /// </summary>
    public string this[string columnName] {
      get { return this[GetColumnIndex(columnName)]; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Reads the given file in the given encoding (a byte order mark in the file takes precedence).
    /// </summary>
    public void SetDataSource(string fileName, Encoding encoding) {
      Dispose();
      _reader = new StreamReader(fileName, encoding);
      _columnNames.Clear();
      _values.Clear();
      _fileRowNumber = 0;
      _expectedColumnCount = 0;
      _state = ParserState.Ready;
    }

    /// <summary>
    /// Moves to the next data row. The first call also reads the header when FirstRowHasHeader is set.
    /// Returns false at the end of the data.
    /// </summary>
    public bool Read() {
      if (_state == ParserState.NoDataSource) {
        throw new InvalidOperationException("The parser has no data source.");
      }
      if (_state == ParserState.Finished) {
        return false;
      }
      bool readHeader = (_state == ParserState.Ready) && FirstRowHasHeader;
      _state = ParserState.Parsing;
      if (readHeader) {
        if (!ReadRow()) {
          _state = ParserState.Finished;
          return false;
        }
        _columnNames.AddRange(_values);
      }
      if (!ReadRow()) {
        _state = ParserState.Finished;
        return false;
      }
      return true;
    }

    /// <summary>
    /// Returns the index of the column whose header is exactly the given name, or -1.
    /// </summary>
    public int GetColumnIndex(string columnName) {
      return _columnNames.IndexOf(columnName);
    }

    /// <summary>
    /// Returns the header of the given column, or null.
    /// </summary>
    public string GetColumnName(int columnIndex) {
      return (columnIndex >= 0 && columnIndex < _columnNames.Count) ? _columnNames[columnIndex] : null;
    }

    public void Dispose() {
      if (_reader != null) {
        _reader.Dispose();
        _reader = null;
      }
      _state = ParserState.NoDataSource;
    }

    /// <summary>
    /// Reads the next row that is not blank into _values; false when the data has ended.
    /// </summary>
    private bool ReadRow() {
      _values.Clear();
      StringBuilder field = new StringBuilder();
      bool inQualifier = false;
      int rowLength = 0;
      int c;
      while ((c = _reader.Read()) != -1) {
        if (++rowLength > MaxBufferSize) {
          throw new InvalidDataException("Row " + (_fileRowNumber + 1) + " is longer than " + MaxBufferSize + " characters.");
        }
        char ch = (char)c;
        if (inQualifier) {
          if (ch != TextQualifier) {
            field.Append(ch);
          }
          else if (_reader.Peek() == TextQualifier) {
            field.Append((char)_reader.Read());
            rowLength++;
          }
          else {
            inQualifier = false;
          }
        }
        else if (ch == TextQualifier && field.Length == 0) {
          inQualifier = true;
        }
        else if (ch == ColumnDelimiter) {
          AddValue(field);
        }
        else if (ch == '\r' || ch == '\n') {
          if (ch == '\r' && _reader.Peek() == '\n') {
            _reader.Read();
          }
          if (rowLength > 1) {
            break;
          }
          _fileRowNumber++;
          rowLength = 0;
        }
        else {
          field.Append(ch);
        }
      }
      if (rowLength == 0) {
        return false;
      }
      _fileRowNumber++;
      AddValue(field);
      if (FirstRowSetsExpectedColumnCount) {
        if (_expectedColumnCount == 0) {
          _expectedColumnCount = _values.Count;
        }
        else if (_values.Count != _expectedColumnCount) {
          throw new InvalidDataException("Row " + _fileRowNumber + " has " + _values.Count + " columns instead of " + _expectedColumnCount + ".");
        }
      }
      return true;
    }

    private void AddValue(StringBuilder field) {
      _values.Add(TrimResults ? field.ToString().Trim() : field.ToString());
      field.Clear();
    }
    #endregion
  }
}
