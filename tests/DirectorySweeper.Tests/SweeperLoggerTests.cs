/*
 * Pins the exact bytes of ErrorLog.txt after two calls to LogError.
 */
using System;
using System.IO;
using System.Text;
using DirectorySweeperLogger;
using Xunit;

namespace DirectorySweeper.Tests
{
    public class SweeperLoggerTests : WorkingFolderTest
    {
        [Fact]
        public void LogError_CreatesLogAndAppendsDatedUnicodeEntries()
        {
            SweeperLogger.LogError("first");
            SweeperLogger.LogError("second");

            string date = DateTime.Now.ToLongDateString();
            // Each entry is the long date, the message and a blank line, with CRLF endings, and
            // the second call appends.
            string expected = date + "\r\nfirst\r\n\r\n" + date + "\r\nsecond\r\n\r\n";
            // The UTF-16 byte order mark appears once at the start, so appending adds none.
            Assert.Equal([.. Encoding.Unicode.GetPreamble(), .. Encoding.Unicode.GetBytes(expected)], File.ReadAllBytes("ErrorLog.txt"));
        }
    }
}
