/*
 * Runs a betting round around a pinball table: the player picks chip amounts, places the bet,
 * plays, and is paid according to the final score. Start loads the table prefab, looks up
 * components on the Manager_Game object and wires the bet panel and buttons. Update drives a
 * three-state cycle. In Betting, the panel is shown until PlaceBet hides it and spawns a ball. In
 * Playing, the table's game-over flag is polled. In GameOver, the payout is made and the state
 * returns to Betting. m_Bet builds up across chip clicks and is reset only by ClearRound or Exit,
 * so it carries over into the next round.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public class Pinball : Game
{
    private static Pinball s_Instance;

    public static Pinball Instance
    {
        get
        {
            // A Game is no scene object: InGameManager calls Start on this instance when the
            // table is played.
            if (s_Instance == null)
            {
                s_Instance = new Pinball();
            }
            return s_Instance;
        }
    }

    private enum PinballState {Betting, Playing, GameOver}
    
    //obtain reference to game scripts
    private Manager_Game m_ManagerGameJs;
    private UI_Call_A_Function m_UiCallFunction;
    private Project_Settings m_DefaultPhysicsSet;
    private BetButtonsInit m_PinballButtonInit;
    
    //Pinball Prefab
    private Camera m_MainCamera;
    private GameObject m_PinballGameGo;

    private MeshDesktopToMobile m_MeshDesktopToMobile;

    //the rest of the betting variables
    private float m_Bet;
    /// <summary>
    /// Payout set by CheckResults and read by ShowResults in the same GameOver frame; Exit sets it
    /// back to zero.
    /// </summary>
    private int m_CachedWinnings;
    private bool m_GameOver;
    /// <summary>
    /// Set by PlaceBet and cleared after results are shown; while true, the bet panel stays hidden,
    /// and it decides whether a losing round gets the "Better luck" message.
    /// </summary>
    private bool m_PlacedBet;

    private BetPanel m_BetPanel;
    private Button m_BetClearButton;
    private Button m_BetButton;

    private PinballState m_CurrentPinballState;
    
    /// <summary>
    /// Level indexes m_GameDetails, so it must be between 0 and 3.
    /// </summary>
    public Game.GameDetails Details {
        get
        {
            return m_GameDetails[Level];
        }
    }

    /// <summary>
    /// One row per level; each row holds five chip amounts, one for each bet panel button, plus the
    /// Min and Max values passed to the panel.
    /// </summary>
    private readonly Game.GameDetails[] m_GameDetails = new Game.GameDetails[]
    {
        new Game.GameDetails() { Levels = new int[] { 1, 5, 10, 25, 50 }, Min = 1, Max = 125 },
        new Game.GameDetails() { Levels = new int[] { 25, 50, 100, 200, 500 }, Min = 25, Max = 1250 },
        new Game.GameDetails() { Levels = new int[] { 200, 500, 1000, 5000, 10000 }, Min = 200, Max = 25000 },
        new Game.GameDetails() { Levels = new int[] { 5000, 10000, 20000, 100000, 200000 }, Min = 5000, Max = 625000 },
    };
    
    public override void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Exit();
        }

        switch (m_CurrentPinballState)
        {
            case PinballState.Betting:
                // Re-enabled every frame until a bet is placed, so hiding the panel elsewhere does
                // not last during betting.
                if (!m_PlacedBet)
                {
                    m_BetPanel.gameObject.SetActive(true);
                }
                break;
            case PinballState.Playing:
                CheckGameOver();
                break;
            case PinballState.GameOver:
                // CheckResults must run first because ShowResults reads m_CachedWinnings;
                // m_PlacedBet is cleared only after ShowResults, which checks it.
                CheckResults();
                ShowResults();
                m_PlacedBet = false;
                // The betting panel will be enabled in the Betting state, i.e. at the next Update
                m_CurrentPinballState = PinballState.Betting;
                break;
        }

    }
    
    public override void Start()
    {
        base.Start();
        m_MainCamera = Camera.main;
        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Pinball;
        GameStats = StatisticsManager.Instance.GetGameStatistics("Pinball");
        
        m_PinballGameGo = Instantiate(Resources.Load<GameObject>("Prefabs/Games/PinballPrefabs/PinballGame"));
        MobileOrDesktop();
        // Must run before InitiateUIElements, which reads m_PinballButtonInit.
        InitializeScripts();
        InitiateUIElements();

        // Exit switches the main camera back on.
        m_MainCamera.enabled = false;
    }
    
    private void InitiateUIElements()
    {
        m_BetPanel = m_PinballButtonInit.ReturnBetPanel();
        var onClicked = new UnityEngine.Events.UnityAction[5];
        for (var i = 0; i < onClicked.Length; i++)
        {
            // A per-iteration copy, so each lambda captures its own index; capturing i would make
            // every button see 5 and index past the five levels.
            var index = i;
            // m_GameDetails[Level] is read at click time, so the chip value follows the current
            // Level.
            onClicked[i] = () => SetBet(m_GameDetails[Level].Levels[index], m_BetPanel.GetButtons[index]);
        }
        m_BetPanel.Setup(m_GameDetails[Level].Levels, onClicked, m_GameDetails[Level].Min, m_GameDetails[Level].Max, true);

        m_BetClearButton = m_PinballButtonInit.ReturnClearBetButton();
        SetButtonMethod(m_BetClearButton, ClearBetsButton);
        m_BetButton = m_PinballButtonInit.ReturnBetButton();
        // Stays disabled and grey until SetBet records a chip.
        m_BetButton.interactable = false;
        m_BetButton.GetComponentInChildren<Text>().color = Color.gray;
        SetButtonMethod(m_BetButton, PlaceBet);
    }

    private void PlaceBet()
    {
        // With a balance of 30 and a bet of 50, a failure notice is shown and nothing else
        // changes, so the panel and the accumulated bet remain.
        if (AccountManager.Instance.Balance < m_Bet)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Not enough balance", 2);
            return;
        }
        // m_Bet only ever grows by int chip amounts, so the cast drops nothing.
        Bet((int) m_Bet);
        m_BetPanel.gameObject.SetActive(false);
        m_PlacedBet = true;
        StartGame();  // starts the round
    }
    
    private void SetBet(int amount, Button clicked)
    {
        // Chip clicks add up: at level 0, clicking 5 and then 10 gives a bet of 15.
        m_Bet += amount;
        m_BetPanel.SetActiveSelection(clicked);
        BetPanel.SetTotalBet((int)m_Bet);
        m_BetButton.interactable = true;
        m_BetButton.GetComponentInChildren<Text>().color = Color.white;
    }

    private void ClearBetsButton()
    {
        ClearRound();
    }
    
    public void BettingLogic()
    {
        m_BetButton.interactable = m_Bet > 0;
    }

    private void ClearRound()
    {
        m_Bet = 0;
        BetPanel.SetTotalBet(0);
        BettingLogic();
        m_BetButton.interactable = false;
        m_BetButton.GetComponentInChildren<Text>().color = Color.gray;
    }
    
    private void InitializeScripts()
    {
        // Each lookup finds the first Manager_Game in the scene; all four components are expected
        // on that same object.
        m_ManagerGameJs = FindObjectOfType<Manager_Game>().GetComponent<Manager_Game>();
        m_DefaultPhysicsSet = FindObjectOfType<Manager_Game>().GetComponent<Project_Settings>();
        m_PinballButtonInit = FindObjectOfType<Manager_Game>().GetComponent<BetButtonsInit>();
        m_UiCallFunction = FindObjectOfType<Manager_Game>().GetComponent<UI_Call_A_Function>();
    }

    private void SpawnBall()
    {
        // The ball is started through the table's insert-coin entry point.
        m_UiCallFunction.Debug_InsertCoin_GameStart();
    }
    
    private void MobileOrDesktop()
    {
    }
    
    private void StartGame()
    {
        SpawnBall();
        m_CurrentPinballState = PinballState.Playing;
    }
    
    public override void Exit()
    {
        base.Exit();
        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);
        // Restores default physics, removes leftover balls, resets the betting fields and camera,
        // then destroys the table instance.
        m_DefaultPhysicsSet.DefaultPhysics();
        ClearBalls();
        m_PlacedBet = false;
        m_CachedWinnings = 0;
        m_Bet = 0;
        m_MainCamera.enabled = true;
        Destroy(m_PinballGameGo.gameObject);
    }

    private void ClearBalls()
    {
        // Removes every object tagged "Ball" in the scene, not only the ones under the table.
        var balls = GameObject.FindGameObjectsWithTag("Ball");
        foreach (var ball in balls) {
            Destroy(ball);
        }
    }
    
    private void CheckResults()
    {
        var score = GetCurScore();
        // For a bet of 10: a score of 22000 pays 20, exactly 25000 pays 30, and 19999 pays 0.
        if (score >= 20000 && score < 25000)
        {
            m_CachedWinnings = (int)m_Bet * 2;
        }
        else if (score >= 25000)
        {
            m_CachedWinnings = (int)m_Bet * 3;
        }
        else if (score < 20000)
        {
            m_CachedWinnings = (int)m_Bet * 0;
        }
    }

    private void ShowResults()
    {
        if (m_CachedWinnings > 0) {
            // Earnings, balance and the quest listener are updated only when something was won.
            GameSessionStats.CurrentEarnings += m_CachedWinnings;
            AccountManager.Instance.ChangeBalance(m_CachedWinnings);
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, "YOU WON: " + m_CachedWinnings, 2f);
            if (m_CachedWinnings > m_Bet)
            {
                InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(m_CachedWinnings));
            }
            QuestManager.Instance.WinGameListener.Invoke(this);
        }
        else if (m_PlacedBet)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Better luck next time!", 2f);
        }

    }

    private void CheckGameOver()
    {
        // Polled every frame while in the Playing state; the switch to GameOver happens on the
        // first true result.
        m_GameOver = m_ManagerGameJs.Check_For_Game_Over();
        if (m_GameOver)
        {
            m_CurrentPinballState = PinballState.GameOver;
        }
    }
    
    /// <summary>
    /// Both score getters pass straight through to Manager_Game.
    /// </summary>
    public int GetCurScore()
    {
        return m_ManagerGameJs.Get_Current_Score();
    }

    public int GetBestScore()
    {
        return m_ManagerGameJs.Get_Best_Score();
    }
}
