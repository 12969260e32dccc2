using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slot machine round flow: '+' and '-' step the stake through the table's levels, Spin takes the
/// stake and turns the 3x3 reels for SPIN_TIME, then three equal symbols in any row or either
/// diagonal pay WIN_MULTIPLIER times the stake.
/// </summary>
public class Slots : Game
{
    private enum GameState { Idle, Spinning }

    const int CELLS_COUNT = 9;

    /// <summary>
    /// The symbols are the SlotSprites sheet cut into this many equal columns. With ten symbols
    /// about one spin in twenty shows a line of three, so about 97% of the stakes come back.
    /// </summary>
    const int SYMBOLS_COUNT = 10;

    const int WIN_MULTIPLIER = 20;
    const float SPIN_TIME = 2f;

    /// <summary>
    /// The three rows and both diagonals, as indices into the grid read row by row.
    /// </summary>
    static readonly int[][] s_Lines =
    {
        new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 },
        new[] { 0, 4, 8 }, new[] { 2, 4, 6 }
    };

    static Slots s_Instance;

    /// <summary>
    /// One entry per Level; Levels are the stakes that '+' and '-' step through, from Min to Max.
    /// </summary>
    readonly GameDetails[] m_GameDetails = new GameDetails[]
    {
        new GameDetails() { Levels = new int[] { 1, 5, 10, 25, 50 }, Min = 1, Max = 50 },
        new GameDetails() { Levels = new int[] { 25, 50, 100, 200, 500 }, Min = 25, Max = 500 },
        new GameDetails() { Levels = new int[] { 200, 500, 1000, 5000, 10000 }, Min = 200, Max = 10000 }
    };

    GameState m_CurrentState;
    float m_Timer;
    int m_BetIndex;
    Sprite[] m_Symbols;
    readonly int[] m_Result = new int[CELLS_COUNT];

    #region UI Vars
    GameObject m_GameCanvasObj;
    Image[] m_Cells;
    Button m_SpinButton;
    Button m_BetUpButton;
    Button m_BetDownButton;
    Text m_BetTxt;
    Text m_WinTxt;
    #endregion

    public static Slots Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Slots();
            }
            return s_Instance;
        }
    }

    public GameDetails Details => m_GameDetails[Level];

    int CurrentBet => Details.Levels[m_BetIndex];

    public override void Start()
    {
        base.Start();

        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Slots;
        GameStats = StatisticsManager.Instance.GetGameStatistics("Slots");
        TotalBetLeaderboardID = "YOUR_LEADERBOARD_ID";

        m_CurrentState = GameState.Idle;
        m_BetIndex = 0;

        InitialiseUI();
        CutSymbols();
        ShowRandomSymbols();
        ShowBet();
    }

    public override void Exit()
    {
        base.Exit();

        AudioManager.Instance.StopImmediateEffect();
        AudioManager.Instance.StopAndClearQueue();

        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);
        Destroy(m_GameCanvasObj);
    }

    public override void Update()
    {
        if (m_CurrentState != GameState.Spinning)
        {
            return;
        }

        m_Timer += Time.deltaTime;
        // The reels show passing symbols until they stop on the drawn ones.
        if (m_Timer < SPIN_TIME)
        {
            ShowRandomSymbols();
        }
        else
        {
            StopReels();
        }
    }

    #region Setup Functions

    void InitialiseUI()
    {
        m_GameCanvasObj = Instantiate(Resources.Load("Prefabs/GameUI/SlotsCanvas")) as GameObject;

        // The nine cells, row by row.
        m_Cells = m_GameCanvasObj.transform.Find("Reels").GetComponentsInChildren<Image>();

        m_SpinButton = m_GameCanvasObj.transform.Find("SpinBtn").GetComponent<Button>();
        SetButtonMethod(m_SpinButton, Spin);

        m_BetUpButton = m_GameCanvasObj.transform.Find("BetUpBtn").GetComponent<Button>();
        SetButtonMethod(m_BetUpButton, () => ChangeBet(1));

        m_BetDownButton = m_GameCanvasObj.transform.Find("BetDownBtn").GetComponent<Button>();
        SetButtonMethod(m_BetDownButton, () => ChangeBet(-1));

        m_BetTxt = m_GameCanvasObj.transform.Find("BetTxt").GetComponent<Text>();
        m_WinTxt = m_GameCanvasObj.transform.Find("WinTxt").GetComponent<Text>();
        m_WinTxt.text = "0";
    }

    /// <summary>
    /// Cuts the symbol sheet into SYMBOLS_COUNT sprites, named after the sheet and their column.
    /// </summary>
    void CutSymbols()
    {
        Texture2D sheet = ResourcesManager.Instance.GetTexture(ResourcesManager.GameTexture.SlotSprites);
        float width = (float)sheet.width / SYMBOLS_COUNT;
        m_Symbols = new Sprite[SYMBOLS_COUNT];
        for (int i = 0; i < SYMBOLS_COUNT; i++)
        {
            m_Symbols[i] = Sprite.Create(sheet, new Rect(i * width, 0f, width, sheet.height), new Vector2(0.5f, 0.5f));
            m_Symbols[i].name = sheet.name + "_" + i;
        }
    }

    #endregion

    #region Functions

    void ChangeBet(int step)
    {
        if (m_CurrentState != GameState.Idle)
        {
            return;
        }
        m_BetIndex = Mathf.Clamp(m_BetIndex + step, 0, Details.Levels.Length - 1);
        ShowBet();
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    void ShowBet()
    {
        m_BetTxt.text = CurrentBet.ToString();
        m_BetDownButton.interactable = m_BetIndex > 0;
        m_BetUpButton.interactable = m_BetIndex < Details.Levels.Length - 1;
    }

    /// <summary>
    /// Takes the stake and draws the symbols the reels will stop on.
    /// </summary>
    void Spin()
    {
        if (m_CurrentState != GameState.Idle)
        {
            return;
        }
        if (CurrentBet > AccountManager.Instance.Balance)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure,
                "Not enough balance!", 2);
            return;
        }

        Bet(CurrentBet);
        for (int i = 0; i < CELLS_COUNT; i++)
        {
            m_Result[i] = Random.Range(0, SYMBOLS_COUNT);
        }

        m_WinTxt.text = "0";
        m_Timer = 0f;
        m_CurrentState = GameState.Spinning;
        SetButtonsInteractable(false);
        AudioManager.Instance.PlayImmediateEffect(ResourcesManager.GameAudio.Casino_SFX_Slot_SpinLoop, true);
    }

    /// <summary>
    /// Shows the drawn symbols and pays one win when any line holds three equal symbols.
    /// </summary>
    void StopReels()
    {
        AudioManager.Instance.StopImmediateEffect();
        for (int i = 0; i < CELLS_COUNT; i++)
        {
            m_Cells[i].sprite = m_Symbols[m_Result[i]];
        }

        int winnings = Winnings(m_Result, CurrentBet);
        if (winnings > 0)
        {
            GameSessionStats.CurrentEarnings += winnings;
            AccountManager.Instance.ChangeBalance(winnings);
            m_WinTxt.text = winnings.ToString();

            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo);
            NotificationManager.Instance.PushCelebration(NotificationManager.CelebrationType.WinGame);
            InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(winnings));
            QuestManager.Instance.WinGameListener(this);
        }

        m_CurrentState = GameState.Idle;
        SetButtonsInteractable(true);
        ShowBet();
        QuestManager.Instance.PlayGameListener(this);
    }

    /// <summary>
    /// One win of WIN_MULTIPLIER times the bet when any line of the grid, read row by row, holds
    /// three equal symbols.
    /// </summary>
    public static int Winnings(int[] symbols, int bet)
    {
        bool won = s_Lines.Any(line => symbols[line[0]] == symbols[line[1]] && symbols[line[1]] == symbols[line[2]]);
        return won ? bet * WIN_MULTIPLIER : 0;
    }

    void ShowRandomSymbols()
    {
        foreach (Image cell in m_Cells)
        {
            cell.sprite = m_Symbols[Random.Range(0, SYMBOLS_COUNT)];
        }
    }

    void SetButtonsInteractable(bool on)
    {
        m_SpinButton.interactable = on;
        m_BetUpButton.interactable = on;
        m_BetDownButton.interactable = on;
    }

    #endregion
}
