/*
 * Checks the dealing and paying rules of the bingo, lotto, pachinko and pinball machines. Bingo
 * cards and the pachinko result window are built directly. The other checks run a seeded casino in
 * process through Job.Play, whose delegate steps read Job.Balance before and after a game event.
 * The refusal checks first cut the seeded account to 5 chips and then try to stake. They require
 * the balance read on opening, kept in s_Opened, to stay unchanged and no round to start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BrilliantBingo.Code.Infrastructure.Core;
using BrilliantBingo.Code.Infrastructure.Events.Args;
using Casino.Tests.Jobs;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using Job = Casino.Tests.Jobs.BingoLottoPachinkoPinballJob;

namespace Casino.Tests.Rules
{
    public class BingoLottoPachinkoPinballRules
    {
        [Fact]
        public void EachBingoCardColumnDrawsFromItsWholeFifteenNumbers()
        {
            // Records for each column whether its top number ever appeared over the 300 deals, so
            // a column that never reaches its 15th number fails.
            bool[] topDealt = new bool[5];
            for (int deal = 0; deal < 300; deal++)
            {
                BingoCard card = new BingoCard();
                for (int column = 0; column < 5; column++)
                {
                    int onCard = 0;
                    // Column c covers c*15+1 to c*15+15, for example 31 to 45 for the middle
                    // column; a number counts as on the card when DaubNumber returns true.
                    for (int number = column * 15 + 1; number <= column * 15 + 15; number++)
                        if (card.DaubNumber(number))
                            onCard++;
                    Assert.Equal(column == 2 ? 4 : 5, onCard);
                    topDealt[column] |= card.DaubNumber(column * 15 + 15);
                }
            }
            Assert.All(topDealt, Assert.True);
        }

        [Fact]
        public void BingoPaysTwiceTheCardPriceForEachWinningCard()
        {
            GameInProcess.Isolated(GetType(), nameof(PayBingoWins));
        }

        public static void PayBingoWins()
        {
            Job.Play(GameProcess.SeededDataDir("Bingo_game_01"), "Bingo Machine", (Action)(() =>
            {
                // The private handler is invoked by reflection with a null sender. An argument of
                // 0 must leave the balance as it was, and 3 must add 600, which is 200 each.
                MethodInfo finished = typeof(Bingo).GetMethod("OnAllCardsFinishToPlay", BindingFlags.Instance | BindingFlags.NonPublic);
                float before = Job.Balance;
                finished.Invoke(Bingo.Instance, new object[] { null, new AllCardsFinishToPlayEventArgs(0) });
                Assert.Equal(before, Job.Balance);
                finished.Invoke(Bingo.Instance, new object[] { null, new AllCardsFinishToPlayEventArgs(3) });
                Assert.Equal(before + 600, Job.Balance);
            }));
        }

        [Fact]
        public void LottoPaysTheStakeTimesOneTenOrTwoHundredForOneTwoOrThreeOfTheChosenBallsDrawn()
        {
            GameInProcess.Isolated(GetType(), nameof(PayLottoMatches));
        }

        public static void PayLottoMatches()
        {
            List<float> paid = new List<float>();
            // Each round reports its balance before and after settling; the differences are kept
            // in round order.
            Action<float, float> settled = (before, after) => paid.Add(after - before);
            Job.Play(GameProcess.SeededDataDir("Lotto_01"), "Lotto Machine", Job.Steps(
                Job.LottoRound(settled, 1, 2, 4),
                Job.LottoRound(settled, 5, 12, 6),
                Job.LottoRound(settled, 12, 3, 7)));

            Assert.Equal(new float[] { 0, 10, 2000 }, paid);
        }

        [Fact]
        public void PachinkoPaysEachBallByItsBoxAndDropsTheHalfChip()
        {
            GameObject window = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/Pachinko/PachinkoResultWindow"));
            Pachinko_ResultWIndow result = window.GetComponent<Pachinko_ResultWIndow>();

            int paid = result.result(new List<int[]>
            {
                new[] { 100, 1 }, new[] { 1, 2 }, new[] { 50, 2 }, new[] { 100, 3 }, new[] { 100, 4 }, new[] { 50, 5 }, new[] { 50, 0 }
            });

            // The five terms are the boxes' totals, as box 2's text of 25 and box 5's of 500 show.
            // So the 1 and 50 in box 2 come to 25, with the half chip of the 1 dropped.
            Assert.Equal(0 + 25 + 100 + 300 + 500, paid);
            Assert.Equal("+925", result.total.text);
            Assert.Equal("x25", result.box2.text);
            Assert.Equal("x500", result.box5.text);
        }

        [Fact]
        public void PinballPaysNothingBelowTwentyThousandPointsTwiceTheBetBelowTwentyFiveThousandAndThreeTimesFromThere()
        {
            GameInProcess.Isolated(GetType(), nameof(PayPinballScores));
        }

        public static void PayPinballScores()
        {
            List<object> steps = new List<object>();
            List<float> paid = new List<float>();
            foreach (int score in new[] { 19999, 20000, 24999, 25000 })
            {
                // Declared inside the loop so each score's pair of delegates shares its own
                // before. The first delegate sets it just before the ball is lost; the second, a
                // tenth of a second later, measures the payout from it.
                float before = 0;
                steps.AddRange(new object[]
                {
                    "click " + Job.PinballCanvas + "BetPanel/ClearBetBtn", "click " + Job.PinballCanvas + "BetPanel/Bet4",
                    "click " + Job.PinballCanvas + "BetPanel/PlaceBetBtn", "wait 1",
                    (Action)(() =>
                    {
                        Manager_Game table = UnityEngine.Object.FindObjectOfType<Manager_Game>();
                        table.Add_To_Score(score);
                        before = Job.Balance;
                        table.Ball_Lost();
                    }),
                    "wait 0.1",
                    (Action)(() => paid.Add(Job.Balance - before))
                });
            }
            Job.Play(GameProcess.SeededDataDir("Pinball_01"), "Pinball Machine", steps.ToArray());

            // 20000 and 25000 each reach the higher payout, so both thresholds are inclusive;
            // 24999 still pays 100.
            Assert.Equal(new float[] { 0, 100, 100, 150 }, paid);
        }

        [Fact]
        public void BingoLottoAndPinballRefuseAStakeTheBalanceCannotCover()
        {
            GameInProcess.Isolated(GetType(), nameof(RefuseBingoTickets));
            GameInProcess.Isolated(GetType(), nameof(RefuseLottoStake));
            GameInProcess.Isolated(GetType(), nameof(RefusePinballStake));
        }

        /// <summary>A casino of the one machine whose player has 5 chips.</summary>
        public static string PoorCasino(string machine)
        {
            string data = GameProcess.SeededDataDir(machine);
            string account = Path.Combine(data, "AccountFile.xml");
            // This only takes effect if the seeded account holds Balance="10000" exactly.
            File.WriteAllText(account, File.ReadAllText(account).Replace("Balance=\"10000\"", "Balance=\"5\""));
            return data;
        }

        /// <summary>
        /// Static so the first delegate step can store the balance on opening and the last step can
        /// compare with it.
        /// </summary>
        private static float s_Opened;

        public static void RefuseBingoTickets()
        {
            Job.Play(PoorCasino("Bingo_game_01"), "Bingo Machine",
                (Action)(() => s_Opened = Job.Balance),
                "click UICanvas(Clone)/BuyTickets", "wait 2",
                (Action)(() =>
                {
                    Assert.Equal(s_Opened, Job.Balance);
                    // Buying tickets without enough chips must not start the ball draw.
                    Assert.False(CoreGameObjectsLocator.Default.BingoBallsSource.IsPlaying);
                }));
        }

        public static void RefuseLottoStake()
        {
            // A lotto round counts as started once the choice panel's Close exists.
            RefuseStake("Lotto_01", "Lotto Machine", Job.LottoBet + "BetPanel/", () => Player.FindPath(Job.LottoChoice + "Close") != null);
        }

        public static void RefusePinballStake()
        {
            // A pinball round counts as started once the bet panel is gone.
            RefuseStake("Pinball_01", "Pinball Machine", Job.PinballCanvas + "BetPanel/", () => Player.FindPath(Job.PinballCanvas + "BetPanel") == null);
        }

        /// <summary>Two top chips and the bet button in a poor casino: nothing is taken and no round starts.</summary>
        private static void RefuseStake(string machinePrefab, string machine, string betPanel, Func<bool> roundStarted)
        {
            Job.Play(PoorCasino(machinePrefab), machine,
                (Action)(() => s_Opened = Job.Balance),
                "click " + betPanel + "Bet4", "click " + betPanel + "Bet4", "click " + betPanel + "PlaceBetBtn", "wait 1",
                (Action)(() =>
                {
                    Assert.Equal(s_Opened, Job.Balance);
                    Assert.False(roundStarted());
                }));
        }
    }
}
