/*
 * Generates random rewards of chips, items or scratch cards weighted by rarity, and runs the panel
 * of up to five gift-box buttons that reveal them. GenerateReward rolls a reward kind for each
 * slot, then a rarity from the caller's allowed pool, using each rarity's enum value as its
 * weight. Chip amounts and item prices fall into fixed bands per rarity. InitialiseUI must run
 * first to bind the buttons; ShowRewardUI then wires one button per reward. Each press reveals the
 * reward, applies it to the account and logs running percentages to analytics.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RewardManager
{
    private static RewardManager s_Instance;
    /// <summary>
    /// Created on first access and shared by every caller, so the reward counters below accumulate
    /// across all panels.
    /// </summary>
    public static RewardManager Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new RewardManager();
            return s_Instance;
        }
    }

    /// <summary>
    /// Each value is a weight, not an index: GetRandomRarity sums the values of the allowed
    /// rarities and picks by cumulative range. The five weights sum to 100, so with every rarity
    /// allowed, Common comes up 65% of the time.
    /// </summary>
    public enum Rarity
    {
        Common = 65,
        Uncommon = 20,
        Rare = 10,
        Epic = 4,
        Legendary = 1,
    }

    /// <summary>
    /// Lower bounds of the price and chip bands. Each band runs up to the next threshold,
    /// exclusive, and Legendary chips run from 30000 to 59999.
    /// </summary>
    public const int COMMON_THRESHOLD = 0;
    public const int UNCOMMON_THRESHOLD = 1000;
    public const int RARE_THRESHOLD = 10000;
    public const int EPIC_THRESHOLD = 20000;
    public const int LEGENDARY_THRESHOLD = 30000;

    /// <summary>
    /// Shares of the 0 to 99 roll in GenerateReward: 0 to 19 gives an item, 20 to 94 chips, and 95
    /// to 99 a scratch card.
    /// </summary>
    public const int ITEM_PERCENTAGE = 20;
    public const int CHIPS_PERCENTAGE = 75;
    public const int SCRATCH_CARD_PERCENTAGE = 5;

    public readonly Color CommonColor = Color.white;
    public readonly Color UncommonColor = new Color(0.18f, 1f, 0.15f);
    public readonly Color RareColor = new Color(0.15f, 0.55f, 1f);
    public readonly Color EpicColor = new Color(1f, 0.15f, 0.98f);
    public readonly Color LegendaryColor = new Color(1f, 0.59f, 0.15f);
    public readonly Rarity[] AllRarities = { Rarity.Common, Rarity.Uncommon, Rarity.Rare, Rarity.Epic, Rarity.Legendary };


    /// <summary>
    /// Capped at five, matching the five buttons ShowRewardUI can fill. Each slot rolls
    /// independently, so repeated kinds and rarities are possible. args is the pool of rarities
    /// allowed.
    /// </summary>
    public Reward[] GenerateReward(int rewardNumber, params Rarity[] args)
    {
        if (rewardNumber > 5)
            rewardNumber = 5;

        Reward[] rewards = new Reward[rewardNumber];
        
        for (int i = 0; i < rewards.Length; ++i)
        {
            int random = Random.Range(0, 100);

            if (random < ITEM_PERCENTAGE)
                rewards[i] = GenerateItemReward(args);
            else if (random >= ITEM_PERCENTAGE && random < ITEM_PERCENTAGE + CHIPS_PERCENTAGE)
                rewards[i] = GenerateMoneyReward(args);
            else
                rewards[i] = GenerateScratchCardReward(args);
        }

        return rewards;
    }

    /// <summary>
    /// Wraps a chosen item as Legendary, bypassing the random rolls and the price-based rarity
    /// check.
    /// </summary>
    public Reward GenerateSpecificReward(Item item)
    {
        return new Reward(item, Rarity.Legendary);
    }

    /// <summary>
    /// When no item of the rolled rarity turns up, the slot falls back to chips of the same rarity,
    /// so the number of rewards never drops.
    /// </summary>
    private Reward GenerateItemReward(params Rarity[] args)
    {
        Rarity rarity = GetRandomRarity(args);

        Item item = GetRandomItem(rarity);

        if (item == null)
        {
            int val = GetRarityMoneyValue(rarity);
            return new Reward(val, rarity);
        }

        return new Reward(item, rarity);
    }

    private Reward GenerateMoneyReward(params Rarity[] args)
    {
        Rarity rarity = GetRandomRarity(args);
        
        int value = GetRarityMoneyValue(rarity);

        return new Reward(value, rarity);
    }

    private Reward GenerateScratchCardReward(params Rarity[] args)
    {
        Rarity rarity = GetRandomRarity(args);

        return new Reward(rarity);
    }

    /// <summary>
    /// With a pool of Common and Uncommon, max is 85 and the draw is 1 to 85: 1 to 65 gives Common
    /// and 66 to 85 Uncommon. An empty pool skips the loop and leaves Common.
    /// </summary>
    private Rarity GetRandomRarity(params Rarity[] args)
    {
        int max = 0;
        int[] probabilities = new int[args.Length];
        for (int i = 0; i < args.Length; ++i)
        {
            max += (int)args[i];
            probabilities[i] = (int)args[i];
        }

        // The integer Range excludes its top, hence max + 1, so the draw covers 1 to max.
        int randAmount = UnityEngine.Random.Range(1, max + 1);

        Rarity rarity = Rarity.Common;
        int counter = 0;
        for (int i = 0; i < args.Length; ++i)
        {
            counter += probabilities[i];
            if(randAmount <= counter)
            {
                rarity = args[i];
                break;
            }
        }

        return rarity;
    }

    /// <summary>
    /// Picks chips inside the rarity's band; Uncommon, for example, gives 1000 to 9999.
    /// </summary>
    private int GetRarityMoneyValue(Rarity rarity)
    {
        int value = 0;
        switch (rarity)
        {
            case Rarity.Common:
                value = Random.Range(COMMON_THRESHOLD, UNCOMMON_THRESHOLD);
                break;
            case Rarity.Uncommon:
                value = Random.Range(UNCOMMON_THRESHOLD, RARE_THRESHOLD);
                break;
            case Rarity.Rare:
                value = Random.Range(RARE_THRESHOLD, EPIC_THRESHOLD);
                break;
            case Rarity.Epic:
                value = Random.Range(EPIC_THRESHOLD, LEGENDARY_THRESHOLD);
                break;
            case Rarity.Legendary:
                value = Random.Range(LEGENDARY_THRESHOLD, LEGENDARY_THRESHOLD * 2);
                break;
            default:
                break;
        }

        return value;
    }

    /// <summary>
    /// Draws items until one's price falls in the wanted band and its type is not Pending. The
    /// eleventh draw is abandoned, so at most ten candidates are checked before null is returned
    /// for the chip fallback.
    /// </summary>
    private Item GetRandomItem(Rarity rarity)
    {
        Item item = null;
        int counter = 0;
        do
        {
            int randomIndex = Random.Range(0, ItemManager.Instance.ItemDictionary.Count);

            item = ItemManager.Instance.ItemDictionary.ElementAt(randomIndex).Value;

            if(++counter > 10) //if can't find item in reasonable time 10 id lim, then give up
            {
                item = null;
                break;
            }
        }
        while (EvaluateRarity((int)item.Price) != rarity || item.Type == ItemManager.ItemType.Pending.ToString());

        return item;
    }

    /// <summary>
    /// Maps a price to its band: 999 is Common, 1000 Uncommon, 15000 Rare, 25000 Epic, and 30000 or
    /// more Legendary.
    /// </summary>
    private Rarity EvaluateRarity(int value)
    {
        Rarity rarity = Rarity.Uncommon;

        if(value < UNCOMMON_THRESHOLD)
        {
            rarity = Rarity.Common;
        }
        else if(value >= UNCOMMON_THRESHOLD && value < RARE_THRESHOLD)
        {
            rarity = Rarity.Uncommon;
        }
        else if(value >= RARE_THRESHOLD && value < EPIC_THRESHOLD)
        {
            rarity = Rarity.Rare;
        }
        else if(value >= EPIC_THRESHOLD && value < LEGENDARY_THRESHOLD)
        {
            rarity = Rarity.Epic;
        }
        else if(value >= LEGENDARY_THRESHOLD)
        {
            rarity = Rarity.Legendary;
        }

        return rarity;
    }

    /// <summary>
    /// Used by ShowRewardUI to tint each box by its reward's rarity.
    /// </summary>
    public Color GetRarityColor(Rarity rarity)
    {
        Color color = Color.white;

        switch (rarity)
        {
            case Rarity.Common:
                color = CommonColor;
                break;
            case Rarity.Uncommon:
                color = UncommonColor;
                break;
            case Rarity.Rare:
                color = RareColor;
                break;
            case Rarity.Epic:
                color = EpicColor;
                break;
            case Rarity.Legendary:
                color = LegendaryColor;
                break;
        }

        return color;
    }

    #region Reward UI

    /// <summary>
    /// Set only by InitialiseUI; the generation methods above need none of these fields.
    /// </summary>
    private InGameMenu m_GUIMenu;
    private GameObject m_Panel;
    private Button[] m_RewardButtons;
    private Button m_CloseBtn;

    /// <summary>
    /// Boxes opened on the current panel, compared against how many ShowRewardUI filled; the close
    /// button appears once they meet.
    /// </summary>
    private int m_OpenedBoxesCounter;
    private int m_TotalBoxes;

    /// <summary>
    /// Running totals over the life of this instance, not per panel; OpenReward turns them into
    /// percentages for analytics.
    /// </summary>
    private int m_TotalRewardsGiven;
    private int m_TotalMoneyRewards;
    private int m_TotalItemRewards;
    private int m_TotalCardRewards;

    /// <summary>
    /// Finds the panel, five buttons named RewardBtn0 to RewardBtn4 and the close button under the
    /// given transform. That transform must also carry the InGameMenu used to bind clicks and run
    /// coroutines.
    /// </summary>
    public void InitialiseUI(Transform transform)
    {
        m_GUIMenu = transform.GetComponent<InGameMenu>();
        m_Panel = transform.Find("RewardPanel").gameObject;
        m_RewardButtons = new Button[5];
        for (int i = 0; i < m_RewardButtons.Length; ++i)
        {
            m_RewardButtons[i] = transform.Find("RewardPanel/RewardBtn" + i).GetComponent<Button>();
        }
        m_CloseBtn = transform.Find("RewardPanel/CloseBtn").GetComponent<Button>();
        m_GUIMenu.SetMethod(m_CloseBtn, CloseAndCleanRewardUI);
    }

    /// <summary>
    /// Expects at most five rewards, one per button, as GenerateReward produces.
    /// </summary>
    public void ShowRewardUI(Reward[] rewards)
    {
        m_Panel.SetActive(true);

        for (int i = 0; i < rewards.Length; ++i)
        {
            m_RewardButtons[i].gameObject.SetActive(true);
            Reward r = rewards[i];
            // Per-iteration copies, so each click handler keeps its own reward and button instead
            // of the loop's final index.
            int index = i;
            m_GUIMenu.SetMethod(m_RewardButtons[index], () => OpenRewardUI(r, m_RewardButtons[index]));
            Color colour = GetRarityColor(rewards[i].Rarity);
            var colours = new ColorBlock();
            // A clear normal colour hides the tint until hover or press. The disabled colour keeps
            // the rarity tint on an opened box, since OpenRewardUI disables the button.
            colours.normalColor = Color.clear;
            colours.pressedColor = colour;
            colours.highlightedColor = colour;
            colours.disabledColor = colour;
            colours.colorMultiplier = 1f;
            colours.fadeDuration = 0.8f;
            m_RewardButtons[i].colors = colours;
        }

        m_TotalBoxes = rewards.Length;
    }

    /// <summary>
    /// Returns every button to an unopened gift box and resets the counters, so the next
    /// ShowRewardUI starts from a clean panel.
    /// </summary>
    public void CloseAndCleanRewardUI()
    {
        for (int i = 0; i < m_RewardButtons.Length; ++i)
        {
            m_RewardButtons[i].gameObject.SetActive(false);
            m_RewardButtons[i].interactable = true;
            m_RewardButtons[i].transform.Find("GiftBox").gameObject.SetActive(true);
            m_RewardButtons[i].transform.Find("Explosion").gameObject.SetActive(false);
            m_RewardButtons[i].transform.Find("RewardIcon").gameObject.SetActive(false);
        }
        m_OpenedBoxesCounter = 0;
        m_TotalBoxes = 0;
        m_CloseBtn.gameObject.SetActive(false);
        m_Panel.SetActive(false);
    }

    /// <summary>
    /// Disabling first stops a box from being opened twice. The reward is applied immediately, not
    /// after the animation, and the last box opened shows the close button.
    /// </summary>
    private void OpenRewardUI(Reward reward, Button btn)
    {
        btn.interactable = false;

        btn.transform.Find("GiftBox").gameObject.SetActive(false);
        btn.transform.Find("RewardIcon").GetComponent<Image>().sprite = reward.Sprite;
        btn.transform.Find("RewardIcon").GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text = reward.RewardText;

        m_GUIMenu.StartCoroutine(AnimateRewardButton(btn));

        OpenReward(reward);

        m_OpenedBoxesCounter++;
        if (m_OpenedBoxesCounter >= m_TotalBoxes)
            m_CloseBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the explosion for half a second, then reveals the icon and label already set by
    /// OpenRewardUI.
    /// </summary>
    private IEnumerator AnimateRewardButton(Button btn)
    {
        btn.transform.Find("Explosion").gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        btn.transform.Find("Explosion").gameObject.SetActive(false);
        // A box put back by CloseAndCleanRewardUI meanwhile stays a gift box.
        if (btn.interactable) yield break;

        btn.transform.Find("RewardIcon").gameObject.SetActive(true);
    }
    #endregion


    /// <summary>
    /// Applies the reward by kind. Chips change the balance, and items go to the inventory before
    /// the account is saved. Scratch cards go through BuyNewScratchCard with 0 and the reward's
    /// rarity.
    /// </summary>
    private void OpenReward(Reward reward)
    {
        m_TotalRewardsGiven++;
        switch (reward.Type)
        {
            case Reward.RewardType.Chips:
                AccountManager.Instance.ChangeBalance(reward.Value);
                ++m_TotalMoneyRewards;
                break;
            case Reward.RewardType.Item:
                AccountManager.Instance.AddItemToInventory(reward.ItemData);
                SaveManager.Instance.SaveAccount();
                ++m_TotalItemRewards;
                break;
            case Reward.RewardType.ScratchCards:
                LotteryManager.Instance.BuyNewScratchCard(0, reward.Rarity);
                ++m_TotalCardRewards;
                break;
            default:
                break;
        }

        // Percentages are over every reward opened so far; after three chip rewards and one item,
        // money is 75 and item 25.
        var name = "Reward Percentages";

        var parameter = new Dictionary<string, object>()
        {
            { "Total Rewards Given", m_TotalRewardsGiven },
            { "Money Percentage", (float) m_TotalMoneyRewards / (float) m_TotalRewardsGiven * 100 },
            { "Item Percentage", (float) m_TotalItemRewards / (float) m_TotalRewardsGiven * 100 },
            { "Scratch Card Percentage", (float) m_TotalCardRewards / (float) m_TotalRewardsGiven * 100 }
        };

        AnalyticsFacade.CreateEvent(name, parameter);
    }
}

/// <summary>
/// Data for one box; the constructor chosen fixes Type. Value holds chips or an item's price, and
/// ItemData is set only for items.
/// </summary>
public class Reward
{
    public enum RewardType
    {
        Item,
        Chips,
        ScratchCards
    }

    public Sprite Sprite { get; private set; }
    public RewardType Type;
    public RewardManager.Rarity Rarity { get; private set; }
    public string RewardText { get; private set; }
    public int Value { get; private set; }
    public Item ItemData { get; private set; }

    /// <summary>
    /// Chip reward; the label is the bare amount.
    /// </summary>
    public Reward(int value, RewardManager.Rarity rarity)
    {
        Type = RewardType.Chips;
        Value = value;
        ItemData = null;
        Rarity = rarity;
        Sprite = Resources.Load<Sprite>("Textures/Rewards/Money");
        RewardText = value.ToString();
    }

    /// <summary>
    /// With more than one alternative skin, the icon path gets the first skin's suffix; otherwise
    /// the plain prefab path is used.
    /// </summary>
    public Reward(Item item, RewardManager.Rarity rarity)
    {
        Type = RewardType.Item;
        Value = (int)item.Price;
        ItemData = item;
        Rarity = rarity;
        if (item.AlternativeSkins.Length > 1)
        {
            Sprite = Resources.Load<Sprite>("Textures/Shop Icons/" + ItemData.PrefabPath + "_" + item.AlternativeSkins[0]);
        }
        else
        {
            Sprite = Resources.Load<Sprite>("Textures/Shop Icons/" + ItemData.PrefabPath);
        }
        RewardText = item.Name;
    }

    /// <summary>
    /// Like the item constructor above, but uses the caller's skin index, which must lie within
    /// AlternativeSkins.
    /// </summary>
    public Reward(Item item, RewardManager.Rarity rarity, int alternativeSkinIndex)
    {
        Type = RewardType.Item;
        Value = (int)item.Price;
        ItemData = item;
        Rarity = rarity;
        Sprite = Resources.Load<Sprite>("Textures/Shop Icons/" + ItemData.PrefabPath + "_" + item.AlternativeSkins[alternativeSkinIndex]);
        RewardText = item.Name;
    }

    /// <summary>
    /// Value stays 0, and the label puts the rarity's name before the card text.
    /// </summary>
    public Reward(RewardManager.Rarity rarity)
    {
        Type = RewardType.ScratchCards;
        Value = 0;
        ItemData = null;
        Rarity = rarity;
        Sprite = Resources.Load<Sprite>("Textures/Rewards/Scratch");
        RewardText = rarity + " Scatch Card";
    }
}
