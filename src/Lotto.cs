/*
 * Runs a lotto table driven by button callbacks and scene objects rather than by Update. Start
 * loads the Lotto prefab, switches off the main camera and wires the bet panel, where chips add to
 * CurrentBet. PlaceBet checks the balance, hands the stake to the base Bet, keeps it for Rebet and
 * shows the ball picker. Once exactly three select balls are toggled, SelectBallsClose closes that
 * window and passes their numbers to LottoPicker.Play. ResetGame clears the spawned balls and
 * returns to betting with a zero stake.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Lotto : Game
{
    public enum LottoState { Betting, Playing };

    static Lotto s_Instance;

    /// <summary>
    /// Zero means no bet and keeps the Bet button disabled.
    /// </summary>
    public int CurrentBet = 0;
    /// <summary>
    /// Stake of the last placed bet, used by Rebet; it stays 0 until the first bet.
    /// </summary>
    int m_LastBet = 0;

    int m_GeneralMaxBet;

    // Ball Picker
    BetButtonsInit m_LottoButtonInit;
    LottoPicker m_LottoPicker;

    public LottoState CurrentGameState;

    Camera m_MainCamera;

    // UI GameObject
    Text m_CurrentBetText;
    Text m_BetText;

    // Bet
    BetPanel m_BetPanel;
    Button m_BetClearButton;
    Button m_BetButton;

    // Rebet
    Button m_RebetButton;

    // Select Ball
    Button m_SelectBallsButton;

    /// <summary>
    /// Levels are the five chip values, and Min and Max are passed to the bet panel.
    /// </summary>
    readonly GameDetails[] m_GameDetails = new GameDetails[]
    {
        new GameDetails() {
            Levels = new int[] { 1, 5, 10, 25, 50 },
            Min = 1,
            Max = 1250
        },
        new GameDetails() {
            Levels = new int[] { 25, 50, 100, 200, 500 },
            Min = 25,
            Max = 12500
        },
        new GameDetails() {
            Levels = new int[]
                    { 200, 500, 1000, 5000, 10000 },
            Min = 200,
            Max = 250000
        }
    };

    public GameDetails Details => m_GameDetails[Level];

    /// <summary>
    /// Rounds advance through button callbacks, LottoPicker and the ball objects, so there is no
    /// per-frame work here.
    /// </summary>
    public override void Update()
    {

    }

    GameObject m_LottoPanelGO;
    public GameObject LottoMainGO;
    public GameObject UIContainer;
    public Transform BallSpawnPosition;
    public Transform SelectBallContainerTransform; // The transorm of the container for select balls ui
    
    /// <summary>
    /// Created on first access if none exists; later calls return the same object.
    /// </summary>
    public static Lotto Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Lotto();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// The displayed total is set to 0 to match CurrentBet, and the main camera stays off until
    /// Exit turns it back on.
    /// </summary>
    public override void Start()
    {
        base.Start();

        m_MainCamera = Camera.main;

        GameStats = StatisticsManager.Instance.GetGameStatistics("Lotto");

        m_GeneralMaxBet = 500000;

        SetUpLottoUI();

        // set current game to lotto
        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Lotto;
        CurrentBet = 0;
        BetPanel.SetTotalBet(0);

        // Disable the main camera
        m_MainCamera.enabled = false;

        // Set state
        CurrentGameState = LottoState.Betting;
    }

    public override void Exit()
    {
        base.Exit();

        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);
        m_MainCamera.enabled = true;
        // Destroying the root removes the whole Lotto scene object, UI included.
        Object.Destroy(LottoMainGO);

    }
    /// <summary>
    /// A BetButtonsInit and a LottoPicker must already be in the scene, since FindObjectOfType
    /// returns null otherwise.
    /// </summary>
    void SetUpLottoUI()
    {
        // Instantiate Lotto
        LottoMainGO = Instantiate(Resources.Load("Prefabs/GameUI/Lotto/Lotto")) as GameObject;

        // Get main UI container
        UIContainer = LottoMainGO.transform.Find("UI").gameObject;

        // UI game objects
        m_LottoButtonInit = FindObjectOfType<BetButtonsInit>().GetComponent<BetButtonsInit>();
        m_BetPanel = m_LottoButtonInit.ReturnBetPanel();
        m_LottoPicker = FindObjectOfType<LottoPicker>().GetComponent<LottoPicker>();

        // Bet panel
        UnityEngine.Events.UnityAction[] actions = new UnityEngine.Events.UnityAction[5];

        // Each lambda captures its own index copy and reads Level when clicked.
        for (int i = 0; i < actions.Length; i++)
        {
            int index = i;
            actions[i] = () => SetBet(m_GameDetails[Level].Levels[index], m_BetPanel.GetButtons[index]);
        }

        m_BetPanel.Setup(m_GameDetails[Level].Levels, actions, m_GameDetails[Level].Min, m_GameDetails[Level].Max, true);

        // Bet clear
        m_BetClearButton = m_LottoButtonInit.ReturnClearBetButton();
        SetButtonMethod(m_BetClearButton, ClearBet);

        // Bet button
        m_BetButton = m_LottoButtonInit.ReturnBetButton();
        // The Bet button stays disabled and grey until the first chip is added.
        m_BetButton.interactable = false;
        m_BetButton.GetComponentInChildren<Text>().color = Color.gray;
        SetButtonMethod(m_BetButton, PlaceBet);

        // Rebet button
        m_RebetButton = m_BetPanel.transform.Find("Rebet").GetComponent<Button>();
        SetButtonMethod(m_RebetButton, Rebet);

        // Ball Transform
        BallSpawnPosition = UIContainer.transform.Find("Ball").transform;

        // The holder for the select balls
        SelectBallContainerTransform = LottoMainGO.transform.Find("PickBallWindowContainer/Container").transform;
    }

    /// <summary>
    /// The balance is checked first, so a refused bet changes nothing. The bet panel stays hidden
    /// until ResetGame shows it again.
    /// </summary>
    void PlaceBet()
    {
        if (AccountManager.Instance.Balance < CurrentBet)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Not enough balance", 2);
            return;
        }
        // Record bet amount
        Bet(CurrentBet);
        m_LastBet = CurrentBet;

        // Appear ball picker UI with animation
        m_LottoPicker.BallPickerAppear();

        m_BetPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Restores the last stake without a balance check; PlaceBet checks the balance when the bet is
    /// placed.
    /// </summary>
    public void Rebet()
    {
        if (m_LastBet == 0)
            return;

        m_BetButton.interactable = true;
        m_BetButton.GetComponentInChildren<Text>().color = Color.white;
        BetPanel.SetTotalBet(m_LastBet);
        CurrentBet = m_LastBet;
    }

    public void ClearBet()
    {
        ClearRound();
    }

    void ClearRound()
    {
        Debug.Log("Yo");
        CurrentBet = 0;
        BetPanel.SetTotalBet(0);
        BettingLogic();
        m_BetButton.interactable = false;
        m_BetButton.GetComponentInChildren<Text>().color = Color.gray;
    }

    public void BettingLogic()
    {
        m_BetButton.interactable = (CurrentBet > 0);
    }

    /// <summary>
    /// Chips stack: on the lowest tier, 5 then 10 gives a stake of 15, and any chip enables the Bet
    /// button.
    /// </summary>
    void SetBet(int amount, Button clicked)
    {
        CurrentBet += amount;
        m_BetPanel.SetActiveSelection(clicked);
        BetPanel.SetTotalBet(CurrentBet);
        m_BetButton.interactable = true;
        m_BetButton.GetComponentInChildren<Text>().color = Color.white;
    }

    /// <summary>
    /// Expects at least three objects tagged LottoMyPick; scaling x and y to zero hides them
    /// without destroying them.
    /// </summary>
    public void ResetGame()
    {
        // Destrory old game objects
        foreach (Transform child in Instance.LottoMainGO.transform.Find("UI/BallContainer"))
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in Instance.LottoMainGO.transform.Find("UI/PickedBallContainer"))
        {
            Destroy(child.gameObject);
        }

        GameObject[] pickedBalls = GameObject.FindGameObjectsWithTag("LottoMyPick");

        for (int i = 0; i < 3; i++)
        {
            pickedBalls[i].transform.localScale = new Vector3(0, 0, 1);
        }

        // Gameplay UI
        m_BetPanel.gameObject.SetActive(true);

        // Reset Bet
        ClearBet();
    }


    /// <summary>
    /// Scans every LottoSelectBall in the scene, not only those inside the picker window.
    /// </summary>
    private int CountChosenBalls()
    {
        int num = 0;

        // find LottoSelectBall
        LottoSelectBall[] selectBalls = FindObjectsOfType(typeof(LottoSelectBall)) as LottoSelectBall[];


        foreach (LottoSelectBall selectBall in selectBalls)
        {
            if (selectBall._toggle)
            {
                num++;
            }
        }

        return num;
    }

    private List<int> GetChosenBalls()
    {
        List<int> chosenBalls = new List<int>();
        // find LottoSelectBall
        LottoSelectBall[] selectBalls = FindObjectsOfType(typeof(LottoSelectBall)) as LottoSelectBall[];

        foreach (LottoSelectBall selectBall in selectBalls)
        {
            if (selectBall._toggle)
            {
                chosenBalls.Add(selectBall.type);
            }
        }

        return chosenBalls;
    }

    public void SelectBallsClose()
    {
        Debug.Log("Happened");
        // Any count other than three leaves the window open and starts no draw.
        if (CountChosenBalls() == 3)
        {
            // "(Clone)" is the suffix Unity gives to an instantiated copy of a prefab.
            GameObject selectWindow = SelectBallContainerTransform.Find("SelectBalls(Clone)").gameObject;
            Animator selectWindowAnimator = selectWindow.GetComponent<Animator>();
            selectWindowAnimator.Play("AlertDisappear");

            // Generate the ball
            LottoPicker picker = FindObjectOfType(typeof(LottoPicker)) as LottoPicker;
            picker.Play(GetChosenBalls());
        }
    }
    /// <summary>
    /// Call this only after the select-balls window has been instantiated under the container, or
    /// Find returns null.
    /// </summary>
    public void SetupSelectBallsOkButton()
    {
        m_SelectBallsButton = SelectBallContainerTransform.Find("SelectBalls(Clone)/Close").GetComponent<Button>();
        SetButtonMethod(m_SelectBallsButton, SelectBallsClose);
    }


}
