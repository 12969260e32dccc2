/*
 * Plays Yacht, Keno and the Wheel of Fortune end to end from a seeded casino. Play opens each
 * machine through the casino's context menu and prints the starting balance; each test appends the
 * game's clicks, toggles, waits and prints, then reads the printed UI tree and the log. Yacht's
 * steps mix text commands with delegates that put the dice at rest, so it runs through
 * GameInProcess inside Isolated, while Keno and the wheel use text commands only. AssertSettled
 * ends every test by matching the session log line and the first and last printed balances against
 * the stake and the winnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class YachtKenoWheelJob
    {
        private const string Menu = "InGameCanvas/InGameMenu/";
        private const string Balance = "show " + Menu + "TopPanel/MoneyPanel";

        private static List<string> Play(string machine)
        {
            // The wait lets the casino load; the balance printed last here is the first one
            // AssertSettled reads, so it is the baseline before any stake.
            return new List<string> { "wait 12", "tap " + machine, "wait 1", "click " + Menu + "ContextMenu/Play", "wait 1", Balance };
        }

        /// <summary>
        /// The session the game records on leaving (stakes spent, winnings above them), and the balance:
        /// it moved by the result and by whole turns of 10 chips that customers pay at the machines.
        /// </summary>
        private static void AssertSettled(GameRun run, int spent, int won)
        {
            Assert.DoesNotContain("Exception", run.Log);
            Match session = Regex.Match(run.Log, "Game Session Total Spent=(\\d+) Total Earned=(\\d+)");
            // Earned is won minus spent, floored at 0. So Yacht with 11 spent and 18 won must log
            // "11 7", and a wheel payout of 5 on 10 spent must log "10 0".
            Assert.Equal(spent + " " + Math.Max(0, won - spent), session.Groups[1].Value + " " + session.Groups[2].Value);
            int[] balances = Regex.Matches(run.Output, "BalanceText \\[TextMeshProUGUI\\] \"([0-9,]+)\"").Select(m => int.Parse(m.Groups[1].Value.Replace(",", ""))).ToArray();
            // Whatever the balance changed beyond the game's net result came from customers. For
            // example, 10,000 to 10,027 with 18 won and 11 spent leaves 27 - 7 = 20, which is two
            // turns.
            int customers = balances[balances.Length - 1] - balances[0] - (won - spent);
            Assert.True(customers >= 0 && customers % 10 == 0, string.Join(" ", balances));
        }

        [Fact]
        public void PlayAGameOfYachtWithARaiseAgainstThreeSeats()
        {
            GameInProcess.Isolated(GetType(), nameof(PlayYacht));
        }

        public static void PlayYacht()
        {
            const string C = "YachtCanvas(Clone)/";
            // Indexed by the face wanted on top, so faces[n] serves n from 1 to 6.
            Vector3[] faces = { new Vector3(35, 0, 45), new Vector3(0, 0, -90), new Vector3(90, 0, 0), new Vector3(0, 0, 0), new Vector3(180, 0, 0), new Vector3(-90, 0, 0), new Vector3(0, 0, 90) };
            // One throw per rule in score-row order, so throws[r] is scored in Score r. The final
            // sheet sums to 105 for the six upper rows plus 28 + 24 + 30 + 30 + 29 + 50 = 296.
            int[][] throws = { new[] { 1, 1, 1, 1, 1 }, new[] { 2, 2, 2, 2, 2 }, new[] { 3, 3, 3, 3, 3 }, new[] { 4, 4, 4, 4, 4 }, new[] { 5, 5, 5, 5, 5 }, new[] { 6, 6, 6, 6, 6 },
                new[] { 6, 6, 6, 5, 5 }, new[] { 6, 6, 6, 6, 6 }, new[] { 1, 2, 3, 4, 5 }, new[] { 2, 3, 4, 5, 6 }, new[] { 6, 6, 6, 6, 5 }, new[] { 4, 4, 4, 4, 4 } };
            // What the physics would do: the dice come to rest with these faces up (0: tilted, on another die); then the game reads them.
            Func<int[], object[]> rest = dice => new object[] { (Action)(() =>
            {
                for (int i = 0; i < dice.Length; i++)
                {
                    Rigidbody die = Player.FindPath("DicePos/die" + i).GetComponent<Rigidbody>();
                    die.velocity = die.angularVelocity = Vector3.zero;
                    die.transform.rotation = Quaternion.Euler(faces[dice[i]]);
                }
            }), "wait 0.1" };
            const string Roll = "click " + C + "ScoreBackround/RollBackround/RollButton";
            List<object> steps = Play("Yacht Table").ToList<object>();
            // A game left by the reset key while the next seat's throw is in flight: the new game starts at the player's seat.
            steps.AddRange(new object[] { "click " + C + "Bet Panel/Bet1", Roll }.Concat(rest(new[] { 2, 2, 2, 2, 2 })));
            steps.AddRange(new object[] { "click " + C + "Scores/Score0", "wait 0.6", "key R" });
            steps.Add("click " + C + "Bet Panel/Bet1");
            for (int rule = 0; rule < 12; rule++)
            {
                if (rule == 1)
                    steps.Add("click " + C + "Bet Panel/Bet0");
                steps.Add(Roll);
                // In the first round the dice first rest with die 4 tilted, then flat showing
                // ones, and the shown Scores give each row's value for five ones. The re-roll's
                // Score5 click comes while the dice are still in flight. The final sheet holds 30
                // there from the sixes, so that click scored nothing, and the ones go to Score0.
                if (rule == 0)
                    steps.AddRange(rest(new[] { 1, 1, 1, 1, 0 }).Concat(rest(throws[rule])).Append("show " + C + "Scores")
                        .Concat(new object[] { Roll, "click " + C + "Scores/Score5" }).Concat(rest(throws[rule])));
                else
                    steps.AddRange(rest(throws[rule]));
                steps.Add("click " + C + "Scores/Score" + rule);
                for (int seat = 1; seat < 4; seat++)
                    steps.AddRange(new object[] { "wait 0.6" }.Concat(rest(new[] { 1, 1, 2, 2, 3 })));
            }
            steps.AddRange(new[] { "wait 0.5", "show YachtCanvas(Clone)", Balance, "click " + C + "ExitPopup/ExitButton", "wait 1", "quit" });
            GameRun run = GameInProcess.Run(GameProcess.SeededDataDir("YahtzeeTable_01"), steps.ToArray());

            string[] scores = Regex.Matches(run.Output, "Score \\[Text\\] \"(\\d+)\"").Select(m => m.Groups[1].Value).ToArray();
            // The first twelve Score texts are the row values shown for five ones; the next twelve
            // are the final sheet printed after the game.
            Assert.Equal("5 0 0 0 0 0 0 4 0 0 5 50", string.Join(" ", scores.Take(12)));
            Assert.Equal("5 10 15 20 25 30 28 24 30 30 29 50", string.Join(" ", scores.Skip(12).Take(12)));
            Assert.Contains("Sum [Text] \"296\"", run.Output);
            Assert.Contains("Opponent2 [Button Image]\n    Text [Text] \"18\"", run.Output);
            Assert.Contains("ExitText [Text] \"  You Won!!! \\n +18\"", run.Output);
            AssertSettled(run, 11, 18);
        }

        [Fact]
        public void PickTenKenoNumbersAndDrawTwenty()
        {
            const string K = "KenoCanvas(Clone)/";
            List<string> commands = Play("Keno Table");
            for (int i = 0; i <= 10; i++)
                commands.Add("toggle " + K + "Panel/KenoNumberHolder(Clone)#" + i + " on");
            commands.AddRange(new[] { "show " + K + "SelectedScreen", "click " + K + "ResetBtn", "show " + K + "SelectedScreen" });
            for (int i = 0; i < 10; i++)
                commands.Add("toggle " + K + "Panel/KenoNumberHolder(Clone)#" + i + " on");
            commands.AddRange(new[] { "show " + K + "WinScreen", "click " + K + "BetArea/Bet Panel/Bet1", "click " + K + "BetArea/ResetBetBtn",
                "click " + K + "BetArea/Bet Panel/Bet1", "show " + K + "BetArea/Bet Panel/CurrentBet", "click " + K + "StartBtn", "click " + K + "ResetBtn",
                "toggle " + K + "Panel/KenoNumberHolder(Clone)#10 on", "wait 20.5", "show " + K + "Panel", "show " + K + "WinScreen", "wait 5", "show " + K.TrimEnd('/'), Balance, "click " + Menu + "TopPanel/ExitButton", "wait 1", "quit" });
            GameRun run = GameProcess.Run(GameProcess.SeededDataDir("Keno_Table_01"), commands.ToArray());

            // Eleven toggles were switched on, but the count stops at 10 with Max shown; ResetBtn
            // then clears it to 0.
            Assert.Contains("SelectedScreen\n  Text [Text] \"10\"\n  Max\nSelectedScreen\n  Text [Text] \"0\"\n", run.Output);
            // While the draw runs, both the reset button and the number toggles refuse input.
            Assert.Contains("button " + K + "ResetBtn is not interactable", run.Output);
            Assert.Contains("toggle " + K + "Panel/KenoNumberHolder(Clone)#10 is not interactable", run.Output);
            // The printed pay table, one entry per catch count from 0 to 10.
            int[] table = Regex.Matches(run.Output, "Catch (\\d+): (\\d+)").Select(m => int.Parse(m.Groups[2].Value)).ToArray();
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 10, 100, 1000, 5000, 1000000 }, table);
            Assert.Contains("CurrentBet [Text] \"6\"", run.Output);
            MatchCollection numbers = Regex.Matches(run.Output, "KenoNumberHolder\\(Clone\\) \\[Toggle Image\\]\n    Text \\[Text\\] \"(\\d+)\"(\n    Highlight)?");
            Assert.Equal(80, numbers.Count);
            Assert.Equal(20, numbers.Count(m => m.Groups[2].Success));
            // The chosen holders #0 to #9 are counted as the numbers 1 to 10, so a hit is a
            // highlighted number of 10 or less.
            int hits = numbers.Count(m => m.Groups[2].Success && int.Parse(m.Groups[1].Value) <= 10);
            Match win = Regex.Match(run.Output, "WinScreen\n  Text \\[TextMeshProUGUI TextReplacer\\] \"(\\d+)\"");
            // The win is the table entry times the stake of 6; for example, 6 hits pay 10 * 6 =
            // 60.
            Assert.Equal(table[hits] * 6, int.Parse(win.Groups[1].Value));
            // The last canvas print comes after the extra 5 seconds, once the round has cleared.
            string reset = run.Output.Substring(run.Output.LastIndexOf("KenoCanvas(Clone) [Canvas]", StringComparison.Ordinal));
            Assert.DoesNotContain("Highlight", reset);
            Assert.Contains("SelectedScreen\n    Text [Text] \"0\"", reset);
            Assert.Contains("WinScreen\n    Text [TextMeshProUGUI TextReplacer] \"0\"", reset);
            Assert.Contains("CurrentBet [Text] \"1\"", reset);
            AssertSettled(run, 6, table[hits] * 6);
        }

        [Fact]
        public void SpinTheWheelOfFortuneForTheLevelsStake()
        {
            List<string> commands = Play("Wheel of Fortune");
            commands.AddRange(new[] { "show WheelCanvas(Clone)/StatsPanel", "click WheelCanvas(Clone)/SpinBtn", "wait 14" });
            // The result is announced some time after the 14-second spin, so the notification text
            // is printed every second for 20 more seconds and the first match is read.
            for (int i = 0; i < 20; i++)
                commands.AddRange(new[] { "wait 1", "show " + Menu + "Notification Panel/Text" });
            commands.AddRange(new[] { Balance, "click " + Menu + "TopPanel/ExitButton", "wait 1", "quit" });
            GameRun run = GameProcess.Run(GameProcess.SeededDataDir("WoF_01"), commands.ToArray());

            int[] payouts = Regex.Matches(run.Output, "Payout\\d \\[Text\\] \"(\\d+)\"").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            Assert.Equal(new[] { 1, 2, 5, 10, 20, 40, 100 }, payouts);
            Match notice = Regex.Match(run.Output, "\"The payout is (\\d+) you have (won|lost) ");
            Assert.True(notice.Success, run.Output);
            int payout = int.Parse(notice.Groups[1].Value);
            Assert.Contains(payout, payouts);
            // The stake is 10, so a payout of 10 or more counts as won; a payout of 5 is lost and
            // moves the balance by -5.
            Assert.Equal(payout >= 10 ? "won" : "lost", notice.Groups[2].Value);
            AssertSettled(run, 10, payout);
        }
    }
}
