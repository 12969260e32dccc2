/*
 * Runs the game from a fresh data directory on a script of clicks, waits and shows, then checks
 * its log and printed output for the online voting and save actions from the settings menu.
 */
using Xunit;

namespace Casino.Tests.Jobs
{
    public class OnlineJob
    {
        private const string Menu = "InGameCanvas/InGameMenu/";

        [Fact]
        public void VoteForTheNextGameAndSeeTheResults()
        {
            // After one vote, the voting panel must list VotingResult clones in place of
            // VotingItem clones, and the log must record "Voted".
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click " + Menu + "TopPanel/Settings",
                "click " + Menu + "SettingsMenu/Voting",
                "click " + Menu + "VotingPanel/Votes/Grid/VotingItem(Clone)",
                "wait 1",
                "show " + Menu + "VotingPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("Voted", run.Log);
            Assert.Contains("VotingResult(Clone) [Image]", run.Output);
            Assert.DoesNotContain("VotingItem(Clone)", run.Output);
        }

        [Fact]
        public void SaveFromTheSettingsUploadsTheCasino()
        {
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click " + Menu + "TopPanel/Settings",
                "click " + Menu + "SettingsMenu/Save",
                "wait 1",
                "quit");

            // The save counts as done only when the log reports "Updated" and holds no exception
            // text.
            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("Updated", run.Log);
        }
    }
}
