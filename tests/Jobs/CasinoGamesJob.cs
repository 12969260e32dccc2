using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class CasinoGamesJob
    {
        private const string Menu = "InGameCanvas/InGameMenu/";
        private const string Shop = Menu + "ArrangeModeMenu/InventoryPanel/Scroll View/Container/";

        private static int Number(string output, string label)
        {
            Match m = Regex.Match(output, Regex.Escape(label) + " \\[[^\\]]*\\] \"([0-9,]+)\"");
            Assert.True(m.Success, label + " not shown");
            return int.Parse(m.Groups[1].Value.Replace(",", ""));
        }

        [Fact]
        public void BuyAndPlaceASlotMachineThenSpinIt()
        {
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click " + Menu + "ArrangeBtn",
                "click " + Shop + "Cell 0",
                "click " + Shop + "Cell 0",
                "wait 1",
                "click " + Menu + "ArrangeControlsMenu/AcceptBtn",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel",
                "tap Slot Machine",
                "wait 1",
                "click " + Menu + "ContextMenu/Play",
                "wait 1",
                "click SlotsCanvas(Clone)/BetUpBtn",
                "show SlotsCanvas(Clone)/BetTxt",
                "click SlotsCanvas(Clone)/SpinBtn",
                "wait 3",
                "show SlotsCanvas(Clone)/WinTxt",
                "click " + Menu + "TopPanel/ExitButton",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            string[] balances = Regex.Matches(run.Output, "BalanceText \\[TextMeshProUGUI\\] \"([0-9,]+)\"").Select(m => m.Groups[1].Value.Replace(",", "")).ToArray();
            Assert.Equal("9000", balances[0]);
            int stake = Number(run.Output, "BetTxt");
            int win = Number(run.Output, "WinTxt");
            Assert.Equal(9000 - stake + win, int.Parse(balances[1]));
            Assert.True(win == 0 || win == 20 * stake);
            Assert.Contains("<Item Name=\"Game_Box_01\"", File.ReadAllText(Path.Combine(run.DataDir, "SaveFile.xml")));
        }

        [Fact]
        public void BetOnRedAtTheRouletteTableAndSpin()
        {
            GameRun run = GameProcess.Run(GameProcess.SeededDataDir("RouletteTable_01_Green"),
                "wait 12",
                "tap Roulette Table",
                "wait 1",
                "click " + Menu + "ContextMenu/Play",
                "wait 1",
                "click RouletteCanvas(Clone)/BetPanel/Bet2",
                "click RouletteCanvas(Clone)/Table/Outside/Red",
                "show RouletteCanvas(Clone)/BetPanel/CurrentBet",
                "show " + Menu + "TopPanel/MoneyPanel",
                "click RouletteCanvas(Clone)/SpinBtn",
                "wait 6",
                "show RouletteCanvas(Clone)/ResultTxt",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            int stake = Number(run.Output, "CurrentBet");
            string[] balances = Regex.Matches(run.Output, "BalanceText \\[TextMeshProUGUI\\] \"([0-9,]+)\"").Select(m => m.Groups[1].Value.Replace(",", "")).ToArray();
            Match result = Regex.Match(run.Output, "ResultTxt \\[Text\\] \"(\\d+)( Red| Black)?\\\\n(You won (\\d+)|No win)\"");
            Assert.True(result.Success, run.Output);
            bool red = result.Groups[2].Value == " Red";
            Assert.Equal(red ? "You won " + 2 * stake : "No win", result.Groups[3].Value);
            Assert.Equal(int.Parse(balances[0]) - stake + (red ? 2 * stake : 0), int.Parse(balances[1]));
        }
    }
}
