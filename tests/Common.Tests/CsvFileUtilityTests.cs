using System.IO;
using Xunit;

// Mono's runtime can crash when several test classes load assemblies at once, so the classes run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    public class CsvFileUtilityTests
    {
        [Fact]
        public void WriteRow_QuotesWhatNeedsItAndReadRowGivesTheValuesBack()
        {
            string fileName = Path.GetTempFileName();
            CsvRow written = new CsvRow { "Lamp", "red, big", "say \"hi\"" };
            using (CsvFileWriter writer = new CsvFileWriter(fileName))
            {
                writer.WriteRow(written);
            }
            Assert.Equal("Lamp,\"red, big\",\"say \"\"hi\"\"\"", written.LineText);

            CsvRow read = new CsvRow();
            using (CsvFileReader reader = new CsvFileReader(fileName))
            {
                Assert.True(reader.ReadRow(read));
                Assert.False(reader.ReadRow(read));
            }
            Assert.Equal(written, read);
        }
    }
}
