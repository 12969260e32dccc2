/*
 * Checks progress features: reward draws for a rarity, scratch card sizes, and title lookups by
 * level. It also checks how NotificationManager hides its panel when a notice and a celebration
 * overlap. The notice test builds its panel hierarchy by name and calls Player.Step before each
 * Update.
 */
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Casino.Tests.Rules
{
    public class ProgressRules
    {
        [Fact]
        public void ARewardOfARarityIsDrawnFromThatRaritysPriceBand()
        {
            // Items must be loaded before rewards can be drawn from them.
            ItemManager.Instance.PrepareAndroid();
            // Drawing is random, so 100 rolls of 5 rewards each are checked to catch any draw
            // outside the band.
            for (int roll = 0; roll < 100; roll++)
            {
                foreach (Reward reward in RewardManager.Instance.GenerateReward(5, RewardManager.Rarity.Legendary))
                {
                    Assert.Equal(RewardManager.Rarity.Legendary, reward.Rarity);
                    if (reward.Type == Reward.RewardType.Item)
                        Assert.True(reward.ItemData.Price >= RewardManager.LEGENDARY_THRESHOLD, reward.ItemData.Name);
                    if (reward.Type == Reward.RewardType.Chips)
                        Assert.InRange(reward.Value, RewardManager.LEGENDARY_THRESHOLD, 59999);
                }
            }
        }

        [Fact]
        public void AScratchCardHoldsOneRewardMoreForEachRarityStep()
        {
            Assert.Equal(1, new ScratchCard(2000, RewardManager.Rarity.Common).RewardCount);
            Assert.Equal(3, new ScratchCard(50000, RewardManager.Rarity.Rare).RewardCount);
            Assert.Equal(5, new ScratchCard(0, RewardManager.Rarity.Legendary, new[] { RewardManager.Rarity.Common }).RewardCount);
        }

        [Fact]
        public void TitlesFollowTheLevelAndStayAtTheLastBeyondTheTable()
        {
            Assert.Equal("Novice II", TitlesManager.Instance.GetGamblerTitle(2));
            Assert.Equal("Shopkeeper I", TitlesManager.Instance.GetFameTitle(7));
            // Titles stop changing at level 60: levels 60 and 75 read the same, while 59 and 60
            // differ.
            Assert.Equal(TitlesManager.Instance.GetGamblerTitle(60), TitlesManager.Instance.GetGamblerTitle(75));
            Assert.NotEqual(TitlesManager.Instance.GetGamblerTitle(59), TitlesManager.Instance.GetGamblerTitle(60));
        }

        [Fact]
        public void ACelebrationEndingFirstLeavesTheLongerNoticeOnScreen()
        {
            GameObject panel = new GameObject("Notification Panel", typeof(Image));
            new GameObject("Text", typeof(TextMeshProUGUI)).transform.SetParent(panel.transform);
            GameObject celebrations = new GameObject("CelebrationPanel");
            celebrations.transform.SetParent(panel.transform);
            // Each of the three images under CelebrationPanel gets its own Text child, like the
            // notification panel itself.
            foreach (string name in new[] { "FameLevel", "GamblerLevel", "Win" })
            {
                GameObject image = new GameObject(name, typeof(Image));
                image.transform.SetParent(celebrations.transform);
                new GameObject("Text", typeof(TextMeshProUGUI)).transform.SetParent(image.transform);
            }
            NotificationManager notices = NotificationManager.Instance;
            notices.Start(panel);

            notices.CreateAndEnqueueNotification(Notification.NotificationType.Success, "You won!", 5f);
            notices.PushCelebration(NotificationManager.CelebrationType.WinGame);
            // After 150 frames the 5 second notice keeps the panel shown although the celebration
            // is over. After 60 more frames the notice has ended too and the panel is hidden.
            for (int frame = 0; frame < 150; frame++)
            {
                Player.Step();
                notices.Update();
            }
            Assert.True(panel.activeSelf);

            for (int frame = 0; frame < 60; frame++)
            {
                Player.Step();
                notices.Update();
            }
            Assert.False(panel.activeSelf);
        }
    }
}
