/*
 * Runs a bingo round as a casino game mode. Start records the mode, loads the bingo statistics,
 * instantiates the bingo canvas and subscribes to the event raised when all cards finish. That
 * handler pays out, grants gambler XP and stops the ball source. Update shows the balls drawn
 * against the level's ball limit and stops drawing at that limit. Exit resets the ball count and
 * tears down the canvas. The three stake tiers are selected by the inherited Level.
 */
using BrilliantBingo.Code.Infrastructure;
using BrilliantBingo.Code.Infrastructure.Core;
using BrilliantBingo.Code.Infrastructure.Generators;
using BrilliantBingo.Code.Scripts;
using UnityEngine;

public class Bingo : Game
{
    private static Bingo s_Instance;

    private GameController m_GameController;
    private GameObject m_GameCanvas;

    /// <summary>
    /// One entry per level, chosen by Level in Details; only Levels[0] is read, as the number of
    /// balls to draw, and Min serves as the per-card price, e.g. level 1 draws 35 balls at 1000 per
    /// card.
    /// </summary>
    private readonly GameDetails[] m_GameDetails = new[]
    {
        new GameDetails
        {
            Levels = new[] { 40, 0, 0, 0, 0 },
            Min = 100,
            Max = 100
        },
        new GameDetails
        {
            Levels = new[] { 35, 0, 0, 0, 0 },
            Min = 1000,
            Max = 1000
        },
        new GameDetails
        {
            Levels = new[] { 30, 0, 0, 0, 0 },
            Min = 10000,
            Max = 10000
        }
    };

    public static Bingo Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new Bingo();

            return s_Instance;
        }
    }

    public GameDetails Details
    {
        get { return m_GameDetails[Level]; }
    }

    public override void Start()
    {
        base.Start();

        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Bingo;
        GameStats = StatisticsManager.Instance.GetGameStatistics("Bingo");

        m_GameCanvas = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Games/Bingo Prefabs/UICanvas"));
        m_GameController = m_GameCanvas.GetComponentInChildren<GameController>();

        // Removing before adding keeps the handler attached once even when Start runs again on the
        // same singleton.
        CoreGameObjectsLocator.Default.CardsCollection.AllCardsFinishToPlay -= OnAllCardsFinishToPlay;
        CoreGameObjectsLocator.Default.CardsCollection.AllCardsFinishToPlay += OnAllCardsFinishToPlay;
    }

    private void OnAllCardsFinishToPlay(object sender, BrilliantBingo.Code.Infrastructure.Events.Args.AllCardsFinishToPlayEventArgs e)
    {
        // Each winning card pays twice its price. For example, 2 cards at level 0 pay 400 and gain XP
        // for 300.
        AccountManager.Instance.ChangeBalance(e.WinCardsCount * Details.Min * 2);
        Debug.Log("Game is over. Count of win cards: " + (e.WinCardsCount * Details.Min * 2));
        InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain((int)(e.WinCardsCount * Details.Min * 1.5f)));

        CoreGameObjectsLocator.Default.BingoBallsSource.Stop();
    }

    public override void Exit()
    {
        // The ball counter is static, so it is cleared here and the next round starts from zero.
        BingoBallsSource.AmountOfBalls = 0;

        base.Exit();

        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);

        m_GameController.Destroy();
        Object.Destroy(m_GameCanvas);
    }

    public override void Update()
    {
        // Null until Start has instantiated the canvas.
        if (m_GameController != null)
        {
            m_GameController.RemainingText.text = BingoBallsSource.AmountOfBalls + "/" + Details.Levels[0];

            // Drawing stops once the count equals the limit, e.g. at level 0 the text reads 40/40
            // and the source is stopped.
            if (BingoBallsSource.AmountOfBalls == Details.Levels[0])
            {
                CoreGameObjectsLocator.Default.BingoBallsSource.Stop();
            }
        }
    }
}
