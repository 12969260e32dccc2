using Xunit;

namespace Casino.Tests.Rules
{
    public class ProgressRules
    {
        [Fact]
        public void ARewardOfARarityIsDrawnFromThatRaritysPriceBand()
        {
            ItemManager.Instance.PrepareAndroid();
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
            Assert.Equal(TitlesManager.Instance.GetGamblerTitle(60), TitlesManager.Instance.GetGamblerTitle(75));
            Assert.NotEqual(TitlesManager.Instance.GetGamblerTitle(59), TitlesManager.Instance.GetGamblerTitle(60));
        }
    }
}
