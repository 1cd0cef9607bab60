/*
 * Checks UtilsType's compression round trip, its CSV joining of nullable numbers and strings, and
 * its blank-aware inequality test, plus FTPClient's opening exchange against a local socket that
 * acts as the FTP server for one command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Common.Tests
{
    public class UtilsTypeTests
    {
        [Fact]
        public void CompressString_DecompressStringGivesTheTextBack()
        {
            string text = "Größe 10 € " + new string('x', 500);
            string compressed = UtilsType.CompressString(text);
            // The first four bytes of the decoded payload hold the UTF-8 byte count, not the
            // character count: "Größe 10 € " is 11 characters but 15 bytes (ö and ß take 2, €
            // takes 3), so with the 500 x's the length is 515, not 511.
            Assert.Equal(Encoding.UTF8.GetByteCount(text), BitConverter.ToInt32(Convert.FromBase64String(compressed), 0));
            Assert.Equal(text, UtilsType.DecompressString(compressed));
        }

        [Fact]
        public void CollectionToCSV_SkipsNullsAndQuotesOnRequest()
        {
            List<long?> ids = new List<long?> { 1, null, 3 };
            Assert.Equal("1,3", UtilsType.CollectionToCSV(ids));
            Assert.Equal("'1','3'", UtilsType.CollectionToCSV(ids, true));
            // The apostrophe is doubled inside the quotes, and the blank entry becomes an empty
            // unquoted field between two commas.
            Assert.Equal("'O''Brien',,'b'", UtilsType.StringArrayToCSV(new[] { "O'Brien", " ", "b" }));
        }

        [Fact]
        public void AreNotEqual_TreatsBlankStringsAlikeAndNullAsZeroOnRequest()
        {
            Assert.False(UtilsType.AreNotEqual(null, " "));
            // Blank strings count as equal, but the comparison is case-sensitive, so these differ.
            Assert.True(UtilsType.AreNotEqual("Lamp", "lamp"));
            Assert.False(UtilsType.AreNotEqual((int?)null, 0, true));
            Assert.True(UtilsType.AreNotEqual((long?)null, 0, false));
        }

        [Fact]
        public async Task FTPClientUpload_AsksForTlsBeforeItSendsTheLogin()
        {
            // Port 0 lets the system pick a free port; LocalEndpoint then gives the address and
            // port the client is pointed at.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task<string> firstCommand = Task.Run(() =>
            {
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    byte[] greeting = Encoding.ASCII.GetBytes("220 ready\r\n");
                    server.GetStream().Write(greeting, 0, greeting.Length);
                    // Only the first line the client sends after the 220 greeting is read; the
                    // server then closes the connection.
                    return new StreamReader(server.GetStream()).ReadLine();
                }
            });
            try { new FTPClient("ftp://" + listener.LocalEndpoint, "anonymous", "guest").upload("report.txt", Path.GetTempFileName()); }
            catch (WebException) { }
            listener.Stop();
            Assert.Equal("AUTH TLS", await firstCommand);
        }
    }
}
