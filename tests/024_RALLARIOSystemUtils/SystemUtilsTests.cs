/*
 * Checks FileCopyThread.Copy, which reports through a finished and a failed callback, and
 * Process.Do, which runs a command and keeps its output. The copy tests wait up to ten seconds on
 * an event that either callback sets.
 */
using System;
using System.IO;
using System.Threading;
using RALLARIO.SystemUtils;
using Xunit;

namespace Enterprise.Tests.SystemUtilsTests
{
    public class SystemUtilsTests
    {
        [Fact]
        public void FileIsCopiedOnItsThreadThenFinishedIsCalled()
        {
            // A fresh directory named by a GUID keeps runs from colliding.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string src = Path.Combine(dir, "a.bak"), dst = Path.Combine(dir, "b.bak");
            File.WriteAllText(src, "backup");
            var done = new ManualResetEvent(false);
            Exception failed = null;

            // Both callbacks set the event, so the wait ends on success or on failure.
            FileCopyThread.Copy(src, dst, (s, e) => done.Set(), (s, ex) => { failed = ex; done.Set(); });

            Assert.True(done.WaitOne(10000));
            Assert.Null(failed);
            Assert.Equal("backup", File.ReadAllText(dst));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MissingSourceCallsFailedWithTheError()
        {
            var done = new ManualResetEvent(false);
            Exception failed = null;
            bool finished = false;
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            // A missing source must reach the failed callback with FileNotFoundException and never
            // the finished one.
            FileCopyThread.Copy(missing, missing + ".copy", (s, e) => { finished = true; done.Set(); }, (s, ex) => { failed = ex; done.Set(); });

            Assert.True(done.WaitOne(10000));
            Assert.False(finished);
            Assert.IsType<FileNotFoundException>(failed);
        }

        [Fact]
        public void ProcessOutputIsCapturedWithoutEmptyLines()
        {
            var p = new RALLARIO.SystemUtils.Process();
            // The shell prints "ab", an empty line and "cd", then exits with 3; Output is expected
            // as "abcd", with lines joined without separators and the empty one dropped.
            int exit = p.Do("sh", "-c \"echo ab; echo; echo cd; exit 3\"", Path.GetTempPath());
            Assert.Equal(3, exit);
            Assert.Equal("abcd", p.Output);
        }
    }
}
