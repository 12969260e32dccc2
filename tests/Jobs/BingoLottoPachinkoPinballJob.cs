using System;
using System.Linq;
using System.Reflection;
using BrilliantBingo.Code.Infrastructure.Core;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Casino.Tests.Jobs
{
    /// <summary>
    /// The four games played from a placed machine's Play to the payout. They run inside the test
    /// (GameInProcess): the customers are stilled first, so that the balance moves by the game alone,
    /// and the steps the engine would take by physics call the game's own collision handlers.
    /// </summary>
    public class BingoLottoPachinkoPinballJob
    {
        public const string Menu = "InGameCanvas/InGameMenu/";

        /// <summary>The console steps that open the machine's game from the casino screen, its customers stilled.</summary>
        public static object[] Open(string machine)
        {
            return new object[]
            {
                "wait 12",
                (Action)(() =>
                {
                    foreach (Character customer in UnityEngine.Object.FindObjectsOfType<Character>())
                        customer.enabled = false;
                }),
                "tap " + machine, "wait 1", "click " + Menu + "ContextMenu/Play", "wait 1"
            };
        }

        public static float Balance
        {
            get { return AccountManager.Instance.Balance; }
        }

        /// <summary>What the physics would do: the object runs into the other's collider.</summary>
        public static void Collide(GameObject ball, string other)
        {
            MonoBehaviour handler = ball.GetComponents<MonoBehaviour>().First(c => c.GetType().GetMethod("OnCollisionEnter2D", BindingFlags.Instance | BindingFlags.NonPublic) != null);
            handler.GetType().GetMethod("OnCollisionEnter2D", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(handler, new object[] { new Collision2D(Player.FindPath(other).GetComponent<Collider2D>()) });
        }

        public static object[] Steps(params object[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        /// <summary>Opens the game of the one machine of a seeded casino, takes the steps, leaves and quits.</summary>
        public static GameRun Play(string machinePrefab, string machine, params object[] steps)
        {
            GameRun run = GameInProcess.Run(GameProcess.SeededDataDir(machinePrefab),
                Steps(Open(machine), steps, new object[] { "click " + Menu + "TopPanel/ExitButton", "wait 1", "quit" }));
            Assert.DoesNotContain("Exception", run.Log);
            return run;
        }

        [Fact]
        public void BuyBingoCardsAndPlayTheDrawToThePayout()
        {
            GameInProcess.Isolated(GetType(), nameof(PlayBingo));
        }

        public static void PlayBingo()
        {
            float opened = 0, ended = 0;
            int wins = -1;
            GameRun run = Play("Bingo_game_01", "Bingo Machine",
                (Action)(() =>
                {
                    opened = Balance;
                    CoreGameObjectsLocator.Default.CardsCollection.AllCardsFinishToPlay += (sender, e) => wins = e.WinCardsCount;
                }),
                "click UICanvas(Clone)/BuyTickets",
                (Action)(() => Assert.Equal(opened - 400, Balance)),
                "wait 42",
                (Action)(() => ended = Balance),
                "show UICanvas(Clone)/Remaining");

            Assert.Matches("Remaining \\[Text\\] \"\\d+/40\"", run.Output);
            Assert.InRange(wins, 0, 4);
            Assert.Equal(opened - 400 + wins * 200, ended);
        }
    }
}
