/*
 * Runs a five-seat hold'em table in a Unity scene where seat 0 is the local player and seats 1 to
 * 4 are computer players. Start builds the UI from a prefab and deals the first round. After that,
 * Update drives GameStateUpdate each frame, which animates the deal and the dealer chip, lets
 * computer players act after a delay, and advances Preflop, Flop, Turn, River and Showdown
 * whenever BetCheck finds every seat settled. PokerPlayer's Call, Raise and Fold change the shared
 * table state through the static Instance and then pass the turn on with UpdateCurrentPlayerId.
 * The nested PokerHand scores five cards as one integer, and FindBestHandValues keeps each seat's
 * best five-card subset. The local player's chips move through AccountManager as a pending delta
 * that UpdatePlayerBalance settles.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

public class Poker : CardGame
{
    /// <summary>
    /// PokerPlayer methods reach the table's pot, bet and turn state through this shared instance
    /// rather than through a reference of their own.
    /// </summary>
    public static Poker Instance { get { return instance; } }
    private static readonly Poker instance = new Poker();
    private const int MIN_BETT_ROUNDS = 1;
    private const int MAX_BETT_ROUNDS = 4;
    /// <summary>
    /// Fixes the array sizes, the wrap-around modulo in the seat-stepping helpers and the
    /// settled-seat count in BetCheck, so all of these change together.
    /// </summary>
    private const int NUMBER_OF_PLAYERS = 5;

    private int m_RoundIndex;
    /// <summary>
    /// Seat holding the dealer chip; the blinds and the first player to act on each street are
    /// counted clockwise from it.
    /// </summary>
    private int m_DealerIndex;
    public int SmallBlind;
    private int BigBlind;
    private int m_Pot;
    /// <summary>
    /// Amount every live seat must have put in for the whole hand. It is never reset between
    /// streets, so it keeps growing as players raise, and each seat's CurrentBet is compared
    /// against it.
    /// </summary>
    public int CurrentBet;
    /// <summary>
    /// Community cards in deal order: zero before the flop, then three, four and five.
    /// </summary>
    private List<Card> m_OpenCards;
    private PokerPlayer[] Players;
    private List<Card[]> m_CardCombinations = new List<Card[]>();
    public PokerGameState CurrentGameState;
    /// <summary>
    /// Seat whose turn it is; the Raise, Call and Fold buttons act only while this is 0.
    /// </summary>
    private int m_CurrentPlayerId;

    /// <summary>
    /// Burn cards, kept so ResetGame can send them back to the start position.
    /// </summary>
    private List<Card> m_Discards;
    private float m_DecideTimer;
    /// <summary>
    /// True from the moment a computer player acts until m_DecideDelay seconds pass; it keeps the
    /// next computer player waiting and the buttons disabled.
    /// </summary>
    private bool m_IsDeciding;
    /// <summary>
    /// Raises made on the current street, reset at each new street. CanRaiseThisRound uses &lt;=
    /// MAX_RAISES, so raising stays allowed while the count is 0 to 5.
    /// </summary>
    private int m_TimeOfRaiseThisRound;
    private const int MAX_RAISES = 5;
    /// <summary>
    /// Pause after each computer action. It is set to 4 seconds at round start and dropped to 0
    /// once the local player folds, so the remaining computer players then act without waiting.
    /// </summary>
    private float m_DecideDelay;

    /// <summary>
    /// One entry per stakes level, indexed by Level: Min and Max become the small and big blind, so
    /// level 1 plays 25/50. Levels is not read in this class.
    /// </summary>
    private readonly Game.GameDetails[] m_GameDetails = new Game.GameDetails[3]
    {
        new Game.GameDetails() { Levels = new int[] { 1, 5, 10, 25, 50 },
            Min = 10, Max = 20},
        new Game.GameDetails() { Levels = new int[] { 25, 50, 100, 200, 500 },
            Min = 25, Max = 50},
        new Game.GameDetails() { Levels = new int[] { 200, 500, 1000, 5000, 10000 },
            Min = 50, Max = 100}
    };

    public Game.GameDetails Details { get { return m_GameDetails[Level]; } }

    /// <summary>
    /// Declaration order matters because Decide tests CurrentGameState &lt; Flop to mean the hand
    /// is before the flop.
    /// </summary>
    public enum PokerGameState
    {
        Idle,
        Preflop,
        Flop,
        Turn,
        River,
        Showdown,
    }

    private GameObject m_GameCanvasObj;
    private PlayerUi[] m_PlayerUis;
    /// <summary>
    /// The five board slots: indexes 0 to 2 take the flop, 3 the turn and 4 the river.
    /// </summary>
    GameObject[] m_DealerCardPosObj;
    Button m_RaiseButton;
    Button m_CallButton;
    Text m_CallButtonText;
    Button m_FoldButton;
    Button m_ContinueButton;
    Text m_BlindText;
    Text m_TotalBetText;
    GameObject m_CardStartPosObj;
    /// <summary>
    /// True while hole cards are still being sent to the seats; computer players do not act until
    /// it clears.
    /// </summary>
    bool m_IsDealing;
    float m_DealTimer;
    /// <summary>
    /// Seconds between one seat's deal and the next, set to 1 in InitiateGame.
    /// </summary>
    float m_DealTriggerTime;
    GameObject m_DiscardPosObj;
    GameObject m_DealerChipObj;
    /// <summary>
    /// Runs from 0 to 1 while the dealer chip glides to its new seat; a value below 1 means the
    /// animation is still running.
    /// </summary>
    float m_DealerChipTimer;
    Vector3 m_DealerChipInitPos;

    /// <summary>
    /// The order of calls matters. InitiateUi must create the canvas before SetupLeaderboard
    /// receives it, and before InitiateGame starts a round that writes to the blind, name and bet
    /// texts.
    /// </summary>
    public override void Start()
    {
        base.Start();

        GameManager.CurrentCasinoGame = GameManager.CasinoGame.Poker;

        InitiateUi();

        GameStats = StatisticsManager.Instance.GetGameStatistics("Poker");
        TotalBetLeaderboardID = "YOUR_LEADERBOARD_ID";
        SetupLeaderboard(m_GameCanvasObj);

        InitiateGame();
    }

    /// <summary>
    /// Finds UI parts in the instantiated canvas purely by object name, so renaming a child in the
    /// prefab silently leaves its field null. A name found through Find that is missing throws at
    /// .gameObject.
    /// </summary>
    private void InitiateUi()
    {
        m_GameCanvasObj = Instantiate(Resources.Load("Prefabs/GameUI/PokerCanvas")) as GameObject;

        m_PlayerUis = new PlayerUi[NUMBER_OF_PLAYERS];
        m_DealerCardPosObj = new GameObject[5];

        // GetComponentsInChildren with no argument skips inactive objects, so every named part
        // must be active in the prefab when it loads.
        Transform[] children = m_GameCanvasObj.GetComponentsInChildren<RectTransform>();

        for (int i = 0; i < children.Length; i++)
        {
            if (children[i].name == "DealerCards")
            {
                for (int j = 0; j < m_DealerCardPosObj.Length; j++)
                {
                    // Expects children named CardPos0 through CardPos4 under DealerCards.
                    m_DealerCardPosObj[j] = children[i].gameObject.transform.Find("CardPos" + j).gameObject;
                }
            }
            for (int j = 0; j < m_PlayerUis.Length; j++)
            {
                if (children[i].name == "Player" + j)
                {
                    m_PlayerUis[j] = new PlayerUi();
                    m_PlayerUis[j].CardPosObjects = new GameObject[2];

                    m_PlayerUis[j].CardPosObjects[0] = children[i].gameObject.transform.Find("CardPos0").gameObject;
                    m_PlayerUis[j].CardPosObjects[1] = children[i].gameObject.transform.Find("CardPos1").gameObject;
                    m_PlayerUis[j].DealerPosObject = children[i].gameObject.transform.Find("DealerPos").gameObject;
                    m_PlayerUis[j].BetText = children[i].gameObject.transform.Find("Bet").gameObject.GetComponent<Text>();
                    m_PlayerUis[j].ChipPosObj = children[i].gameObject.transform.Find("ChipPos").gameObject;
                    // Seat 0 has no Name or Indicator child, so its NameText and Pulser stay null;
                    // code that touches those fields loops from seat 1 for this reason.
                    if (j != 0)
                    {
                        m_PlayerUis[j].NameText = children[i].gameObject.transform.Find("Name").gameObject.GetComponent<Text>();
                        m_PlayerUis[j].Pulser = children[i].gameObject.transform.Find("Indicator").gameObject;
                        m_PlayerUis[j].Pulser.SetActive(false);
                    }
                }
            }
            if (children[i].name == "CardStartPos")
            {
                m_CardStartPosObj = children[i].gameObject;
            }
            if (children[i].name == "DiscardPos")
            {
                m_DiscardPosObj = children[i].gameObject;
            }
            if (children[i].name == "DealerChip")
            {
                m_DealerChipObj = children[i].gameObject;
            }
            if (children[i].name == "BlindText")
            {
                m_BlindText = children[i].gameObject.GetComponent<Text>();
            }
            if (children[i].name == "TotalText")
            {
                m_TotalBetText = children[i].gameObject.GetComponent<Text>();
            }
            if (children[i].name == "RaiseButton")
            {
                m_RaiseButton = children[i].gameObject.GetComponent<Button>();
                SetButtonMethod(m_RaiseButton, RaiseButton);
            }
            if (children[i].name == "CallButton")
            {
                m_CallButton = children[i].gameObject.GetComponent<Button>();
                SetButtonMethod(m_CallButton, CallButton);
                m_CallButtonText = m_CallButton.GetComponentInChildren<Text>();
            }
            if (children[i].name == "FoldButton")
            {
                m_FoldButton = children[i].gameObject.GetComponent<Button>();
                SetButtonMethod(m_FoldButton, FoldButton);
            }
            if (children[i].name == "ContinueButton")
            {
                m_ContinueButton = children[i].gameObject.GetComponent<Button>();
                SetButtonMethod(m_ContinueButton, ContinueButton);
                // Hidden until StartShowdown shows it; pressing it starts the next round.
                m_ContinueButton.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets up the lists and the deal interval once. Players is only allocated here; StartRound
    /// fills it with fresh PokerPlayer objects each round.
    /// </summary>
    private void InitiateGame()
    {
        m_OpenCards = new List<Card>();
        m_Discards = new List<Card>();
        m_DealTriggerTime = 1f;
        m_DealerIndex = 0;
        m_RoundIndex = 0;
        Players = new PokerPlayer[NUMBER_OF_PLAYERS];

        // StartRound reads m_PlayerUis, so InitiateUi has to have run before this call.
        StartRound();
    }

    public override void Update()
    {
        base.Update();
        GameStateUpdate();
        TestControls();
    }

    /// <summary>
    /// Deals a new hand. It builds a shuffled deck, seats new players, places the blinds and hands
    /// the first turn to the seat after the big blind. Hole cards start at the deck position face
    /// down, and PreFlopDealUpdate moves them out afterwards.
    /// </summary>
    private void StartRound()
    {
        // Restores the computer pause that FoldButton may have set to 0 in the previous hand.
        m_DecideDelay = 4;
        CreateDeck(1);
        // Must run before the blinds are posted below, because it loads SmallBlind and BigBlind
        // from the current Level.
        UpdateBlinds();
        ShuffleDeck();

        CurrentBet = 0;
        m_TimeOfRaiseThisRound = 0;
        for (int i = 0; i < Players.Length; i++)
        {
            // Fresh player objects clear folds, bets, acted flags and any Hand left over from the
            // previous round.
            Players[i] = new PokerPlayer();
            if (i != 0)
            {
                Players[i].IsAi = true;
                Players[i].Name = CharacterManager.Instance.RandomCharName();
                // Breaks a name at its spaces so each word sits on its own line in the seat label.
                m_PlayerUis[i].NameText.text = Players[i].Name.Replace(" ", "\n");
            }
            Players[i].PreFlopCards[0] = DrawCard();
            Players[i].PreFlopCards[1] = DrawCard();
            Players[i].PreFlopCards[0].PutCardInGame(m_CardStartPosObj.transform, false);
            Players[i].PreFlopCards[1].PutCardInGame(m_CardStartPosObj.transform, false);
        }

        // Only the local player's hole cards are turned face up before the showdown.
        Players[0].PreFlopCards[0].ShowCard(); Players[0].PreFlopCards[1].ShowCard();

        // Random.Range with int bounds excludes the upper bound, so the dealer is a random seat
        // from 0 to 4 each round and does not rotate.
        ChangeDealerIndex(Random.Range(0, NUMBER_OF_PLAYERS));

        CurrentGameState = PokerGameState.Preflop;

        // Example: with the dealer at seat 3, the small blind goes to seat 4, the big blind wraps
        // to seat 0 and seat 1 acts first.
        Players[PlayerIndexFromDealer(1)].CurrentBet = SmallBlind;
        // Balance is a pending chip change, not a total; assigning it is enough because the player
        // is new and starts at 0.
        Players[PlayerIndexFromDealer(1)].Balance = -SmallBlind;

        Players[PlayerIndexFromDealer(2)].CurrentBet = BigBlind;
        Players[PlayerIndexFromDealer(2)].Balance = -BigBlind;

        // Sets the table bet to the big blind so every other seat must call at least that much
        // preflop.
        CurrentBet = BigBlind;
        m_CurrentPlayerId = PlayerIndexFromDealer(3);

        m_IsDealing = true;

        UpdateBetUi();
        // Charges the local player's account at once if seat 0 just posted a blind.
        UpdatePlayerBalance();
    }

    /// <summary>
    /// Advances a street only when BetCheck finds all five seats settled. Idle and Showdown have no
    /// case, so in those states only the computer, button and dealer-chip updates run.
    /// </summary>
    private void GameStateUpdate()
    {
        switch (CurrentGameState)
        {
            case PokerGameState.Preflop:
                PreFlopDealUpdate();
                DealerChipMoveUpdate();
                //Pass on to Flop
                if (BetCheck())
                {
                    StartFlopPhase();
                }
                break;
            case PokerGameState.Flop:
                if (BetCheck())
                {
                    StartTurnPhase();
                }
                break;
            case PokerGameState.Turn:
                if (BetCheck())
                {
                    StartRiverPhase();
                }
                break;
            case PokerGameState.River:
                if (BetCheck())
                {
                    StartShowdown();
                }
                break;
        }
        // Runs after any street change in this frame, so a computer player may open the new street
        // right away unless a decision delay is still running.
        AiUpdate();
        ButtonUpdate();
        DealerChipMoveUpdate();
    }

    /// <summary>
    /// Ignores presses outside the local player's turn. Raise falls back to a call once the
    /// street's raise cap is reached, and UpdatePlayerBalance then charges whatever the action
    /// cost.
    /// </summary>
    private void RaiseButton()
    {
        if (m_CurrentPlayerId == 0)
        {
            UnityEngine.Debug.Log("player" + m_CurrentPlayerId + " RAISE");
            Players[m_CurrentPlayerId].Raise();
            UpdatePlayerBalance();
        }
    }

    private void CallButton()
    {
        if (m_CurrentPlayerId == 0)
        {
            UnityEngine.Debug.Log("player" + m_CurrentPlayerId + " CALL");
            Players[m_CurrentPlayerId].Call();
            UpdatePlayerBalance();
        }
    }

    /// <summary>
    /// Zeroing the delay after the fold lets the remaining computer players finish the hand without
    /// pausing.
    /// </summary>
    public void FoldButton()
    {
        if (m_CurrentPlayerId == 0)
        {
            UnityEngine.Debug.Log("player" + m_CurrentPlayerId + " FOLD");
            Players[m_CurrentPlayerId].Fold();

            m_DecideDelay = 0f;
        }
    }

    /// <summary>
    /// Hides itself first so it cannot be pressed again during the new round that ResetGame starts.
    /// </summary>
    public void ContinueButton()
    {
        m_ContinueButton.gameObject.SetActive(false);
        ResetGame();
    }

    /// <summary>
    /// Moves seat 0's pending delta into the account and zeroes it so the same amount is not
    /// charged twice. For example, a call of 20 leaves Balance at -20, which charges 20 here.
    /// </summary>
    public void UpdatePlayerBalance()
    {
        AccountManager.Instance.ChangeBalance(Players[0].Balance);
        Players[0].Balance = 0;
    }

    /// <summary>
    /// FoldCheck runs first because it may move straight to the showdown. The turn then moves to
    /// the next seat that has not folded, and the indicator lights only for computer seats.
    /// </summary>
    public void UpdateCurrentPlayerId()
    {
        FoldCheck();
        m_CurrentPlayerId = PlayerIndexFromCurr(1);

        for (int i = 1; i < m_PlayerUis.Length; i++)
        {
            m_PlayerUis[i].Pulser.SetActive(false);
        }
        
        if (m_CurrentPlayerId == 0)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, "Your turn!", 2);
        } else
        {
            m_PlayerUis[m_CurrentPlayerId].Pulser.SetActive(true);
        }
    }

    /// <summary>
    /// With four of the five seats folded, the one seat left wins at once, whatever street it is.
    /// </summary>
    public void FoldCheck()
    {
        int count = 0;

        for (int i = 0; i < Players.Length; i++)
        {
            if (Players[i].IsFolded)
                count++;
        }

        if (count >= 4)
        {
            StartShowdown();
        }
    }

    /// <summary>
    /// Alternates between two phases. While m_IsDeciding is set it waits out m_DecideDelay.
    /// Otherwise, if it is a computer seat's turn and no deal or showdown is under way, it marks
    /// deciding and lets that seat act. Decide itself moves the turn on, so the delay falls between
    /// one computer's action and the next.
    /// </summary>
    private void AiUpdate()
    {
        if (m_IsDeciding)
        {
            m_DecideTimer += Time.deltaTime;
            if (m_DecideTimer >= m_DecideDelay)
            {
                m_IsDeciding = false;
                m_DecideTimer = 0f;
            }
        }
        else
        {
            if (m_CurrentPlayerId != 0 && !m_IsDealing && CurrentGameState != PokerGameState.Showdown)
            {
                UnityEngine.Debug.Log("player" + m_CurrentPlayerId + " deciding");

                // Set before Decide so that a turn passing to another computer seat inside Decide
                // cannot trigger a second decision in the same frame.
                m_IsDeciding = true;
                Players[m_CurrentPlayerId].Decide();
            }
        }
    }

    public void ButtonUpdate()
    {
        // The buttons are disabled while an opponent is taking its turn or an opponent's decision
        // delay is running, and at the showdown.
        if (m_CurrentPlayerId != 0 && !m_IsDealing && CurrentGameState != PokerGameState.Showdown
            || m_IsDeciding || CurrentGameState == PokerGameState.Showdown)
        {
            m_CallButton.interactable = false;
            m_FoldButton.interactable = false;
            m_RaiseButton.interactable = false;
            return;
        }

        m_CallButton.interactable = true;
        m_FoldButton.interactable = true;
        m_RaiseButton.interactable = true;

        // Shows Check when the local player already matches the table bet, since Call then pays
        // nothing.
        if (Players[0].IsCheck())
        {
            m_CallButtonText.text = "Check";
        }
        else
        {
            m_CallButtonText.text = "Call";
        }

        // Reads the live account balance, because seat 0's Balance field only holds the pending
        // delta.
        float balance = AccountManager.Instance.Balance;

        if (CanRaiseThisRound())
        {
            // The raise stays available only if the account covers the full raise amount from
            // MoneyToRaise, which includes the part needed to call.
            m_RaiseButton.interactable = (balance >= Players[0].MoneyToRaise());
        }
        else
        {
            m_RaiseButton.interactable = false;
        }

        m_CallButton.interactable = (balance >= Players[0].MoneyToCall());
    }

    /// <summary>
    /// Every m_DealTriggerTime seconds it counts the seats whose first hole card already sits in
    /// its seat slot. Seats are dealt in order from 0 to 4, so that count is also the index of the
    /// next seat to deal. Once all five are dealt, dealing stops and the computer players may act.
    /// </summary>
    private void PreFlopDealUpdate()
    {
        if (m_IsDealing)
        {
            m_DealTimer += Time.deltaTime;
            if (m_DealTimer > m_DealTriggerTime)
            {
                int j = 0;
                for (int i = 0; i < Players.Length; i++)
                {
                    UnityEngine.Debug.Log(Players[i].PreFlopCards[0].CardGameObject.transform.parent + " == " + m_PlayerUis[i].CardPosObjects[0]);
                    if (Players[i].PreFlopCards[0].CardGameObject.transform.parent == m_PlayerUis[i].CardPosObjects[0].transform)
                    {
                        j++;
                        UnityEngine.Debug.Log(j);
                    }
                }
                if (j < Players.Length)
                {
                    UnityEngine.Debug.Log(j);
                    Players[j].PreFlopCards[0].MoveCardTo(m_PlayerUis[j].CardPosObjects[0]);
                    Players[j].PreFlopCards[1].MoveCardTo(m_PlayerUis[j].CardPosObjects[1]);
                    // Resetting the timer spaces each player's deal m_DealTriggerTime seconds
                    // apart.
                    m_DealTimer = 0f;
                }
                else
                {
                    UnityEngine.Debug.Log("stops dealing");
                    m_IsDealing = false;
                }
            }
        }
        else
        {
            // Keeps the timer at zero between deals so the next deal waits a full interval before
            // the first seat.
            m_DealTimer = 0f;
        }
    }

    /// <summary>
    /// Restarting the timer makes DealerChipMoveUpdate animate the chip toward the new dealer's
    /// seat.
    /// </summary>
    private void ChangeDealerIndex(int index)
    {
        m_DealerIndex = index;
        m_DealerChipTimer = 0;
    }

    /// <summary>
    /// Moves the chip over one second. On the first frame it is reparented to the dealer's
    /// DealerPos. SetParent keeps the world position by default, so the stored local start point is
    /// where the chip was, and it then lerps to the local origin.
    /// </summary>
    private void DealerChipMoveUpdate()
    {
        if (m_DealerChipTimer < 1)
        {
            float nextTimeValue = m_DealerChipTimer + Time.deltaTime;
            // Clamping at 1 lands the chip exactly on the target in the last frame and then stops
            // the updates.
            m_DealerChipTimer = Mathf.Min(1f, nextTimeValue);

            if (m_DealerChipObj.transform.parent != m_PlayerUis[m_DealerIndex].DealerPosObject.transform)
            {
                m_DealerChipObj.transform.SetParent(m_PlayerUis[m_DealerIndex].DealerPosObject.transform);
                m_DealerChipInitPos = m_DealerChipObj.transform.localPosition;
            }

            Vector3 endPos = Vector3.zero;

            Vector3 dealPos = Vector3.Lerp(m_DealerChipInitPos, endPos, m_DealerChipTimer);

            m_DealerChipObj.transform.localPosition = dealPos;
        }
    }

    /// <summary>
    /// Opens the flop. It clears the acted flags, burns one card, lays three face-up cards in board
    /// slots 0 to 2, gives the first turn to the first live seat left of the dealer, rescores every
    /// hand and resets the raise count.
    /// </summary>
    private void StartFlopPhase()
    {
        CurrentGameState = PokerGameState.Flop;
        ResetPlayerActedStatus();

        // The burn card is dealt face down and kept in m_Discards so ResetGame can collect it.
        Card card = DrawCard();
        card.MoveCardTo(m_DiscardPosObj);
        m_Discards.Add(card);
        card.PutCardInGame(m_CardStartPosObj.transform, false);
        card.MoveCardTo(m_DiscardPosObj);
        for (int i = 0; i < 3; i++)
        {
            Card newCard = DrawCard();
            newCard.PutCardInGame(m_CardStartPosObj.transform, true);
            newCard.MoveCardTo(m_DealerCardPosObj[i]);
            m_OpenCards.Add(newCard);
        }

        m_CurrentPlayerId = PlayerIndexFromDealer(1);
        // The first point where hands are scored. Before this, Hand is null for every seat.
        FindBestHandValues();

        m_TimeOfRaiseThisRound = 0;
    }
    /// <summary>
    /// Same steps as the flop, but with a single face-up card into board slot 3. With six cards
    /// known, each seat now has six five-card subsets to score.
    /// </summary>
    private void StartTurnPhase()
    {
        CurrentGameState = PokerGameState.Turn;
        ResetPlayerActedStatus();

        Card card = DrawCard();
        card.MoveCardTo(m_DiscardPosObj);
        m_Discards.Add(card);
        card.PutCardInGame(m_CardStartPosObj.transform, false);
        card.MoveCardTo(m_DiscardPosObj);
        Card newCard = DrawCard();
        m_OpenCards.Add(newCard);
        newCard.PutCardInGame(m_CardStartPosObj.transform, true);
        newCard.MoveCardTo(m_DealerCardPosObj[3]);

        m_CurrentPlayerId = PlayerIndexFromDealer(1);
        FindBestHandValues();

        m_TimeOfRaiseThisRound = 0;
    }
    /// <summary>
    /// Same steps again for the river in board slot 4. With seven cards known, each seat has 21
    /// five-card subsets.
    /// </summary>
    private void StartRiverPhase()
    {
        CurrentGameState = PokerGameState.River;
        ResetPlayerActedStatus();

        Card card = DrawCard();
        card.MoveCardTo(m_DiscardPosObj);
        m_Discards.Add(card);
        card.PutCardInGame(m_CardStartPosObj.transform, false);
        card.MoveCardTo(m_DiscardPosObj);
        Card newCard = DrawCard();
        m_OpenCards.Add(newCard);
        newCard.PutCardInGame(m_CardStartPosObj.transform, true);
        newCard.MoveCardTo(m_DealerCardPosObj[4]);

        m_CurrentPlayerId = PlayerIndexFromDealer(1);
        FindBestHandValues();

        m_TimeOfRaiseThisRound = 0;
    }

    public bool CanRaiseThisRound()
    {
        return m_TimeOfRaiseThisRound <= MAX_RAISES;
    }

    /// <summary>
    /// Called by Raise after the turn has already passed to the next seat.
    /// </summary>
    public void IncreaseNumberOfRaises()
    {
        m_TimeOfRaiseThisRound++;
    }

    /// <summary>
    /// Shows the hole cards of every seat still in and names the winner. The pot is credited, and
    /// XP, celebration and quest hooks fire, only when seat 0 wins. Pot() includes the local
    /// player's own bets, which were already charged, so if five seats put in 20 each, a win
    /// credits 100 for a net gain of 80.
    /// </summary>
    private void StartShowdown()
    {
        CurrentGameState = PokerGameState.Showdown;

        for (int i = 0; i < Players.Length; i++)
        {
            if (!Players[i].IsFolded)
            {
                Players[i].PreFlopCards[0].ShowCard();
                Players[i].PreFlopCards[1].ShowCard();
            }
        }

        int winnerIndex = IndexOfWinner(Players);
        // A hand won by folds before the flop has no valued hand to name.
        string hand = Players[winnerIndex].Hand == null ? "!" : "with a " + Players[winnerIndex].Hand.TypeString() + " hand!!!";
        if (winnerIndex != 0)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, Players[winnerIndex].Name + " won " + Pot() + hand, 2);
        }
        else
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, " You won " + Pot() + hand, 2);
            AccountManager.Instance.ChangeBalance(Pot());
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo);
            NotificationManager.Instance.PushCelebration(NotificationManager.CelebrationType.WinGame);
            InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(Pot()));
            QuestManager.Instance.WinGameListener.Invoke(this);
        }
        // The next round starts only when the player presses Continue.
        m_ContinueButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sends every burn, board and hole card back to the deck position and empties both lists
    /// before StartRound deals from a new deck.
    /// </summary>
    private void ResetGame()
    {
        for (int i = 0; i < m_Discards.Count; i++)
        {
            m_Discards[i].MoveCardTo(m_CardStartPosObj);
        }
        for (int i = 0; i < m_OpenCards.Count; i++)
        {
            m_OpenCards[i].MoveCardTo(m_CardStartPosObj);
        }
        for (int i = 0; i < Players.Length; i++)
        {
            Players[i].PreFlopCards[0].MoveCardTo(m_CardStartPosObj);
            Players[i].PreFlopCards[1].MoveCardTo(m_CardStartPosObj);
        }
        m_OpenCards.Clear();
        m_Discards.Clear();

        StartRound();
    }

    /// <summary>
    /// Returns the seat with the highest HandValue among seats that have not folded. The comparison
    /// is strict, so on a tie the lower seat index wins; if seats 1 and 3 tie, seat 1 wins. If
    /// every seat folded, it returns 0.
    /// </summary>
    public int IndexOfWinner(PokerPlayer[] players)
    {
        int bestIndex = 0;
        PokerHand bestHand = null;

        for (int i = 0; i < players.Length; i++)
        {
            if (!players[i].IsFolded)
            {
                if (bestHand == null || bestHand.HandValue < players[i].Hand.HandValue)
                {
                    bestHand = players[i].Hand;
                    bestIndex = i;
                }
            }
        }

        return bestIndex;
    }

    /// <summary>
    /// Rebuilds a seat's chip pile only when the displayed bet text differs from its CurrentBet, so
    /// repeated calls do not recreate sprites for bets that did not change.
    /// </summary>
    public void UpdateBetUi()
    {
        for (int i = 0; i < Players.Length; i++)
        {
            if (m_PlayerUis[i].BetText.text != Players[i].CurrentBet.ToString())
            {
                AddCoinPile(i);
                m_PlayerUis[i].BetText.text = Players[i].CurrentBet.ToString();
            }
        }

        int totalBet = Pot();
        m_TotalBetText.text = "Total: " + totalBet;
    }

    /// <summary>
    /// Replaces a seat's chip pile with one image per sprite that CoinManager returns for the bet.
    /// The images ignore raycasts so they do not block the buttons.
    /// </summary>
    private void AddCoinPile(int playerId)
    {
        ClearAllCoins(playerId);

        Transform chipPos = m_PlayerUis[playerId].ChipPosObj.transform;
        List<Sprite> coins = CoinManager.Instance.GetPile(Players[playerId].CurrentBet);
        GameObject[] coinObjects = new GameObject[coins.Count];

        for (int i = 0; i < coinObjects.Length; i++)
        {
            coinObjects[i] = new GameObject("Coin" + i);
            Image coinImage = coinObjects[i].AddComponent<Image>();
            coinImage.sprite = coins[i];
            coinObjects[i].transform.SetParent(chipPos);
            coinImage.raycastTarget = false;

            RectTransform rect = coinImage.GetComponent<RectTransform>();
            // Half the coin size scales with screen width: 25 units at 1375 pixels wide and 50 at
            // 2750.
            float offSet = (25 / 1375f) * Screen.width;
            // Offsets each coin by the number of earlier children under ChipPos, so the coins
            // stack diagonally.
            float count = chipPos.childCount - 1;

            rect.offsetMin = new Vector2(-offSet + count, -offSet + count);
            rect.offsetMax = new Vector2(offSet + count, offSet + count);
        }

    }

    /// <summary>
    /// Unity's Destroy removes objects at the end of the frame, so childCount and the child indexes
    /// stay stable while this loop runs.
    /// </summary>
    private void ClearAllCoins(int playerId)
    {
        Transform chipPos = m_PlayerUis[playerId].ChipPosObj.transform;
        for (int i = 0; i < chipPos.childCount; i++)
        {
            Destroy(chipPos.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Adds up every seat's CurrentBet. Folded seats are included, so their chips stay in the pot.
    /// </summary>
    public int Pot()
    {
        int pot = 0;
        for (int i = 0; i < Players.Length; i++)
        {
            pot += Players[i].CurrentBet;
        }
        return pot;
    }

    /// <summary>
    /// Example: Level 0 sets blinds of 10 and 20, and Level 2 sets 50 and 100.
    /// </summary>
    private void UpdateBlinds()
    {
        SmallBlind = m_GameDetails[Level].Min;
        BigBlind = m_GameDetails[Level].Max;
        m_BlindText.text = ("Small Blind: " + SmallBlind + "\nBig Blind:" + BigBlind);
    }

    /// <summary>
    /// True only when every seat is settled. Folded seats count as settled because Fold sets
    /// IsActed. The blinds do not set IsActed, so the big blind still gets a turn preflop even when
    /// everyone just called.
    /// </summary>
    private bool BetCheck()
    {
        int count = 0;

        for (int i = 0; i < Players.Length; i++)
        {
            if (Players[i].IsBetCheck())
                count++;
        }

        return count == NUMBER_OF_PLAYERS;
    }

    /// <summary>
    /// Folded seats keep IsActed true so they remain settled on every later street.
    /// </summary>
    private void ResetPlayerActedStatus()
    {
        for (int i = 0; i < Players.Length; i++)
        {
            if (!Players[i].IsFolded)
                Players[i].IsActed = false;
        }
    }

    /// <summary>
    /// Steps increase seats clockwise from the current seat with wrap-around and skips folded seats
    /// by trying one seat further. For example, from seat 3 the next seat is 4; if seat 4 folded,
    /// it becomes (3 + 2) % 5 = 0. The AllPlayersFolded guard ends the recursion when no seat is
    /// left.
    /// </summary>
    int PlayerIndexFromCurr(int increase)
    {
        int index = m_CurrentPlayerId;
        if (m_CurrentPlayerId + increase < NUMBER_OF_PLAYERS)
        {
            index += increase;
        }
        else
        {
            int leftValue = (m_CurrentPlayerId + increase) % NUMBER_OF_PLAYERS;
            index = leftValue;
        }

        if (Players[index].IsFolded)
        {
            if (AllPlayersFolded())
                return index;

            index = PlayerIndexFromCurr(increase + 1);
        }

        return index;
    }

    /// <summary>
    /// Same seat stepping as PlayerIndexFromCurr but counted from the dealer. With the dealer at 4,
    /// an increase of 1 gives seat 0 and an increase of 3 gives seat 2.
    /// </summary>
    int PlayerIndexFromDealer(int increase)
    {
        int index = m_DealerIndex;
        if (m_DealerIndex + increase < NUMBER_OF_PLAYERS)
        {
            index += increase;
        }
        else
        {
            int leftValue = (m_DealerIndex + increase) % NUMBER_OF_PLAYERS;
            index = leftValue;
        }

        if (Players[index].IsFolded)
        {   
            if (AllPlayersFolded())
                return index;

            index = PlayerIndexFromDealer(increase + 1);
        }

        return index;
    }

    /// <summary>
    /// Lazily yields every count-sized subset in input order by pairing each item with the subsets
    /// of the items after it. Seven cards taken five at a time give 21 subsets.
    /// </summary>
    public IEnumerable<IEnumerable<T>> GetCombinationsEn<T>(IEnumerable<T> items, int count)
    {   
        int i = 0;
        foreach (var item in items)
        {
            if (count == 1)
                yield return new T[] { item };
            else
            {
                foreach (var result in GetCombinationsEn(items.Skip(i + 1), count - 1))
                    yield return new T[] { item }.Concat(result);
            }

            ++i;
        }
    }

    public List<List<T>> GetCombinations<T>(List<T> items, int count)
    {
       for (int i = 0; i < items.Count; i++)
        {
            T thisItem = items[i];
            if (count == 1)
            {
                List<List<T>> result= new List<List<T>>();
                List<T> thisList = new List<T>();
                thisList.Add(thisItem);
                result.Add(thisList);
                return result;
            }

            List<T> others = new List<T>();
            for (int j = i + 1; j < items.Count; j++)
            {
                others.Add(items[j]);
            }

            List<List<T>> combinations = GetCombinations<T>(others, count - 1);

            foreach (List<T> thisCombi in combinations)
            {
                List<List<T>> result= new List<List<T>>();
                List<T> thisList = new List<T>();
                thisList.Add(thisItem);
                result.Add(thisCombi);
                result.Add(thisList);
                return result;
            }
        }

        return new List<List<T>>();
    }

    static List<int[]> s_IntCombinations = new List<int[]>();

    static void DoCombi(int[] arr, int len, int startPosition, int[] result)
    {
        if (len == 0)
        {
            s_IntCombinations.Add(result);
            return;
        }
        for (int i = startPosition; i <= arr.Length - len; i++)
        {
            result[result.Length - len] = arr[i];
            DoCombi(arr, len - 1, i + 1, result);
        }
    }
    
    void Combinations(Card[] arr, int len, int startPosition, Card[] result)
    {
        if (len == 0)
        {
            m_CardCombinations.Add(result);
            return;
        }
        for (int i = startPosition; i <= arr.Length - len; i++)
        {
            result[result.Length - len] = arr[i];
            Combinations(arr, len - 1, i + 1, result);
        }
    }

    List<Card[]> Combi(Card[] arr, int len)
    {
        List<Card[]> result = new List<Card[]>();

        for (int j = 0; j < arr.Length; j++)
        {
            Card[] cardArr = new Card[len];
            for (int i = j + 1; i < len - 1; i++)
            {
                cardArr[cardArr.Length - i] = arr[j];
            }
            result.Add(cardArr);
        }

        return result;
    }

    /// <summary>
    /// Enumerates every non-empty subset by bitmask: bit j of i selects list[j]. For three items, i
    /// runs from 1 to 7 and i = 5 (binary 101) gives items 0 and 2. Seven cards give 127 subsets,
    /// 21 of them with five cards.
    /// </summary>
    public static List<List<T>> GetAllCombos<T>(List<T> list)
    {
        int comboCount = (int)Mathf.Pow(2, list.Count) - 1;
        List<List<T>> result = new List<List<T>>();
        for (int i = 1; i < comboCount + 1; i++)
        {
            // make each combo here
            result.Add(new List<T>());
            for (int j = 0; j < list.Count; j++)
            {
                if ((i >> j) % 2 != 0)
                    result.Last().Add(list[j]);
            }
        }
        return result;
    }

    /// <summary>
    /// For each seat, folded ones included, it pools the board and hole cards and scores every
    /// five-card subset. Hand is replaced only by a strictly higher value. The board only grows, so
    /// a best hand kept from an earlier street is still a valid subset now.
    /// </summary>
    public void FindBestHandValues()
    {
        for (int i = 0; i < Players.Length; i++)
        {
            List<Card> availableCards = new List<Card>();
            for (int j = 0; j < m_OpenCards.Count; j++)
            {
                availableCards.Add(m_OpenCards[j]);
            }
            for (int j = 0; j < Players[i].PreFlopCards.Length; j++)
            {
                availableCards.Add(Players[i].PreFlopCards[j]);
            }

            IEnumerable<IEnumerable<Card>> holds = GetCombinationsEn(availableCards, PokerHand.HAND_SIZE);

            //Convert IEnumerable to List
            List<IEnumerable<Card>> holdsList = new List<IEnumerable<Card>>(holds.ToList());

            //Convert List of IEnumerable to List of List
            List<List<Card>> listCollection = holdsList.Select(t =>
                                               new List<Card>(t.ToList())).ToList();

            for (int j = 0; j < listCollection.Count; j++)
            {
                Card[] handCards = listCollection[j].ToArray();
                PokerHand candidate = new PokerHand(handCards);
                if (Players[i].Hand == null || Players[i].Hand.HandValue < candidate.HandValue)
                {
                    Players[i].Hand = new PokerHand(handCards);
                }
            }
        }
    }

    /// <summary>
    /// Overload used by the computer players' rollouts on throwaway players and a copied board. It
    /// reaches the same best hands by filtering all subsets down to the five-card ones.
    /// </summary>
    public void FindBestHandValues(PokerPlayer[] players, List<Card> openCards)
    {
        for (int i = 0; i < players.Length; i++)
        {
            List<Card> availableCards = new List<Card>();
            for (int j = 0; j < openCards.Count; j++)
            {
                availableCards.Add(openCards[j]);
            }
            for (int j = 0; j < players[i].PreFlopCards.Length; j++)
            {
                availableCards.Add(players[i].PreFlopCards[j]);
            }

            List<List<Card>> combos = GetAllCombos(availableCards);

            for (int j = 0; j < combos.Count; j++)
            {
                if (combos[j].Count != PokerHand.HAND_SIZE)
                    continue;

                List<Card> handCards = combos[j].ToList();
                PokerHand candidate = new PokerHand(handCards);
                if (players[i].Hand == null || players[i].Hand.HandValue < candidate.HandValue)
                {
                    players[i].Hand = new PokerHand(handCards);
                }
            }
        }
    }

    private bool AllPlayersFolded()
    {
        int count = 0;

        for (int i = 0; i < Players.Length; i++)
        {
            if (Players[i].IsFolded)
                count++;
        }

        return count == NUMBER_OF_PLAYERS;
    }

    /// <summary>
    /// Scores one set of cards as a single integer, so hands compare with &lt;. The category
    /// constant supplies the millions, and a tie-break below 1,000,000 orders hands within a
    /// category. GetValueOfHand picks the category and sets TypeOfHand for display. The
    /// constructors copy the card references into a new array, so the in-place sorting below never
    /// reorders the caller's array.
    /// </summary>
    public class PokerHand
    {
        /// <summary>
        /// Categories sit one million apart and the largest tie-break, a high-card sum of 579,194,
        /// stays below that, so a higher category always outscores a lower one.
        /// </summary>
        public const int STRAIGHT_FLUSH = 8000000;
        public const int FOUR_OF_A_KIND = 7000000;
        public const int FULL_HOUSE = 6000000;
        public const int FLUSH = 5000000;
        public const int STRAIGHT = 4000000;
        public const int THREE_OF_A_KIND = 3000000;
        public const int TWO_PAIRS = 2000000;
        public const int PAIR = 1000000;

        public Card[] Cards;
        public int HandValue;
        public const int HAND_SIZE = 5;
        public Hand TypeOfHand = Hand.HighCard;

        public enum Hand
        {
            StraightFlush,
            FourOfaKind,
            FullHouse,
            Flush,
            Straight,
            ThreeOfaKind,
            TwoPair,
            Pair,
            HighCard
        }

        public PokerHand(Card[] cards)
        {
            Cards = new Card[cards.Length];
            for (int i = 0; i < Cards.Length; i++)
            {
                Cards[i] = cards[i];
            }
            HandValue = GetValueOfHand();
        }

        public PokerHand(List<Card> cards)
        {
            Cards = new Card[cards.Count];
            for (int i = 0; i < Cards.Length; i++)
            {
                Cards[i] = cards[i];
            }
            HandValue = GetValueOfHand();
        }

        /// <summary>
        /// Tests from strongest to weakest and returns the first match. Every category test rejects
        /// anything but five cards, so a shorter set always scores as a high card.
        /// </summary>
        public int GetValueOfHand()
        {
            if (IsStraightFlush())
            {
                TypeOfHand = Hand.StraightFlush;
                return ValueStraightFlush();
            }
            if (IsFourOfaKind())
            {
                TypeOfHand = Hand.FourOfaKind;
                return ValueFourOfaKind();
            }
            if (IsFullHouse())
            {
                TypeOfHand = Hand.FullHouse;
                return ValueOfFullHouse();
            }
            if (IsFlush())
            {
                TypeOfHand = Hand.Flush;
                return ValueFlush();
            }
            if (IsStraight())
            {
                TypeOfHand = Hand.Straight;
                return ValueStraight();
            }
            if (IsThreeOfaKind())
            {
                TypeOfHand = Hand.ThreeOfaKind;
                return ValueOfThreeOfaKind();
            }
            if (IsTwoPairs())
            {
                TypeOfHand = Hand.TwoPair;
                return ValueTwoPairs();
            }
            if (IsOnePair())
            {
                TypeOfHand = Hand.Pair;
                return ValueOnePair();
            }
            TypeOfHand = Hand.HighCard;
            return ValueHighCard();
        }

        /// <summary>
        /// Reuses the straight's tie-break and swaps the straight base for the straight-flush base.
        /// </summary>
        public int ValueStraightFlush()
        {
            return STRAIGHT_FLUSH + ValueStraight() - STRAIGHT;
        }

        public int ValueFlush()
        {
            return FLUSH + ValueHighCard();
        }

        public int ValueStraight()
        {
            SortByRank();
            // The wheel (A-2-3-4-5) is the lowest straight: its ace counts one.
            return STRAIGHT + (Cards[0].CardRank == 2 && Cards[4].CardRank == 1 ? 0 : ValueHighCard());
        }

        /// <summary>
        /// After sorting, Cards[2] belongs to the four whether the odd card is lowest or highest,
        /// so it names the quad rank; the fifth card is not scored.
        /// </summary>
        public int ValueFourOfaKind()
        {
            SortByRank();
            return FOUR_OF_A_KIND + GetCardValue(Cards[2]);
        }

        /// <summary>
        /// Cards[2] always lies in the three of a kind: 3,3,3,9,9 gives 3 and 3,3,9,9,9 gives 9.
        /// </summary>
        public int ValueOfFullHouse()
        {
            SortByRank();
            return FULL_HOUSE + GetCardValue(Cards[2]);
        }

        /// <summary>
        /// In a sorted hand with three of a kind, the middle card belongs to the trio wherever the
        /// trio sits.
        /// </summary>
        public int ValueOfThreeOfaKind()
        {
            SortByRank();
            return THREE_OF_A_KIND + GetCardValue(Cards[2]);
        }

        /// <summary>
        /// Weights the higher pair by 196, the lower pair by 14 and the kicker by 1. The three
        /// branches match the kicker sitting last, in the middle or first. Example: 4,4,9,9,K gives
        /// 196 x 9 + 14 x 4 + 13 = 1833.
        /// </summary>
        public int ValueTwoPairs()
        {
            SortByRank();
            int value = 0;
            if (Cards[0].CardRank == Cards[1].CardRank && Cards[2].CardRank == Cards[3].CardRank)
            {
                value = 196 * GetCardValue(Cards[2]) + 14 * GetCardValue(Cards[0]) + GetCardValue(Cards[4]);
            }
            else if (Cards[0].CardRank == Cards[1].CardRank && Cards[3].CardRank == Cards[4].CardRank)
            {
                value = 196 * GetCardValue(Cards[3]) + 14 * GetCardValue(Cards[0]) + GetCardValue(Cards[2]);
            }
            else
            {
                value = 196 * GetCardValue(Cards[3]) + 14 * GetCardValue(Cards[1]) + GetCardValue(Cards[0]);
            }
            return TWO_PAIRS + value;
        }

        /// <summary>
        /// Weights the pair rank by 2744 (14 cubed) and the three kickers by 196, 14 and 1 from
        /// highest to lowest. Example: 7,7,2,5,K gives 2744 x 7 + 196 x 13 + 14 x 5 + 2 = 21828.
        /// </summary>
        public int ValueOnePair()
        {
            SortByRank();
            int value = 0;
            if (Cards[0].CardRank == Cards[1].CardRank)
            {
                value = 2744 * GetCardValue(Cards[0]) + GetCardValue(Cards[2]) + 14 * GetCardValue(Cards[3]) + 196 * GetCardValue(Cards[4]);
            }
            else if (Cards[1].CardRank == Cards[2].CardRank)
            {
                value = 2744 * GetCardValue(Cards[1]) + GetCardValue(Cards[0]) + 14 * GetCardValue(Cards[3]) + 196 * GetCardValue(Cards[4]);
            }
            else if (Cards[2].CardRank == Cards[3].CardRank)
            {
                value = 2744 * GetCardValue(Cards[2]) + GetCardValue(Cards[0]) + 14 * GetCardValue(Cards[1]) + 196 * GetCardValue(Cards[4]);
            }
            else
            {
                value = 2744 * GetCardValue(Cards[3]) + GetCardValue(Cards[0]) + 14 * GetCardValue(Cards[1]) + 196 * GetCardValue(Cards[2]);
            }
            return PAIR + value;
        }

        /// <summary>
        /// Reads the sorted hand as a base-14 number, with the lowest card as the least significant
        /// digit. Example: 2,5,7,9,K gives 2 + 5 x 14 + 7 x 196 + 9 x 2744 + 13 x 38416 = 525548.
        /// </summary>
        public int ValueHighCard()
        {
            int value = 0;
            SortByRank();
            for (int i = 0; i < Cards.Length; i++)
            {
                // Rounding the float power makes each weight an exact integer.
                value += GetCardValue(Cards[i]) * Mathf.RoundToInt(Mathf.Pow(14f, i));
            }
            return value;
        }

        /// <summary>
        /// A flush means all five cards share the first card's suit.
        /// </summary>
        public bool IsFlush()
        {
            if (Cards.Length != HAND_SIZE)
                return false;

            bool isFlush = false;
            int sameSuitCount = 0;
            for (int i = 0; i < Cards.Length; i++)
            {
                if (Cards[i].CardSuit == Cards[0].CardSuit)
                    sameSuitCount++;
            }
            isFlush = sameSuitCount == Cards.Length;
            return isFlush;
        }

        /// <summary>
        /// An ace sorts last as 14. When the top card is an ace, only 2-3-4-5 or 10-J-Q-K below it
        /// form a straight. Otherwise the sorted values must rise by exactly one from the lowest
        /// card.
        /// </summary>
        public bool IsStraight()
        {
            if (Cards.Length != HAND_SIZE)
                return false;

            SortByRank();

            if (GetCardValue(Cards[4]) == 14)
            {
                bool lowStraight = Cards[0].CardRank == 2 && Cards[1].CardRank == 3 && Cards[2].CardRank == 4 && Cards[3].CardRank == 5;
                bool highStraight = Cards[0].CardRank == 10 && Cards[1].CardRank == 11 && Cards[2].CardRank == 12 && Cards[3].CardRank == 13;
                return lowStraight || highStraight;
            }

            int expectedValue = GetCardValue(Cards[0]);
            for (int i = 0; i < Cards.Length; i++)
            {
                if (GetCardValue(Cards[i]) != expectedValue)
                    return false;
                expectedValue++;
            }
            return true;
        }

        public bool IsStraightFlush()
        {
            return IsFlush() && IsStraight();
        }

        public bool IsRoyalFlush()
        {
            SortByRank();
            return IsStraightFlush() && GetCardValue(Cards[4]) == 14;
        }

        /// <summary>
        /// After sorting, four equal ranks can only fill positions 0 to 3 or 1 to 4.
        /// </summary>
        public bool IsFourOfaKind()
        {
            bool lowFour = false;
            bool highFour = false;
            if (Cards.Length != HAND_SIZE)
                return false;

            SortByRank();
            lowFour = Cards[0].CardRank == Cards[1].CardRank && Cards[1].CardRank == Cards[2].CardRank && Cards[2].CardRank == Cards[3].CardRank;
            highFour = Cards[1].CardRank == Cards[2].CardRank && Cards[2].CardRank == Cards[3].CardRank && Cards[3].CardRank == Cards[4].CardRank;
            return lowFour || highFour;
        }

        /// <summary>
        /// After sorting, the trio sits low (positions 0 to 2, pair at 3 and 4) or high (pair at 0
        /// and 1, trio at 2 to 4). A four of a kind fits neither pattern.
        /// </summary>
        public bool IsFullHouse()
        {
            bool lowThree = false;
            bool highThree = false;
            if (Cards.Length != HAND_SIZE)
                return false;

            SortByRank();
            lowThree = Cards[0].CardRank == Cards[1].CardRank && Cards[1].CardRank == Cards[2].CardRank && Cards[3].CardRank == Cards[4].CardRank;
            highThree = Cards[0].CardRank == Cards[1].CardRank && Cards[2].CardRank == Cards[3].CardRank && Cards[3].CardRank == Cards[4].CardRank;
            return lowThree || highThree;
        }

        /// <summary>
        /// Rules out four of a kind and full house first, because their sorted cards also contain
        /// three equal neighbours.
        /// </summary>
        public bool IsThreeOfaKind()
        {
            bool lowThree = false;
            bool middleThree = false;
            bool highThree = false;
            if (Cards.Length != HAND_SIZE)
                return false;

            if (IsFourOfaKind() || IsFullHouse())
                return false;

            SortByRank();
            lowThree = Cards[0].CardRank == Cards[1].CardRank && Cards[1].CardRank == Cards[2].CardRank;
            middleThree = Cards[1].CardRank == Cards[2].CardRank && Cards[2].CardRank == Cards[3].CardRank;
            highThree = Cards[2].CardRank == Cards[3].CardRank && Cards[3].CardRank == Cards[4].CardRank;
            return lowThree || middleThree || highThree;
        }

        /// <summary>
        /// Rules out stronger hands first. The three patterns place the unpaired kicker last, in
        /// the middle or first.
        /// </summary>
        public bool IsTwoPairs()
        {
            bool firstCase = false;
            bool secondCase = false;
            bool thirdCase = false;
            if (Cards.Length != HAND_SIZE)
                return false;

            if (IsFourOfaKind() || IsFullHouse() || IsThreeOfaKind())
                return false;

            SortByRank();
            firstCase = Cards[0].CardRank == Cards[1].CardRank && Cards[2].CardRank == Cards[3].CardRank;
            secondCase = Cards[0].CardRank == Cards[1].CardRank && Cards[3].CardRank == Cards[4].CardRank;
            thirdCase = Cards[1].CardRank == Cards[2].CardRank && Cards[3].CardRank == Cards[4].CardRank;
            return firstCase || secondCase || thirdCase;
        }

        /// <summary>
        /// Rules out every stronger paired hand first, so any single equal neighbouring pair left
        /// means exactly one pair.
        /// </summary>
        public bool IsOnePair()
        {
            bool firstCase = false;
            bool secondCase = false;
            bool thirdCase = false;
            if (Cards.Length != HAND_SIZE)
                return false;

            if (IsFourOfaKind() || IsFullHouse() || IsThreeOfaKind() || IsTwoPairs())
                return false;

            SortByRank();
            firstCase = Cards[0].CardRank == Cards[1].CardRank;
            secondCase = Cards[1].CardRank == Cards[2].CardRank;
            thirdCase = Cards[2].CardRank == Cards[3].CardRank;
            bool fourthCase = Cards[3].CardRank == Cards[4].CardRank;
            return firstCase || secondCase || thirdCase || fourthCase;
        }

        public void SortBySuit()
        {
            for (int i = 0; i < Cards.Length; i++)
            {
                int minIndex = i;
                for (int j = i + 1; j < Cards.Length; j++)
                {
                    if (Cards[j].CardSuit < Cards[minIndex].CardSuit)
                        minIndex = j;
                }
                Card temp = Cards[i];
                Cards[i] = Cards[minIndex];
                Cards[minIndex] = temp;
            }
        }

        /// <summary>
        /// Selection sort, ascending by GetCardValue, so an ace lands last. It reorders Cards in
        /// place, and the value and category methods rely on that order right after calling it.
        /// </summary>
        public void SortByRank()
        {
            for (int i = 0; i < Cards.Length; i++)
            {
                int minIndex = i;
                for (int j = i + 1; j < Cards.Length; j++)
                {
                    if (GetCardValue(Cards[j]) < GetCardValue(Cards[minIndex]))
                        minIndex = j;
                }
                Card temp = Cards[i];
                Cards[i] = Cards[minIndex];
                Cards[minIndex] = temp;
            }
        }

        /// <summary>
        /// Rank 1 is treated as the ace and counted as 14; every other rank keeps its own value.
        /// </summary>
        public int GetCardValue(Card card)
        {
            int value = card.CardRank;
            if (card.CardRank == 1)
                value = 14;
            return value;
        }

        public string TypeString()
        {
            string type = string.Empty;
            switch (TypeOfHand)
            {
                case Hand.StraightFlush:
                    type = "Straight Flush";
                    break;
                case Hand.FourOfaKind:
                    type = "Four of a Kind";
                    break;
                case Hand.FullHouse:
                    type = "Full House";
                    break;
                case Hand.Flush:
                    type = "Flush";
                    break;
                case Hand.Straight:
                    type = "Straight";
                    break;
                case Hand.ThreeOfaKind:
                    type = "Three of a Kind";
                    break;
                case Hand.TwoPair:
                    type = "Two Pair";
                    break;
                case Hand.Pair:
                    type = "Pair";
                    break;
                case Hand.HighCard:
                    type = "High Card";
                    break;
            }
            return type;
        }
    }

    /// <summary>
    /// State of one seat for one hand, plus the betting actions that change the table through
    /// Instance and then pass the turn.
    /// </summary>
    public class PokerPlayer
    {
        /// <summary>
        /// This seat's total contribution to the pot for the current hand, kept across streets.
        /// </summary>
        public int CurrentBet = 0;
        /// <summary>
        /// Pending chip change. Actions subtract from it, and for seat 0 UpdatePlayerBalance
        /// settles it against the account.
        /// </summary>
        public int Balance = 0;
        /// <summary>
        /// Null until FindBestHandValues first runs, at the flop, or at once on a rollout player.
        /// </summary>
        public PokerHand Hand;
        public bool IsFolded;
        /// <summary>
        /// Whether the seat has acted on the current street; BetCheck needs it, and it is cleared
        /// at each new street for seats still in.
        /// </summary>
        public bool IsActed;
        public bool IsAi;
        public string Name;

        public Card[] PreFlopCards = new Card[2];

        /// <summary>
        /// UpdateCurrentPlayerId comes last because it may end the hand through FoldCheck once this
        /// fold leaves one seat standing.
        /// </summary>
        public void Fold()
        {
            IsFolded = true;
            IsActed = true;
            Instance.UpdateBetUi();

            PreFlopCards[0].FoldCard();
            PreFlopCards[1].FoldCard();

            Instance.UpdateCurrentPlayerId();
        }

        /// <summary>
        /// Pays the gap up to the table bet; when nothing is owed this is a check that pays 0. For
        /// example, with a table bet of 50 and 25 already in, the seat pays 25.
        /// </summary>
        public void Call()
        {
            int val = (Instance.CurrentBet - CurrentBet);
            Balance -= val;
            CurrentBet = Instance.CurrentBet;
            IsActed = true;
            Instance.UpdateBetUi();
            Instance.UpdateCurrentPlayerId();
        }

        /// <summary>
        /// The raise is one big blind preflop and on the flop, and two on the turn and river.
        /// Example: blinds 10/20 on the turn, table bet 40 and 20 in, so the table bet becomes 80
        /// and the seat pays 60. Once the cap is reached it becomes a call. Other seats keep
        /// IsActed, but BetCheck holds them unsettled until their bets match again.
        /// </summary>
        public void Raise()
        {
            if (Instance.CanRaiseThisRound())
            {
                int multiplier = (Instance.CurrentGameState == PokerGameState.Turn || Instance.CurrentGameState == PokerGameState.River) ? 2 : 1;

                Instance.CurrentBet += Instance.BigBlind * multiplier;
                int val = (Instance.CurrentBet - CurrentBet);

                Balance -= val;
                CurrentBet = Instance.CurrentBet;

                IsActed = true;

                Instance.UpdateBetUi();
                Instance.UpdateCurrentPlayerId();
                Instance.IncreaseNumberOfRaises();
            }
            else
            {
                Call();
            }
        }

        public bool IsBetEqual()
        {
            return (CurrentBet == Instance.CurrentBet);
        }

        /// <summary>
        /// Settled means the seat has acted and either folded or matched the table bet.
        /// </summary>
        public bool IsBetCheck()
        {
            return ((IsFolded || IsBetEqual()) && IsActed);
        }

        public bool IsCheck()
        {
            return Instance.CurrentBet - CurrentBet <= 0;
        }

        /// <summary>
        /// Only computer seats act here. The Monte Carlo hand strength is divided by the pot odds,
        /// price / (price + pot), and the result picks fold, call and raise chances stored in the
        /// x, y and z of a Vector3. One random draw is then compared against those chances in turn.
        /// Example: calling 20 into a pot of 80 gives odds of 0.2; a strength of 0.3 makes the
        /// value 1.5, so the chances are 0 fold, 0.3 call and 0.7 raise.
        /// </summary>
        public void Decide()
        {
            if (IsAi)
            {
                float handStrength = EstimateHandStrengthForAi();
                float value;

                float call = Instance.CurrentBet - CurrentBet;
                float price = call;
                // With nothing to call, the odds are priced as the raise this seat would make.
                if (call <= 0)
                {
                    int multiplier = (Instance.CurrentGameState == PokerGameState.Turn || Instance.CurrentGameState == PokerGameState.River) ? 2 : 1;
                    price = Instance.BigBlind * multiplier;
                }

                float odds = price / (price + Instance.Pot() * 1f);
                value = handStrength / odds;

                Vector3 intervals = Vector3.zero;
                if (value < 0.8)
                {
                    intervals = new Vector3(0.95f, 0, 0.05f);
                    // Before the flop, weak hands call instead of folding far more often.
                    if (Instance.CurrentGameState < PokerGameState.Flop)
                    {
                        intervals = new Vector3(0.6f, 0.35f, 0.05f);
                    }
                }
                else if (value < 1)
                {
                    intervals = new Vector3(0.8f, 0.05f, 0.15f);
                    if (Instance.CurrentGameState < PokerGameState.Flop)
                    {
                        intervals = new Vector3(0.5f, 0.35f, 0.15f);
                    }
                }
                else if (value < 1.3)
                {
                    intervals = new Vector3(0, 0.6f, 0.4f);
                }
                else
                {
                    intervals = new Vector3(0, 0.3f, 0.7f);
                }

                float randomValue = Random.Range(0f, 1f);
                if (randomValue <= intervals.x)
                {
                    //FOLD_RISKY
                    if(call <= 0)
                    {
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, Instance.Players[Instance.m_CurrentPlayerId].Name + " checks!", 2);
                        Call();
                    }
                    else
                    {
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, Instance.Players[Instance.m_CurrentPlayerId].Name + " folds!", 2);
                        Fold();
                    }
                }
                else if (randomValue <= intervals.x + intervals.y)
                {
                    if (call <= 0)
                    {
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, Instance.Players[Instance.m_CurrentPlayerId].Name + " checks!", 2);
                    }
                    else
                    {
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, Instance.Players[Instance.m_CurrentPlayerId].Name + " calls!", 2);
                    }
                    Call();
                }
                else if (Instance.CanRaiseThisRound())
                {
                    NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, Instance.Players[Instance.m_CurrentPlayerId].Name + " raises!", 2);
                    Raise();
                }
                else
                {
                    if (call <= 0)
                    {
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, Instance.Players[Instance.m_CurrentPlayerId].Name + " checks!", 2);
                    }
                    else
                    {
                        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, Instance.Players[Instance.m_CurrentPlayerId].Name + " calls!", 2);
                    }
                    Call();
                }
            }
        }

        /// <summary>
        /// Plays 100 random rollouts. Each deals hole cards to four imaginary opponents from a deck
        /// without the known cards, completes the board to five cards, and scores all hands with
        /// the overload of FindBestHandValues. This seat sits at index 0 of every rollout, so ties
        /// count as wins. The fraction of wins from 0 to 1 is the strength.
        /// </summary>
        public float EstimateHandStrengthForAi()
        {
            float handStrength = 0f;
            int iterCount = 100;

            //gather data
            List<Card> knownCards = new List<Card>();

            Stopwatch s = new Stopwatch();
            s.Reset(); //to make sure, set back to 0
            s.Start();

            Poker poker = Poker.Instance;
            for (int i = 0; i < iterCount; i++)//Random rollouts - 100x
            {
                List<Card> openCardsClone = new List<Card>(poker.m_OpenCards);
                int knownToOpenCardCount = openCardsClone.Count;//Knowing count of open cards is needed later

                //Adding all open and ai hand cards to already known cards
                knownCards.AddRange(openCardsClone);
                knownCards.AddRange(PreFlopCards);

                //primitive deck with known cards removed
                List<Card> primitiveDeck = poker.CreateAndShuffleNewDeck(knownCards);

                // Rollout players are new objects, so their Hand starts null and none of them is
                // folded.
                PokerPlayer[] playersArr = new PokerPlayer[NUMBER_OF_PLAYERS];
                playersArr[0] = new PokerPlayer();
                playersArr[0].PreFlopCards[0] = PreFlopCards[0];
                playersArr[0].PreFlopCards[1] = PreFlopCards[1];

                for (int j = 1; j < playersArr.Length; j++)//other players cards are allocated
                {
                    playersArr[j] = new PokerPlayer();
                    playersArr[j].PreFlopCards[0] = primitiveDeck[0];
                    primitiveDeck.RemoveAt(0);
                    playersArr[j].PreFlopCards[1] = primitiveDeck[0];
                    primitiveDeck.RemoveAt(0);
                }

                //remaining open cards are added
                for (int j = knownToOpenCardCount; j < NUMBER_OF_PLAYERS; j++)
                {
                    openCardsClone.Add(primitiveDeck[0]);
                    primitiveDeck.RemoveAt(0);
                }

                poker.FindBestHandValues(playersArr, openCardsClone);
                int winner = poker.IndexOfWinner(playersArr);
                if (winner == 0)//if ai wins
                {
                    handStrength += 1;
                }
            }
            s.Stop();
            // Turns the win count out of 100 rollouts into a fraction, so 37 wins give 0.37.
            handStrength *= 0.01f;//function to decide is in between 0 and 1


            return handStrength;
        }

        /// <summary>
        /// What a call would cost right now; 0 means a check.
        /// </summary>
        public int MoneyToCall()
        {
            return Instance.CurrentBet - CurrentBet;
        }

        /// <summary>
        /// Uses the same arithmetic as Raise, so the button's affordability check matches what a
        /// raise will charge. Example: table bet 40, seat 20, big blind 20 on the flop gives 40.
        /// </summary>
        public int MoneyToRaise()
        {
            int multiplier = (Instance.CurrentGameState == PokerGameState.Turn || Instance.CurrentGameState == PokerGameState.River) ? 2 : 1;
            return Instance.CurrentBet + Instance.BigBlind * multiplier - CurrentBet;
        }
    }

    /// <summary>
    /// Holds references to one seat's UI objects, filled by name lookup in InitiateUi.
    /// </summary>
    private class PlayerUi
    {
        public GameObject[] CardPosObjects;
        public GameObject DealerPosObject;
        public Text BetText;
        public GameObject ChipPosObj;
        public Text NameText;
        public GameObject Pulser;
        public List<Sprite> Chips = new List<Sprite>();
    }

    public void TestControls()
    {

    }

    /// <summary>
    /// Removes the canvas that InitiateUi instantiated.
    /// </summary>
    public override void Exit()
    {
        base.Exit();
        Destroy(m_GameCanvasObj.gameObject);
    }
}
