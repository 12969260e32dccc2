/*
 * Starts the game's built program as a separate dotnet process for each run, writes
 * newline-separated commands to its standard input, and returns what it printed along with the
 * data folder it used. The data folder helpers make fresh temp folders, either empty or seeded
 * with a one-item save and a named account copied from the template in the test output.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Casino.Tests.Jobs
{
    /// <summary>What one start of the game printed, and the data folder it played in.</summary>
    public sealed class GameRun
    {
        /// <summary>
        /// Everything the game wrote to standard output.
        /// </summary>
        public string Output;
        /// <summary>
        /// Everything the game wrote to standard error; the tests assert that it contains no
        /// "Exception".
        /// </summary>
        public string Log;
        /// <summary>
        /// The folder passed to the game, so tests can read the files it saved.
        /// </summary>
        public string DataDir;
    }

    /// <summary>Runs the built start program as a player would: console commands in, text out.</summary>
    public static class GameProcess
    {
        public static string NewDataDir()
        {
            // A GUID name keeps each call's folder apart, and the folder is not removed
            // afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "casino-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A data folder whose saved casino holds the one machine (its prefab path) and a named player.</summary>
        public static string SeededDataDir(string machine)
        {
            // The single item stands at x 5, z 5 on a 15 by 15 grid.
            string data = NewDataDir();
            File.WriteAllText(Path.Combine(data, "SaveFile.xml"),
                "<Casino><Save><Item Name=\"" + machine + "\" xPos=\"5\" zPos=\"5\" RotDir=\"0\" /><Grid Rows=\"15\" Columns=\"15\" Cell=\"1\" /></Save></Casino>");
            // Copies the template account and fills in the player name Tester.
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"), File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "AccountFile.xml")).Replace("PlayerName=\"\"", "PlayerName=\"Tester\""));
            return data;
        }

        /// <summary>The built start program.</summary>
        public static string StartDll()
        {
            // Example: a test output of /r/tests/Jobs/bin/Debug/<framework> leads four levels up
            // to /r/tests and then to start/bin/Debug/<framework>/Start.dll under it.
            string testOutput = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            return Path.GetFullPath(Path.Combine(testOutput, "..", "..", "..", "..", "start", "bin",
                Path.GetFileName(Path.GetDirectoryName(testOutput)), Path.GetFileName(testOutput), "Start.dll"));
        }

        public static GameRun Run(string dataDir, params string[] commands)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + StartDll() + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            // The game reads its data folder from this variable.
            info.Environment["CASINO_DATA_DIR"] = dataDir;
            using (Process process = Process.Start(info))
            {
                // Both streams are read before any input is written, so a game that prints a lot
                // cannot block on a full pipe while the test is still writing.
                System.Threading.Tasks.Task<string> errors = process.StandardError.ReadToEndAsync();
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.Write(string.Join("\n", commands) + "\n");
                // Closing standard input marks the end of the command script.
                process.StandardInput.Close();
                // Waits up to 180 s; on timeout, the process and its children are killed and the
                // run fails.
                if (!process.WaitForExit(180000))
                {
                    process.Kill(true);
                    throw new TimeoutException("the game did not quit");
                }
                // After the process exits, both reads complete and return the full text.
                return new GameRun { Output = output.Result, Log = errors.Result, DataDir = dataDir };
            }
        }
    }
}
