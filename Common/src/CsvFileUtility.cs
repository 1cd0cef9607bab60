using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Common
{
    /// <summary>
    /// Represents a row in an CSV file.
    /// </summary>
    public class CsvRow : List<string>
    {
        /// <summary>
        /// Holds the raw text of the most recent line. WriteRow overwrites it with the encoded
        /// line, and ReadRow sets it to the line read before parsing.
        /// </summary>
        public string LineText { get; set; }
    }

    /// <summary>
    /// Writes a CSV file.
    /// </summary>
    public class CsvFileWriter : StreamWriter
    {
        /// <summary>
        /// Creates a CsvFileWriter object using an already existing Stream.
        /// </summary>
        /// <param name="stream">A stream.</param>
        public CsvFileWriter(Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CsvFileWriter class
        /// for the specified file.
        /// </summary>
        /// <param name="filename">File name.</param>
        public CsvFileWriter(string filename)
            : base(filename)
        {
        }

        /// <summary>
        /// Writes a row to the file.
        /// </summary>
        /// <param name="row">Row to write.</param>
        public void WriteRow(CsvRow row)
        {
            // A value containing a comma or a quote is wrapped in quotes with inner quotes
            // doubled. For example, a"b,c is written as "a""b,c".
            StringBuilder builder = new StringBuilder();
            bool firstColumn = true;
            foreach (string value in row)
            {
                // Add separator if this isn't the first value
                if (!firstColumn)
                    builder.Append(',');
                // Implement special handling for values that contain comma or quote
                // Enclose in quotes and double up any double quotes
                if (value.IndexOfAny(new char[] { '"', ',' }) != -1)
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }
            row.LineText = builder.ToString();
            WriteLine(row.LineText);
        }
    }

    /// <summary>
    /// Reads a CSV file.
    /// </summary>
    public class CsvFileReader : StreamReader
    {
        /// <summary>
        /// Creates a CsvFileReader using a Stream as the source.
        /// </summary>
        /// <param name="stream">The source stream.</param>
        public CsvFileReader(Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Creates a CsvFileReader.
        /// </summary>
        /// <param name="filename">The name of the file.</param>
        public CsvFileReader(string filename)
            : base(filename)
        {
        }

        /// <summary>
        /// Reads a row of data from a CSV file.
        /// </summary>
        /// <param name="row">The row to read into.</param>
        /// <returns>True if any columns were read, false otherwise.</returns>
        public bool ReadRow(CsvRow row)
        {
            // An empty line ends reading just as end of stream does: ReadRow returns false and row
            // is left unchanged apart from LineText.
            row.LineText = ReadLine();
            if (String.IsNullOrEmpty(row.LineText))
                return false;

            int pos = 0;
            // Counts the fields parsed so far. Existing entries are overwritten in place so one
            // CsvRow can be reused across calls; leftover entries are removed after the loop.
            int rows = 0;

            while (pos < row.LineText.Length)
            {
                string value;

                // Special handling for quoted field
                if (row.LineText[pos] == '"')
                {
                    // Skip initial quote
                    pos++;

                    // Parse quoted value
                    int start = pos;
                    while (pos < row.LineText.Length)
                    {
                        // Test for quote character
                        if (row.LineText[pos] == '"')
                        {
                            // Found one
                            pos++;

                            // If two quotes together, keep one
                            // Otherwise, indicates end of value
                            if (pos >= row.LineText.Length || row.LineText[pos] != '"')
                            {
                                // Step back so pos rests on the closing quote and Substring
                                // excludes it. The comma-skipping loop below then steps over it
                                // along with any text before the next comma.
                                pos--;
                                break;
                            }
                        }
                        pos++;
                    }
                    // For a doubled quote, both quotes stay in the substring and are collapsed on
                    // the next line. If there is no closing quote, the value runs to the end of
                    // the line. For example, "a""b",c yields a"b and c.
                    value = row.LineText.Substring(start, pos - start);
                    value = value.Replace("\"\"", "\"");
                }
                else
                {
                    // Parse unquoted value
                    int start = pos;
                    while (pos < row.LineText.Length && row.LineText[pos] != ',')
                        pos++;
                    // Unquoted values keep any surrounding spaces.
                    value = row.LineText.Substring(start, pos - start);
                }

                // Add field to list
                if (rows < row.Count)
                    row[rows] = value;
                else
                    row.Add(value);
                rows++;

                // Eat up to and including next comma
                while (pos < row.LineText.Length && row.LineText[pos] != ',')
                    pos++;
                // The loop stops once pos reaches the end, so a trailing comma adds no empty
                // field. For example, a,b, yields 2 fields, while ,b yields "" and b.
                if (pos < row.LineText.Length)
                    pos++;
            }
            // Delete any unused items
            while (row.Count > rows)
                row.RemoveAt(rows);

            // Return true if any columns read
            return (row.Count > 0);
        }
    }
}
