/*
 * Starts the game twice on one fresh data directory, each time with commands that wait for
 * loading, print the UI tree and quit. The first run must reach the casino as a new player with
 * 10,000 chips, level 1 and fame rank 1, and must write its save, account and prefs files. The
 * second run comes after the account balance on disk is edited and must show the edited balance.
 */
using System.IO;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class StartJob
    {
        [Fact]
        public void FirstStartReachesTheCasinoAndTheSecondLoadsWhatItSaved()
        {
            string data = GameProcess.NewDataDir();

            GameRun first = GameProcess.Run(data, "wait 12", "show", "quit");

            Assert.DoesNotContain("Exception", first.Log);
            Assert.Contains("BalanceText [TextMeshProUGUI] \"10,000\"", first.Output);
            Assert.Contains("LvText [TextMeshProUGUI] \"Gambler Level 1\"", first.Output);
            Assert.Contains("FameText [TextMeshProUGUI] \"Fame Rank 1\"", first.Output);
            Assert.Contains("LanguageCanvas(Clone)", first.Output);
            Assert.DoesNotContain("Intro [IntroMenu]", first.Output);
            Assert.True(File.Exists(Path.Combine(data, "SaveFile.xml")));
            Assert.True(File.Exists(Path.Combine(data, "AccountFile.xml")));
            Assert.Contains("NEW_PLAYER", File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt")));
            Assert.Contains("PlayerName=\"NewPlayer\"", File.ReadAllText(Path.Combine(data, "AccountFile.xml")));

            // Replace only changes the text if the first run wrote Balance="10000" exactly; seeing
            // 12,345 afterwards shows the balance is read back from this file.
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"),
                File.ReadAllText(Path.Combine(data, "AccountFile.xml")).Replace("Balance=\"10000\"", "Balance=\"12345\""));
            GameRun second = GameProcess.Run(data, "wait 12", "show InGameCanvas/InGameMenu/TopPanel", "quit");

            Assert.DoesNotContain("Exception", second.Log);
            Assert.Contains("BalanceText [TextMeshProUGUI] \"12,345\"", second.Output);
        }
    }
}
