/*
 * Checks that LogManagerType writes a CSV log holding a header line and the enabled categories
 * only, and that its constructor refuses a file name with no directory part.
 */
using System.IO;
using Xunit;

namespace Common.Tests
{
    public class LogManagerTypeTests
    {
        [Fact]
        public void Log_WritesEnabledCategoriesOnly()
        {
            string fileName = Path.Combine(Path.GetTempPath(), "LogManagerTypeTests", "app_log.txt");
            LogManagerType logManager = new LogManagerType(fileName);
            Assert.True(LogManagerType.LogError(logManager, "disk full"));
            // LogDebug returns false and writes nothing, so the closed file has just the header
            // and the error line, which ends with the category, the thread ID and the quoted
            // message.
            Assert.False(LogManagerType.LogDebug(logManager, "hidden"));
            logManager.Close();

            string[] lines = File.ReadAllLines(fileName);
            Assert.Equal(2, lines.Length);
            Assert.Equal("Date/Time,Category,Thread ID,Message", lines[0]);
            Assert.EndsWith(",Error," + System.Threading.Thread.CurrentThread.ManagedThreadId + ",\"disk full\"", lines[1]);
        }

        [Fact]
        public void Constructor_RefusesAFileNameWithoutDirectory()
        {
            Assert.Throws<InvalidDataException>(() => new LogManagerType(" "));
            Assert.Throws<InvalidDataException>(() => new LogManagerType("app_log.txt"));
        }
    }
}
