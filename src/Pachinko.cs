/*
 * Runs a Pachinko table. Start builds the UI from a prefab. The chip, clear and rebet buttons
 * adjust CurrentBet within the current level's Min and Max. A shot turns the bet into a shuffled
 * list of ball values and hands it to the shooter. Each ball reports back through BallInGoal. Once
 * every ball has landed, a result window computes the payout, which is added to the balance. Every
 * button handler refuses to act while balls tagged PinBall or an object tagged Pachinko_Alert
 * exist, so a bet cannot change during a shot or while results are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Pachinko : Game
{
    #region Fields
    /// <summary>
    /// Assigned in Start so balls reach the active table through Instance.
    /// </summary>
    private static Pachinko s_Instance;

    private enum PachinkoState
    {
        Betting,
        Playing
    } // PachinkoState

    private BetPanel m_BetPanel;

    public int CurrentBet;

    private Camera m_MainCamera;

    public int MinBet;

    public int MaxBet;

    public int GeneralMaxBet;

    private int m_LastBet;

    public int PachinkoGameState = 0; //PachinkoState enum() {Betting, Playing}

    private Pachinko_Shooter m_PachinkoShooter;

    private List<int> m_BallsToSpawn;

    private List<int> m_CachedList;

    /// <summary>
    /// Kept apart from the list because BallInGoal compares the number of landed balls against this
    /// count to detect the last ball.
    /// </summary>
    private int m_CachedListLength;

    private GameObject m_PachinkoPanelGO;

    public GameObject PachinkoMainGo;

    public GameObject UIContainer;

    private GameObject m_BankMoneyContainer;

    private GameObject m_BankMoney;

    private Text m_CurrentBetText;

    private GameObject m_ResultsContainer;

    private int[] _boxesNum = new int[5];

    /// <summary>
    /// One entry per landed ball as {ballValue, box}, where box is 1 to 5 from Pachinko_Ball, or 0
    /// for an unrecognised floor; it is emptied at the start of each shot.
    /// </summary>
    public List<int[]> ballsInBoxes = new List<int[]>();

    /// <summary>
    /// One row per table level, chosen by Level: Levels are the five chip amounts on the bet
    /// buttons, and Min and Max bound the bet for one shot.
    /// </summary>
    private readonly GameDetails[] m_GameDetails = new[]
    {
        new GameDetails() {Levels = new[] {1, 5, 10, 25, 50}, Min = 1, Max = 1250,},
        new GameDetails() {Levels = new[] {25, 50, 100, 200, 500}, Min = 25, Max = 12500,},
        new GameDetails() {Levels = new[] {200, 500, 1000, 5000, 10000}, Min = 200, Max = 250000,}
    };
    #endregion Fields

    #region Properties
    public static Pachinko Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Pachinko();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Valid only while Level is 0, 1 or 2, the three rows of m_GameDetails.
    /// </summary>
    public Game.GameDetails Details
    {
        get { return m_GameDetails[Level]; }
    }
    #endregion Properties

    #region Methods
    /// <summary>
    /// Instantiates the Pachinko prefab and caches its parts by child path, so these paths must
    /// match the prefab. Ends with a zero bet and the Start, BetClear and Rebet buttons wired.
    /// </summary>
    public void SetUpPachinkoUI(){
        PachinkoMainGo = (GameObject)Instantiate(Resources.Load("Prefabs/GameUI/Pachinko/Pachinko"));
        UIContainer = PachinkoMainGo.transform.Find("UI").gameObject;

        m_PachinkoPanelGO = UIContainer.transform.Find("Bet Panel").gameObject;
        m_CurrentBetText = m_PachinkoPanelGO.transform.Find("BettingBackround/CurrentBetHolder/CurrentBet").GetComponent<Text>();

        m_ResultsContainer = PachinkoMainGo.transform.Find("ResultWindowContainer/Container").gameObject;

        m_BetPanel = m_PachinkoPanelGO.GetComponent<BetPanel>();

        UnityEngine.Events.UnityAction[] unityActions = new UnityEngine.Events.UnityAction[5];
            for (int i = 0; i < unityActions.Length; i++) {
                // A C# for-loop shares one i across all its closures, so without this copy every
                // lambda would see 5 and index past the five chips.
                int index = i;
                // Level is read when the button is clicked, not here, so the chip amount follows
                // the current table row.
                unityActions[i] = () => { ButtonClick(m_GameDetails[Level].Levels[index], m_BetPanel.GetButtons[index]); };
            }

        m_BetPanel.Setup(m_GameDetails[Level].Levels, unityActions, m_GameDetails[Level].Min, m_GameDetails[Level].Max, true);
        SetCurrentBetTo(0);


        Button startButton = UIContainer.transform.Find("Start").GetComponent<Button>();
        Button clearButton = UIContainer.transform.Find("BetClear").GetComponent<Button>();
        Button rebetButton = UIContainer.transform.Find("Rebet").GetComponent<Button>();


        SetButtonMethod(startButton, StartShootSequence);
        SetButtonMethod(clearButton, ClearBet);
        SetButtonMethod(rebetButton, Rebet);
    }

    /// <summary>
    /// Restores the bet of the last shot that passed the minimum check, even if that shot was
    /// refused for balance; does nothing while m_LastBet is still zero.
    /// </summary>
    public void Rebet()
    {
        // if cant use buttons - return
        if (m_LastBet == 0 || GameIsRunning() || WindowExists())
            return;

        // redo last played bet
        SetCurrentBetTo(m_LastBet);
        SetBetTextTo(m_LastBet);
    }

    public void ClearBet()
    {
        //if cant use buttons - return
        if (GameIsRunning() || WindowExists())
            return;

        // cancel bets
        SetCurrentBetTo(0);
        SetBetTextTo(0);
    }

    public void ButtonClick(int amount, Button clicked)
    {
        // if cant use buttons - return
        if (GameIsRunning() || WindowExists())
            return;

        // add money to the bet
        CurrentBet += amount;

        // check if full, if so return max amount
        if (CurrentBet > Details.Max)
        {
            // Example: on level 0, where Max is 1250, a bet of 1240 plus a 50 chip is clamped to
            // 1250 and a warning is shown.
            CurrentBet = Details.Max;
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Max bet on this table reached!", 2);
        }

        // update the bets
        SetCurrentBetTo(CurrentBet);
        SetBetTextTo(CurrentBet);
        m_BetPanel.SetActiveSelection(clicked);
    }

    public override void Update()
    {
        //nothing
    }

    public override void Start()
    {
        base.Start();
        // Overwrites any earlier instance so balls report to this table.
        s_Instance = this;

        m_MainCamera = Camera.main;

        GameStats = StatisticsManager.Instance.GetGameStatistics("Pachinko");
        GeneralMaxBet = 500000; 
        
        SetUpPachinkoUI();

        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Pachinko;
        m_PachinkoShooter = UIContainer.transform.Find("PinballGround/Shooter").gameObject.GetComponent<Pachinko_Shooter>();
        m_LastBet = 0;
        PachinkoGameState = (int) PachinkoState.Betting;
        // The main camera stays off until Exit turns it back on.
        m_MainCamera.enabled = false;
    }

    /// <summary>
    /// Undoes Start: returns to the building state, re-enables the main camera and destroys the
    /// whole prefab instance, including its UI.
    /// </summary>
    public override void Exit()
    {
        base.Exit();
        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        InGameManager.Instance.ShowCasinoModeGUI(false);
        m_MainCamera.enabled = true;
        Destroy(PachinkoMainGo);
    }

    public void SetCurrentBetTo(int setBetMoney)
    {
        CurrentBet = setBetMoney;
    }

    public void SetBetTextTo(int bet)
    {
        // N0 formats a whole number with the culture's group separator, e.g. 12500 shows as 12,500
        // under en-US.
        m_CurrentBetText.text = bet.ToString("N0", System.Globalization.CultureInfo.CurrentCulture);
    }

    public void StartShootSequence()
    {
        // if cant use buttons - return
        if (GameIsRunning() || WindowExists())
            return;
        
        // Runs before the minimum check, so a refused shot still discards the previous landings.
        ClearBoxes();

        if(CurrentBet < Details.Min){
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "You must bet at least " + Details.Min, 2);
            return;
        }

        // bet
        int betAmount = 0;
        betAmount = CurrentBet;
        // Stored before the balance check, so Rebet can restore this bet even when the shot is
        // refused for lack of funds.
        m_LastBet = CurrentBet;

        if (AccountManager.Instance.Balance >= betAmount)
        {
                Bet(betAmount);

                //spawn balls
                m_CachedList = ReturnBallsBasedOnBet(betAmount);
                // BallInGoal needs this total to know when the last ball has landed.
                m_CachedListLength = m_CachedList.Count;
                m_PachinkoShooter.GameStart(m_CachedList);
        }
        else
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Not enough balance", 2);

    }

    public void BallInGoal(int box, int ballValue){
        ballsInBoxes.Add(new int[]{ballValue, box});
        // The window opens only when the number of landings equals the shot's ball count, e.g. on
        // the 30th entry of a 30-ball shot.
        if(ballsInBoxes.Count == m_CachedListLength){
             GameObject resultsWindow = (GameObject)Instantiate(Resources.Load("Prefabs/GameUI/Pachinko/PachinkoResultWindow"), m_ResultsContainer.transform);
             Pachinko_ResultWIndow resultScript = resultsWindow.GetComponent<Pachinko_ResultWIndow>();
             // The result window's result method turns the landings into the amount passed to
             // ChangeBalance.
             int totalBalance = resultScript.result(this.ballsInBoxes);

             AccountManager.Instance.ChangeBalance(totalBalance);
        }
    }



    private bool GameIsRunning()
    {

        // Any live object tagged PinBall counts as a shot in progress.
        GameObject[] pinBalls = GameObject.FindGameObjectsWithTag("PinBall");

        if (pinBalls.Length > 0)
            return true;
        else
            return false;
    }

    private bool WindowExists()
    {
        // Any object tagged Pachinko_Alert counts as an open window that blocks betting and
        // shooting.
        GameObject[] resultWindow = GameObject.FindGameObjectsWithTag("Pachinko_Alert");

        if (resultWindow.Length > 0)
            return true;
        else
            return false;
    }

    private void ClearBoxes(){
        ballsInBoxes.Clear();
    }

    /// <summary>
    /// Greedily splits the bet into ball values, choosing the denomination from the range of the
    /// remaining amount. Trace for 275: the ≤500 tier gives two 100s, leaving 75; the ≤100 tier
    /// gives one 50, leaving 25; the ≤50 tier gives twenty-five 1s, for 28 balls totalling 275.
    /// Each pass takes at least one ball, so the loop ends. A bet of zero or less yields an empty
    /// list.
    /// </summary>
    private List<int> ReturnBallsBasedOnBet(int bet){
        List<int> balls = new List<int>();
        int ballCount = 0;
        int remaining;

		int originalBet = bet;
        
        while(bet > 0){
            if(bet <= 50){
                ballCount = (bet);
                remaining = (bet % 1);
                bet -= ballCount;
                
                for(int i = 0; i < ballCount; i++){
                    balls.Add(1);
                }
            } else if(bet <= 100){
                ballCount = (bet / 50);
                remaining = (bet % 50);
                bet -= (50 * ballCount);

                for(int i = 0; i < ballCount; i++){
                    balls.Add(50);
                }
            } else if(bet <= 500){
                ballCount = (bet / 100);
                remaining = (bet % 100);
                bet -= (100 * ballCount);

                for(int i = 0; i < ballCount; i++){
                    balls.Add(100);
                }
            } else if(bet <= 1000){
                ballCount = (bet / 500);
                remaining = (bet % 500);
                bet -= (500 * ballCount);

                for(int i = 0; i < ballCount; i++){
                    balls.Add(500);
                }
            } else if(bet <= 5000){
                ballCount = (bet / 1000);
                remaining = (bet % 1000);
                bet -= (1000 * ballCount);

                for(int i = 0; i < ballCount; i++){
                    balls.Add(1000);
                }
            } else if(bet <= 10000){
                ballCount = (bet / 5000);
                remaining = (bet % 5000);
                bet -= (5000 * ballCount);

                for(int i = 0; i < ballCount; i++){
                    balls.Add(5000);
                }
            } else if(bet <= 50000){
                ballCount = (bet / 10000);
                remaining = (bet % 10000);
                bet -= (10000 * ballCount);

                for(int i = 0; i < ballCount; i++){
                    balls.Add(10000);
                }
            } else {
                ballCount = bet / 50000;
                remaining = (bet % 50000);
                bet -= (50000 * ballCount);

                for(int i = 0; i < ballCount; i++){
                    balls.Add(50000);
                }
            }
        }

        //  final ball list shorter than 30, add some balls to make the game more exciting
        if(balls.Count < 30 && originalBet > 50){
            // Skipped for bets of 50 or less, which are already all 1-balls. In the 275 example,
            // both 100s are split into pairs of 50s, taking 28 balls to 30.
            MakeMoreBalls(balls);
        }

        return RandomizeList(balls);

    }

    
    /// <summary>
    /// Repeatedly replaces one ball of the highest value with smaller balls of the same total until
    /// there are at least 30, so the sum of the bet never changes. The passed list is edited in
    /// place. A 50 expands into fifty 1s, so the count can overshoot 30.
    /// </summary>
    private List<int> MakeMoreBalls(List<int> ballList){

        while(ballList.Count < 30){
            // find max number
            int biggestIndex = ballList.IndexOf(ballList.Max());

		    // ballType members equal their ball values, so the cast selects the case for the
		    // largest denomination.
		    Pachinko_Ball.ballType type = ((Pachinko_Ball.ballType)ballList[biggestIndex]);
            switch (type)
            {
                case Pachinko_Ball.ballType.ball_50:
                    // Removes the first 50 in the list, which is a ball of the maximum value found
                    // above.
                    ballList.Remove(50);
                    for(int i = 0; i < 50; i++)
                        ballList.Add(1);
                    break;
                case Pachinko_Ball.ballType.ball_100:
                    ballList.Remove(100);
                        ballList.Add(50);
                        ballList.Add(50);
                    break;
                case Pachinko_Ball.ballType.ball_500:
                    ballList.Remove(500);
                    for(int i = 0; i < 5; i++)
                        ballList.Add(100);
                    break;
                case Pachinko_Ball.ballType.ball_1000:
                    ballList.Remove(1000);
                    for(int i = 0; i < 2; i++)
                        ballList.Add(500);
                    break;
                case Pachinko_Ball.ballType.ball_5000:
                    ballList.Remove(5000);
                    for(int i = 0; i < 5; i++)
                        ballList.Add(1000);
                    break;
                case Pachinko_Ball.ballType.ball_10000:
                    ballList.Remove(10000);
                    for(int i = 0; i < 2; i++)
                        ballList.Add(5000);
                    break;
                case Pachinko_Ball.ballType.ball_50000:
                    ballList.Remove(50000);
                    for(int i = 0; i < 5; i++)
                        ballList.Add(10000);
                    break;
                default:
                    break;
            }
        }

        
        return ballList;
    }

    /// <summary>
    /// Each step draws a random remaining entry and moves it to the new list. The int overload of
    /// Random.Range excludes its upper bound, so the index stays valid. Removing by value drops the
    /// first equal entry, which is interchangeable with the drawn one, so the output holds the same
    /// values. The input list ends empty.
    /// </summary>
    private List<int> RandomizeList(List<int> listToShuffle){
        List<int> shuffled = new List<int>();

        int random = 0;
        int currentListCount = listToShuffle.Count;

        for(int i = 0; i < currentListCount; i++){
            random = UnityEngine.Random.Range(0, listToShuffle.Count);
            shuffled.Add(listToShuffle[random]);
            listToShuffle.Remove(listToShuffle[random]);
        }

        return shuffled;
    }

    #endregion Methods
}
