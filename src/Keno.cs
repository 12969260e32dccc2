/*
 * Runs a Keno round on an 80-number board as a four-state machine that Update advances every
 * frame. In Idle the player picks up to ten numbers and stacks chips into m_Bet. StartRng checks
 * the balance, hands the stake to the base Bet and switches to GeneratingNumbers, which draws one
 * unused number per second until twenty are out. Cashing counts the picks that were drawn,
 * multiplies the matching payout entry by the stake and credits the balance. Resetting then waits
 * five seconds before clearing the board and returning the stake to the tier minimum.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Keno : Game
{
    /// <summary>
    /// Idle is the only state that takes input; the other three run in order without the player,
    /// and Resetting leads back to Idle.
    /// </summary>
    private enum GameState { Idle, GeneratingNumbers, Cashing, Resetting };

    GameState m_CurrentState;

    /// <summary>
    /// Picked numbers in 1–80 with no duplicates, because ToggleNumber checks Contains before
    /// adding; its Count selects the payout table.
    /// </summary>
    List<int> m_SelectedNumbers;
    /// <summary>
    /// Numbers drawn this round; GenerateRandomNumber rejects any value already here, so the twenty
    /// draws are distinct.
    /// </summary>
    List<int> m_GeneratedNumbers;

    /// <summary>
    /// Indexed by pick count minus one, so entry k serves k+1 picks; inside a table the index is
    /// the number of hits.
    /// </summary>
    KenoPayoutTable[] m_PayoutTables;

    /// <summary>
    /// Range(1, 81) in the draw code hard-codes the same 80 numbers.
    /// </summary>
    const int TOTAL_NUMBER = 80;
    const int CHOICE_NUMBER = 10;
    const int NUMBER_OF_RNG = 20;

    /// <summary>
    /// Starts at the tier minimum and grows by each chip's value; it is built only from ints, so
    /// the (int) casts lose nothing.
    /// </summary>
    float m_Bet;

    /// <summary>
    /// Seconds since the last draw in GeneratingNumbers, reused as the pause in Resetting; both
    /// uses restart it at zero.
    /// </summary>
    float m_RngTimer;
    int m_RngCounter;

    bool m_AreInteractable = false;

    #region UI Vars
    GameObject m_GameCanvasObj;
    Toggle[] m_NumberToggles;
    Button m_StartButton;
    Button m_ResetButton;
    Button m_ResetBetButton;
    Text m_SelectedTxt;
    GameObject m_MaxSelectedObj;
    TMPro.TextMeshProUGUI m_WinTxt;
    Text m_LotteryTxt;

    GameObject m_NumberHolderRef;
    Transform m_NumberPanel;

    BetPanel m_BetPanel;

    RectTransform m_BetAreaRect;

    #endregion

    /// <summary>
    /// Levels are the chip values on the five bet buttons, Min is the starting stake that ClearBet
    /// returns to, and Max is passed to the bet panel.
    /// </summary>
    readonly GameDetails[] m_GameDetails = new GameDetails[]
    {
        new GameDetails() {
            Levels = new int[] { 1, 5, 10, 25, 50 },
            Min = 1,
            Max = 125
        },
        new GameDetails() {
            Levels = new int[] { 25, 50, 100, 200, 500 },
            Min = 25,
            Max = 1250
        },
        new GameDetails() {
            Levels = new int[]
                    { 200, 500, 1000, 5000, 10000 },
            Min = 200,
            Max = 25000
        }
    };

    /// <summary>
    /// A Level outside 0–2 throws IndexOutOfRangeException here.
    /// </summary>
    public GameDetails Details => m_GameDetails[Level];

    /// <summary>
    /// Created when the Keno type is first initialised, and the same object is returned by every
    /// Instance call.
    /// </summary>
    private static readonly Keno instance = new Keno();
    public static Keno Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// InitialiseUI must run before SetupLeaderboard, which receives m_GameCanvasObj and would get
    /// null otherwise.
    /// </summary>
    public override void Start()
    {
        base.Start();

        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Keno;

        InitialiseUI();
        // Creates the pick and draw lists used by the toggle and Start callbacks that InitialiseUI
        // has already wired.
        InitialiseGameplay();

        GameStats = StatisticsManager.Instance.GetGameStatistics("Keno");

        TotalBetLeaderboardID = "YOUR_LEADERBOARD_ID";
        SetupLeaderboard(m_GameCanvasObj);
    }

    public override void Exit()
    {
        base.Exit();

        AudioManager.Instance.StopImmediateEffect();
        AudioManager.Instance.StopAndClearQueue();

        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);
        // Destroying the canvas also removes the 80 number holders, because each was parented
        // under its Panel.
        Object.Destroy(m_GameCanvasObj.gameObject);
    }

    public override void Update()
    {
        switch (m_CurrentState)
        {
            case GameState.Idle: UpdateSelection(); break;
            case GameState.GeneratingNumbers:
                {
                    m_RngTimer += Time.deltaTime;
                    // The timer is set back to zero rather than reduced by one, so any fraction of
                    // a frame beyond the second is dropped and draws land on the first frame at or
                    // past each second.
                    if (m_RngTimer >= 1f)
                    {
                        int num = GenerateRandomNumber();
                        m_LotteryTxt.text = num.ToString();
                        m_RngCounter++;
                        // Numbers run 1–80 while the array runs 0–79, so drawing 17 lights toggle
                        // 16.
                        m_NumberToggles[num - 1].transform.Find("Highlight").gameObject.SetActive(true);
                        m_RngTimer = 0f;
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Keno_Number_Dealt);
                    }

                    // After the twentieth draw the state moves to Cashing in the same frame; the
                    // timer was just zeroed, so the Resetting pause also counts from zero.
                    if (m_RngCounter >= NUMBER_OF_RNG)
                        m_CurrentState = GameState.Cashing;
                }
                break;
            case GameState.Cashing:
                {
                    List<int> hits = FindHits();
                    
                    // Each table has one entry per hit count from 0 to the pick count. Example: 4
                    // picks use {0,0,1,3,130}; 3 hits give a multiplier of 3, and a stake of 10
                    // pays 30.
                    float win = m_PayoutTables[m_SelectedNumbers.Count - 1].GetPayout(hits.Count) * m_Bet;

                    // Celebration, XP and the quest win listener run only for a non-zero payout.
                    if (win > 0)
                    {
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo);
                        NotificationManager.Instance.PushCelebration(NotificationManager.CelebrationType.WinGame);
                        InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain((int)win));

                        QuestManager.Instance.WinGameListener(this);
                    }

                    GameSessionStats.CurrentEarnings += (int)win;

                    // Only the payout is added here; the stake went to the base Bet when the round
                    // started.
                    AccountManager.Instance.ChangeBalance(win);

                    m_WinTxt.text = win.ToString();
                    m_CurrentState = GameState.Resetting;
                }
                break;
            case GameState.Resetting:
                {
                    m_RngTimer += Time.deltaTime;
                    // Keeps the drawn numbers and the win on screen for five seconds before
                    // clearing the board, the win text and the stake.
                    if (m_RngTimer >= 5f)
                    {
                        m_RngTimer = 0f;
                        ClearToggleSelection();
                        m_WinTxt.text = "0";
                        SetTogglesInteractable(true);
                        ClearBet();
                        m_CurrentState = GameState.Idle;
                        m_StartButton.gameObject.SetActive(true);

                        // Counted once per finished round, whether or not it paid.
                        QuestManager.Instance.PlayGameListener(this);
                    }
                }
                break;

        }
    }

    #region Setup Functions

    void InitialiseUI()
    {
        // The Find paths below must match this prefab's hierarchy; a missing child makes
        // GetComponent throw NullReferenceException.
        m_GameCanvasObj = Instantiate(Resources.Load("Prefabs/GameUI/KenoCanvas")) as GameObject;

        m_StartButton = m_GameCanvasObj.transform.Find("StartBtn").GetComponent<Button>();
        SetButtonMethod(m_StartButton, StartRng);

        m_ResetButton = m_GameCanvasObj.transform.Find("ResetBtn").GetComponent<Button>();
        SetButtonMethod(m_ResetButton, ClearToggleSelection);

        m_ResetBetButton = m_GameCanvasObj.transform.Find("BetArea/ResetBetBtn").GetComponent<Button>();
        SetButtonMethod(m_ResetBetButton, ClearBet);

        m_SelectedTxt = m_GameCanvasObj.transform.Find("SelectedScreen/Text").GetComponent<Text>();
        m_MaxSelectedObj = m_GameCanvasObj.transform.Find("SelectedScreen/Max").gameObject;

        m_WinTxt = m_GameCanvasObj.transform.Find("WinScreen/Text").GetComponent<TMPro.TextMeshProUGUI>();

        m_LotteryTxt = m_GameCanvasObj.transform.Find("LotteryScreen/Text").GetComponent<Text>();

        m_NumberPanel = m_GameCanvasObj.transform.Find("Panel");
        m_BetAreaRect = m_GameCanvasObj.transform.Find("BetArea").gameObject.GetComponent<RectTransform>();

        m_BetPanel = m_GameCanvasObj.GetComponentInChildren<BetPanel>();

        m_NumberHolderRef = Resources.Load("Prefabs/GameUI/KenoNumberHolder") as GameObject;

        m_NumberToggles = new Toggle[TOTAL_NUMBER];

        // A 4:3 screen gives 1.333… × 100 = 133.3, rounded to 133, and takes the first layout;
        // every other ratio takes the second.
        float aspectRatio = Mathf.Round(Camera.main.aspect * 100);
        // Adjust proportions based on Aspect Ratio
        if (Mathf.Approximately(aspectRatio, 133))
        {
            m_NumberPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(0.61566615f * Screen.width, 0.7597656f * Screen.height);
            m_BetPanel.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0.45937043f * Screen.width, 0.118652344f * Screen.height);
            m_BetAreaRect.anchoredPosition = new Vector2(0, 0.118652344f * Screen.height);
            m_BetAreaRect.sizeDelta = new Vector2(0.3989751f * Screen.width, 0.265625f * Screen.height);
        }
        else
        {
            m_NumberPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(0.57946026f * Screen.width, 0.9533333f * Screen.height);
            m_BetPanel.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0.41979012f * Screen.width, 0.144f * Screen.height);
            m_BetAreaRect.anchoredPosition = new Vector2(0, 0.144f * Screen.height);
            m_BetAreaRect.sizeDelta = new Vector2(0.38905546f * Screen.width, 0.34533334f * Screen.height);
        }
        // Cells, padding and spacing all scale with Screen.width, so the grid keeps its
        // proportions across resolutions.
        float cellSize = 0.05501331f * Screen.width;
        m_NumberPanel.GetComponent<GridLayoutGroup>().cellSize = new Vector2(cellSize, cellSize);

        // RectOffset takes ints; rounding up keeps at least one pixel of padding on any positive
        // width.
        int panelPadding = Mathf.CeilToInt(0.009760426f * Screen.width);
        m_NumberPanel.GetComponent<GridLayoutGroup>().padding = new RectOffset(panelPadding, panelPadding, panelPadding, panelPadding);
        m_NumberPanel.GetComponent<GridLayoutGroup>().spacing = new Vector2(0.0026619344f * Screen.width, 0.004436557f * Screen.width);
        for (int i = 0; i < TOTAL_NUMBER; i++)
        {
            // Spawn number holders. and store references
            GameObject numberHolder = GameObject.Instantiate(m_NumberHolderRef);

            // Declared inside the loop so each toggle's lambda captures its own number; capturing
            // i would leave every toggle reporting 81 once the loop ends.
            int num = i + 1;                                                                   // Set the number
            numberHolder.GetComponentInChildren<Text>().text = num.ToString();                      // Setting Text

            SetToggleBool(numberHolder.GetComponent<Toggle>(), (bool b) => ToggleNumber(b, num));  // Store reference to toggle functions.
            m_NumberToggles[i] = numberHolder.GetComponent<Toggle>();                           // Store reference

            // The panel's GridLayoutGroup places holders in child order, so the board reads 1 to
            // 80.
            numberHolder.transform.SetParent(m_NumberPanel);
            numberHolder.transform.localScale = Vector3.one;
        }

        UnityEngine.Events.UnityAction[] actions = new UnityEngine.Events.UnityAction[5];

        for (int i = 0; i < actions.Length; i++)
        {
            // The same capture rule as above; the lambda also reads Level when clicked, not when
            // built.
            int index = i;
            actions[i] = () => SetBet(m_GameDetails[Level].Levels[index], m_BetPanel.GetButtons[index]);
        }

        // Setup bet panel
        m_BetPanel.Setup(m_GameDetails[Level].Levels, actions, m_GameDetails[Level].Min, m_GameDetails[Level].Max, false);
        // InitialiseGameplay sets the stake to Min.
        BetPanel.SetTotalBet(m_GameDetails[Level].Min);
    }

    void InitialiseGameplay()
    {
        // Matches the total that InitialiseUI showed on the bet panel.
        m_Bet = Details.Min;
        // A draw left unfinished when the table was closed does not go on.
        m_CurrentState = GameState.Idle;

        m_SelectedNumbers = new List<int>();
        m_GeneratedNumbers = new List<int>();

        m_PayoutTables = new KenoPayoutTable[CHOICE_NUMBER];

        // One pick: a single hit pays 3 times the stake.
        m_PayoutTables[0] = new KenoPayoutTable(new int[] { 0, 3 });

        m_PayoutTables[1] = new KenoPayoutTable(new int[] { 0, 0, 12 });

        m_PayoutTables[2] = new KenoPayoutTable(new int[] { 0, 0, 1, 42 });

        m_PayoutTables[3] = new KenoPayoutTable(new int[] { 0, 0, 1, 3, 130 });

        m_PayoutTables[4] = new KenoPayoutTable(new int[] { 0, 0, 0, 1, 15, 700 });

        m_PayoutTables[5] = new KenoPayoutTable(new int[] { 0, 0, 0, 1, 2, 85, 2000 });

        m_PayoutTables[6] = new KenoPayoutTable(new int[] { 0, 0, 0, 0, 2, 30, 300, 5000 });

        m_PayoutTables[7] = new KenoPayoutTable(new int[] { 0, 0, 0, 0, 0, 5, 100, 1500, 30000 });

        m_PayoutTables[8] = new KenoPayoutTable(new int[] { 0, 0, 0, 0, 0, 3, 30, 400, 4000, 40000 });

        // Ten picks: 0–4 hits pay nothing, all ten pay 1,000,000 times the stake.
        m_PayoutTables[9] = new KenoPayoutTable(new int[] { 0, 0, 0, 0, 0, 1, 10, 100, 1000, 5000, 1000000 });
    }

    #endregion

    /// <summary>
    /// Creates a randomised number between 1 to 80. Avoiding repeat numbers.
    /// </summary>
    void GenerateRandomNumbers()
    {
        // Clear past generated numbers.
        m_GeneratedNumbers.Clear();

        // Generate first number
        int rng = Random.Range(1, 81);
        for (int i = 0; i < 10; i++)
        {
            // Keep on generating new numbers if the generated number is already in the list.
            while (m_GeneratedNumbers.Contains(rng))
                rng = Random.Range(1, 81);

            // Add generated number into the list
            m_GeneratedNumbers.Add(rng);
        }
    }

    /// <summary>
    /// Random.Range(int, int) excludes the upper bound, giving 1–80; values already drawn are
    /// retried, and with at most 19 taken about one roll in four repeats. The number is recorded
    /// before returning, so Update highlights the same value that FindHits later counts.
    /// </summary>
    int GenerateRandomNumber()
    {
        // Generate number
        int num = Random.Range(1, 81);
        // Keep on generating new numbers if the generated number is already in the list.
        while (m_GeneratedNumbers.Contains(num))
            num = Random.Range(1, 81);

        m_GeneratedNumbers.Add(num);

        return num;
    }

    /// <summary>
    /// Find the number of hits between 2 lists.
    /// </summary>
    /// <returns></returns>
    List<int> FindHits()
    {
        // Intersect yields each shared number once, in pick order. Example: picks {3,8,20,41,77}
        // against draws containing 8 and 77 give {8,77}, and a Count of 2 selects the payout
        // entry.
        return m_SelectedNumbers.Intersect(m_GeneratedNumbers).ToList();
    }

    #region Functions

    void UpdateSelection()
    {
        if (m_SelectedTxt != null)
        {
            m_SelectedTxt.text = m_SelectedNumbers.Count.ToString();
        }
        // At least two picks are needed before a round can start.
        m_StartButton.interactable = m_SelectedNumbers.Count >= 2;
        // The indicator also serves as the pick cap: ToggleNumber refuses new picks while it is
        // active, so the cap takes effect from the next idle frame.
        m_MaxSelectedObj.SetActive(m_SelectedNumbers.Count >= CHOICE_NUMBER);
    }

    void StartRng()
    {
        // The check comes before any state change, so a refused start leaves the board and stake
        // as they were.
        if (AccountManager.Instance.Balance < m_Bet)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Not enough chips to make this bet!", 2.0f);
            return;
        }
        m_RngCounter = 0;
        m_RngTimer = 0f;
        // Clearing is needed because GenerateRandomNumber rejects every number still in this list.
        m_GeneratedNumbers.Clear();
        m_CurrentState = GameState.GeneratingNumbers;
        // Locks picks, chips and both clear buttons for the draw; Resetting unlocks them.
        SetTogglesInteractable(false);
        m_StartButton.gameObject.SetActive(false);
        Bet((int)m_Bet);

        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Keno_ButtonPress);
    }

    /// <summary>
    /// Toggle number on and off to be selected.
    /// </summary>
    /// <param name="on"></param>
    /// <param name="number"></param>
    void ToggleNumber(bool on, int number)
    {
        // At the cap a new pick is turned back off with an error sound, while removing a pick
        // still works.
        if (m_MaxSelectedObj.activeSelf && on)
        {
            m_NumberToggles[number - 1].isOn = false;
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
            return;
        }

        if (on)
        {
            if (m_SelectedNumbers.Contains(number))
                return;
            m_SelectedNumbers.Add(number);
        }
        else
        {
            if (m_SelectedNumbers.Contains(number))
                m_SelectedNumbers.Remove(number);
        }

        // The payout preview needs two picks, which also keeps PrintPayout's Count - 1 index
        // valid.
        if (m_SelectedNumbers.Count >= 2)
        {
            m_WinTxt.text = PrintPayout();
            m_WinTxt.gameObject.GetComponent<TextReplacer>().UpdateTranslation();
        }

        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Keno_ButtonPress);
    }

    void ClearToggleSelection()
    {
        // Also hides the draw highlights, so one method serves both the Reset button and the
        // end-of-round cleanup.
        for (int i = 0; i < m_NumberToggles.Length; i++)
        {
            m_NumberToggles[i].isOn = false;
            m_NumberToggles[i].transform.Find("Highlight").gameObject.SetActive(false);
        }
        m_SelectedNumbers.Clear();
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Keno_ButtonPress);
    }

    /// <summary>
    /// Locks the picks, the stake and the clear buttons during the draw; ClearBet then applies the
    /// chips' maximum again.
    /// </summary>
    void SetTogglesInteractable(bool on)
    {
        for (int i = 0; i < m_NumberToggles.Length; i++)
        {
            m_NumberToggles[i].interactable = on;
        }
        for (int i = 0; i < m_BetPanel.GetButtons.Length; i++)
        {
            m_BetPanel.GetButtons[i].interactable = on;
        }
        m_ResetButton.interactable = on;
        m_ResetBetButton.interactable = on;
    }

    /// <summary>
    /// Chips stack: on the lowest tier a stake of 1 plus the 5 and 10 chips gives 16.
    /// </summary>
    void SetBet(int amount, Button clicked)
    {
        m_Bet += amount;
        BetPanel.SetTotalBet((int)m_Bet);
    }

    void ClearBet()
    {
        // Returns the stake to the tier minimum rather than zero, so a round always has a stake.
        m_Bet = Details.Min;
        BetPanel.SetTotalBet((int)m_Bet);
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Keno_ButtonPress);
    }

    /// <summary>
    /// Lists every hit count of the current table; with 2 picks the table {0,0,12} gives "Catch 0:
    /// 0 | Catch 1: 0 | Catch 2: 12".
    /// </summary>
    string PrintPayout()
    {
        string str = "";

        for (int i = 0; i < m_PayoutTables[m_SelectedNumbers.Count - 1].GetCount(); i++)
        {
            if (i != 0)
                str += " | ";
            str += "Catch " + i + ": " + m_PayoutTables[m_SelectedNumbers.Count - 1].GetPayout(i).ToString();
        }

        return str;
    }
    #endregion
}
