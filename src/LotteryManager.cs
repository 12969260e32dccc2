/*
 * Keeps the player's scratch cards and drives the ticket menu that buys and opens them. The
 * constructor registers itself as the shared instance, binds the menu's labels and buttons, and
 * then restores the saved cards from PlayerPrefs. Cards sit in a stack, so the newest card is
 * opened first. Buying or creating a card pushes it, opening one pops it, and both paths then
 * refresh the count label and top panel and write the whole stack back to PlayerPrefs. Opening a
 * card asks RewardManager for rewards based on the card's reward count and rarities, then shows
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class LotteryManager {

    /// <summary>
    /// Set by the constructor, so each new LotteryManager replaces the one that Instance returns.
    /// </summary>
    private static LotteryManager s_Instance;

    public List<LotteryTicket> TicketsInventory = new List<LotteryTicket>();
    public List<LotteryEvent> CurrentLotteryEventsList = new List<LotteryEvent>();

    public Stack<ScratchCard> ScratchCardInventory = new Stack<ScratchCard>();

    private InGameMenu m_GUIMenu;
    private TextMeshProUGUI m_ScratchCountTxt, m_LotteryCountTxt;
    private Button m_ScratchCardBtn, m_LotteryTicketBtn;
    private GameObject m_ScratchCardPanelObj;

    /// <summary>
    /// InitialiseUI must run before LoadScratchCards, because loading writes the count label that
    /// InitialiseUI finds.
    /// </summary>
    public LotteryManager(Transform menuTransform)
    {
        s_Instance = this;
        InitialiseUI(menuTransform);
        LoadScratchCards();
    }

    public static LotteryManager Instance
    {
        get { return s_Instance; }
    }

    /// <summary>
    /// Every path must exist under the given transform, or the GetComponent call that follows
    /// fails. The side button only reveals the card panel, and the ScratchBtn inside that panel is
    /// what actually opens a card.
    /// </summary>
    private void InitialiseUI(Transform transform)
    {
        m_GUIMenu = transform.GetComponent<InGameMenu>();
        m_ScratchCountTxt = transform.Find("TicketMenu/SideMenu/ScratchTickets/Count").GetComponent<TextMeshProUGUI>();
        m_LotteryCountTxt = transform.Find("TicketMenu/SideMenu/LotteryTickets/Count").GetComponent<TextMeshProUGUI>();

        m_ScratchCardBtn = transform.Find("TicketMenu/SideMenu/ScratchTickets").GetComponent<Button>();
        m_GUIMenu.SetMethod(m_ScratchCardBtn, SelectScratchCard);

        m_LotteryTicketBtn = transform.Find("TicketMenu/SideMenu/LotteryTickets").GetComponent<Button>();

        m_ScratchCardPanelObj = transform.Find("TicketMenu/ScratchCard").gameObject;
        m_GUIMenu.SetMethod(transform.Find("TicketMenu/ScratchCard/ScratchBtn").GetComponent<Button>(), OpenScratchCard);
    }

    public void Update()
    {
    }

    /// <summary>
    /// This function is on hold. Needs business rules to work properly.
    /// </summary>
    public void StartNewLotteryEvent(int maxTickets, int ticketPrice, int prize)
    {

    }

    /// <summary>
    /// This function is on hold. Needs business rules to work properly.
    /// </summary>
    public void ConcludeLotteryEvent()
    {

    }

    /// <summary>
    /// This function is on hold. Needs business rules to work properly.
    /// </summary>
    /// <param name="lottery">The lottery event we want to pass.</param>
    private void CheckTicket(LotteryEvent lottery)
    {

    }

    /// <summary>
    /// Generates a new scratch card into the players inventory.
    /// </summary>
    /// <param name="price">What the scratch card cost the player.</param>
    /// <param name="rarity">How rare the card is.</param>
    public void BuyNewScratchCard(int price, RewardManager.Rarity rarity)
    {
        // The check uses strict less-than, so a balance exactly equal to the price is enough. On
        // failure nothing is pushed or charged.
        if (AccountManager.Instance.Balance < price)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure ,"Not Suficient Funds!", 2f);
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
            return;
        }

        // The card is pushed before the balance is charged. The label, top panel and save all read
        // the new stack count, e.g. "x3" after a third card.
        ScratchCard newScratchCard = new ScratchCard(price,rarity);
        ScratchCardInventory.Push(newScratchCard);
        AccountManager.Instance.ChangeBalance(-price);
        m_ScratchCountTxt.text = "x" + ScratchCardInventory.Count.ToString();

        TopPanelUI.Instance.SetTicketNumber(ScratchCardInventory.Count);
        SaveScratchCards();
    }

    /// <summary>
    /// Builds a free card (price 0) with no balance check or charge. The caller supplies the reward
    /// rarities instead of taking every rarity.
    /// </summary>
    public void CreateCustomScratchCard(RewardManager.Rarity cardRarity, RewardManager.Rarity[] rewardRarity)
    {
        ScratchCard newScratchCard = new ScratchCard(0, cardRarity, rewardRarity);
        ScratchCardInventory.Push(newScratchCard);
        m_ScratchCountTxt.text = "x" + ScratchCardInventory.Count.ToString();

        TopPanelUI.Instance.SetTicketNumber(ScratchCardInventory.Count);
        SaveScratchCards();
    }

    private const string SCRATCH_CARDS = "SCRATCH_CARDS";

    /// <summary>
    /// The cards are kept in the settings, bottom of the stack first, one "price rarity
    /// rewardRarities;" each, such as "2000 Common Common,Uncommon,Rare,Epic,Legendary;".
    /// </summary>
    private void SaveScratchCards()
    {
        // Enumerating a Stack goes from top to bottom, so each entry is prepended. For example,
        // with A pushed before B, the loop yields "B;" and then "A;B;".
        string cards = string.Empty;
        foreach (ScratchCard card in ScratchCardInventory)
            cards = card.Price + " " + card.Rarity + " " + string.Join(",", card.RewardRarity) + ";" + cards;
        PlayerPrefs.SetString(SCRATCH_CARDS, cards);
    }

    private void LoadScratchCards()
    {
        // GetString returns an empty string when the key is absent, and RemoveEmptyEntries turns
        // that, or a trailing ";", into no cards. Pushing the entries in saved order rebuilds the
        // same top card.
        foreach (string card in PlayerPrefs.GetString(SCRATCH_CARDS).Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = card.Split(' ');
            // The third field holds comma-separated rarity names. Enum.Parse throws on an unknown
            // name, and int.Parse throws on a non-numeric price.
            RewardManager.Rarity[] rewardRarities = System.Array.ConvertAll(parts[2].Split(','), r => (RewardManager.Rarity)System.Enum.Parse(typeof(RewardManager.Rarity), r));
            ScratchCardInventory.Push(new ScratchCard(int.Parse(parts[0]), (RewardManager.Rarity)System.Enum.Parse(typeof(RewardManager.Rarity), parts[1]), rewardRarities));
        }
        m_ScratchCountTxt.text = "x" + ScratchCardInventory.Count.ToString();
        TopPanelUI.Instance.SetTicketNumber(ScratchCardInventory.Count);
    }

    /// <summary>
    /// Shows what type of card we are going to scratch.
    /// </summary>
    public void SelectScratchCard()
    {
        // With no cards the button does nothing, so the panel never opens empty.
        if (ScratchCardInventory.Count <= 0)
            return;

        m_ScratchCardPanelObj.SetActive(true);
    }

    /// <summary>
    /// Rolls the rarity and the count of rewards in scratch card.
    /// </summary>
    public void OpenScratchCard()
    {
        if (ScratchCardInventory.Count <= 0)
            return;

        m_ScratchCardPanelObj.SetActive(true);

        // The card is removed and the stack saved before rewards are shown, so a reload does not
        // bring back an opened card.
        ScratchCard card = ScratchCardInventory.Pop();

        Reward[] _rewards = RewardManager.Instance.GenerateReward(card.RewardCount, card.RewardRarity);

        m_ScratchCountTxt.text = "x" + ScratchCardInventory.Count.ToString();

        TopPanelUI.Instance.SetTicketNumber(ScratchCardInventory.Count);
        SaveScratchCards();

        // When the last card is used, the top panel's ticket display is toggled.
        if (ScratchCardInventory.Count <= 0)
            TopPanelUI.Instance.TicketToggle();

        RewardManager.Instance.ShowRewardUI(_rewards);
    }


}

public class LotteryEvent
{
    private int m_Prize;
    private int m_MaxTickets;
    private int m_TicketPrice;
    private int m_TicketCounter;
    private List<int> GeneratedNumbers;

    public LotteryEvent(int maxTickets, int ticketPrice, int prize)
    {
        m_MaxTickets = maxTickets;
        m_Prize = prize;
        m_TicketPrice = ticketPrice;
        m_TicketCounter = 0;
        GeneratedNumbers = new List<int>();
    }

    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound, so the + 1 makes the range
    /// 1..m_MaxTickets inclusive. For example, a max of 100 gives 1 to 100.
    /// </summary>
    public int GenerateWinningNumber()
    {
        return Random.Range(1, m_MaxTickets + 1);
    }

    /// <summary>
    /// Redraws until it finds a number not yet issued. It is called only from GenerateTicket, which
    /// stops at m_MaxTickets tickets, so an unused number always remains.
    /// </summary>
    private int GenerateTicketNumber()
    {
        int number;
        do
        {
            number = Random.Range(1, m_MaxTickets + 1);
        } while (GeneratedNumbers.Contains(number));

        GeneratedNumbers.Add(number);
        return number;
    }

    /// <summary>
    /// Returns null once m_MaxTickets tickets have been issued. The counter rises before the number
    /// is drawn.
    /// </summary>
    public LotteryTicket GenerateTicket()
    {
        if (m_TicketCounter >= m_MaxTickets)
            return null;
        m_TicketCounter++;
        return new LotteryTicket(this, GenerateTicketNumber(), m_TicketPrice);
    }
}

public class LotteryTicket
{
    private LotteryEvent _Lottery;
    private int _TicketNumber;
    private int _PriceValue;

    public LotteryTicket(LotteryEvent lottery, int ticketNumber, int value)
    {
        _Lottery = lottery;
        _TicketNumber = ticketNumber;
        _PriceValue = value;
    }

    public LotteryEvent Lottery
    {
        get { return _Lottery; }
    }

   public int TicketNumber
    {
        get { return _TicketNumber; }
    }
    public int PriceValue
    {
        get { return _PriceValue; }
    }
}

/// <summary>
/// Holds a card's price and rarity. The card rarity fixes how many rewards it gives, and
/// RewardRarity lists the rarities those rewards may have.
/// </summary>
public class ScratchCard
{
    private RewardManager.Rarity _Rarity;
    private int _Price;
    private int _RewardCount;
    private RewardManager.Rarity[] _RewardRarity;

    /// <summary>
    /// Reward rarities come from RewardManager.Instance.AllRarities.
    /// </summary>
    public ScratchCard(int price, RewardManager.Rarity rarity)
    {
        _Price = price;
        _Rarity = rarity;
        // _Rarity must be assigned first, because GetRewardCount reads it.
        _RewardCount = GetRewardCount();
        _RewardRarity = RewardManager.Instance.AllRarities;
    }

    public ScratchCard(int price, RewardManager.Rarity cardRarity, RewardManager.Rarity[] rewardRarity)
    {
        _Price = price;
        _Rarity = cardRarity;
        _RewardCount = GetRewardCount();
        _RewardRarity = rewardRarity;
    }

    public ScratchCard(int price, RewardManager.Rarity cardRarity, RewardManager.Rarity[] rewardRarity, Reward.RewardType rewardType)
    {
        _Price = price;
        _Rarity = cardRarity;
        _RewardCount = GetRewardCount();
        _RewardRarity = rewardRarity;
    }

    public RewardManager.Rarity Rarity
    {
        get { return _Rarity; }
    }

    public int Price
    {
        get { return _Price; }
    }

    public int RewardCount
    {
        get { return _RewardCount; }
    }

    public RewardManager.Rarity[] RewardRarity
    {
        get { return _RewardRarity; }
    }

    /// <summary>
    /// Maps Common to 1 up to Legendary to 5, one step per rarity. Any other value gives 0 rewards.
    /// </summary>
    private int GetRewardCount()
    {
        int ammount = 0;

        switch (_Rarity)
        {
            case RewardManager.Rarity.Common:
                ammount = 1;
                break;

            case RewardManager.Rarity.Uncommon:
                ammount = 2;
                break;

            case RewardManager.Rarity.Rare:
                ammount = 3;
                break;

            case RewardManager.Rarity.Epic:
                ammount = 4;
                break;

            case RewardManager.Rarity.Legendary:
                ammount = 5;
                break;
        }
        return ammount;
    }
}
