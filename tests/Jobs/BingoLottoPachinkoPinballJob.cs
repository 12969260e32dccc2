/*
 * Plays four casino mini-games end to end and checks the chips each one takes and pays. Each Fact
 * hands its static Play… method to GameInProcess.Isolated. That method builds one step array from
 * Open, its own steps and Play's exit-and-quit tail: the strings are console commands, and the
 * Actions run game code between them. The Actions copy balances and counts into the method's
 * locals, and the asserts read those locals once the run returns. Collide and the direct
 * Manager_Game calls stand in for the contacts the engine would report, so each outcome is fixed
 * in advance.
 */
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
        /// <summary>
        /// Path prefix of the in-game menu; Open adds the context menu's Play to it and Play adds
        /// the top panel's exit button.
        /// </summary>
        public const string Menu = "InGameCanvas/InGameMenu/";

        /// <summary>The console steps that open the machine's game from the casino screen, its customers stilled.</summary>
        public static object[] Open(string machine)
        {
            // The customers are stilled only after the opening twelve-unit wait. Then the machine
            // is tapped and Play is pressed, with one-unit waits so the game is open before the
            // caller's steps run.
            return new object[]
            {
                "wait 12",
                (Action)(() =>
                {
                    // Every Character in the scene is disabled, not only those near the machine,
                    // so no customer moves the balance between the snapshots the games take.
                    foreach (Character customer in UnityEngine.Object.FindObjectsOfType<Character>())
                        customer.enabled = false;
                }),
                "tap " + machine, "wait 1", "click " + Menu + "ContextMenu/Play", "wait 1"
            };
        }

        /// <summary>
        /// Read live from AccountManager on each call, so a step must copy it into a local at the
        /// moment it matters.
        /// </summary>
        public static float Balance
        {
            get { return AccountManager.Instance.Balance; }
        }

        /// <summary>What the physics would do: the object runs into the other's collider.</summary>
        public static void Collide(GameObject ball, string other)
        {
            // Unity message handlers such as OnCollisionEnter2D are usually private, so reflection
            // finds the first MonoBehaviour on the ball whose type has a non-public instance
            // method of that name. If none has one, First throws and the test fails. A private
            // handler declared only on a base class is not found by this lookup. The Collision2D
            // carries the Collider2D of the object at the given path.
            MonoBehaviour handler = ball.GetComponents<MonoBehaviour>().First(c => c.GetType().GetMethod("OnCollisionEnter2D", BindingFlags.Instance | BindingFlags.NonPublic) != null);
            handler.GetType().GetMethod("OnCollisionEnter2D", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(handler, new object[] { new Collision2D(Player.FindPath(other).GetComponent<Collider2D>()) });
        }

        /// <summary>
        /// Joins the step arrays in order: Steps({a, b}, {c}) gives {a, b, c}.
        /// </summary>
        public static object[] Steps(params object[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        /// <summary>Opens the game of the one machine of the casino saved there, takes the steps, leaves and quits.</summary>
        public static GameRun Play(string dataDir, string machine, params object[] steps)
        {
            // The caller's steps sit between Open's steps and the exit tail, so they run while the
            // game is open and the exit follows them.
            GameRun run = GameInProcess.Run(dataDir,
                Steps(Open(machine), steps, new object[] { "click " + Menu + "TopPanel/ExitButton", "wait 1", "quit" }));
            // Any occurrence of the word in the log fails the test, whatever logged it.
            Assert.DoesNotContain("Exception", run.Log);
            return run;
        }

        [Fact]
        public void BuyBingoCardsAndPlayTheDrawToThePayout()
        {
            // Each Fact only names the static method that plays the game.
            GameInProcess.Isolated(GetType(), nameof(PlayBingo));
        }

        public static void PlayBingo()
        {
            // wins starts at -1, so the InRange check fails if AllCardsFinishToPlay never fires,
            // instead of passing with zero wins.
            float opened = 0, ended = 0;
            int wins = -1;
            GameRun run = Play(GameProcess.SeededDataDir("Bingo_game_01"), "Bingo Machine",
                (Action)(() =>
                {
                    opened = Balance;
                    // Subscribed in the first step, before BuyTickets, so the handler is in place
                    // when the draw ends; it keeps the last WinCardsCount reported.
                    CoreGameObjectsLocator.Default.CardsCollection.AllCardsFinishToPlay += (sender, e) => wins = e.WinCardsCount;
                }),
                "click UICanvas(Clone)/BuyTickets",
                (Action)(() => Assert.Equal(opened - 400, Balance)),
                "wait 42",
                (Action)(() => ended = Balance),
                "show UICanvas(Clone)/Remaining");

            // The Remaining label must read digits over 40, such as "17/40".
            Assert.Matches("Remaining \\[Text\\] \"\\d+/40\"", run.Output);
            Assert.InRange(wins, 0, 4);
            // Buying takes 400 at once, as the step after BuyTickets checks. Each winning card
            // pays 200 by the end of the 42-unit wait: with one win, ended is opened - 400 + 200,
            // that is opened - 200.
            Assert.Equal(opened - 400 + wins * 200, ended);
        }

        [Fact]
        public void BetOnLottoChooseThreeBallsAndDrawThem()
        {
            GameInProcess.Isolated(GetType(), nameof(PlayLotto));
        }

        public const string LottoBet = "Lotto(Clone)/UI/BetUI/";
        public const string LottoChoice = "Lotto(Clone)/PickBallWindowContainer/Container/SelectBalls(Clone)/";

        /// <summary>The steps of a round at stake 10: choose balls 3, 7 and 12 and draw the given three.</summary>
        public static object[] LottoRound(Action<float, float> settled, params int[] drawn)
        {
            // Each call gets its own before, captured by the Action and handed to settled with the
            // balance after the draws.
            float before = 0;
            // PlaceBetBtn takes the stake before the balls are chosen, so the before snapshot in
            // the Action is already net of it.
            return new object[]
            {
                "click " + LottoBet + "BetPanel/Bet2", "click " + LottoBet + "BetPanel/PlaceBetBtn", "wait 1",
                "click " + LottoChoice + "Ball3", "click " + LottoChoice + "Ball7", "click " + LottoChoice + "Ball12",
                "click " + LottoChoice + "Close", "wait 1",
                (Action)(() =>
                {
                    // The container must hold twenty balls, and ball n is child n - 1: drawing 7
                    // collides GetChild(6).
                    Transform balls = Player.FindPath("Lotto(Clone)/UI/BallContainer").transform;
                    Assert.Equal(20, balls.childCount);
                    before = Balance;
                    foreach (int number in drawn)
                        Collide(balls.GetChild(number - 1).gameObject, "Lotto(Clone)/UI/BallPickedCollider");
                    settled(before, Balance);
                }),
                "show Lotto(Clone)/UI/LottoResultWindow(Clone)/Result",
                "tap LottoResultWindow(Clone)/Close", "wait 1"
            };
        }

        public static void PlayLotto()
        {
            float opened = 0, before = 0, after = 0;
            // Bet1 is cleared before the round, so opened - 10 below holds only if the cleared
            // Bet1 leaves nothing taken.
            GameRun run = Play(GameProcess.SeededDataDir("Lotto_01"), "Lotto Machine", Steps(new object[]
            {
                (Action)(() => opened = Balance),
                "click " + LottoBet + "BetPanel/Bet1", "click " + LottoBet + "BetPanel/ClearBetBtn",
            }, LottoRound((b, a) => { before = b; after = a; }, 7, 1, 3), new object[]
            {
                "show " + LottoBet + "BetPanel/CurrentBet",
                "click " + LottoBet + "BetPanel/Rebet",
                "show " + LottoBet + "BetPanel/CurrentBet"
            }));

            Assert.Equal(opened - 10, before);
            // Drawing 7, 1, 3 against the chosen 3, 7, 12 gives two matches (7 and 3), which pays
            // 100 at stake 10.
            Assert.Equal(before + 100, after);
            Assert.Contains("Result [TextMesh] \"Your balls: 3 7 12\\nDrawn: 7 1 3\\nMatches: 2\\nYou won: 100\"", run.Output);
            // The current bet reads 0 after the round and 10 after Rebet. Dropping \r lets the
            // expected newline match Windows line endings too.
            Assert.Contains("CurrentBet [Text] \"0\"\nCurrentBet [Text] \"10\"", run.Output.Replace("\r", ""));
        }

        [Fact]
        public void StakePachinkoBallsAndLandThemInTheBoxes()
        {
            GameInProcess.Isolated(GetType(), nameof(PlayPachinko));
        }

        public const string PachinkoUI = "Pachinko(Clone)/UI/";

        public static void PlayPachinko()
        {
            // Start is pressed once before any bet and one Bet4 is cleared, so the stake of 100
            // (opened - 100 below) comes only from the two later Bet4 clicks, 50 each.
            float opened = 0, before = 0, after = 0;
            GameRun run = Play(GameProcess.SeededDataDir("Pachinko_01_Blue"), "Pachinko Machine",
                (Action)(() => opened = Balance),
                "click " + PachinkoUI + "Start",
                "click " + PachinkoUI + "Bet Panel/Bet4", "click " + PachinkoUI + "BetClear",
                "click " + PachinkoUI + "Bet Panel/Bet4", "click " + PachinkoUI + "Bet Panel/Bet4",
                "click " + PachinkoUI + "Start", "wait 12",
                (Action)(() =>
                {
                    // The table's own camera, which the customers' emotion cards and taps need.
                    Assert.NotNull(Camera.main);
                    // The stake of 100 must turn into at least 30 balls tagged PinBall, whose
                    // BallValue values add up to 100.
                    GameObject[] balls = GameObject.FindGameObjectsWithTag("PinBall");
                    Assert.True(balls.Length >= 30);
                    Assert.Equal(100, balls.Sum(b => b.GetComponent<Pachinko_Ball>().BallValue));
                    before = Balance;
                    // Every ball lands in the Gold box; the balance rises by 300, three times the
                    // stake, and the result window's Total reads +300.
                    foreach (GameObject ball in balls)
                        Collide(ball, PachinkoUI + "PinballGround/Gold");
                    after = Balance;
                }),
                "show Pachinko(Clone)/ResultWindowContainer/Container/PachinkoResultWindow(Clone)/Total",
                "click Pachinko(Clone)/ResultWindowContainer/Container/PachinkoResultWindow(Clone)/Close", "wait 1",
                "show Pachinko(Clone)/ResultWindowContainer/Container",
                "click " + PachinkoUI + "Rebet",
                "show " + PachinkoUI + "Bet Panel/BettingBackround/CurrentBetHolder/CurrentBet");

            Assert.Equal(opened - 100, before);
            Assert.Equal(before + 300, after);
            Assert.Contains("Total [Text] \"+300\"", run.Output);
            // The container's line must come straight before the CurrentBet line, so the closed
            // result window no longer shows under it; Rebet then brings the stake of 100 back.
            Assert.Contains("Container\nCurrentBet [Text] \"100\"", run.Output.Replace("\r", ""));
        }

        [Fact]
        public void BetOnThePinballTableAndScoreTheBall()
        {
            GameInProcess.Isolated(GetType(), nameof(PlayPinball));
        }

        public const string PinballCanvas = "PinballGame(Clone)/Canvas/";

        public static void PlayPinball()
        {
            float opened = 0, before = 0;
            // Set in the first action and reused by the later ones, which run after the waits
            // between them.
            Manager_Game table = null;
            GameRun run = Play(GameProcess.SeededDataDir("Pinball_01"), "Pinball Machine",
                (Action)(() => opened = Balance),
                "click " + PinballCanvas + "BetPanel/Bet4", "click " + PinballCanvas + "BetPanel/ClearBetBtn",
                "click " + PinballCanvas + "BetPanel/Bet4", "click " + PinballCanvas + "BetPanel/PlaceBetBtn", "wait 1",
                (Action)(() =>
                {
                    // One Bet4 is cleared, the next is placed: 50 leaves the balance.
                    Assert.Equal(opened - 50, Balance);
                    table = UnityEngine.Object.FindObjectOfType<Manager_Game>();
                    // A score of 25000 at stake 50 pays 150 once the ball is lost and 0.1 has
                    // passed, as the next action checks.
                    table.Add_To_Score(25000);
                    before = Balance;
                    table.Ball_Lost();
                }),
                "wait 0.1",
                (Action)(() =>
                {
                    Assert.Equal(before + 150, Balance);
                    // No ball plays before the next bet.
                    Assert.True(table.Check_For_Game_Over());
                    // Points added while the game is over must not carry over: after the next
                    // PlaceBetBtn, the score reads 0.
                    table.Add_To_Score(25000);
                }),
                "show " + PinballCanvas + "BetPanel",
                "click " + PinballCanvas + "BetPanel/PlaceBetBtn", "wait 1",
                (Action)(() =>
                {
                    Assert.False(table.Check_For_Game_Over());
                    Assert.Equal(0, table.Get_Current_Score());
                    before = Balance;
                    // Losing the ball with a score of 0 pays nothing, so the balance stays at
                    // before.
                    table.Ball_Lost();
                }),
                "wait 0.1",
                (Action)(() => Assert.Equal(before, Balance)));

            // The show step after the first game must find the bet panel again, printed with its
            // BetPanel Image component.
            Assert.Contains("BetPanel [BetPanel Image]", run.Output);
        }
    }
}
