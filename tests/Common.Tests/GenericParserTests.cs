/*
 * Tests GenericParser against temporary ASCII files, each opened through Open. Open sets comma
 * delimiters, a header row, double-quote qualifiers, trimmed results and a column count fixed by
 * the header. Each test then walks the rows with Read and checks lookups by header name and by
 * index, the file row number given for each record, qualified fields, rows of the wrong width, and
 * failures. Each test writes and opens its own file, so the tests share no parser state.
 */
using System;
using System.IO;
using System.Text;
using GenericParsing;
using Xunit;

namespace Common.Tests
{
    public class GenericParserTests
    {
        // Configures the parser the way CSVFileViewModel.SetParserProperties does.
        private static GenericParser Open(string content, int maxBufferSize = 8 * 1024 * 1024)
        {
            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, content, Encoding.ASCII);
            GenericParser parser = new GenericParser();
            parser.SetDataSource(fileName, Encoding.ASCII);
            parser.ColumnDelimiter = ',';
            parser.FirstRowHasHeader = true;
            // The default is 8 * 1024 * 1024 = 8,388,608; the too-long-row test passes 10 so that
            // one row outgrows the buffer.
            parser.MaxBufferSize = maxBufferSize;
            parser.TextQualifier = '"';
            // The header's column count becomes the expected width, which is why a later one-field
            // row is rejected in Read_RowWithOtherColumnCountThrowsAndReadingGoesOn.
            parser.FirstRowSetsExpectedColumnCount = true;
            parser.TrimResults = true;
            return parser;
        }

        [Fact]
        public void Read_GivesRowsByHeaderNameAndIndex()
        {
            using (GenericParser parser = Open("Title,SKU\r\nLamp,L1\r\nDesk,D2\r\n"))
            {
                Assert.True(parser.Read());
                Assert.Equal(2, parser.ColumnCount);
                Assert.Equal("SKU", parser.GetColumnName(1));
                Assert.Equal("Lamp", parser["Title"]);
                Assert.Equal("L1", parser[1]);
                // FileRowNumber counts the header line, so the first data row "Lamp,L1" is row 2.
                Assert.Equal(2, parser.FileRowNumber);
                Assert.True(parser.Read());
                Assert.Equal("Desk", parser["Title"]);
                Assert.False(parser.Read());
                Assert.Equal(ParserState.Finished, parser.State);
            }
        }

        [Fact]
        public void Read_HeaderLookupIsExactAndMissingColumnsGiveNull()
        {
            using (GenericParser parser = Open("Title,Picture1\nLamp,a.jpg\n"))
            {
                parser.Read();
                // Lookup by header name is case-sensitive: "title" gives -1, as does an absent
                // column, and the indexer gives null for an absent name rather than throwing.
                Assert.Equal(-1, parser.GetColumnIndex("title"));
                Assert.Equal(-1, parser.GetColumnIndex("Picture2"));
                Assert.Null(parser["Picture2"]);
            }
        }

        [Fact]
        public void Read_QualifiedFieldsKeepDelimitersLineBreaksAndDoubledQualifiers()
        {
            // The content holds a blank line after the header, a padded " Lamp " that trimming
            // reduces to "Lamp", a quoted field with a comma, doubled quotes and a line break, and
            // an empty quoted field.
            using (GenericParser parser = Open("Title,Description\n\n  Lamp ,\"red, \"\"big\"\"\nlamp\"\nDesk,\"\"\n"))
            {
                Assert.True(parser.Read());
                Assert.Equal("Lamp", parser["Title"]);
                Assert.Equal("red, \"big\"\nlamp", parser["Description"]);
                // The expected rows, 3 for Lamp and 4 for Desk, count the header and the blank
                // line but not the line break inside the quoted description.
                Assert.Equal(3, parser.FileRowNumber);
                Assert.True(parser.Read());
                Assert.Equal(string.Empty, parser["Description"]);
                Assert.Equal(4, parser.FileRowNumber);
            }
        }

        [Fact]
        public void Read_RowWithOtherColumnCountThrowsAndReadingGoesOn()
        {
            using (GenericParser parser = Open("Title,SKU\nLamp\nDesk,D2\n"))
            {
                // "Lamp" has one field where two are expected, so Read throws with "Row 2" in the
                // message, and the next Read goes on to Desk.
                Exception ex = Assert.Throws<InvalidDataException>(() => parser.Read());
                Assert.Contains("Row 2", ex.Message);
                Assert.True(parser.Read());
                Assert.Equal("D2", parser["SKU"]);
            }
        }

        [Fact]
        public void Read_FailsWithoutDataSourceOrOnTooLongRow()
        {
            Assert.Throws<InvalidOperationException>(() => new GenericParser().Read());
            // The unclosed qualifier makes the row run to the end of the file, longer than the
            // 10-character buffer.
            using (GenericParser parser = Open("Title\n\"never closed\n", 10))
            {
                Assert.Throws<InvalidDataException>(() => parser.Read());
            }
        }
    }
}
