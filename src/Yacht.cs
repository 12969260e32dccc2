/*
 * Runs a four-seat game of Yacht in which seat 0 is the human and seats 1 to 3 are played by
 * AIUpdate. The human throws from the roll button and picks a category. Each AI seat throws once
 * and takes its highest-scoring open category. Roll throws five physical dice, DiceLateUpdate
 * waits for them to start moving and then to settle, reads their faces into per-seat arrays, and
 * UpdateScores previews category values through Scoring. ChooseScore records a category, clears
 * the dice and passes the turn; after seat 3 it returns to seat 0 and ends the game once seat 0's
 * twelve categories are filled. Stakes build up as a pending increase and are committed on the
 * human's throw, and Start must run first because every other method indexes into the state and UI
 * references it builds.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class Yacht : DiceGame
{
    public enum ScoringRule
    {
        /// <summary>
        /// The numeric value of each rule is its index into the twelve-slot score arrays and into
        /// the Score0 to Score11 buttons, so this order must match the UI.
        /// </summary>
        Ones = 0,
        Twos,
        Threes,
        Fours,
        Fives,
        Sixes,
        FullHouse,
        FourOfAKind,
        LittleStraight,
        BigStraight,
        Choice,
        Yacht,
    }

    private int m_Round;
    /// <summary>
    /// Throws taken by each seat in its current turn; ChooseScore sets it back to zero, and
    /// AIUpdate reads zero as a turn not yet thrown.
    /// </summary>
    private int[] m_Rerolls;
    public ScoringRule RuleToUse;
    /// <summary>
    /// Per seat, which of the twelve categories are filled; filled ones are left out of the AI's
    /// choice, and their buttons stay disabled for the human.
    /// </summary>
    private bool[][] m_IsRuleUsed;
    /// <summary>
    /// Per seat, the score locked in for each category; the sums of these rows are the totals that
    /// EndGame compares.
    /// </summary>
    private int[][] m_ScoreResults;

    /// <summary>
    /// Per seat, the five faces of the last settled throw, from 1 to 6, or 0 after
    /// ClearDiceAndScores.
    /// </summary>
    private int[][] m_DiceArray;
    /// <summary>
    /// Per seat, how many dice show each face, indexed by face minus one, so faces 3,3,5,5,5 give
    /// {0,0,2,0,3,0}; FullHouse, FourOfAKind, the straights and Yacht read this.
    /// </summary>
    private int[][] m_DiceResultCount;

    /// <summary>
    /// One set of twelve texts shared by all opponents, showing whichever opponent seat is
    /// selected.
    /// </summary>
    private Text[] m_OpponentResults;

    private GameObject m_CanvasObj;

    private Image[] m_DiceResultsUI;

    private Transform m_CameraPos;

    private GameObject m_DicePos;

    private GameObject m_YachtPrefab;

    /// <summary>
    /// Pairs each category's button with the text that shows its score.
    /// </summary>
    private class ScoreButtons
    {
        public Button ScoreButton;
        public Text ScoreResult;
    }
    private ScoreButtons[] m_ScoresObj;

    private Text m_ScoreSum;

    private Button m_RerollButton;

    private Die[] m_DiceToThrow;

    /// <summary>
    /// The two throw phases: Roll sets m_IsWatchDice until every die is moving, then
    /// m_IsRollStarted holds until all five settle; while either is set, scoring and new rolls are
    /// refused.
    /// </summary>
    private bool m_IsWatchDice;
    private bool m_IsRollStarted;

    private static readonly Yacht instance = new Yacht();

    private enum PlayerOptions
    {
        Player0 = 0,
        Player1,
        Player2,
        Player3,
    }
    /// <summary>
    /// Seat whose turn it is; Player0 is the human, and the other seats are driven by AIUpdate.
    /// </summary>
    private PlayerOptions m_CurrentPlayer;

    private Sprite[] m_DiceSprites;

    private Button[] m_OpponentButtons;

    private Text[] m_OpponentSumsUi;

    private Color m_OpponentButtonColor;

    /// <summary>
    /// Index of the opponent button last chosen, from 0 to 2; the seat it shows is this value plus
    /// one.
    /// </summary>
    private int m_LastSelectedOpponent;

    /// <summary>
    /// Committed stake of each seat; ConfirmBet raises all four by the same amount.
    /// </summary>
    private int[] m_Bets;
    private const int MIN_BET = 10;
    private const int MAX_BET = 100;

    private Text m_CurrentBetUI;
    private Text m_MinBetUI;
    private Text m_MaxBetUI;

    private Button[] m_BetButtons;

    private GameObject m_ExitPopUp;
    private Text m_ExitText;
    private Button m_ExitButton;
    private Button m_ResetButton;

    private Quaternion m_CameraInitialRotation;
    private CameraManager.CameraType m_CameraInitialType;

    private BetPanel m_BetPanel;
    /// <summary>
    /// Increase chosen on the bet panel but not yet committed; ConfirmBet charges it and adds it to
    /// m_Bets on the next human throw.
    /// </summary>
    private int m_BetUpdate;

    /// <summary>
    /// IsRerollAvailable compares with &lt;=, so with 2 here a turn has three throws.
    /// </summary>
    private static int MAX_REROLLS = 2;

    /// <summary>
    /// Local height below which a die counts as fallen off the table and is put back at its throw
    /// point.
    /// </summary>
    private const float MIN_DIE_HEIGHT = -120;
    
    /// <summary>
    /// One table per Level: the five chip amounts offered by the bet panel, plus the bounds on a
    /// seat's stake. Min gates the roll button and Max caps PlaceBet.
    /// </summary>
    readonly Game.GameDetails[] m_GameDetails = 
        { new Game.GameDetails()
            {
                Levels = new int[] { 1, 5, 10, 25, 50 },
                Min = 1,
                Max = 125
            },
        new Game.GameDetails()
            {
                Levels = new int[] { 25, 50, 100, 200, 500 },
                Min = 25,
                Max = 1250
            },
        new Game.GameDetails()
            {
                Levels = new int[] { 200, 500, 1000, 5000, 10000 },
                Min = 200,
                Max = 25000
            }
        };
    
    /// <summary>
    /// Tint for categories that are already filled.
    /// </summary>
    private readonly Color m_ScoreAltColour = new Color(0.8f, 0.8f, 0.8f);

    private Button m_ResetBetButton;
    public static Yacht Instance => instance;
    public Game.GameDetails Details => m_GameDetails[Level];

    /// <summary>
    /// Seconds an AI seat has waited before its throw; set back to 0 after each AI roll.
    /// </summary>
    private float m_TimeWaiting;

    public bool IsRerollAvailable()
    {
        // Counts of 0, 1 and 2 allow a throw and 3 does not, which gives three throws per turn.
        return m_Rerolls[(int)m_CurrentPlayer] <= MAX_REROLLS;
    }

    public override void Start()
    {
        base.Start();

        TotalBetLeaderboardID = "YACHT_TOTAL_BET_LEADERBOARD_ID";

        m_CurrentPlayer = PlayerOptions.Player0;

        RuleToUse = ScoringRule.Ones;
        
        // Each per-seat array has four rows, one per seat, holding five faces, six face counts or
        // twelve categories.
        m_DiceArray = new int[4][];
        m_DiceResultCount = new int[4][];
        m_Rerolls = new int[4];
        m_IsRuleUsed = new bool[4][];
        m_ScoreResults = new int[4][];
        m_DiceResultsUI = new Image[5];

        for (int j = 0; j < m_DiceArray.Length; j++)
        {
            m_DiceArray[j] = new int[5];
            m_DiceResultCount[j] = new int[6];
            m_Rerolls[j] = 0;
            m_IsRuleUsed[j] = new bool[12];
            m_ScoreResults[j] = new int[12];
        }

        GameStats = StatisticsManager.Instance.GetGameStatistics("Yacht");

        m_DiceToThrow = new Die[5];
        m_IsWatchDice = false;
        m_IsRollStarted = false;
        
        // The table prefab is placed at (100,100,100), and the camera is moved to its CameraPos
        // child further down.
        m_YachtPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/GameUI/YachtPrefab 1"));
        m_YachtPrefab.transform.position = new Vector3(100, 100, 100);
        m_CameraPos = m_YachtPrefab.transform.Find("CameraPos").GetComponent<Transform>();
        // The camera type is saved so that Exit can restore it.
        m_CameraInitialType = CameraManager.Instance.CamType;
        InGameManager.Instance.SetPerspectiveCamera();

        m_DicePos = m_YachtPrefab.transform.Find("DicePos").gameObject;
        // Clearing the parent makes the throw point a root object that keeps its world position.
        m_DicePos.gameObject.transform.parent = null;//delete position parent
        
        m_CanvasObj = (GameObject)Instantiate(Resources.Load("Prefabs/GameUI/YachtCanvas"));
        SetupLeaderboard(m_CanvasObj);
        GameObject diceResults = m_CanvasObj.transform.Find("ScoreBackround").gameObject.transform.Find("Dice").gameObject;
        for (int i = 0; i < m_DiceResultsUI.Length; i++)
        {
            // The five face images start hidden and appear once a throw settles.
            m_DiceResultsUI[i] = diceResults.gameObject.transform.Find("Die" + i).gameObject.GetComponent<Image>();
            m_DiceResultsUI[i].gameObject.SetActive(false);
        }

        GameObject scoreParent = m_CanvasObj.transform.Find("Scores").gameObject;
        m_ScoresObj = new ScoreButtons[12];
        m_OpponentResults = new Text[12];

        GameObject opponentScorePanel = m_CanvasObj.transform.Find("OpponentScores").gameObject;
        for (int i = 0; i < m_ScoresObj.Length; i++)
        {
            GameObject button = scoreParent.gameObject.transform.Find("Score" + i).gameObject;
            m_ScoresObj[i] = new ScoreButtons();
            m_ScoresObj[i].ScoreButton = button.GetComponent<Button>();
            // The loop index is copied so each listener captures its own category, because the for
            // variable is shared by all iterations.
            int index = i;
            SetButtonMethod(m_ScoresObj[i].ScoreButton, () => ScoreButton(index));
            m_ScoresObj[i].ScoreButton.interactable = false;
            
            m_ScoresObj[i].ScoreResult = button.transform.Find("Score").gameObject.GetComponent<Text>();

            // Opponent cells use the same Score0 to Score11 names, so category i lines up in both
            // panels.
            m_OpponentResults[i] = opponentScorePanel.gameObject.transform.Find("Score" + i).gameObject.transform.Find("Score").GetComponent<Text>();
        }
        m_ScoreSum = m_CanvasObj.transform.Find("Sum").gameObject.GetComponent<Text>();

        m_RerollButton = m_CanvasObj.transform.Find("ScoreBackround").gameObject.transform.Find("RollBackround").gameObject.
            transform.Find("RollButton").gameObject.GetComponent<Button>();
        SetButtonMethod(m_RerollButton, RerollButton);

        // The rotation is saved before the camera moves, so that Exit can put it back.
        m_CameraInitialRotation = Camera.main.transform.rotation;
        Camera.main.transform.position = m_CameraPos.position;
        Camera.main.transform.rotation = m_CameraPos.rotation;
        Camera.main.transform.position = m_CameraPos.position;
        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Yacht;
        
        m_DiceSprites = new Sprite[6];
        m_DiceSprites[0] = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.dise1);
        m_DiceSprites[1] = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.dise2);
        m_DiceSprites[2] = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.dise3);
        m_DiceSprites[3] = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.dise4);
        m_DiceSprites[4] = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.dise5);
        m_DiceSprites[5] = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.dise6);

        m_OpponentButtons = new Button[3];
        m_OpponentSumsUi = new Text[3];
        for(int i = 0; i < m_OpponentButtons.Length; i++)
        {
            m_OpponentButtons[i] = m_CanvasObj.transform.Find("Opponent" + i).GetComponent<Button>();
            m_OpponentSumsUi[i] = m_OpponentButtons[i].gameObject.GetComponentInChildren<Text>();
        }

        SetButtonMethod(m_OpponentButtons[0], () => OpponentButtonPress(0));
        SetButtonMethod(m_OpponentButtons[1], () => OpponentButtonPress(1));
        SetButtonMethod(m_OpponentButtons[2], () => OpponentButtonPress(2));

        // The colour is read before button 1 is dimmed, so it holds the full colour used for the
        // selected opponent.
        m_OpponentButtonColor = m_OpponentButtons[1].gameObject.GetComponent<Image>().color;
        // Opponent 0 starts selected at full colour; the other two are dimmed to 0.2 alpha,
        // matching what OpponentButtonPress does later.
        m_OpponentButtons[1].gameObject.GetComponent<Image>().color = new Color(m_OpponentButtonColor.r, m_OpponentButtonColor.g, m_OpponentButtonColor.b, 0.2f);
        m_OpponentButtons[2].gameObject.GetComponent<Image>().color = new Color(m_OpponentButtonColor.r, m_OpponentButtonColor.g, m_OpponentButtonColor.b, 0.2f);
        m_LastSelectedOpponent = 0;

        m_Bets = new int[4];
        m_BetUpdate = 0;
        m_BetPanel = m_CanvasObj.transform.Find("Bet Panel").GetComponent<BetPanel>();

        m_ExitPopUp = m_CanvasObj.transform.Find("ExitPopup").gameObject;
        m_ExitText = m_ExitPopUp.transform.Find("ExitText").GetComponent<Text>();
        m_ExitButton = m_ExitPopUp.transform.Find("ExitButton").GetComponent<Button>();
        m_ResetButton = m_ExitPopUp.transform.Find("ResetButton").GetComponent<Button>();
        m_ResetBetButton = m_CanvasObj.transform.Find("ResetBet").GetComponent<Button>();
        SetButtonMethod(m_ResetBetButton, () => ResetBet());
        SetButtonMethod(m_ExitButton, () => Exit());
        SetButtonMethod(m_ResetButton, () => ResetGame());
        m_ExitPopUp.SetActive(false);

        UnityEngine.Events.UnityAction[] actions = new UnityEngine.Events.UnityAction[5];
        for(int i = 0; i < actions.Length; i++)
        {
            int index = i;
            // Each of the five bet buttons adds its level amount to the pending increase. The
            // index is copied for the same closure reason as for the score buttons, and Level is
            // read when the button is clicked.
            actions[i] = () => PlaceBet(m_GameDetails[Level].Levels[index]);
        }

        m_BetPanel.Setup(m_GameDetails[Level].Levels,actions, m_GameDetails[Level].Min, m_GameDetails[Level].Max, showSelection: true);
        BetPanel.SetTotalBet(m_Bets[0]);

        m_RerollButton.interactable = false;
    }

    public override void Exit()
    {
        base.Exit();

        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);

        Destroy(m_CanvasObj);
        Destroy(m_YachtPrefab);

        // Roll creates all five dice in one loop, so a null first die means no dice exist yet.
        if (m_DiceToThrow[0] != null)
        {
            for (int j = 0; j < m_DiceToThrow.Length; j++)
            {
                Destroy(m_DiceToThrow[j].DieObject);
            }
        }

        // The camera rotation and type saved in Start are restored here.
        Camera.main.transform.localPosition = Vector3.zero;
        Camera.main.transform.rotation = m_CameraInitialRotation;
        CameraManager.Instance.CamType = m_CameraInitialType;
        // A throw left in flight is not watched once the table is gone.
        m_IsWatchDice = m_IsRollStarted = false;
    }

    public override void Update()
    {
        if (IsRerollAvailable())
        {
            // The roll button needs a throw left this turn and a stake of at least the level's
            // Min. At Level 0, with Min 1, nothing can be thrown until a chip is placed; later
            // throws count the committed m_Bets[0].
            if (m_Bets[0] + m_BetUpdate < m_GameDetails[Level].Min)
            {
                m_RerollButton.interactable = false;
            }
            else
            {
                m_RerollButton.interactable = true;
            }
        }
        else
        {
            m_RerollButton.interactable = false;
        }

        // Clearing the pending increase is offered only when there is one.
        m_ResetBetButton.interactable = m_BetUpdate != 0;

        // Height is checked in both throw phases, so a fallen die is recovered before the throw is
        // read.
        if (m_IsWatchDice || m_IsRollStarted)
        {
            for (int i = 0; i < m_DiceToThrow.Length; i++)
            {
                DiceHeightCheck(m_DiceToThrow[i]);
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Exit();
        }

        // The AI is called every frame but acts only on seats 1 to 3.
        AIUpdate();

        if (Input.GetKeyDown(KeyCode.R))
        {
            ResetGame();
        }
    }

    /// <summary>
    /// Moves a throw through its two phases. It waits until all five dice have nonzero velocity,
    /// then until each lies still with a readable face, and only then copies the faces into
    /// m_DiceArray, tallies m_DiceResultCount and refreshes the scores. The tallies are only
    /// incremented here, so it relies on Roll having reset them.
    /// </summary>
    public void DiceLateUpdate()
    {
        if (m_IsWatchDice)
        {
            int count = 0;
            for (int i = 0; i < m_DiceToThrow.Length; i++)
            {
                if (m_DiceToThrow[i].RigidBody.velocity.magnitude > 0)
                {
                    count++;
                }
            }

            // Requiring every die to be moving first keeps dice that are still at rest before the
            // throw takes effect from being read as settled.
            if (count >= m_DiceToThrow.Length)
            {
                m_IsRollStarted = true;
            }
        }

        if (m_IsRollStarted)
        {
            // Cleared so that the start test is not repeated while the dice settle.
            m_IsWatchDice = false;

            int count = 0;
            for (int i = 0; i < m_DiceToThrow.Length; i++)
            {
                // A die counts as still below this small speed rather than only at exactly zero.
                if (m_DiceToThrow[i].RigidBody.velocity.magnitude <= 0.0005f)
                {
                    // A die resting tilted, on another die, shows no face: it is thrown again.
                    if (DiceRecognitionUpdate(m_DiceToThrow[i]) == 0)
                        DiceThrow(m_DiceToThrow[i], Vector3.up);
                    else
                        count++;
                }
            }

            // A die thrown again is not counted, so the faces are read only when all five have
            // settled with a face in the same frame.
            if (count >= m_DiceToThrow.Length)
            {
                m_IsRollStarted = false;
                for (int i = 0; i < m_DiceToThrow.Length; i++)
                {
                    // Faces run from 1 to 6, so subtracting one gives the sprite index and the
                    // tally index.
                    m_DiceArray[(int)m_CurrentPlayer][i] = DiceRecognitionUpdate(m_DiceToThrow[i]);
                    if (m_CurrentPlayer == PlayerOptions.Player0)
                    {
                        m_DiceResultsUI[i].gameObject.SetActive(true);
                        m_DiceResultsUI[i].sprite = m_DiceSprites[m_DiceArray[0][i] - 1];
                    }
                    m_DiceResultCount[(int)m_CurrentPlayer][m_DiceArray[(int)m_CurrentPlayer][i] - 1]++;
                }

                UpdateScores();

                // Only the human's open categories become clickable; AI seats score through
                // AIUpdate.
                if (m_CurrentPlayer == PlayerOptions.Player0)
                {
                    for (int i = 0; i < m_ScoresObj.Length; i++)
                    {
                        if (!m_IsRuleUsed[0][i])
                        {
                            m_ScoresObj[i].ScoreButton.interactable = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the human seat can roll from the button. The pending increase of the stake is charged
    /// and committed with the throw, when the balance covers it.
    /// </summary>
    public void RerollButton()
    {
        if (m_CurrentPlayer == PlayerOptions.Player0)
        {
            // Only the pending increase is checked against the balance, because the committed part
            // of the stake was charged on an earlier throw.
            if (AccountManager.Instance.Balance < m_BetUpdate)
            {
                NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Not enough chips to make this bet!", 2.0f);
                return;
            }
            DestroyDice();
            Roll();
            // The commit comes after the throw, so the stake rises by the pending increase along
            // with this roll.
            ConfirmBet();
        }
    }

    public void ScoreButton(int ruleIndex)
    {
        // A throw in flight has no faces to score yet.
        if (m_IsWatchDice || m_IsRollStarted)
        {
            return;
        }
        ChooseScore(ruleIndex);
    }

    /// <summary>
    /// A throw that is still in motion blocks another one, so a turn cannot have its faces
    /// overwritten mid-flight.
    /// </summary>
    public void Roll()
    {
        if (m_IsWatchDice || m_IsRollStarted)
        {
            return;
        }
        
        // Tallies are rebuilt from zero because DiceLateUpdate only increments them.
        m_DiceResultCount[(int)m_CurrentPlayer] = new int[6];//reset dice results
        
        for (int i = 0; i < m_DiceToThrow.Length; i++)//throw dice
        {
            Vector3 posToThrow = m_DicePos.transform.position;
            // Dice are created on the first throw and reused afterwards by moving them back to the
            // local origin.
            if (m_DiceToThrow[i] == null)
            {
                m_DiceToThrow[i] = GenerateDie(posToThrow, m_DicePos);
                m_DiceToThrow[i].DieObject.name = "die" + i;
            }
            else
            {
                m_DiceToThrow[i].DieObject.transform.localPosition = Vector3.zero;
            }

            // Dice 0, 2 and 4 get dir -1 and dice 1 and 3 get +1, so the dice are flung
            // alternately: die 0 with x = -8, die 1 with x = +8.
            float dir = ((i+1) % 2 != 0) ? -1 : 1;
            DiceThrow(m_DiceToThrow[i], new Vector3(dir * 8.0f, 0.89f, 2.0f));
        }
        // The throw is counted as soon as it starts, and IsRerollAvailable and AIUpdate read that
        // count.
        m_Rerolls[(int)m_CurrentPlayer]++;
        m_IsWatchDice = true;
        if (!IsRerollAvailable())
        {
            m_RerollButton.interactable = false;
        }
    }

    /// <summary>
    /// For the human, shows what each open category would score with the current dice, then
    /// refreshes the opponent panel for the selected opponent. It is called after each settled
    /// throw, whichever seat threw.
    /// </summary>
    private void UpdateScores()
    {
        if (m_CurrentPlayer == PlayerOptions.Player0)
        {
            for (int i = 0; i < m_ScoresObj.Length; i++)
            {
                if (!m_IsRuleUsed[0][i])
                {
                    m_ScoresObj[i].ScoreResult.text = Scoring((ScoringRule)i).ToString();
                }
                else
                {
                    m_ScoresObj[i].ScoreButton.image.color = m_ScoreAltColour;
                }
            }
        }

	    // m_LastSelectedOpponent plus one maps button indexes 0 to 2 to seats 1 to 3.
	    for(int i = 0; i < m_OpponentResults.Length; i++)
	    {
		    if(m_IsRuleUsed[m_LastSelectedOpponent+1][i])
		    {
                m_OpponentResults[i].text = m_ScoreResults[m_LastSelectedOpponent+1][i].ToString();
			    m_OpponentResults[i].gameObject.transform.parent.
				    GetComponent<Image>().color = m_ScoreAltColour;
		    }
		    else
		    {
			    m_OpponentResults[i].text = "?";
		    }
	    }
    }

    /// <summary>
    /// Zeros the current seat's faces and tallies. For the human it also hides the face images and
    /// resets open previews to "?" with their buttons disabled. It acts on m_CurrentPlayer, so it
    /// must run before the turn passes.
    /// </summary>
    private void ClearDiceAndScores()
    {
        for(int i = 0; i < m_DiceArray[(int)m_CurrentPlayer].Length; i++)
        {
            m_DiceArray[(int)m_CurrentPlayer][i] = 0;
            if (m_CurrentPlayer == PlayerOptions.Player0)
            {
                m_DiceResultsUI[i].gameObject.SetActive(false);
            }
        }

        m_DiceResultCount[(int)m_CurrentPlayer] = new int[6];
        
        if (m_CurrentPlayer == PlayerOptions.Player0)
        {
            for (int i = 0; i < m_ScoresObj.Length; i++)
            {
                if (!m_IsRuleUsed[0][i])
                {
                    m_ScoresObj[i].ScoreResult.text = "?";
                    m_ScoresObj[i].ScoreButton.interactable = false;
                }
                else
                {
                    m_ScoresObj[i].ScoreButton.image.color = m_ScoreAltColour;
                }
            }
        }
    }

    /// <summary>
    /// Locks the category for the current seat using its current dice, then passes the turn.
    /// Scoring reads m_DiceArray, so the score is stored before ClearDiceAndScores zeros the faces.
    /// </summary>
    public void ChooseScore(int ruleIndex)
    {
        m_IsRuleUsed[(int)m_CurrentPlayer][ruleIndex] = true;
        m_ScoreResults[(int)m_CurrentPlayer][ruleIndex] = Scoring((ScoringRule)ruleIndex);

        if (m_CurrentPlayer == PlayerOptions.Player0)
        {
            m_ScoresObj[ruleIndex].ScoreButton.interactable = false;
        }

        // This seat's next turn starts with three throws again.
        m_Rerolls[(int)m_CurrentPlayer] = 0;
        m_RerollButton.interactable = true;

        // The main sum always shows seat 0's total, whichever seat just scored.
        m_ScoreSum.text = string.Empty + m_ScoreResults[0].Sum();
        if(m_CurrentPlayer != PlayerOptions.Player0)
        {
            // Seats 1 to 3 write to sum texts 0 to 2.
            m_OpponentSumsUi[(int)m_CurrentPlayer - 1].text = m_ScoreResults[(int)m_CurrentPlayer].Sum().ToString();
        }

        ClearDiceAndScores();

        if (m_CurrentPlayer != PlayerOptions.Player3)
        {
            m_CurrentPlayer = m_CurrentPlayer + 1;
        }
        else
        {
            m_CurrentPlayer = PlayerOptions.Player0;

            // After seat 3 the round is over. With one category filled per turn, seat 0's count
            // reaches twelve after the twelfth round, and that ends the game.
            int count = 0;
            for(int i = 0; i < m_IsRuleUsed[(int)m_CurrentPlayer].Length; i++)
            {
                if(m_IsRuleUsed[(int)m_CurrentPlayer][i])
                {
                    count++;
                }
            }
            if(count >= m_IsRuleUsed[(int)m_CurrentPlayer].Length)
            {
                EndGame();
            }
        }

    }

    /// <summary>
    /// Scores the current seat's dice under one rule without changing any state. It reads faces
    /// from m_DiceArray and counts from m_DiceResultCount, so both must come from the same settled
    /// throw.
    /// </summary>
    public int Scoring(ScoringRule rule)
    {
        int score = 0;
        switch (rule)
        {
            case ScoringRule.Ones:
                {
                    // Number categories add only the dice showing that face: 2,2,5,2,6 gives 6 for
                    // Twos.
                    for (int i = 0; i < m_DiceArray[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceArray[(int)m_CurrentPlayer][i] == 1)
                        {
                            score += m_DiceArray[(int)m_CurrentPlayer][i];
                        }
                    }
                }break;
            case ScoringRule.Twos:
                {
                    for (int i = 0; i < m_DiceArray[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceArray[(int)m_CurrentPlayer][i] == 2)
                        {
                            score += m_DiceArray[(int)m_CurrentPlayer][i];
                        }
                    }
                }break;
            case ScoringRule.Threes:
                {
                    for (int i = 0; i < m_DiceArray[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceArray[(int)m_CurrentPlayer][i] == 3)
                        {
                            score += m_DiceArray[(int)m_CurrentPlayer][i];
                        }
                    }
                }break;
            case ScoringRule.Fours:
                {
                    for (int i = 0; i < m_DiceArray[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceArray[(int)m_CurrentPlayer][i] == 4)
                        {
                            score += m_DiceArray[(int)m_CurrentPlayer][i];
                        }
                    }
                }break;
            case ScoringRule.Fives:
                {
                    for (int i = 0; i < m_DiceArray[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceArray[(int)m_CurrentPlayer][i] == 5)
                        {
                            score += m_DiceArray[(int)m_CurrentPlayer][i];
                        }
                    }
                }break;
            case ScoringRule.Sixes:
                {
                    for (int i = 0; i < m_DiceArray[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceArray[(int)m_CurrentPlayer][i] == 6)
                        {
                            score += m_DiceArray[(int)m_CurrentPlayer][i];
                        }
                    }
                }break;
            case ScoringRule.FullHouse:
                {
                    bool isFullHouse = false;
                    // Needs one face three times and a different face twice, then scores all five
                    // dice: 3,3,3,5,5 gives 19. Five of a kind has a count of 5, not 3, so it does
                    // not count as a full house here.
                    for (int i = 0; i < m_DiceResultCount[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceResultCount[(int)m_CurrentPlayer][i] == 3)
                        {
                            for(int j = 0; j < m_DiceResultCount[(int)m_CurrentPlayer].Length; j++)
                            {
                                if(j != i && m_DiceResultCount[(int)m_CurrentPlayer][j] == 2)
                                {
                                    isFullHouse = true;
                                }
                            }
                        }
                    }
                    if(isFullHouse)
                    {
                        score = m_DiceArray[(int)m_CurrentPlayer].Sum();
                    }
                }break;
            case ScoringRule.FourOfAKind:
                {
                    // Counts of 4 and 5 both qualify, and the score is four dice of that face, so
                    // five sixes give 24.
                    for (int i = 0; i < m_DiceResultCount[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceResultCount[(int)m_CurrentPlayer][i] >= 4)
                        {
                            score = (i + 1) * 4;
                        }
                    }
                }break;
            case ScoringRule.LittleStraight:
                {
                    // Faces 1 to 5 must each appear exactly once, with no 6; the order of the dice
                    // does not matter.
                    int[] countArrayLittle = { 1, 1, 1, 1, 1, 0 };
                    if (m_DiceResultCount[(int)m_CurrentPlayer].SequenceEqual(countArrayLittle))
                    {
                        score = 30;
                    }
                }break;
            case ScoringRule.BigStraight:
                {
                    // Faces 2 to 6 must each appear exactly once, with no 1.
                    int[] countArrayBig = { 0, 1, 1, 1, 1, 1 };
                    if (m_DiceResultCount[(int)m_CurrentPlayer].SequenceEqual(countArrayBig))
                    {
                        score = 30;
                    }
                }break;
            case ScoringRule.Choice:
                {
                    // Choice adds all five faces, whatever they are.
                    for (int i = 0; i < m_DiceArray[(int)m_CurrentPlayer].Length; i++)
                    {
                        score += m_DiceArray[(int)m_CurrentPlayer][i];
                    }
                }break;
            case ScoringRule.Yacht:
                {
                    // All five dice alike score a flat 50.
                    for (int i = 0; i < m_DiceResultCount[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (m_DiceResultCount[(int)m_CurrentPlayer][i] == 5)
                        {
                            score = 50;
                        }
                    }
                }break;
        }
        // After ClearDiceAndScores the faces and counts are zero, so every rule scores 0.
        return score;
    }

    private void DestroyDice()
    {
    }

    /// <summary>
    /// Plays seats 1 to 3. After half a second of waiting it throws once, and once that throw has
    /// settled it takes the open category with the highest score. m_Rerolls at zero marks a turn
    /// not yet thrown, and ChooseScore sets it back for the next turn.
    /// </summary>
    private void AIUpdate()
    {
        if(m_CurrentPlayer != PlayerOptions.Player0)
        {
            if(m_Rerolls[(int)m_CurrentPlayer] == 0)
            {
                m_TimeWaiting += Time.deltaTime;
                if(m_TimeWaiting > 0.5f)
                {
                    Roll();
                    m_TimeWaiting = 0;
                }
            }
            else
            {
                // Waits through both throw phases, so the faces are read before a category is
                // chosen.
                if(!m_IsWatchDice && !m_IsRollStarted)
                {
                    List<int> scoreResults = new List<int>();
                    List<int> indexes = new List<int>();

                    for (int i = 0; i < m_IsRuleUsed[(int)m_CurrentPlayer].Length; i++)
                    {
                        if (!m_IsRuleUsed[(int)m_CurrentPlayer][i])
                        {
                            scoreResults.Add(Scoring((ScoringRule)i));
                            indexes.Add(i);
                        }
                    }
                    // Because the comparison is >=, ties go to the later category: with Choice 20
                    // and Sixes 20 both open, Choice is taken.
                    int bestPosition = 0;
                    int index = 0;
                    for (int i = 0; i < scoreResults.Count; i++)
                    {
                        if (scoreResults[i] >= scoreResults[bestPosition])
                        {
                            bestPosition = i;
                            index = indexes[i];
                        }
                    }
                    Debug.Log(m_CurrentPlayer + "SCORE: " + index);
                    ChooseScore(index);
                }
            }
        }
    }

    /// <summary>
    /// Highlights the chosen opponent button and dims the other two to 0.2 alpha. It then fills the
    /// shared panel with seat index + 1: filled categories show their score on the alternate
    /// colour, and open ones show "?" on white.
    /// </summary>
    public void OpponentButtonPress(int index)
    {
        for(int i = 0; i < m_OpponentButtons.Length; i++)
        {
            if(index == i)
            {
                m_OpponentButtons[i].gameObject.GetComponent<Image>().color = m_OpponentButtonColor;
            }
            else
            {
                m_OpponentButtons[i].gameObject.GetComponent<Image>().color = new Color(m_OpponentButtonColor.r, m_OpponentButtonColor.g, m_OpponentButtonColor.b, 0.2f);
            }
        }
        for (int i = 0; i < m_OpponentResults.Length; i++)
        {
            if (m_IsRuleUsed[index + 1][i])
            {
                m_OpponentResults[i].text = m_ScoreResults[index + 1][i].ToString();
                m_OpponentResults[i].gameObject.transform.parent.
                    GetComponent<Image>().color = m_ScoreAltColour;
            }
            else
            {
                m_OpponentResults[i].text = "?";
                m_OpponentResults[i].gameObject.transform.parent.
                    GetComponent<Image>().color = Color.white;
            }
        }
    }

    /// <summary>
    /// Adds to the pending increase, capped so that committed plus pending never passes the level's
    /// Max. At Level 0 (Max 125) with 100 committed, adding 50 reaches 150, so the increase becomes
    /// 25 and the panel shows 125.
    /// </summary>
    public void PlaceBet(int increase)
    {
        m_BetUpdate += increase;
        if(m_Bets[0] + m_BetUpdate >= m_GameDetails[Level].Max)
        {
            m_BetUpdate = m_GameDetails[Level].Max - m_Bets[0];
            BetPanel.SetTotalBet(m_GameDetails[Level].Max);
        }
        else
        {
            BetPanel.SetTotalBet(m_Bets[0] + m_BetUpdate);
        }
        Debug.Log(m_Bets[0]);
    }
    /// <summary>
    /// Drops the pending increase; the committed stake stays and is shown again.
    /// </summary>
    public void ResetBet()
    {
        m_BetUpdate = 0;
        BetPanel.SetTotalBet(m_Bets[0]);
    }

    /// <summary>
    /// The same increase is added to all four seats, so every seat plays for the same stake.
    /// m_Bets[0] is the player's stake, which EndGame uses; only the player's increase is charged.
    /// </summary>
    private void ConfirmBet()
    {
        Bet(m_BetUpdate);
        for(int i = 0; i < m_Bets.Length; i++)
        {
            m_Bets[i] += m_BetUpdate;
        }

        m_BetUpdate = 0;
    }

    /// <summary>
    /// Shows the end popup and settles seat 0's stake. An opponent whose total is equal or lower
    /// counts as beaten, so ties favour the player. Only beating or tying all three pays three
    /// times the stake, also used for gambler XP: a stake of 50 pays 150. Otherwise the text
    /// reports the stake as lost, and no chips move here.
    /// </summary>
    private void EndGame()
    {
        m_ExitPopUp.SetActive(true);
        int wins = 0;
        for(int i = 1; i < m_ScoreResults.Length; i++)
        {
            if (m_ScoreResults[0].Sum() >= m_ScoreResults[i].Sum())
            {
                wins++;
            }
        }

        if (wins == 3)
        {
            m_ExitText.text = "  You Won!!! \n +" + m_Bets[0] * 3;
            int amount = m_Bets[0] * 3;
            GameSessionStats.CurrentEarnings += amount;
            AccountManager.Instance.ChangeBalance(amount);
            InGameManager.Instance.GainGamblerXP(
                AccountManager.Instance.CalculateGamblerXPGain(m_Bets[0] * 3));

            QuestManager.Instance.WinGameListener(this);
        }
        else
        {
            m_ExitText.text = "  You lost \n -" + m_Bets[0];
        }
        
        QuestManager.Instance.PlayGameListener(this);
    }

    /// <summary>
    /// Puts a die that fell below MIN_DIE_HEIGHT back at the local origin and forces the settle
    /// phase, so the throw is still read even if the dice never all counted as moving.
    /// </summary>
    private void DiceHeightCheck(Die die)
    {
        if(die.DieObject.transform.localPosition.y < MIN_DIE_HEIGHT)
        {
            die.DieObject.transform.localPosition = Vector3.zero;
            m_IsRollStarted = true;
        }
    }

    /// <summary>
    /// Clears bets, turns, the throw in flight and all four score sheets, including the UI, so a new
    /// game begins at the player's seat. The first roll afterwards charges the stake again.
    /// </summary>
    public void ResetGame()
    {
        // Bets and throw counts are cleared for all four seats.
        for(int i = 0; i < m_Bets.Length; i++)
        {
            m_Bets[i] = 0;
            m_Rerolls[i] = 0;
        }
        m_BetUpdate = 0;
        m_CurrentPlayer = PlayerOptions.Player0;
        // Clearing both throw flags abandons any throw still in flight.
        m_IsWatchDice = m_IsRollStarted = false;
        BetPanel.SetTotalBet(0);
        for (int i = 0; i < m_ScoreResults.Length; i++)
        {
            for(int j = 0; j < m_ScoreResults[i].Length; j++)
            {
                m_ScoreResults[i][j] = 0;
                m_IsRuleUsed[i][j] = false;
            }
        }
        for (int i = 0; i < m_ScoresObj.Length; i++)
        {
            m_ScoresObj[i].ScoreResult.text = "?";
            m_ScoresObj[i].ScoreButton.image.color = Color.white;
            m_ScoresObj[i].ScoreButton.interactable = false;
        }
        for (int i = 0; i < m_OpponentResults.Length; i++)
        {
            m_OpponentResults[i].text = "?";
            m_OpponentResults[i].gameObject.transform.parent.
                GetComponent<Image>().color = Color.white;
        }
        for(int i = 0; i < m_DiceResultsUI.Length; i++)
        {
            m_DiceResultsUI[i].gameObject.SetActive(false);
        }

        m_ScoreSum.text = "0";
        for(int i = 0; i < m_OpponentSumsUi.Length; i++)
        {
            m_OpponentSumsUi[i].text = "0";
        }

        // Hides the popup that EndGame showed, whether the reset came from the R key or the
        // popup's reset button.
        m_ExitPopUp.SetActive(false);
    }
}
