using System.Security.Cryptography;

/// <summary>
/// The player's friend code, the friends added with codes, and the rewards shown for reaching each
/// friend count. Friends are kept in the account save: FriendNames holds one leading part, then
/// one part per friend, joined with '_'.
/// </summary>
public class FriendSystem
{
    /// <summary>
    /// One row of the friend rewards: chips, an item (Common with no chips) or a gift box of a
    /// rarity above Common.
    /// </summary>
    public class FriendReward
    {
        public int Money;
        public RewardManager.Rarity Rarity;
        public string Item;

        public FriendReward(int money, RewardManager.Rarity rarity, string item)
        {
            Money = money;
            Rarity = rarity;
            Item = item;
        }
    }

    private const string KEY_CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
    private const char NAME_SEPARATOR = '_';

    private static FriendSystem s_Instance;

    public string FriendCode;
    public int FriendsAmount;
    public int FriendeesAmount;
    public string FriendNames = string.Empty;

    /// <summary>
    /// Reward i is reached with i + 1 friends.
    /// </summary>
    public FriendReward[] Rewards =
    {
        new FriendReward(1000, RewardManager.Rarity.Common, null),
        new FriendReward(0, RewardManager.Rarity.Common, "Lucky_Bet_01"),
        new FriendReward(0, RewardManager.Rarity.Uncommon, null),
        new FriendReward(10000, RewardManager.Rarity.Common, null),
        new FriendReward(0, RewardManager.Rarity.Rare, null)
    };

    private FriendSystem()
    {
    }

    public static FriendSystem Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new FriendSystem();
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// Counts the friends held in FriendNames.
    /// </summary>
    public void CountFriends()
    {
        FriendsAmount = string.IsNullOrEmpty(FriendNames) ? 0 : FriendNames.Split(NAME_SEPARATOR).Length - 1;
    }

    /// <summary>
    /// Adds the owner of the code as a friend, named by the code, gives the reward of the friend
    /// count it reaches and saves the account. A code that is already a friend is not added again,
    /// so each reward is given once.
    /// </summary>
    public void SetNewFriend(string code)
    {
        string[] names = FriendNames.Split(NAME_SEPARATOR);
        for (int i = 1; i < names.Length; i++)
        {
            if (names[i] == code)
            {
                return;
            }
        }

        FriendNames = FriendNames + NAME_SEPARATOR + code;
        CountFriends();
        if (FriendsAmount <= Rewards.Length)
        {
            GiveReward(Rewards[FriendsAmount - 1]);
        }
        SaveManager.Instance.SaveAccount();
    }

    /// <summary>
    /// A rarity above Common is a gift box of that rarity, opened as a scratch card's; a Common
    /// row gives its item, else its chips.
    /// </summary>
    private void GiveReward(FriendReward reward)
    {
        if (reward.Rarity != RewardManager.Rarity.Common)
        {
            RewardManager.Instance.ShowRewardUI(RewardManager.Instance.GenerateReward(1, reward.Rarity));
        }
        else if (reward.Item != null)
        {
            AccountManager.Instance.AddItemToInventory(ItemManager.Instance.ItemDictionary[reward.Item]);
        }
        else
        {
            AccountManager.Instance.ChangeBalance(reward.Money);
        }
    }

    /// <summary>
    /// A random key of upper-case letters and digits.
    /// </summary>
    public static string GetUniqueKey(int length)
    {
        char[] key = new char[length];
        for (int i = 0; i < length; i++)
        {
            key[i] = KEY_CHARACTERS[RandomNumberGenerator.GetInt32(KEY_CHARACTERS.Length)];
        }

        return new string(key);
    }
}
