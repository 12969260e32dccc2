/*
 * Runs a wheel-of-fortune casino game. Start builds the UI and loads the wheel prefab, then
 * shuffles a 52-slot weighted pool of symbols onto it. The spin button calls Spin, which picks a
 * slot, takes the bet and sets a target angle. Update then drives a state machine: Idle enables
 * the button, Spinning eases the wheel toward the target and zooms the camera, and Cashing waits
 * three seconds before paying out through CheckResult. Exit tears down the wheel and canvas.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WheelOfFortune : Game 
{
    #region Variables
    /// <summary>
    /// One payout table per stake tier, chosen by the inherited Level. Levels is indexed by the
    /// Symbols enum value, so entry i is the payout for symbol i, and Min is the stake each spin
    /// takes.
    /// </summary>
    private readonly GameDetails[] m_GameDetails = new GameDetails[]
    {
        new GameDetails  { Levels = new int[] { 1, 2, 5, 10, 20, 40, 100 }, Min = 10, Max = 50 },
        new GameDetails  { Levels = new int[] { 100, 200, 500, 1000, 2000, 4000, 10000 }, Min = 1000, Max = 100 },
        new GameDetails  { Levels = new int[] { 1000, 2000, 5000, 10000, 20000, 40000, 100000 }, Min = 10000, Max = 100000 },
    };

    public static WheelOfFortune Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Reads the tier of the current Level, so Level must stay within 0..2.
    /// </summary>
    public GameDetails Details
    {
        get
        {
            return m_GameDetails[Level];
        }
    }
    private static readonly WheelOfFortune instance = new WheelOfFortune();

    private enum GameState { Idle, Spinning, Cashing }
    private GameState m_CurrentState;

    /// <summary>
    /// The order must match both the Levels arrays and the Wheel1..Wheel7 materials, because the
    /// enum value is used as the index into each.
    /// </summary>
    private enum Symbols { ONE, TWO, FIVE, TEN, TWENTY, JOKER, GOLDFATHER}
    private FortuneWheel m_FortuneWheel;
    private Transform m_WheelSlots;
    /// <summary>
    /// The weights add up to NUMBER_OF_SYMBOLS: 24+12+8+4+2+1+1 = 52. Each weight is the number of
    /// slots that symbol gets, so ONE covers 24/52 of the wheel.
    /// </summary>
    const int NUMBER_OF_SYMBOLS = 52, WEIGHT_ONE = 24, WEIGHT_TWO = 12, WEIGHT_FIVE = 8, WEIGHT_TEN = 4, WEIGHT_TWENTY = 2, WEIGHT_JOKER = 1, WEIGHT_GOLDFATHER = 1;
    /// <summary>
    /// Degrees per slot, 360 / 52 ≈ 6.923.
    /// </summary>
    const float STEP_SIZE = 6.923f;

    private Material[] m_SlotMats;
    /// <summary>
    /// Slot order after shuffling; entry i is the symbol shown on child i of the Slots transform.
    /// </summary>
    private List<Symbols> Wheel;

    private int m_ResultIndex;     //the winning
    private int m_PrevResultIndex;     //the winning previous index
    private Symbols m_Result;      //the winning slot

    /// <summary>
    /// Angles in degrees that grow as the wheel turns, applied as a negative z rotation.
    /// </summary>
    private float m_TargetRotation;
    private float m_InitialRotation;
    private float m_CurrentRotation;
    private float m_RotVel;

    private bool m_SlowingDown = false;
    private bool m_FinishedSpin = false;

    private Animator m_CameraAnimator;
    /// <summary>
    /// Keeps the ZoomIn trigger to one firing per spin.
    /// </summary>
    bool m_IsAnimating = false;

    double m_Bet;

    float m_CelebrationTimer;
    #endregion

    public override void Start()
    {
        base.Start();
        GameManager.CurrentCasinoGame = GameManager.CasinoGame.WheelOfFortune;

        InitialiseUI();
        InitSlotMats();

        //initiliased spinning variables
        m_Bet = Details.Min;
        // The prefab must exist before CreateNewWheel, which looks up its Slots and Camera
        // children.
        m_FortuneWheel = Instantiate(Resources.Load<GameObject>("Prefabs/Games/WheelOfFortune")).GetComponent<FortuneWheel>();
        CreateNewWheel();

        m_SlowingDown = false;
        m_IsAnimating = false;
        m_PrevResultIndex = 0;
        // A spin left unfinished when the machine was closed does not go on over the new wheel.
        m_CurrentState = GameState.Idle;

        GameStats = StatisticsManager.Instance.GetGameStatistics("WheelOfFortune");

        TotalBetLeaderboardID = "YOUR_LEADERBOARD_ID";
    }

    #region UI Elements
    GameObject m_GameCanvasObj;
    Button m_SpinBtn;
    Text[] m_WinningsText;
    RectTransform m_WheelRawImageObj;
    #endregion

    private void InitialiseUI()
    {
        m_GameCanvasObj = (GameObject)Instantiate(Resources.Load("Prefabs/GameUI/WheelCanvas"));

        m_SpinBtn = m_GameCanvasObj.transform.Find("SpinBtn").GetComponent<Button>();
        SetButtonMethod(m_SpinBtn, Spin);

        m_WinningsText = m_GameCanvasObj.transform.Find("StatsPanel").GetComponentsInChildren<Text>();
        // Fills one label per payout level, so the StatsPanel must hold no more than seven Text
        // children.
        for (int i = 0; i < m_WinningsText.Length; i++)
            m_WinningsText[i].text = m_GameDetails[Level].Levels[i].ToString();

        SetupLeaderboard(m_GameCanvasObj);

        m_WheelRawImageObj = m_GameCanvasObj.transform.Find("WheelCamera").GetComponent<RectTransform>();
        float aspect = Camera.main.aspect;
        Debug.Log(aspect);
        // Matches screens whose aspect rounds to 1.33 (4:3), and sizes the wheel view and stats
        // panel as fractions of the screen.
        if (Mathf.Approximately(Mathf.Round(aspect * 100), 133))
        {
            Debug.Log(aspect);
            m_WheelRawImageObj.sizeDelta = new Vector2(0.5415039f * Screen.width, 0.7389323f * Screen.height);
            m_GameCanvasObj.transform.Find("StatsPanel").GetComponent<RectTransform>().sizeDelta = new Vector2(0.5419922f * Screen.width, 0.6529948f * Screen.height);
        }
    }

    private void InitSlotMats()
    {
        // Wheel1..Wheel7 land at indices 0..6, the same as the Symbols values.
        m_SlotMats = new Material[7];
        for (int i = 0; i < m_SlotMats.Length; i++)
        {
            m_SlotMats[i] = (Material)Resources.Load("Material/WheelOfFortune/Wheel" + (i + 1));
        }
    }

    /// <summary>
    /// Create the wheel with random slots symbols
    /// </summary>
    private void CreateNewWheel()
    {
        //Make a pool of all symbols according to their weights
        List<Symbols> tempSymbols = new List<Symbols>();

        // Builds a pool with each symbol repeated by its weight, 52 entries in all.
        for (int i = 0; i < WEIGHT_ONE; i++)
            tempSymbols.Add(Symbols.ONE);

        for (int i = 0; i < WEIGHT_TWO; i++)
            tempSymbols.Add(Symbols.TWO);

        for (int i = 0; i < WEIGHT_FIVE; i++)
            tempSymbols.Add(Symbols.FIVE);

        for (int i = 0; i < WEIGHT_TEN; i++)
            tempSymbols.Add(Symbols.TEN);

        for (int i = 0; i < WEIGHT_TWENTY; i++)
            tempSymbols.Add(Symbols.TWENTY);

        for (int i = 0; i < WEIGHT_JOKER; i++)
            tempSymbols.Add(Symbols.JOKER);

        for (int i = 0; i < WEIGHT_GOLDFATHER; i++)
            tempSymbols.Add(Symbols.GOLDFATHER);


        //Randomly order the pool into the final wheel
        Wheel = new List<Symbols>();
        int index = 0;
        // Moves a random remaining entry into Wheel each pass. This gives a shuffle in which every
        // order of the pool is possible.
        while (tempSymbols.Count > 0)
        {
            index = Random.Range(0, tempSymbols.Count);
            Wheel.Add(tempSymbols[index]);
            tempSymbols.RemoveAt(index);
        }

        //Setup the material for the wheel
        m_WheelSlots = m_FortuneWheel.transform.Find("Slots");
        // Takes one entry of Wheel per slot child, so Slots must have at most 52 children.
        for (int i = 0; i < m_WheelSlots.childCount; i++)
        {
            m_WheelSlots.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial = m_SlotMats[(int)Wheel[i]];
        }

        m_CameraAnimator = m_FortuneWheel.transform.Find("Camera").GetComponent<Animator>();
    }
    /// <summary>
    /// Starts the spinning animation ang generates the winning slot
    /// </summary>
    private void Spin()
    {
        if (m_CurrentState != GameState.Idle)
            return;
        // Checks the balance against the tier's Min, which is also the amount Bet takes below.
        if (AccountManager.Instance.Balance < m_GameDetails[Level].Min)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Not enough chips to make this bet!", 2.0f);
            return;
        }

        // Offsets from the previous result and wraps once. With indices 0..51 the sum is at most
        // 102, and 102 − 52 = 50, so the index stays in range.
        int resultIndex = Random.Range(0, Wheel.Count) + m_PrevResultIndex;
        if (resultIndex >= Wheel.Count)
        {
            resultIndex -= Wheel.Count;
        }
        m_ResultIndex = resultIndex;

        m_Result = Wheel[m_ResultIndex];
        // Slot angle plus four full turns. For index 10 this is 69.23 + 1439.98 ≈ 1509.2°.
        m_TargetRotation = (STEP_SIZE * m_ResultIndex) + (STEP_SIZE * Wheel.Count * 4);
        // Resumes from the wheel's displayed angle, so the next spin starts where the last one
        // stopped.
        m_CurrentRotation = -m_WheelSlots.rotation.eulerAngles.z;
        m_PrevResultIndex = m_ResultIndex;
        Bet(m_GameDetails[Level].Min);
        m_CurrentState = GameState.Spinning;

        // Clears a ZoomOut left pending by ResetSpin so it cannot fire during this spin.
        m_CameraAnimator.ResetTrigger("ZoomOut");

        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// Checks for result and returns the payout
    /// </summary>
    private int CheckResult()
    {
        // Looks up the payout for the winning symbol. For example, FIVE on tier 0 gives Levels[2]
        // = 5.
        int result = Details.Levels[(int)m_Result];

        // m_Bet is set once in Start to the tier Min. On tier 0 (Min 10), TEN pays 10 and counts
        // as a win of 0, while ONE pays 1 and counts as a loss of 9.
        if (result >= m_Bet)
        {
            QuestManager.Instance.WinGameListener.Invoke(this);
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success,"The payout is "+ result+" you have won "+ (result - m_Bet)+" chips! Well done!",5);
            //checks wether celebration will trigger
            CelebrateOutcome();
            InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(result));
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo);
        }
        else
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure,"The payout is "+ result+" you have lost "+ (m_Bet - result)+" chips. Bad Luck!",5);
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Negative_01_stereo);
        }

        // Adds the gross payout; the stake was already taken in Spin.
        GameSessionStats.CurrentEarnings += result;
        return result;
    }

    private void CelebrateOutcome(){
        //Check wether a celebration will be triggered
        NotificationManager.Instance.PushCelebration(NotificationManager.CelebrationType.WinGame);
    }

    private void ResetSpin()
    {
        m_SlowingDown = false;
        m_FinishedSpin = false;
        m_IsAnimating = false;

        // Returns the camera and clears any ZoomIn that is still pending.
        m_CameraAnimator.SetTrigger("ZoomOut");
        m_CameraAnimator.ResetTrigger("ZoomIn");
    }

    private void UpdateSpinAnimation()
    {
        // SmoothDamp only approaches its target, so aiming 0.5° past the target lets the finish
        // test below become true. The smooth time of 4 sets the pace of the slowdown.
        m_CurrentRotation = Mathf.SmoothDamp(m_CurrentRotation, m_TargetRotation + 0.5f, ref m_RotVel, 4);
        m_WheelSlots.rotation = Quaternion.Euler(new Vector3(0, 0, -m_CurrentRotation));
        // True within the last 50°, which starts the camera zoom.
        m_SlowingDown = m_TargetRotation - m_CurrentRotation < 50;
        // Treats the spin as finished once the wheel is within 0.5° of the target.
        m_FinishedSpin = m_TargetRotation - m_CurrentRotation < 0.5f;
    }

    public override void Update()
    {
        switch (m_CurrentState)
        {
            case GameState.Idle:
                m_SpinBtn.interactable = true;
                break;
            case GameState.Spinning:
                m_SpinBtn.interactable = false;

                UpdateSpinAnimation();

                // Camera animations
                if (m_SlowingDown && !m_IsAnimating)
                {
                    // Fires once per spin, after the wheel enters its last 50°.
                    m_CameraAnimator.SetTrigger("ZoomIn");
                    m_IsAnimating = true;
                }
                if (m_FinishedSpin)
                {
                    m_CelebrationTimer = 0.0f;
                    m_CurrentState = GameState.Cashing;
                }
                break;
            case GameState.Cashing:
                m_SpinBtn.interactable = false;
                m_CelebrationTimer += Time.deltaTime;
                // Holds on the result for three seconds before paying out.
                if (m_CelebrationTimer > 3.0f)
                {
                    // Returns to Idle first, so the button re-enables on the next frame after the
                    // payout and reset.
                    m_CurrentState = GameState.Idle;
                    // Credits the payout returned by CheckResult to the balance.
                    AccountManager.Instance.ChangeBalance(CheckResult());
                    ResetSpin();
                    m_CelebrationTimer = 0.0f;
                    QuestManager.Instance.PlayGameListener.Invoke(this);
                }
                break;
        }
    }

    public override void Exit()
    {
        base.Exit();
        AudioManager.Instance.StopImmediateEffect();
        AudioManager.Instance.StopAndClearQueue();
        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);
        // Removes the objects created in Start; Start must run again before the next play.
        Destroy(m_FortuneWheel.gameObject);
        Destroy(m_GameCanvasObj.gameObject);
    }
}
