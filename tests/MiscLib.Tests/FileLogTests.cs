/*
 * Checks FileLog rows given explicit times. Rows go to a file per day under Logs, named with the
 * prefix plus the date. Each new line starts with a bracketed timestamp, and the events report
 * each written piece and each file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MiscLib.FileLogs;
using Xunit;

namespace MiscLib.Tests
{
    public class FileLogTests
    {
        [Fact]
        public void RowsGoToTheDayFileWithTimestampsSplitAtLineEnds()
        {
            string basePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var log = new FileLog(basePath, "App");
            var pieces = new List<string>();
            var files = new List<string>();
            var messages = new List<FileLogMessage>();
            log.Event_ColorLog += (c, t) => pieces.Add(t);
            log.Event_PathFileNameSize += (p, f, s) => files.Add(f);
            log.Event_Message += m => messages.Add(m);
            try
            {
                var day = new DateTime(2024, 3, 5, 10, 20, 30, 400);
                // The text a\r\nb is split at the line end into two stamped pieces, and \r\n is
                // written as \n. b has no line end, so the next row, c, continues its line without
                // a new stamp.
                log.RowInsert(day, "App", Color.Red, "a\r\nb");
                log.RowInsert(day, "App", Color.Red, "c\n");
                // The next day's date switches to a new file, which Event_PathFileNameSize reports
                // once.
                log.RowInsert(day.AddDays(1), "App", Color.Red, "next\n");
                log.Close();

                Assert.Equal(new[] { "[2024-03-05 10:20:30.400] a\n", "[2024-03-05 10:20:30.400] b", "c\n", "[2024-03-06 10:20:30.400] next\n" }, pieces);
                Assert.Equal(new[] { "App2024-03-05.log", "App2024-03-06.log" }, files);
                Assert.Equal(Color.Red, messages[0].CC);
                Assert.Equal("[2024-03-05 10:20:30.400] a\n[2024-03-05 10:20:30.400] bc\n",
                    File.ReadAllText(Path.Combine(basePath, "Logs", "App2024-03-05.log")));

                // After Close, a row with the first day's date and AddDateTime off is appended as
                // plain text to that day's file.
                log.AddDateTime = false;
                log.RowInsert(day, "App", Color.Red, "more\n");
                log.Dispose();
                Assert.EndsWith("bc\nmore\n", File.ReadAllText(Path.Combine(basePath, "Logs", "App2024-03-05.log")));
            }
            finally { Directory.Delete(basePath, true); }
        }
    }
}
