/*
 * Plays a blackjack round and a poker hand through the game's console and checks each payout
 * against the balances printed before and after the round. Each test seeds a save that holds one
 * table, passes a fixed command script to GameProcess.Run, and then searches the printed object
 * tree with regular expressions. Every balance check goes through AssertPaid, which allows for
 * customer income that arrives while the round is being played.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class CardGamesJob
    {
        private const string Menu = "InGameCanvas/InGameMenu/";
        private const string Money = "show " + Menu + "TopPanel/MoneyPanel";
        // A customer gambling at a top-tier table pays 110 every 10 s of play, so a balance change
        // is the player's own payout plus a multiple of that.
        private const int CustomerPay = 110;

        /// <summary>
        /// Returns every balance the money panel printed, in output order, with thousands commas
        /// removed, so a shown "9,420" becomes 9420.
        /// </summary>
        private static int[] Balances(string output)
        {
            return Regex.Matches(output, "BalanceText \\[TextMeshProUGUI\\] \"([0-9,]+)\"").Select(m => int.Parse(m.Groups[1].Value.Replace(",", ""))).ToArray();
        }

        /// <summary>
        /// Passes when the balance change exceeds the expected payout by a whole number of customer
        /// payments, zero included. Example: expected 200, before 9000 and after 9420 leave a
        /// surplus of 220, which is two payments of 110; an after-balance of 9300 would fail.
        /// </summary>
        private static void AssertPaid(int expected, int before, int after)
        {
            Assert.True(after - before >= expected && (after - before - expected) % CustomerPay == 0, before + " -> " + after + ", expected " + expected);
        }

        /// <summary>The best total a seat's score text shows ("7 or 17" is 17).</summary>
        private static int Best(string score)
        {
            // Takes the last space-separated word, so the higher of two soft totals counts. A text
            // that ends in anything but a number makes int.Parse throw.
            return int.Parse(score.Split(' ').Last());
        }

        [Fact]
        public void BetAChipOnASeatStandAndTheDealerSettlesIt()
        {
            const string Table = "BlackjackCanvas(Clone)/";
            // The balance is shown once before the bet and once after the round has settled. The
            // dealer and the seat are shown at two moments, and the check below uses the first
            // view that has a finished dealer with the seat's bet still on the table.
            GameRun run = GameProcess.Run(GameProcess.SeededDataDir("Blackjack_03"),
                "wait 12",
                "tap Blackjack Table 3",
                "wait 1",
                "click " + Menu + "ContextMenu/Play",
                "wait 1",
                Money,
                "click " + Table + "Bet Panel/Bet0",
                "click " + Table + "Lines0",
                "click " + Table + "Bet Panel/PlaceBetBtn",
                "wait 10",
                "click " + Table + "StandBtn",
                "wait 14",
                "show " + Table + "Dealer",
                "show " + Table + "Lines0",
                "wait 12",
                "show " + Table + "Dealer",
                "show " + Table + "Lines0",
                "wait 14",
                Money,
                "click LeaderboardPanel/OpenBtn",
                "wait 1",
                "show " + Menu + "Notification Panel",
                "click " + Menu + "TopPanel/ExitButton",
                "wait 1",
                "show BlackjackCanvas(Clone)",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // The first view in which the dealer has finished and the round is not yet cleared.
            Match seen = Regex.Match(run.Output, "Score \\[Text\\] \"([0-9 or]+)\"\\s+BetTxt \\[Text\\] \"\"\\s+StatusTxt \\[Text\\] \"\\[AI\\] (STANDING|BUST|NATURAL)\"" +
                "[^\"]*Score \\[Text\\] \"([0-9 or]+)\"\\s+BetTxt \\[Text\\] \"200\"\\s+StatusTxt \\[Text\\] \"\\[P\\] (STANDING|NATURAL)\"");
            Assert.True(seen.Success, run.Output);
            // Groups 2 and 4 hold the dealer's and the seat's status, and groups 1 and 3 hold
            // their score texts.
            string dealer = seen.Groups[2].Value, seat = seen.Groups[4].Value;
            int dealerBest = Best(seen.Groups[1].Value), seatBest = Best(seen.Groups[3].Value);
            // A seat natural pays 300 on the 200 stake whatever the dealer has. Failing that, a
            // dealer natural loses the stake, a dealer bust pays the stake, and otherwise the
            // higher best total decides. Example: seat 19 against dealer 17 gives +200, and 18
            // against 18 gives 0.
            int expected = seat == "NATURAL" ? 300 : dealer == "NATURAL" ? -200 : dealer == "BUST" ? 200 : 200 * System.Math.Sign(seatBest - dealerBest);
            int[] balances = Balances(run.Output);
            // balances[0] was printed before the bet was placed, and balances[1] after the round.
            AssertPaid(expected, balances[0], balances[1]);
            // The leaderboard button only raises a notification with this text, and the exit must
            // leave no blackjack canvas active.
            Assert.Contains("Leaderboards \\n Under Construction", run.Output);
            Assert.Contains("nothing active at BlackjackCanvas(Clone)", run.Output);
        }

        [Fact]
        public void CallEachBetToTheShowdownWhereThePotGoesToTheBestHandThenDealTheNextHand()
        {
            const string Table = "PokerCanvas(Clone)/";
            // The money panel is shown before the table is tapped, so the first printed balance
            // comes before any blind or bet.
            List<string> commands = new List<string> { "wait 12", Money, "tap Poker Table 3", "wait 1", "click " + Menu + "ContextMenu/Play" };
            // The player checks or calls whenever it is his turn; the computer players take 4 s a choice.
            for (int second = 0; second < 200; second++)
                commands.AddRange(new[] { "click " + Table + "CallButton", "wait 1", "show " + Table + "ContinueButton", "show " + Menu + "Notification Panel/Text", Money });
            // After about 200 s of calling, the last hand's seat and pot are shown, Continue deals
            // the next hand, and the exit must leave the poker canvas inactive.
            commands.AddRange(new[] { "show " + Table + "Player0", "show " + Table + "TotalText", "click " + Table + "ContinueButton", "wait 6", "show " + Table + "Player0",
                "click " + Menu + "TopPanel/ExitButton", "wait 1", "show PokerCanvas(Clone)", "quit" });
            GameRun run = GameProcess.Run(GameProcess.SeededDataDir("Poker_03"), commands.ToArray());

            Assert.DoesNotContain("Exception", run.Log);
            // The continue button first appears at the showdown, so its position splits the output
            // into before and after the hand.
            int showdown = run.Output.IndexOf("ContinueButton [Button Image]");
            Assert.True(showdown > 0, "no showdown");
            // Group 1 is the winner, with " You" for the player, and group 2 is the amount won.
            Match won = Regex.Match(run.Output, "\"( You|[A-Za-z ]+) won (\\d+)[^\"]*!\"");
            int pot = int.Parse(Regex.Match(run.Output, "TotalText \\[Text\\] \"Total: (\\d+)\"").Groups[1].Value);
            // The first bet text indented by two spaces is read as the player's stake in the hand.
            int stake = int.Parse(Regex.Match(run.Output, "  Bet \\[Text\\] \"(\\d+)\"").Groups[1].Value);
            Assert.Equal(pot, int.Parse(won.Groups[2].Value));
            // A win gains the pot less the stake, and a loss costs the stake. The after-balance is
            // the first one printed past the showdown.
            AssertPaid((won.Groups[1].Value == " You" ? pot : 0) - stake, Balances(run.Output)[0], Balances(run.Output.Substring(showdown))[0]);
            // The next hand deals the player two new cards and posts new blinds.
            Assert.Matches("Player0\\s+CardPos0\\s+\\w+ \\[Image\\]\\s+CardPos1\\s+\\w+ \\[Image\\]", run.Output.Substring(run.Output.LastIndexOf("Total: ")));
            Assert.Contains("nothing active at PokerCanvas(Clone)", run.Output);
        }
    }
}
