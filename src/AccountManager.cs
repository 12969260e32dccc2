/*
 * Keeps one player account in memory for the whole session: balance, fame, gambler XP, levels,
 * comfort and owned items, reached through the lazily created Instance. Balance changes go through
 * ChangeBalance, which clamps at zero, refreshes the top panel, reports gains to quests and adds
 * them to a persisted winnings total. ChangeBalance also starts a coroutine that fetches a server
 * time stamp, stores it as the income date and saves. The other coroutines compare the server's
 * time text with dates kept by SaveManager, through CompareCreationTimes, to decide on new daily
 * quests and on offline income. LoadTotalWinnings must run before the first gain, or the stored
 * total is overwritten starting from zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;



/// <summary>
/// Manages player info (balance, items owned, etc.) across scenes 
/// </summary>
public class AccountManager
{
    private static AccountManager s_Instance = null;

    /// <summary>
    /// Upper bounds applied by EvaluateLevels; FAME_LV_CAP also serves as the per-level income
    /// multiplier in GenerateIncome.
    /// </summary>
    public const int GAMBLER_LV_CAP = 60;
    public const int FAME_LV_CAP = 50;
    public string PlayerName { get; set; }
    public float Balance { get; set; }
    public float Fame { get; set; }
    public int GamblerLV { get; set; }
    /// <summary>
    /// Raw XP total; AddGamblerXP only adds to it and does not change GamblerLV.
    /// </summary>
    public float GamblerXP;
    public int FameLV { get; set; }
    public int Comfort { get; set; }
    public List<Item> OwnedItems = new List<Item>();
	public List<string> OwnedSpecialAvatars = new List<string>();

    //Bool is there to check if you are in a hotel or your own room
    public bool IsVisiting = false;
    public static AccountManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new AccountManager();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Private, so Instance, which builds the single account on first read, is the only way to get
    /// one.
    /// </summary>
    private AccountManager()
    {
    }

    /// <summary>
    /// Clamps the balance so it never drops below zero, and only positive differences count as
    /// winnings. A GameManager must be in the loaded scene to host the save coroutine, whose save
    /// happens only after the server reply, so the panel updates first.
    /// </summary>
    public void ChangeBalance(float difference)
    {
        Balance += difference;
        if (Balance < 0)
            Balance = 0;
        Object.FindObjectOfType<GameManager>().StartCoroutine(GetIncomeDateAndSaveAccount());
        // The panel shows the balance truncated, e.g. 99.9 shows as 99.
        TopPanelUI.Instance.SetBalanceText((int)Balance);
        if (difference > 0)
        {
            QuestManager.Instance.MoneyListener.Invoke(this, difference);
            // Sales at a quarter of the price also arrive here as positive differences, so they
            // add to the total as well.
            m_TotalWinnings += difference;
            PlayerPrefs.SetFloat("TotalWinnings", m_TotalWinnings);
            
        }
    }

    public bool CanAfford(Item item)
    {
        if (Balance >= item.Price)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Affordability is not checked here; with a price above the balance, ChangeBalance clamps the
    /// balance to zero and the item is still added.
    /// </summary>
    public void BuyItem(Item item)
    {
        ChangeBalance(-item.Price);
        OwnedItems.Add(item);
    }

    /// <summary>
    /// An item not owned is ignored; a sale gives back a quarter of the price, e.g. 1000 returns
    /// 250, and only one matching entry is removed.
    /// </summary>
    public void SellItem(Item item)
    {
        if (OwnedItems.Contains(item))
        {
            ChangeBalance(item.Price / 4);
            OwnedItems.Remove(item);
        }
    }

    /// <summary>
    /// Returns a new list of owned items that are not placed. Each placed item removes one matching
    /// entry, so owning two of an item with one placed leaves one in the inventory.
    /// </summary>
    public List<Item> GetInventoryItems()
    {
        List<Item> placedItemsList = new List<Item>();
        foreach (PlaceableItem placeableItem in SaveManager.Instance.PlacedItemsList)
        {
            placedItemsList.Add(placeableItem.ItemData);
        }

        List<Item> inventoryItems = new List<Item>(OwnedItems);
        foreach (Item item in placedItemsList)
        {
            if (inventoryItems.Contains(item) || item.Name == "Wall")
            {
                inventoryItems.Remove(item);
            }
        }
        return inventoryItems;
    }

    public void AddItemToInventory(Item item)
    {
        OwnedItems.Add(item);
    }

    public void ChangeFame(float difference)
    {
        Fame += difference;
    }

    public void AddGamblerXP(float xpGain)
    {
        GamblerXP += xpGain;
    }

    public void AddComfortPoints(int comfort)
    {
        Comfort += comfort;
    }

    /// <summary>
    /// Sums lv - 1 equal terms of round(Pow(lv - 1, FAME_MOD) * FAME_BASE); e.g. lv 3 gives 2 *
    /// round(2^1.2 * 10) = 2 * 23 = 46, and lv 1 or below gives 0.
    /// </summary>
    public float CalculateFameXPNeededToLevel(int lv)
    {
        int totalXPNeeded = 0;
        lv -= 1;
        for (int i = 0; i < lv; ++i)
        {
            totalXPNeeded += Mathf.RoundToInt(Mathf.Pow(lv, FAME_MOD) * FAME_BASE);
        }
        return totalXPNeeded;
    }

    /// <summary>
    /// Same sum with the gambling constants: lv 3 gives 2 * round(2^2 * 2) = 16.
    /// </summary>
    public float CalculateGamblingXPNeededToLevel(int lv)
    {
        int totalXPNeeded = 0;
        lv -= 1;
        for (int i = 0; i < lv; ++i)
        {
            totalXPNeeded += Mathf.RoundToInt(Mathf.Pow(lv, GAMBLING_MOD) * GAMBLING_BASE);
        }
        return totalXPNeeded;
    }

    /// <summary>
    /// One percent of the winnings, rounded and clamped to 1..1000: 20 gives 0 and is raised to 1,
    /// 12345 gives 123, 200000 gives 2000 and is cut to 1000.
    /// </summary>
    public int CalculateGamblerXPGain(int winnings)
    {
        int xpGain = Mathf.RoundToInt(winnings * .01f);
        if (xpGain < MIN_GAMBLING_XP_GAIN)
            xpGain = MIN_GAMBLING_XP_GAIN;
        else if (xpGain > MAX_GAMBLING_XP_GAIN)
            xpGain = MAX_GAMBLING_XP_GAIN;
        return xpGain;
    }

    /// <summary>
    /// Caps GamblerLV and keeps FameLV within 1..FAME_LV_CAP; a GamblerLV of zero or below is left
    /// as it is.
    /// </summary>
    public void EvaluateLevels()
    {
        if (GamblerLV > GAMBLER_LV_CAP)
            GamblerLV = GAMBLER_LV_CAP;
        if (FameLV > FAME_LV_CAP)
            FameLV = FAME_LV_CAP;

        if (FameLV <= 0)
            FameLV = 1;
    }

    /// <summary>
    /// An empty server reply ends the coroutine with neither a new nor a loaded daily quest. A null
    /// stored date counts as one day passed and an empty one as three, so both lead to a new quest.
    /// </summary>
    public IEnumerator CheckForNewDailyQuests()
    {
        string lastQuestDate = SaveManager.Instance.GetLastDailyQuestDate();

        WWW www = new WWW("https://game-server.example/Games/Casino/CheckTime.php");
        yield return www;
        string serverTime = www.text;
        
        if (string.IsNullOrEmpty(serverTime))
            yield break;

        double daysPassed = 0;
        if (lastQuestDate == null)
            daysPassed = 1;
        else
            daysPassed = lastQuestDate == string.Empty ? 3 : CompareCreationTimes(lastQuestDate, serverTime);

        // At least one day since the stored date: the server time becomes the new quest date and
        // the account is saved with the new quest.
        if (daysPassed >= 1)
        {
            SaveManager.Instance.SetLastDailyQuestDate(serverTime);
            QuestManager.Instance.CreateNewRandomDailyQuest();
            SaveManager.Instance.SaveAccount();
        }
        else
        {
            QuestManager.Instance.LoadDailyQuest();
        }
    }

    /// <summary>
    /// Pays income for time away in five-minute steps. Example: FameLV 2 and 60 minutes give 12
    /// steps of 2 * 50 = 100, i.e. 1200, cut to the cap of 2 * 200 = 400. A null or empty stored
    /// date counts as no time passed.
    /// </summary>
    public IEnumerator UpdateOfflineIncome()
    {
        string incomeDate = SaveManager.Instance.GetIncomeDate();
        WWW www = new WWW( "https://game-server.example/Games/Casino/CheckTime.php");
        yield return www;
        string serverTime = www.text;
        if (string.IsNullOrEmpty(serverTime))
            yield break;
        double minutesPassed = 0;
        if (incomeDate != null)
            minutesPassed = incomeDate == string.Empty ? 0 : CompareCreationTimes(incomeDate, serverTime, true);
        // Five minutes or less pays nothing, and any part of a step left over is dropped by the
        // floor.
        if (minutesPassed > 5)
        {
            int numberOfSteps = Mathf.FloorToInt((float)minutesPassed / 5);
            float incomeGained = 0;
            for (int i = 0; i < numberOfSteps; ++i)
            {
                incomeGained += GenerateIncome(FameLV);
            }
            if (incomeGained > GetIncomeCap(FameLV))
                incomeGained = GetIncomeCap(FameLV);
            // ChangeBalance stores a fresh income date before saving, so the next run measures
            // from now.
            ChangeBalance(incomeGained);

            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, "Total income earned since last visit: " + incomeGained, 2);
        }
        // Runs whether or not income was paid; FIRST_TIME_DATE must hold text DateTime.Parse
        // accepts, or this throws. The average is total winnings per hour since the first-play
        // day, counted in whole days.
        System.DateTime firstDate = System.DateTime.Parse(PlayerPrefs.GetString("FIRST_TIME_DATE"));
        System.DateTime now = System.DateTime.Now;
        System.TimeSpan timeSinceFirstPlay = now.Date - firstDate.Date;
        string eventName = "Average In-Game Income";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Average Income", m_TotalWinnings / timeSinceFirstPlay.TotalHours);
        AnalyticsFacade.CreateEvent(eventName, parameters);
    }

    /// <summary>
    /// The server reply is stored as the income date before the save, so the next offline income is
    /// measured from this moment. An empty reply (no server) keeps the last date.
    /// </summary>
    public IEnumerator GetIncomeDateAndSaveAccount()
    {
        WWW www = new WWW("http://www.game-server.example/Test/Towers/CheckTime.php");
        yield return www;
        if (!string.IsNullOrEmpty(www.text))
            SaveManager.Instance.SetIncomeDate(www.text);
        SaveManager.Instance.SaveAccount();

    }

    /// <summary>
    /// Like GetIncomeDateAndSaveAccount, but also saves the grid and signals DateListener with an
    /// empty string after both saves.
    /// </summary>
    public IEnumerator SaveBeforeExit()
    {
        WWW www = new WWW("http://www.game-server.example/Test/Towers/CheckTime.php");
        yield return www;
        if (!string.IsNullOrEmpty(www.text))
            SaveManager.Instance.SetIncomeDate(www.text);
        SaveManager.Instance.SaveAccount();
        SaveManager.Instance.SaveGrid();
        CheckOnline.Instance.DateListener.Invoke("");

    }



    /// <summary>
    /// Income per step is level times FAME_LV_CAP, e.g. level 3 gives 150.
    /// </summary>
    public float GenerateIncome(int famelv)
    {
        return famelv * FAME_LV_CAP;
    }

    /// <summary>
    /// The cap is read from the FameLV property, 200 per level.
    /// </summary>
    public float GetIncomeCap(int famelv)
    {
        return FameLV * 200;
    }

    /// <summary>
    /// Each argument must be a d/M/yyyy date, a space, then a time. Dates and times are subtracted
    /// apart and the spans added: day D at 23:00 to day D+1 at 01:00 is one day minus 22 hours, so
    /// 120 minutes or about 0.083 days. The time part uses the current culture, the date part the
    /// invariant one.
    /// </summary>
    public double CompareCreationTimes(string date1, string date2, bool inMinutes = false)
    {
        string[] dateParts1 = date1.Split(' ');
        string[] dateParts2 = date2.Split(' ');
        System.DateTime firstDate = System.DateTime.ParseExact(dateParts1[0], "d/M/yyyy", CultureInfo.InvariantCulture);
        System.DateTime secondDate = System.DateTime.ParseExact(dateParts2[0], "d/M/yyyy", CultureInfo.InvariantCulture);

        System.DateTime firstTime = System.DateTime.Parse(dateParts1[1]);
        System.DateTime secondTime = System.DateTime.Parse(dateParts2[1]);
        System.TimeSpan timeSpan1 = secondDate.Date - firstDate.Date;
        System.TimeSpan timeSpan2 = secondTime - firstTime;
        if (inMinutes)
            return timeSpan1.TotalMinutes + timeSpan2.TotalMinutes;
        return timeSpan1.TotalDays + timeSpan2.TotalDays;
    }

	/// <summary>
	/// Returns LV_CONST * BASE^(LV_SCALE_MOD * lv); e.g. lv 2 gives 0.1 * 1.4 = 0.14.
	/// </summary>
	private float GetLvMod(int lv)
	{
		return LV_CONST * Mathf.Pow(BASE, LV_SCALE_MOD * lv);
	}

	private const float FAME_BASE = 10f;
	private const float FAME_MOD = 1.2f;
	private const float GAMBLING_BASE = 2f;
	private const float GAMBLING_MOD = 2f;
	private const int MIN_GAMBLING_XP_GAIN = 1;
	private const int MAX_GAMBLING_XP_GAIN = 1000;

	private const float BASE = 1.4f;
	private const float LV_CONST = .1f;
	private const float LV_SCALE_MOD = .5f;

	/// <summary>
	/// Running sum of positive balance changes, written to PlayerPrefs on each gain and read back
	/// by LoadTotalWinnings.
	/// </summary>
	private float m_TotalWinnings;

	public void LoadTotalWinnings()
	{
		m_TotalWinnings = PlayerPrefs.GetFloat("TotalWinnings");
    }
}
