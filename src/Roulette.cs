using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Roulette round flow: the chosen chip is placed on the table's spots (RouletteSlot.AddBet), Spin
/// takes the bets and turns the single-zero wheel, Update waits for the ball, pays every spot that
/// holds the number, shows the result, then clears the table for the next bets.
/// </summary>
public class Roulette : Game
{
    /// <summary>
    /// Under DalretraRules a bet on a set of numbers first clears every other bet on the table.
    /// </summary>
    public enum Rule { NormalRules, DalretraRules }

    /// <summary>
    /// States advance Idle -&gt; Spinning -&gt; Result -&gt; Idle; chips go down only in Idle.
    /// </summary>
    private enum GameState { Idle, Spinning, Result }

    /// <summary>
    /// The numbers 0 to 36 of the single-zero wheel.
    /// </summary>
    const int NUMBERS_COUNT = 37;

    /// <summary>
    /// A winning spot returns its bet times 36 divided by how many numbers it covers: 36 times for
    /// one number (35 to 1), 3 times for a dozen or a column (2 to 1), 2 times for red, black, even,
    /// odd, low or high (1 to 1). Zero loses every set bet.
    /// </summary>
    const int PAYOUT_NUMERATOR = 36;

    const float SPIN_TIME = 5f;
    const float RESULT_TIME = 3f;

