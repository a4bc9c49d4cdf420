/*
 * xUnit tests that run the built ConsoleApp1.dll as a separate dotnet process, each in a fresh
 * temporary folder holding a given cb.txt, with a name on standard input. Every test goes through
 * Run, then checks that the Hungarian console output contains the expected lines and, where
 * needed, compares the cb2.txt the program wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ConsoleApp1.Tests
{
    public class ProgramTests
    {
        // Runs ConsoleApp1.dll as its users do, in a new folder holding the given cb.txt,
        // with the given name on standard input; returns its output and the cb2.txt it wrote.
        private static (string output, string cb2) Run(string cb, string name)
        {
            // A random folder name keeps each run's cb.txt and cb2.txt apart from other tests.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "cb.txt"), cb);
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ConsoleApp1.dll"))
            {
                WorkingDirectory = dir,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using var p = Process.Start(start);
            p.StandardInput.WriteLine(name);
            // Closing standard input marks the end of input, so any further reads by the program
            // do not wait.
            p.StandardInput.Close();
            // Output is read to the end before WaitForExit, so a full output pipe cannot block
            // both processes.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            string cb2 = File.ReadAllText(Path.Combine(dir, "cb2.txt"));
            Directory.Delete(dir, true);
            return (output, cb2);
        }

        [Fact]
        public void AnswersEveryTask()
        {
            // Laci sends 2+1=3 and Jani 4+2=6. Start minutes are hour*60+minute, e.g. 6:03 gives
            // 363 and 8:05 gives 485.
            var (output, cb2) = Run("Ora;Perc;AdasDb;Nev\n6;0;2;Laci\n6;3;4;Jani\n6;12;1;Laci\n8;5;2;Jani\n", "Laci");
            Assert.Contains("3. feladat: Bejegyzések száma: 4", output);
            Assert.Contains("4. feladat: Volt négy adást indító sofőr.", output);
            Assert.Contains("\tLaci 3x használta a CB-rádiót.", output);
            Assert.Contains("8. feladat: Sofőrök száma: 2 fő", output);
            Assert.Contains("\tNév: Jani", output);
            Assert.Contains("\tAdások száma: 6", output);
            // Line endings are normalised so the comparison holds whichever newline the program
            // writes.
            Assert.Equal("Kezdes;Nev;AdasDb\n360;Laci;2\n363;Jani;4\n372;Laci;1\n485;Jani;2\n", cb2.Replace("\r\n", "\n"));
        }

        [Fact]
        public void NoFourCallsAndUnknownName()
        {
            var (output, _) = Run("Ora;Perc;AdasDb;Nev\n6;0;2;Laci\n", "Nobody");
            Assert.Contains("4. feladat: Nem volt négy adást indító sofőr.", output);
            Assert.Contains("\tNincs ilyen nevű sofőr.", output);
        }

        [Fact]
        public void CrlfLinesStillMatchTheName()
        {
            // With CRLF lines, Laci's two records give 2+3=5 calls from one driver.
            var (output, _) = Run("Ora;Perc;AdasDb;Nev\r\n6;0;2;Laci\r\n7;0;3;Laci\r\n", "Laci");
            Assert.Contains("\tLaci 5x használta a CB-rádiót.", output);
            Assert.Contains("8. feladat: Sofőrök száma: 1 fő", output);
        }

        [Fact]
        public void LastRecordWithoutNewlineIsKept()
        {
            // The final record has no trailing newline but still counts, giving 2 entries.
            var (output, cb2) = Run("Ora;Perc;AdasDb;Nev\n6;0;2;Laci\n6;3;4;Jani", "Jani");
            Assert.Contains("3. feladat: Bejegyzések száma: 2", output);
            Assert.Contains("\tJani 4x használta a CB-rádiót.", output);
            Assert.EndsWith("363;Jani;4\n", cb2.Replace("\r\n", "\n"));
        }
    }
}
