/*
 * Checks which strings IPTool.IsRightIP accepts in both programs, and how LogTool writes its log:
 * debug lines depend on a debug.txt file, record-once lines are kept per key, and the log is moved
 * to vpmbak.log once it grows past its size.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace PhotoTools.Tests
{
    public class RulesTests
    {
        [Fact]
        public void IsRightIPTakesOnlyUsableIPv4()
        {
            Assert.True(IPTool.IsRightIP("192.0.2.10"));
            Assert.False(IPTool.IsRightIP("fe80::1"));
            Assert.False(IPTool.IsRightIP("169.254.10.20"));
            Assert.False(IPTool.IsRightIP("192.0.2"));
            Assert.False(IPTool.IsRightIP("192.0.2.10.1"));
            Assert.False(IPTool.IsRightIP("300.0.2.10"));
            Assert.False(IPTool.IsRightIP("photo.example"));
            // The SelectPhotoFolder copy of IPTool must reject IPv6 just as the other copy does.
            Assert.False(SelectPhotoFolder.IPTool.IsRightIP("::1"));
        }

        [Fact]
        public void LogWritesDebugLinesOnlyWithDebugTxt()
        {
            string debug = Path.Combine(Env.Dir, "debug.txt");
            File.Delete(debug);
            LogTool.Log("hidden debug line", LogLevel.DebugLevel, "");
            LogTool.Log("Check IP probe");
            Assert.DoesNotContain("hidden debug line", File.ReadAllText(LogTool.MyLog));
            Assert.Contains("Check IP probe", File.ReadAllText(LogTool.MyLog));
            // debug.txt exists only for this one debug line and is deleted right away, so later
            // logging in this and other tests stays unaffected.
            File.WriteAllText(debug, "");
            LogTool.Log("shown debug line", LogLevel.DebugLevel, "");
            File.Delete(debug);
            Assert.Contains("***** Debug Message - ", File.ReadAllText(LogTool.MyLog));
            // debug.txt is gone by now, so the Check IP line that IsRightIP logs must be written
            // at a level that does not depend on it.
            IPTool.IsRightIP("192.0.2.77");
            Assert.Contains("Check IP: 192.0.2.77", File.ReadAllText(LogTool.MyLog));
        }

        [Fact]
        public void RecordOnceIsWrittenAgainOnlyAfterItsClear()
        {
            for (int i = 0; i < 2; i++)
            {
                LogTool.Log("once failure", LogLevel.RecordOnceLevel, "onceKey");
            }
            LogTool.Log(OnceClearStringType.ClearIt, LogLevel.RecordOnceLevel, "onceKey");
            LogTool.Log(OnceClearStringType.ClearIt, LogLevel.RecordOnceLevel, "onceKey");
            LogTool.Log("once failure", LogLevel.RecordOnceLevel, "onceKey");
            string[] lines = File.ReadAllLines(LogTool.MyLog);
            // Of the three failures under onceKey, the second in the loop is dropped, which leaves
            // two; of the two clears only the first writes a line, since nothing was recorded
            // between them.
            Assert.Equal(2, lines.Count(l => l.Contains("===== RecordOnceLevel - ") && l.EndsWith("once failure")));
            Assert.Single(lines, l => l.Contains("===== Clear RecordOnceLevel - ") && l.EndsWith("CLEAR : onceKey"));
        }

        [Fact]
        public void LogMovesAsidePastItsSize()
        {
            string backup = Path.Combine(Env.Dir, "vpmbak.log");
            File.Delete(backup);
            // This is one byte past 1000 * 1000, so the next Log moves the whole file to
            // vpmbak.log and starts a new log holding only the new line.
            File.WriteAllText(LogTool.MyLog, new string('x', 1000 * 1000 + 1));
            LogTool.Log("after rotation");
            Assert.Equal(1000 * 1000 + 1, new FileInfo(backup).Length);
            Assert.Single(File.ReadAllLines(LogTool.MyLog));
        }
    }
}
