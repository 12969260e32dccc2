/*
 * Builds the scrolling list of friend rewards, with one row per entry in
 * FriendSystem.Instance.Rewards. Start finds the child EnhancedScroller, wraps it in a
 * VellerelScroller and calls CreateList. CreateList clears the list and adds one data object per
 * reward, then reloads and scrolls. A row counts as unlocked when its index is below
 * FriendsAmount. Clicking a row warns how many more friends that reward still needs.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using EnhancedUI.EnhancedScroller;

public class AddFriendsPanel : MonoBehaviour
{
    EnhancedScroller friendsEnhancedUI;
    VellerelScroller friendRewardsScroller;

    VerticalLayoutGroup m_Group;

    void Start()
    {
        friendsEnhancedUI = GetComponentInChildren<EnhancedScroller>();
        friendRewardsScroller = new VellerelScroller(friendsEnhancedUI);

        CreateList();
    }

    public void CreateList()
    {
        string[] friendNames = null;

        // With no friend names friendNames stays null, so the lookup below must only run for
        // unlocked rows.
        if(!string.IsNullOrEmpty(FriendSystem.Instance.FriendNames))
        { 
            // Row i later reads element i + 1, so the first segment of the split string is never
            // shown. With FriendsAmount 2, rows 0 and 1 read elements 1 and 2.
            friendNames = FriendSystem.Instance.FriendNames.Split('_');
        }

        friendRewardsScroller.RemoveAllItems();
        friendRewardsScroller.Clear();

        for (var i = 0; i < FriendSystem.Instance.Rewards.Length; i++)
        {
            FriendRewardData rewardData = new FriendRewardData();
            // The prefab is loaded again for every row, and each row's data keeps its
            // FriendRewardUI cell view.
            rewardData.CellView = Resources.Load<GameObject>("Prefabs/GameUI/Inventory/FriendReward").GetComponent<FriendRewardUI>();

            rewardData.IndexText = (i + 1).ToString();
            rewardData.ItemNameText = "";

            // With 3 friends, rows 0, 1 and 2 are unlocked and row 3 onward shows "-".
            bool isUnlocked = FriendSystem.Instance.FriendsAmount > i;
            rewardData.IsTaken = isUnlocked;
            rewardData.FriendName = isUnlocked ? friendNames[i + 1] : "-";
            rewardData.Size = 0.0626118f * Screen.width;

            // Zero money with Common rarity means an item reward. Any other rarity shows the gift
            // icon. Only a Common reward with money shows a chip count.
            if (FriendSystem.Instance.Rewards[i].Money == 0 && FriendSystem.Instance.Rewards[i].Rarity == RewardManager.Rarity.Common)
            {
                Item rewardItem = ItemManager.Instance.ItemDictionary[FriendSystem.Instance.Rewards[i].Item];
                rewardData.ItemSprite = Resources.Load<Sprite>("Textures/Shop Icons/" + rewardItem.PrefabPath);
                rewardData.ItemNameText += rewardItem.Name;
            }
            else if (FriendSystem.Instance.Rewards[i].Rarity != RewardManager.Rarity.Common)
            {
                rewardData.ItemSprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Icon_GiftRewards);
                rewardData.ItemNameText += FriendSystem.Instance.Rewards[i].Rarity + " Reward";
            }
            else
            {
                rewardData.ItemSprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Coin_Icon);
                rewardData.ItemNameText += FriendSystem.Instance.Rewards[i].Money + " chips";
            }

            // Copying i gives each lambda its own index instead of the loop variable's final
            // value.
            var index = i;
            rewardData.Action = () =>
            {
                WriteRemaining(index);
            };

            friendRewardsScroller.AddItem(rewardData, false);
        }

        friendRewardsScroller.Reload();
        // Scrolls to index FriendsAmount, which is the first locked row.
        friendRewardsScroller.GoToIndex(FriendSystem.Instance.FriendsAmount);
    }

    private void WriteRemaining(int index)
    {
        // Row index 4 (reward 5) with 2 friends gives 3 more needed. A result of zero or less
        // shows nothing.
        int remaining = (index + 1) - FriendSystem.Instance.FriendsAmount;
        if (remaining > 0) { NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, LanguageLoader.Instance.GetString("You need " + remaining + " more friends for this reward!", false), 2f); }
    }
}
