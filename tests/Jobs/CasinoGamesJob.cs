/*
 * Plays a slot machine and a roulette table through the game's console and checks the money, the
 * result texts and what was saved. Each test builds a data folder, runs a fixed command script
 * through GameProcess.Run, and parses numbers out of the printed object tree with the Number
 * helper or a balance regex. The roulette test lowers the seeded balance first so that one of its
 * bets is refused.
 */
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

        /// <summary>
        /// Reads the first number printed after a label, whatever component name stands in the
        /// brackets; for example, BetTxt [Text] "1,000" gives 1000. The test fails if the label was
        /// never printed.
        /// </summary>
        private static int Number(string output, string label)
        {
            Match m = Regex.Match(output, Regex.Escape(label) + " \\[[^\\]]*\\] \"([0-9,]+)\"");
            Assert.True(m.Success, label + " not shown");
            return int.Parse(m.Groups[1].Value.Replace(",", ""));
        }

        [Fact]
        public void BuyAndPlaceASlotMachineThenSpinIt()
        {
            // In a new data folder, the first shop cell in arrange mode is clicked twice and the
            // placement is accepted, which puts down a slot machine. The bet is raised once before
            // the spin.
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
            // The first balance is the one shown after the machine is placed, and the second is
            // the one shown after leaving the slots.
            string[] balances = Regex.Matches(run.Output, "BalanceText \\[TextMeshProUGUI\\] \"([0-9,]+)\"").Select(m => m.Groups[1].Value.Replace(",", "")).ToArray();
            Assert.Equal("9000", balances[0]);
            int stake = Number(run.Output, "BetTxt");
            int win = Number(run.Output, "WinTxt");
            // A spin costs the stake and adds back any win.
            Assert.Equal(9000 - stake + win, int.Parse(balances[1]));
            // A spin either pays nothing or pays twenty times the stake.
            Assert.True(win == 0 || win == 20 * stake);
            // The save file must list the placed machine.
            Assert.Contains("<Item Name=\"Game_Box_01\"", File.ReadAllText(Path.Combine(run.DataDir, "SaveFile.xml")));
        }

        [Fact]
        public void BetOnANumberAndOnRedWithTwoChipsThenSpinTheRouletteWheel()
        {
            string data = GameProcess.SeededDataDir("RouletteTable_01_Green");
            string account = Path.Combine(data, "AccountFile.xml");
            // A balance of 60 covers the 5 chip on 17 and the 50 chip on Red, but not a second 50
            // chip on Dozen2. That is why the "Not enough balance!" notification and a current bet
            // of 55 are expected.
            File.WriteAllText(account, File.ReadAllText(account).Replace("Balance=\"10000\"", "Balance=\"60\""));
            const string Table = "RouletteCanvas(Clone)/";

            GameRun run = GameProcess.Run(data,
                "wait 12",
                "tap Roulette Table",
                "wait 1",
                "click " + Menu + "ContextMenu/Play",
                "wait 1",
                "click " + Menu + "TopPanel/InfoButton",
                "show " + Menu + "GameInfoPanel/MainText",
                "click " + Menu + "TopPanel/InfoButton",
                "click " + Table + "BetPanel/Bet1",
                "click " + Table + "Table/Numbers/Number17",
                "click " + Table + "BetPanel/Bet4",
                "click " + Table + "Table/Outside/Red",
                "click " + Table + "Table/Outside/Dozen2",
                "show " + Menu + "Notification Panel/Text",
                "show " + Table + "BetPanel/CurrentBet",
                "show " + Menu + "TopPanel/MoneyPanel",
                "click " + Table + "SpinBtn",
                "wait 6",
                "show " + Table + "ResultTxt",
                "show " + Table + "Table/Numbers",
                "show " + Menu + "TopPanel/MoneyPanel",
                "click " + Menu + "TopPanel/ExitButton",
                "wait 1",
                "show " + Table + "Table",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // The info button must show the roulette rules text.
            Assert.Contains("MainText [TextMeshProUGUI] \"Roulette \\n \\nChoose how much you want to bet", run.Output);
            Assert.Contains("\"Not enough balance!\"", run.Output);
            Assert.Equal(55, Number(run.Output, "CurrentBet"));
            // The result text is the number, an optional colour, a literal \n, and then either
            // "You won N" or "No win".
            Match result = Regex.Match(run.Output, "ResultTxt \\[Text\\] \"(\\d+)( Red| Black)?\\\\n(You won (\\d+)|No win)\"");
            Assert.True(result.Success, run.Output);
            int number = int.Parse(result.Groups[1].Value);
            // Number 17 pays 36 times the 5 chip, and Red pays twice the 50 chip. Example: 17 Red
            // gives 180 + 100 = 280, and 4 Black gives 0, which must be shown as "No win".
            int won = (number == 17 ? 5 * 36 : 0) + (result.Groups[2].Value == " Red" ? 50 * 2 : 0);
            Assert.Equal(won > 0 ? "You won " + won : "No win", result.Groups[3].Value);
            // The spot's chips, when it holds any, are listed before the highlight.
            Assert.Matches("Number" + number + " \\[Button Image\\]\\n(    .*\\n)*?    Highlight", run.Output.Replace("\r", ""));
            int[] balances = Regex.Matches(run.Output, "BalanceText \\[TextMeshProUGUI\\] \"([0-9,]+)\"").Select(m => int.Parse(m.Groups[1].Value.Replace(",", ""))).ToArray();
            // The second balance is the first one less the 55 staked, plus any win.
            Assert.Equal(balances[0] - 55 + won, balances[1]);
            // Leaving the game must deactivate the table.
            Assert.Contains("nothing active at " + Table + "Table", run.Output);
        }
    }
}