    static readonly int[] s_RedNumbers = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };

    /// <summary>
    /// The outside spots under "Table/Outside", each with the numbers it covers.
    /// </summary>
    public static readonly Dictionary<string, int[]> OutsideBets = new Dictionary<string, int[]>
    {
        { "Red", Covering(IsRed) },
        { "Black", Covering(number => !IsRed(number)) },
        { "Even", Covering(number => number % 2 == 0) },
        { "Odd", Covering(number => number % 2 == 1) },
        { "Low", Covering(number => number <= 18) },
        { "High", Covering(number => number > 18) },
        { "Dozen1", Covering(number => number <= 12) },
        { "Dozen2", Covering(number => number > 12 && number <= 24) },
        { "Dozen3", Covering(number => number > 24) },
        { "Column1", Covering(number => number % 3 == 1) },
        { "Column2", Covering(number => number % 3 == 2) },
        { "Column3", Covering(number => number % 3 == 0) }
    };

    static Roulette s_Instance;

    /// <summary>
    /// One entry per Level: the five chips of the bet panel, and the table's minimum and maximum
    /// for the total of all bets.
    /// </summary>
    readonly GameDetails[] m_GameDetails = new GameDetails[]
    {
        new GameDetails() { Levels = new int[] { 1, 5, 10, 25, 50 }, Min = 1, Max = 1250 },
        new GameDetails() { Levels = new int[] { 25, 50, 100, 200, 500 }, Min = 25, Max = 12500 },
        new GameDetails() { Levels = new int[] { 200, 500, 1000, 5000, 10000 }, Min = 200, Max = 250000 }
    };

    GameState m_CurrentState;
    float m_Timer;
    int m_WinningNumber;
    List<RouletteSlot> m_Slots = new List<RouletteSlot>();
    readonly List<GameObject> m_Highlights = new List<GameObject>();

    #region UI Vars
    GameObject m_GameCanvasObj;
    RouletteWheel m_Wheel;
    BetPanel m_BetPanel;
    Button m_SpinButton;
    Button m_ClearBetButton;
    Button m_RebetButton;
    Text m_ResultTxt;
    #endregion

    public static Roulette Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Roulette();
            }
            return s_Instance;
        }
    }

    public GameDetails Details => m_GameDetails[Level];

    public Rule CurrentRule { get; } = Rule.NormalRules;

    /// <summary>
    /// False from the spin until the table is cleared after the result.
    /// </summary>
    public bool IsIdle => m_CurrentState == GameState.Idle;

    /// <summary>
    /// The value of the chip that a tap on a spot places.
    /// </summary>
    public int CurrentChosenCoin { get; private set; }

    public int TotalBet { get; set; }

    public List<RouletteSlot> SelectedSlots { get; } = new List<RouletteSlot>();

    public override void Start()
    {
        base.Start();

        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Roulette;
        GameStats = StatisticsManager.Instance.GetGameStatistics("Roulette");
        TotalBetLeaderboardID = "YOUR_LEADERBOARD_ID";

        m_CurrentState = GameState.Idle;
        m_Highlights.Clear();
        SelectedSlots.Clear();
        TotalBet = 0;

        InitialiseUI();
        CreateSlots();

        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.RoulettePlacebets);
    }

    public override void Exit()
    {
        base.Exit();

        AudioManager.Instance.StopImmediateEffect();
        AudioManager.Instance.StopAndClearQueue();

        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);
        Destroy(m_Wheel.gameObject);
        Destroy(m_GameCanvasObj);
    }

    public override void Update()
    {
        switch (m_CurrentState)
        {
            case GameState.Spinning:
                m_Timer += Time.deltaTime;
                if (m_Timer >= SPIN_TIME)
                {
                    m_Wheel.Stop();
                    AudioManager.Instance.StopImmediateEffect();
                    PayOut();
                    m_Timer = 0f;
                    m_CurrentState = GameState.Result;
                }
                break;
            case GameState.Result:
                m_Timer += Time.deltaTime;
                // The result and the winning spots stay on show before the table clears.
                if (m_Timer >= RESULT_TIME)
                {
                    ClearTable();
                }
                break;
        }
    }

    #region Setup Functions

    void InitialiseUI()
    {
        m_GameCanvasObj = Instantiate(Resources.Load("Prefabs/GameUI/RouletteCanvas")) as GameObject;
        m_Wheel = Instantiate(Resources.Load<GameObject>("Prefabs/Games/RouletteWheel")).GetComponent<RouletteWheel>();

        m_SpinButton = m_GameCanvasObj.transform.Find("SpinBtn").GetComponent<Button>();
        SetButtonMethod(m_SpinButton, Spin);

        m_ClearBetButton = m_GameCanvasObj.transform.Find("ClearBetBtn").GetComponent<Button>();
        SetButtonMethod(m_ClearBetButton, ClearBet);

        m_RebetButton = m_GameCanvasObj.transform.Find("RebetBtn").GetComponent<Button>();
        SetButtonMethod(m_RebetButton, Rebet);

        m_ResultTxt = m_GameCanvasObj.transform.Find("ResultTxt").GetComponent<Text>();
        m_ResultTxt.text = string.Empty;

        m_BetPanel = m_GameCanvasObj.GetComponentInChildren<BetPanel>();
        UnityEngine.Events.UnityAction[] actions = new UnityEngine.Events.UnityAction[5];
        for (int i = 0; i < actions.Length; i++)
        {
            // Local copy keeps each chip bound to its own index.
            int index = i;
            actions[i] = () => ChooseCoin(index);
        }
        m_BetPanel.Setup(Details.Levels, actions, Details.Min, Details.Max);
        ChooseCoin(0);
        BetPanel.SetTotalBet(TotalBet);
        BettingLogic();
    }

    /// <summary>
    /// One spot per number, found as "Table/Numbers/Number0".."Number36", and one per outside set
    /// under "Table/Outside".
    /// </summary>
    void CreateSlots()
    {
        m_Slots = new List<RouletteSlot>();

        Transform numbers = m_GameCanvasObj.transform.Find("Table/Numbers");
        for (int number = 0; number < NUMBERS_COUNT; number++)
        {
            // SlotColour has no green, so zero is listed black; it is in neither colour's set.
            RouletteSlot.SlotColour colour = IsRed(number) ? RouletteSlot.SlotColour.Red : RouletteSlot.SlotColour.Black;
            AddSlot(new RouletteSlot(RouletteSlot.SlotType.SingleNumber, colour, number), numbers.Find("Number" + number));
        }

        Transform outside = m_GameCanvasObj.transform.Find("Table/Outside");
        foreach (KeyValuePair<string, int[]> bet in OutsideBets)
        {
            AddSlot(new RouletteSlot(RouletteSlot.SlotType.SetNumbers, bet.Value), outside.Find(bet.Key));
        }
    }

    /// <summary>
    /// The numbers 1 to 36 that pass the test.
    /// </summary>
    static int[] Covering(Func<int, bool> covers)
    {
        return Enumerable.Range(1, NUMBERS_COUNT - 1).Where(covers).ToArray();
    }

    void AddSlot(RouletteSlot slot, Transform spot)
    {
        slot.NumberButton = spot.GetComponent<Button>();
        SetButtonMethod(slot.NumberButton, slot.AddBet);
        m_Slots.Add(slot);
    }

    #endregion

    #region Functions

    void ChooseCoin(int index)
    {
        CurrentChosenCoin = Details.Levels[index];
        m_BetPanel.SetActiveSelection(m_BetPanel.GetButtons[index]);
    }

    /// <summary>
    /// Runs after every chip placed: the wheel can spin once something is on the table.
    /// </summary>
    public void BettingLogic()
    {
        m_SpinButton.interactable = IsIdle && TotalBet > 0;
    }

    public void ClearSelectedSlots()
    {
        foreach (RouletteSlot slot in SelectedSlots)
        {
            slot.Clear();
        }
        SelectedSlots.Clear();
        TotalBet = 0;
        BetPanel.SetTotalBet(TotalBet);
        BettingLogic();
    }

    void ClearBet()
    {
        if (IsIdle)
        {
            ClearSelectedSlots();
        }
    }

    /// <summary>
    /// Puts the last spin's bets back on a cleared table, if the balance covers them.
    /// </summary>
    void Rebet()
    {
        int previousTotal = m_Slots.Sum(slot => slot.PreviousBet);
        if (!IsIdle || previousTotal == 0)
        {
            return;
        }
        if (previousTotal > AccountManager.Instance.Balance)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure,
                "Not enough balance!", 2);
            return;
        }

        // AddRepeatBet counts the slot's whole bet into the total, so it is given cleared slots.
        ClearSelectedSlots();
        foreach (RouletteSlot slot in m_Slots.Where(slot => slot.PreviousBet > 0))
        {
            slot.AddRepeatBet(slot.PreviousBet);
        }
        AudioManager.Instance.PlayImmediateEffect(ResourcesManager.GameAudio.Casino_SFX_Roulette_PlaceChips);
    }

    /// <summary>
    /// Takes the bets, remembers them for Rebet and sends the ball to the drawn number.
    /// </summary>
    void Spin()
    {
        if (!IsIdle || TotalBet == 0)
        {
            return;
        }

        Bet(TotalBet);
        foreach (RouletteSlot slot in m_Slots)
        {
            slot.PreviousBet = slot.Bet;
        }

        m_WinningNumber = Random.Range(0, NUMBERS_COUNT);
        m_Wheel.Play(m_WinningNumber);
        m_Timer = 0f;
        m_CurrentState = GameState.Spinning;
        BettingLogic();

        AudioManager.Instance.PlayImmediateEffect(ResourcesManager.GameAudio.Casino_SFX_Roulette_Spin);
        AudioManager.Instance.PlayQueuedEffect(ResourcesManager.GameAudio.RouletteNomorebets);
        AudioManager.Instance.PlayQueuedEffect(ResourcesManager.GameAudio.RouletteGoodluck);
    }

    /// <summary>
    /// Marks the spots that hold the number and pays the bets on them.
    /// </summary>
    void PayOut()
    {
        int winnings = 0;
        foreach (RouletteSlot slot in m_Slots)
        {
            bool holdsNumber = CoveredNumbers(slot).Contains(m_WinningNumber);
            slot.Won = holdsNumber && slot.Bet > 0;
            if (holdsNumber)
            {
                Highlight(slot);
            }
            winnings += Winnings(slot, m_WinningNumber);
        }

        // The number clips are matched by name, since the enum is in text order.
        AudioManager.Instance.PlayQueuedEffect((ResourcesManager.GameAudio)Enum.Parse(typeof(ResourcesManager.GameAudio), "Roulette" + m_WinningNumber));

        string number = m_WinningNumber == 0 ? "0" : m_WinningNumber + (IsRed(m_WinningNumber) ? " Red" : " Black");
        if (winnings > 0)
        {
            GameSessionStats.CurrentEarnings += winnings;
            AccountManager.Instance.ChangeBalance(winnings);

            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo);
            NotificationManager.Instance.PushCelebration(NotificationManager.CelebrationType.WinGame);
            InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(winnings));
            QuestManager.Instance.WinGameListener(this);

            m_ResultTxt.text = number + "\nYou won " + winnings;
        }
        else
        {
            m_ResultTxt.text = number + "\nNo win";
        }

        QuestManager.Instance.PlayGameListener(this);
    }

    void Highlight(RouletteSlot slot)
    {
        GameObject highlight = new GameObject("Highlight");
        Image image = highlight.AddComponent<Image>();
        image.sprite = ResourcesManager.Instance.GetSprite(slot.Type == RouletteSlot.SlotType.SingleNumber
            ? ResourcesManager.GameTexture.RouletteSquareHighlighter
            : ResourcesManager.GameTexture.RouletteHighlighter);
        image.raycastTarget = false;
        highlight.transform.SetParent(slot.NumberButton.transform, false);

        // Stretched over the whole spot.
        RectTransform rect = highlight.GetComponent<RectTransform>();
        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        rect.offsetMin = Vector2.zero;
        rect.offsetMax = Vector2.zero;
        m_Highlights.Add(highlight);
    }

    /// <summary>
    /// Takes the chips and the highlights off the table and opens it for the next bets.
    /// </summary>
    void ClearTable()
    {
        foreach (GameObject highlight in m_Highlights)
        {
            Destroy(highlight);
        }
        m_Highlights.Clear();

        m_CurrentState = GameState.Idle;
        ClearSelectedSlots();
        m_ResultTxt.text = string.Empty;

        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.RoulettePlacebets);
    }

    /// <summary>
    /// What the spot's bet returns when the ball lands on the number.
    /// </summary>
    public static int Winnings(RouletteSlot slot, int number)
    {
        int[] covered = CoveredNumbers(slot);
        return covered.Contains(number) ? slot.Bet * PAYOUT_NUMERATOR / covered.Length : 0;
    }

    static int[] CoveredNumbers(RouletteSlot slot)
    {
        return slot.Type == RouletteSlot.SlotType.SingleNumber ? new[] { slot.Number } : slot.NumberSet;
    }

    static bool IsRed(int number)
    {
        return Array.IndexOf(s_RedNumbers, number) >= 0;
    }

    #endregion
}
