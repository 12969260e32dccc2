/*
 * Runs a blackjack table as a per-frame state machine: Update dispatches on m_CurrentState, and
 * each Start* method resets the shared cursor m_CurrentPlayerCounter and the timer pair
 * m_DealTimer/m_DealTrigger before switching phase. In Idle the human clicks chips onto any of
 * four seats. Betting gives seats left empty random AI bets, Dealing gives every hand two cards
 * with the dealer's second face down, and DealerTurn lets each seat play in order through
 * Hit/Stand buttons or a hit-below-17 rule. Cashing then settles human seats against the dealer
 * and starts a new round. m_PlayersList always holds the four seats first and the dealer last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Blackjack : CardGame
{

    private static Blackjack s_Instance;

    /// <summary>
    /// Target count: PlayerHit turns a hand that reaches it into NATURAL or STANDING, and one that
    /// passes it into BUST.
    /// </summary>
    private const int BLACKJACK_CAP = 21;

    private GameState m_CurrentState;

    /// <summary>
    /// Four seats plus the dealer, so 5 once CreateNewPlayers has run; loops that stop at
    /// m_PlayerCount - 1 skip the dealer.
    /// </summary>
    private int m_PlayerCount;
    /// <summary>
    /// Indices 0-3 match m_PlayerSeats, m_SeatButtons and m_PrevBetArray; index 4 is the dealer.
    /// The list is rebuilt every round.
    /// </summary>
    private List<BlackjackPlayer> m_PlayersList;
    /// <summary>
    /// Shared cursor into m_PlayersList: every Start* method sets it to 0, and each phase's Update
    /// advances it.
    /// </summary>
    private int m_CurrentPlayerCounter;
    /// <summary>
    /// Accumulates Time.deltaTime until it passes m_DealTrigger, which is 0.2s in Idle, 0.8s per
    /// dealt card, 1s per AI decision and 3s per cashed seat.
    /// </summary>
    private float m_DealTimer;
    private float m_DealTrigger;
    /// <summary>
    /// 0 during the first dealing pass and 1 during the second, so each hand gets two cards.
    /// </summary>
    private int m_DealCounter;
    /// <summary>
    /// False means the current seat is settled on the next frame; true means the seat is settled
    /// and the code is waiting for the trigger before moving to the next seat.
    /// </summary>
    private bool m_CashingResolved;

    /// <summary>
    /// Last nonzero bet per seat, replayed by Rebet. Start creates it once, so it carries over
    /// between rounds.
    /// </summary>
    private int[] m_PrevBetArray;
    /// <summary>
    /// Running sum of chips added by PlayerBet this round, used for the human balance check;
    /// ClearBet and ResetGame zero it.
    /// </summary>
    private int m_TotalBet;

    /// <summary>
    /// One table per Level, each with five chip values for the bet panel and a per-seat min and
    /// max. At Level 1, for example, the chips run 25 to 500 and a seat's bet is clamped to 12500.
    /// </summary>
    private readonly Game.GameDetails[] m_GameDetails = new Game.GameDetails[]{
        new Game.GameDetails{Levels = new int[]{1, 5, 10, 25, 50}, Min = 1, Max = 1250},
        new Game.GameDetails{Levels = new int[]{25, 50, 100, 200, 500}, Min = 25, Max = 12500 },
        new Game.GameDetails { Levels = new int[] { 200, 500, 1000, 5000, 10000 }, Min = 200, Max = 250000 }
    };

    //Objects and UI
    private GameObject m_GameCanvasObj;
    /// <summary>
    /// The seat objects named "Lines0" to "Lines3"; their index is the seat index used everywhere
    /// else.
    /// </summary>
    private GameObject[] m_PlayerSeats;
    private GameObject m_DealerSeat;
    private GameObject m_BetPanelObj;
    private Button m_HitBtn;
    private Button m_StandBtn;
    private Button m_BetBtn;
    private Button[] m_SeatButtons;

    private int m_SelectedSeatIndex;
    /// <summary>
    /// Chip value picked on the bet panel; each seat click during Idle adds it once.
    /// </summary>
    private int m_SelectedCoinAmount;
    /// <summary>
    /// Set by the Place Bet button; UpdateIdle waits for it.
    /// </summary>
    private bool m_PlayerDoneBetting;

    private BetPanel m_BetPanel;

    /// <summary>
    /// Creates the instance lazily on first read; nothing else in the code shown assigns
    /// s_Instance.
    /// </summary>
    public static Blackjack Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Blackjack();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Stake table for the current Level, so Level must be 0 to 2.
    /// </summary>
    public Game.GameDetails Details
    {
        get
        {
            return m_GameDetails[Level];
        }
    }

    /// <summary>
    /// Order matters here: the canvas must exist before SetupUI looks up its children, and SetupUI
    /// must fill m_PlayerSeats before StartNewRound builds players on those seats.
    /// </summary>
    public override void Start()
    {
        base.Start();
        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Blackjack;

        m_GameCanvasObj = Instantiate(Resources.Load("Prefabs/GameUI/BlackjackCanvas")) as GameObject;

        GameStats = StatisticsManager.Instance.GetGameStatistics("Blackjack");

        TotalBetLeaderboardID = "YOUR_LEADERBOARD_ID";

        SetupLeaderboard(m_GameCanvasObj);

        m_PlayersList = new List<BlackjackPlayer>();

        m_PrevBetArray = new int[4];

        for (int i = 0; i < m_PrevBetArray.Length; i++)
        {
            m_PrevBetArray[i] = 0;
        }

        SetupUI();

        m_CurrentState = GameState.Idle;

        StartNewRound();
    }

    public override void Exit()
    {
        base.Exit();
        Destroy(m_GameCanvasObj.gameObject);
    }

    /// <summary>
    /// The base call refreshes every in-game card's UI each frame, before the phase handler runs.
    /// </summary>
    public override void Update()
    {
        base.Update();

        switch (m_CurrentState)
        {
            case GameState.Idle: UpdateIdle(); break;
            case GameState.Betting: UpdateBetting(); break;
            case GameState.Dealing: UpdateDealing(); break;
            case GameState.DealerTurn: UpdateDealerTurn(); break;
            case GameState.Cashing: UpdateCashing(); break;
            default: break;
        }
    }

    /// <summary>
    /// Finds UI children by name, so a renamed object in the canvas prefab throws here.
    /// </summary>
    private void SetupUI()
    {
        m_PlayerSeats = new GameObject[4];
        m_SeatButtons = new Button[4];

        m_DealerSeat = m_GameCanvasObj.transform.Find("Dealer").gameObject;

        for (int i = 0; i < m_PlayerSeats.Length; i++)
        {
            m_PlayerSeats[i] = m_GameCanvasObj.transform.Find("Lines" + i).gameObject;
            m_SeatButtons[i] = m_PlayerSeats[i].GetComponent<Button>();
            // Copies the loop variable so that each lambda captures its own seat; C# shares one
            // for-loop variable across iterations, so without the copy every button would call
            // SelectSeat(4).
            int index = i;
            SetButtonMethod(m_SeatButtons[i], ()=> { SelectSeat(index); });
        }

        m_BetPanelObj = m_GameCanvasObj.transform.Find("Bet Panel").gameObject;

        m_BetBtn = m_BetPanelObj.transform.Find("PlaceBetBtn").GetComponent<Button>();

        SetButtonMethod(m_BetBtn, PlayerBetButton);
        SetButtonMethod(m_BetPanelObj.transform.Find("RebetBtn").GetComponent<Button>(), Rebet);
        SetButtonMethod(m_BetPanelObj.transform.Find("ClearBetBtn").GetComponent<Button>(), ClearBet);

        m_HitBtn = m_GameCanvasObj.transform.Find("HitBtn").GetComponent<Button>();
        SetButtonMethod(m_HitBtn, PlayerHitButton);

        m_StandBtn = m_GameCanvasObj.transform.Find("StandBtn").GetComponent<Button>();
        SetButtonMethod(m_StandBtn, PlayerStandButton);

        m_BetPanel = m_BetPanelObj.GetComponent<BetPanel>();

        UnityEngine.Events.UnityAction[] actions = new UnityEngine.Events.UnityAction[5];
        for (int i = 0; i < actions.Length; i++)
        {
            int index = i;
            // The same per-iteration copy is needed for the chip buttons. Level is read when the
            // button is clicked, not when it is set up.
            actions[i] = () => { SetBet(m_GameDetails[Level].Levels[index], m_BetPanel.GetButtons[index]); };
        }

        // Preselects the lowest chip so a seat click works before any chip is chosen.
        SetBet(m_GameDetails[Level].Levels[0], m_BetPanel.GetButtons[0]);

        m_BetPanel.Setup(m_GameDetails[Level].Levels, actions, m_GameDetails[Level].Min, m_GameDetails[Level].Max, true);

        m_BetPanelObj.SetActive(false);
    }

    /// <summary>
    /// Acts on the seat under the cursor; UpdateDealerTurn makes this button interactable only when
    /// that seat is a human hand in PLAYING.
    /// </summary>
    private void PlayerHitButton()
    {
        PlayerHit(m_PlayersList[m_CurrentPlayerCounter]);
    }

    private void PlayerStandButton()
    {
        PlayerStand(m_PlayersList[m_CurrentPlayerCounter]);
    }

    private void PlayerBetButton()
    {
        m_PlayerDoneBetting = true;
        m_BetPanelObj.gameObject.SetActive(false);

        //After betting time, turn Ai out of watchers into players
        for (int i = 0; i < m_PlayersList.Count; i++)
        {
            // Seats still at zero become AI and the ones holding chips become the human's;
            // UpdateBetting relies on this split.
            m_PlayersList[i].IsAi = m_PlayersList[i].CurrentBet == 0;
            m_PlayersList[i].UpdateStatus();
        }

        //Store current bet
        for (int i = 0; i < m_PrevBetArray.Length; i++)
        {
            // This runs after IsAi is set, so only the human's nonzero bets are stored, and a seat
            // left empty keeps its earlier stored value.
            if (m_PlayersList[i].CurrentBet != 0)
            {
                m_PrevBetArray[i] = m_PlayersList[i].CurrentBet;
            }
        }
    }

    private void SetBet(int amount, Button clicked)
    {
        m_SelectedCoinAmount = amount;
        m_BetPanel.SetActiveSelection(clicked);
    }

    /// <summary>
    /// Empties every seat's bet, its chip images and the total; Place Bet stays disabled until a
    /// seat is clicked again or Rebet is used.
    /// </summary>
    private void ClearBet()
    {
        for (int i = 0; i < m_PlayersList.Count; i++)
        {
            m_PlayersList[i].CurrentBet = 0;
            m_PlayersList[i].UpdateBet();
        }

        ClearAllCoins();
        m_BetBtn.interactable = false;
        m_TotalBet = 0;
    }

    /// <summary>
    /// Goes through PlayerBet, so the balance check and the Max clamp still apply, and the stored
    /// amounts are added to any chips already on the seats.
    /// </summary>
    private void Rebet()
    {
        for (int i = 0; i < m_PrevBetArray.Length; i++)
        {
            if (m_PrevBetArray[i] != 0)
            {
                PlayerBet(m_PlayersList[i], m_PrevBetArray[i]);
            }
        }

        m_BetBtn.interactable = true;
    }

    /// <summary>
    /// Index 4 (the dealer) and higher only clear the highlights, which is what the later phases
    /// rely on when the cursor moves onto the dealer or past it.
    /// </summary>
    private void SelectSeat(int index)
    {
        // During Idle every seat pulses and is outlined as a prompt to bet; in other phases only
        // the chosen seat keeps its outline.
        DeselectAllSeats(m_CurrentState == GameState.Idle);
        if (index >= m_PlayerSeats.Length) return;
        m_SelectedSeatIndex = index;
        m_PlayerSeats[index].GetComponent<Outline>().enabled = true;

        //Allow placing bet while idle
        if (m_CurrentState == GameState.Idle)
        {
            m_BetBtn.interactable = true;
            // Each click adds one chip: clicking a seat three times with the 5 chip makes its bet
            // 15, subject to balance and Max.
            PlayerBet(m_PlayersList[m_SelectedSeatIndex], m_SelectedCoinAmount);
        }
    }

    private void DeselectAllSeats(bool pulse)
    {
        for (int i = 0; i < m_PlayerSeats.Length; i++)
        {
            m_PlayerSeats[i].GetComponent<Outline>().effectColor += new Color(0, 0, 0, 1);
            m_PlayerSeats[i].GetComponent<GenericPulse>().enabled = pulse;
            m_PlayerSeats[i].GetComponent<Outline>().enabled = pulse;
        }
    }

    /// <summary>
    /// Rebuilds a seat's whole chip pile instead of adding to it: it removes the old images, then
    /// draws CoinManager's pile for amount plus the seat's current bet, clamped to Max. PlayerBet
    /// passes 0 because it has already updated the bet. The seat must be one of m_PlayerSeats.
    /// </summary>
    private void AddCoin(int amount, GameObject seat)
    {
        ClearPlayerCoins(seat);

        int currentBet = amount + m_PlayersList[System.Array.IndexOf(m_PlayerSeats, seat)].CurrentBet;
        currentBet = currentBet > Details.Max ? Details.Max : currentBet;

        List<Sprite> sprites = CoinManager.Instance.GetPile(currentBet);

        for (int i = 0; i < sprites.Count; i++)
        {
            Transform betPanel = seat.transform.Find("BetPos").transform;

            GameObject coin = new GameObject("Coin");
            Image image = coin.AddComponent<Image>();
            image.sprite = sprites[i];
            coin.transform.SetParent(betPanel);

            image.raycastTarget = false;

            RectTransform rectTransform = image.GetComponent<RectTransform>();
            // Half-size scales with screen width: 25 at 1375 pixels wide, so a 50 pixel coin, and
            // 50 at 2750 pixels wide.
            float size = (25f * Screen.width / 1375f);
            // Offsets each coin by its child position, one unit right and up from the one before,
            // so the pile stacks diagonally.
            float index = betPanel.childCount - 1;

            rectTransform.offsetMin = new Vector2(-size + index, -size + index);
            rectTransform.offsetMax = new Vector2(size + index, size + index);
            
        }
    }

    private void ClearPlayerCoins(GameObject seat)
    {
        Transform betPanel = seat.transform.Find("BetPos").transform;
        for (int i = 0; i < betPanel.childCount; i++)
        {
            Destroy(betPanel.GetChild(i).gameObject);
        }
    }

    private void ClearAllCoins()
    {
        for (int p = 0; p < m_PlayerSeats.Length; p++)
        {
            Transform betPanel = m_PlayerSeats[p].transform.Find("BetPos").transform;
            for (int i = 0; i < betPanel.childCount; i++)
            {
                Destroy(betPanel.GetChild(i).gameObject);
            }
        }
    }

    private void EnableSeatButtons(bool enabled)
    {
        for (int i = 0; i < m_SeatButtons.Length; i++)
        {
            m_SeatButtons[i].interactable = enabled;
        }
    }

    /// <summary>
    /// Opens a betting round: shows the bet panel, hides Hit/Stand and enables the seat buttons,
    /// while Place Bet stays disabled until a chip is placed.
    /// </summary>
    private void StartIdle()
    {
        m_CurrentPlayerCounter = 0;
        m_DealTimer = 0.0f;
        m_DealTrigger = 0.2f;

        m_BetPanelObj.gameObject.SetActive(true);
        m_HitBtn.gameObject.SetActive(false);
        m_StandBtn.gameObject.SetActive(false);

        m_PlayerDoneBetting = false;

        EnableSeatButtons(true);

        m_BetBtn.interactable = false;

        m_CurrentState = GameState.Idle;
    }

    /// <summary>
    /// Waits 0.2s after Place Bet before AI betting starts.
    /// </summary>
    private void UpdateIdle()
    {
        if(m_PlayerDoneBetting)
        {
            m_DealTimer += Time.deltaTime;
            if (m_DealTimer > m_DealTrigger)
            {
                StartBetting();
            }
        }
    }

    /// <summary>
    /// Locks the seats and starts the AI betting pass at seat 0.
    /// </summary>
    private void StartBetting()
    {
        DeselectAllSeats(false);
        EnableSeatButtons(false);

        m_CurrentPlayerCounter = 0;
        m_CurrentState = GameState.Betting;

        SelectSeat(m_CurrentPlayerCounter);
    }

    private void UpdateBetting()
    {
        // Each call handles at most one seat: a BETTING AI seat gets a bet, which sets it PLAYING,
        // and the next frame moves past it.
        if (m_PlayersList[m_CurrentPlayerCounter].CurrentStatus == BlackjackPlayer.PlayerStatus.BETTING)
        {
            if (m_PlayersList[m_CurrentPlayerCounter].IsAi)
            {
                // Unity's integer Random.Range excludes its upper bound, so at Level 0 an AI bets
                // 1 to 1249.
                int amount = UnityEngine.Random.Range(Details.Min, Details.Max);
                PlayerBet(m_PlayersList[m_CurrentPlayerCounter], amount);
            }
        }
        else
            m_CurrentPlayerCounter++;

        // Stops at index 4, so the dealer never bets.
        if (m_CurrentPlayerCounter >= m_PlayerCount - 1)
            StartDealing();
    }

    /// <summary>
    /// Replaces the four-deck shoe built by StartNewRound with a freshly shuffled 3 × 52 = 156-card
    /// deck.
    /// </summary>
    private void StartDealing()
    {
        m_CurrentPlayerCounter = 0;
        SelectSeat(m_CurrentPlayerCounter);

        CreateDeck(3);
        ShuffleDeck();

        m_DealTimer = 0.0f;
        m_DealTrigger = 0.8f;
        m_DealCounter = 0;

        m_HitBtn.gameObject.SetActive(true);
        m_StandBtn.gameObject.SetActive(true);

        m_CurrentState = GameState.Dealing;
    }

    /// <summary>
    /// Deals one card every 0.8s to seats 0-3 and then the dealer, and makes that pass twice, which
    /// is ten cards for five hands.
    /// </summary>
    private void UpdateDealing()
    {
        BlackjackPlayer currentPlayer = m_PlayersList[m_CurrentPlayerCounter];

        m_DealTimer += Time.deltaTime;

        if (m_DealTimer > m_DealTrigger)
        {
            SelectSeat(m_CurrentPlayerCounter);

            m_DealTimer = 0.0f;

            // Only the dealer's second card, dealt in pass 1, goes face down.
            bool hideCard = m_CurrentPlayerCounter == m_PlayerCount - 1 && m_DealCounter == 1;

            PlayerHit(currentPlayer, hideCard);

            m_CurrentPlayerCounter++;
        }

        // Checked after the increment, so a pass ends once the dealer has had a card.
        if (m_CurrentPlayerCounter >= m_PlayerCount)
        {
            if (m_DealCounter >= 1)
                StartDealerTurn();
            else
            {
                m_DealCounter++;
                m_CurrentPlayerCounter = 0;
            }
        }
    }

    private void StartDealerTurn()
    {
        m_CurrentPlayerCounter = 0;
        SelectSeat(m_CurrentPlayerCounter);

        m_DealTimer = 0.0f;
        m_DealTrigger = 1f;

        m_CurrentState = GameState.DealerTurn;
    }

    /// <summary>
    /// Plays out each hand in seat order. The dealer's turn comes last, so the dealer acts after
    /// seeing nothing but the finished seats.
    /// </summary>
    private void UpdateDealerTurn()
    {
        BlackjackPlayer currentPlayer = m_PlayersList[m_CurrentPlayerCounter];

        bool isPlayerTurn = !currentPlayer.IsAi && currentPlayer.CurrentStatus == BlackjackPlayer.PlayerStatus.PLAYING;
        m_HitBtn.interactable = isPlayerTurn;
        m_StandBtn.interactable = isPlayerTurn;

        // The dealer's hidden card is turned once: rescore, and let the dealer play unless he holds
        // a natural.
        if (currentPlayer.IsDealer && !currentPlayer.PlayerHand[1].IsRevealed)
        {
            currentPlayer.PlayerHand[1].ShowCard();
            currentPlayer.UpdateScore();
            if (currentPlayer.CurrentStatus != BlackjackPlayer.PlayerStatus.NATURAL)
                currentPlayer.CurrentStatus = BlackjackPlayer.PlayerStatus.PLAYING;
        }

        // A human hand in PLAYING does nothing here and waits for Hit or Stand; those change its
        // status, and the else branch then advances.
        if (currentPlayer.CurrentStatus == BlackjackPlayer.PlayerStatus.PLAYING)
        {
            if (currentPlayer.IsAi)
            {
                m_DealTimer += Time.deltaTime;
                if (m_DealTimer > m_DealTrigger)
                {
                    // AI and dealer hit below 17. With an ace they hit while the best count is
                    // below 17: a soft 18 stands.
                    if (currentPlayer.PrimaryScore < 17 && currentPlayer.SecondaryScore == 0)
                    {
                        PlayerHit(currentPlayer);
                    }
                    else if (currentPlayer.SecondaryScore != 0)
                    {
                        // Example: A+5 scores 16 and 6, its best is 16, so it hits.
                        if (GetPlayerBestScore(currentPlayer) < 17)
                        {
                            PlayerHit(currentPlayer);
                        }
                        else
                        {
                            PlayerStand(currentPlayer);
                        }
                    }
                    else
                    {
                        PlayerStand(currentPlayer);
                    }

                    m_DealTimer = 0f;
                }
            }
        }
        else
        {
            // STANDING, BUST and NATURAL all move the cursor on; after the dealer it reaches 5,
            // which starts cashing.
            m_CurrentPlayerCounter++;
            SelectSeat(m_CurrentPlayerCounter);
        }

        if (m_CurrentPlayerCounter >= m_PlayerCount)
        {
            StartCashing();
        }
    }

    private void StartCashing()
    {
        m_CurrentPlayerCounter = 0;
        SelectSeat(m_CurrentPlayerCounter);

        m_DealTimer = 0;
        m_DealTrigger = 3;
        m_CashingResolved = false;
        m_CurrentState = GameState.Cashing;
    }

    /// <summary>
    /// Handles seats 0-3 in turn; the dealer is not settled. A seat's balance changes here, not
    /// when chips are placed.
    /// </summary>
    private void UpdateCashing()
    {
        BlackjackPlayer currentPlayer = m_PlayersList[m_CurrentPlayerCounter];
        BlackjackPlayer dealer = m_PlayersList[m_PlayerCount - 1];

        if (!m_CashingResolved)
        {
            // Only human seats change the balance, XP or quests; AI hands just have their cards
            // collected.
            if (!currentPlayer.IsAi)
            {
                if (currentPlayer.CurrentStatus == BlackjackPlayer.PlayerStatus.NATURAL)
                {
                    // Pays 1.5 times the bet without checking the dealer's hand: a bet of 25 adds
                    // 37.5 to the balance and earns XP for 37 after the int cast.
                    AccountManager.Instance.ChangeBalance(currentPlayer.CurrentBet * 1.5f);
                    NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, "You have a natural 21! Won " + currentPlayer.CurrentBet * 1.5f, 2.0f);

                    InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain((int)(currentPlayer.CurrentBet * 1.5f)));

                    QuestManager.Instance.WinGameListener.Invoke(this);
                }
                else if (currentPlayer.CurrentStatus == BlackjackPlayer.PlayerStatus.STANDING)
                {
                    if (dealer.CurrentStatus == BlackjackPlayer.PlayerStatus.NATURAL)
                    {
                        AccountManager.Instance.ChangeBalance(-currentPlayer.CurrentBet);
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Dealer has a natural 21! Lost " + currentPlayer.CurrentBet, 2.0f);

                    }
                    else if (dealer.CurrentStatus == BlackjackPlayer.PlayerStatus.BUST)
                    {
                        AccountManager.Instance.ChangeBalance(currentPlayer.CurrentBet);
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, "You have won! Earned " + currentPlayer.CurrentBet, 2.0f);

                        InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(currentPlayer.CurrentBet));

                        QuestManager.Instance.WinGameListener.Invoke(this);
                    }
                    else if (GetPlayerBestScore(currentPlayer) > GetPlayerBestScore(dealer))
                    {
                        AccountManager.Instance.ChangeBalance(currentPlayer.CurrentBet);
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, "You have won! Earned " + currentPlayer.CurrentBet, 2.0f);

                        InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(currentPlayer.CurrentBet));

                        QuestManager.Instance.WinGameListener.Invoke(this);
                    }
                    else if (GetPlayerBestScore(currentPlayer) == GetPlayerBestScore(dealer))
                    {
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, "This is a draw", 2.0f);
                    }
                    else
                    {
                        AccountManager.Instance.ChangeBalance(-currentPlayer.CurrentBet);
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "You are bust! Lost " + currentPlayer.CurrentBet, 2.0f);
                    }
                }
                else
                {
                    // Any other status, such as BUST, loses the whole bet.
                    AccountManager.Instance.ChangeBalance(-currentPlayer.CurrentBet);
                    NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "You are bust! Lost " + currentPlayer.CurrentBet, 2.0f);
                }
            }
            m_CashingResolved = true;
            // Sends the seat's cards to the dealer's bet position, clearing the table seat by
            // seat.
            for (int i = 0; i < m_PlayersList[m_CurrentPlayerCounter].PlayerHand.Count; i++)
            {
                m_PlayersList[m_CurrentPlayerCounter].PlayerHand[i].MoveCardTo(m_PlayersList[m_PlayerCount - 1].BetPos);
            }

            SelectSeat(m_CurrentPlayerCounter);
        }
        else
        {
            m_DealTimer += Time.deltaTime;
            if (m_DealTimer > m_DealTrigger)
            {
                m_CashingResolved = false;
                m_DealTimer = 0;
                m_CurrentPlayerCounter++;
            }
        }

        // After seat 3's 3-second wait the cursor reaches 4 and a new round begins.
        if (m_CurrentPlayerCounter >= m_PlayerCount - 1)
        {            
            StartNewRound();
        }
    }

    /// <summary>
    /// Drops the old player objects and builds four seat players plus the dealer, each bound to its
    /// seat or dealer object.
    /// </summary>
    private void CreateNewPlayers()
    {
        if(m_PlayersList.Count > 0)
        {
            for (int i = 0; i < m_PlayersList.Count; i++)
                m_PlayersList[i] = null;
            m_PlayersList.Clear();
        }

        for (int i = 0; i < m_PlayerSeats.Length; i++)
        {
            m_PlayersList.Add(new BlackjackPlayer(false));
            m_PlayersList[i].SetupUI(m_PlayerSeats[i]);
            m_PlayersList[i].UpdateStatus();
        }

        m_PlayersList.Add(new BlackjackPlayer(true));
        m_PlayerCount = m_PlayersList.Count;

        m_PlayersList[m_PlayerCount - 1].SetupUI(m_DealerSeat);
        m_PlayersList[m_PlayerCount - 1].IsDealer = true;
    }

    /// <summary>
    /// Aces count 11 here; EvaluatePlayerHand lowers them. Ranks 11-13 count 10, and the rest count
    /// their rank.
    /// </summary>
    protected override int GetCardValue(Card card)
    {
        if(card.CardRank == 1)
        {
            return 11;
        }
        else if(card.CardRank > 10)
        {
            return 10;
        }
        else
        {
            return card.CardRank;
        }
    }

    /// <summary>
    /// Removes every hand's cards from play and clears the chips. On the first round the list is
    /// empty, so only the chips and total are cleared.
    /// </summary>
    private void ResetGame()
    {
        m_CurrentPlayerCounter = 0;

        for (int i = 0; i < m_PlayersList.Count; i++)
        {
            m_PlayersList[i].Reset();
            for (int ii = 0; ii < m_PlayersList[i].PlayerHand.Count; ii++)
            {
                m_PlayersList[i].PlayerHand[ii].RemoveCardFromGame();
            }
        }

        ClearAllCoins();
        m_TotalBet = 0;
    }

    /// <summary>
    /// ResetGame must run before CreateNewPlayers, because it reaches the old cards through the
    /// player objects that CreateNewPlayers replaces.
    /// </summary>
    public void StartNewRound()
    {
        ResetGame();
        CreateNewPlayers();
        CreateDeck(4);
        ShuffleDeck();
        StartIdle();
        DeselectAllSeats(true);
    }

    /// <summary>
    /// SecondaryScore stays 0 for a hand without an ace, and UpdateDealerTurn, GetPlayerBestScore
    /// and PlayerHit read 0 as "no ace"; example: K+7 gives 17 and 0.
    /// </summary>
    private void EvaluatePlayerHand(BlackjackPlayer currentPlayer)
    {
        currentPlayer.PrimaryScore = 0;
        currentPlayer.SecondaryScore = 0;

        bool containAce = false;
        int aces = 0;
        for (int i = 0; i < currentPlayer.PlayerHand.Count; i++)
        {
            if (currentPlayer.PlayerHand[i].CardRank == 1)
            {
                containAce = true;
                aces++;
            }
            currentPlayer.PrimaryScore += GetCardValue(currentPlayer.PlayerHand[i]);
        }
        // One ace is moved down by 10, and each further ace while the low count is over 21: A+A+9
        // gives 31 and 21, A+A+K gives 32 and 12.
        currentPlayer.SecondaryScore = containAce ? currentPlayer.PrimaryScore - 10 : 0;
        for (int i = 1; i < aces && currentPlayer.SecondaryScore > BLACKJACK_CAP; i++)
            currentPlayer.SecondaryScore -= 10;
    }

    /// <summary>
    /// Uses the ace-high count unless it is over 21: A+7 scores 18 and 8 and gives 18, while A+A+9
    /// scores 31 and 21 and gives 21.
    /// </summary>
    private int GetPlayerBestScore(BlackjackPlayer currentPlayer)
    {
        int bestScore = 0;
        if(currentPlayer.PrimaryScore <= BLACKJACK_CAP)
        {
            bestScore = Mathf.Max(currentPlayer.PrimaryScore, currentPlayer.SecondaryScore);
        }
        else
        {
            bestScore = currentPlayer.SecondaryScore;
        }
        return bestScore;
    }

    
    /// <summary>
    /// Rescores before standing, so cashing compares up-to-date counts.
    /// </summary>
    public void PlayerStand(BlackjackPlayer currentPlayer)
    {
        EvaluatePlayerHand(currentPlayer);
        currentPlayer.CurrentStatus = BlackjackPlayer.PlayerStatus.STANDING;
        currentPlayer.UpdateStatus();
    }

    /// <summary>
    /// Draws, rescores, animates the card to the hand, and then sets NATURAL, STANDING or BUST;
    /// otherwise the status is left as it was.
    /// </summary>
    public void PlayerHit(BlackjackPlayer currentPlayer, bool cardHidden = false)
    {

        DrawCardAndAddToHand(currentPlayer.PlayerHand);
        EvaluatePlayerHand(currentPlayer);
        Card lastDrawnCard = currentPlayer.GetLastDrawnCard();
        // The card appears at the dealer's bet position and then slides to the hand, face down
        // when cardHidden is set.
        lastDrawnCard.PutCardInGame(m_PlayersList[m_PlayerCount - 1].BetPos.transform, !cardHidden);
        GameObject seat = currentPlayer.Card1Pos;
        // Spaces the cards by hand size: the dealer's run 20 units to the right, and a player's
        // fan up-left, so a player's third card sits at (-30, 30).
        Vector3 pos = currentPlayer.IsDealer ? new Vector3(20.0f, 0f, 0f) * (currentPlayer.PlayerHand.Count - 1) : new Vector3(-15.0f, 15.0f, 0f) * (currentPlayer.PlayerHand.Count - 1);
        lastDrawnCard.MoveCardTo(seat, pos);
        
        // 21 with the first two cards is a NATURAL, which cashing pays 1.5x; a 21 built by hitting
        // stands.
        if (currentPlayer.PrimaryScore == BLACKJACK_CAP || currentPlayer.SecondaryScore == BLACKJACK_CAP)
        {
            currentPlayer.CurrentStatus = currentPlayer.PlayerHand.Count == 2 ? BlackjackPlayer.PlayerStatus.NATURAL : BlackjackPlayer.PlayerStatus.STANDING;
            if (!cardHidden)
                currentPlayer.UpdateScore();
            currentPlayer.UpdateStatus();
        }
        else
        {
            // A hand busts when its ace-high count is over 21 and it either has no ace or its low
            // count is also over 21.
            if (currentPlayer.PrimaryScore > BLACKJACK_CAP)
            {
                if (currentPlayer.SecondaryScore == 0)
                {
                    currentPlayer.CurrentStatus = BlackjackPlayer.PlayerStatus.BUST;
                }
                else
                {
                    if (currentPlayer.SecondaryScore > BLACKJACK_CAP)
                    {
                        currentPlayer.CurrentStatus = BlackjackPlayer.PlayerStatus.BUST;
                    }
                }
            }

            if (!cardHidden)
                currentPlayer.UpdateScore();
            currentPlayer.UpdateStatus();
        }        
    }

    /// <summary>
    /// Adds a chip to a seat, with the balance checked only for human seats.
    /// </summary>
    private void PlayerBet(BlackjackPlayer currentPlayer, int bet)
    {
        // Example: with a balance of 100, 90 already placed and a 25 chip, the bet is refused.
        if (!currentPlayer.IsAi && AccountManager.Instance.Balance < m_TotalBet + bet)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Not enough chips to make this bet!", 2.0f);
            return;
        }

        int currentBet = bet + currentPlayer.CurrentBet;
        m_TotalBet += bet;
        // Clamps to Max: at Level 0, 1200 plus a 100 chip gives 1250.
        currentPlayer.CurrentBet = currentBet > Details.Max ? Details.Max : currentBet;
       

        // Marks the seat PLAYING, which takes it out of BETTING in UpdateBetting.
        currentPlayer.CurrentStatus = BlackjackPlayer.PlayerStatus.PLAYING;
        currentPlayer.UpdateBet();
         AddCoin(0, m_PlayerSeats[m_PlayersList.IndexOf(currentPlayer)]);
       
        
    }

    /// <summary>
    /// A round passes Idle, Betting, Dealing, DealerTurn and Cashing in that order, and
    /// StartNewRound returns it to Idle.
    /// </summary>
    private enum GameState
    {
        Idle,
        Betting,
        Dealing,
        DealerTurn,
        Cashing
    }
}
