/*
 * Checks the item catalogue that ItemManager builds after PrepareAndroid. Every game in
 * InGameManager.GameDictionary must have a level 0, 1 and 2 item linked by upgrade references. The
 * unlock lists must return only items of the asked level, and two small formatting rules must
 * hold.
 */
using System.Linq;
using Xunit;

namespace Casino.Tests.Rules
{
    public class CatalogueRules
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so PrepareAndroid runs before every test in
        /// this class.
        /// </summary>
        public CatalogueRules()
        {
            ItemManager.Instance.PrepareAndroid();
        }

        [Fact]
        public void EveryGameIsSoldInThreeTiersThatUpgradeForTheDifference()
        {
            Assert.True(ItemManager.Instance.IsAndroidReady);
            foreach (string game in InGameManager.GameDictionary.Keys)
            {
                // Single throws if a game has no level 0 item or has more than one, which also
                // fails the test.
                Item first = ItemManager.Instance.OrderedItemList.Single(i => i.IsGame && i.Game == InGameManager.GameDictionary[game] && i.Level == 0);
                Item second = first.GetUpgradeItemRef();
                Item third = second.GetUpgradeItemRef();

                Assert.Equal(new[] { 1, 2 }, new[] { second.Level, third.Level });
                Assert.Null(third.GetUpgradeItemRef());
                // The upgrade price is the price difference cast to int, and the top tier reports
                // 0.
                Assert.Equal((int)(second.Price - first.Price), first.GetUpgradePrice());
                Assert.Equal(0, third.GetUpgradePrice());
            }
        }

        [Fact]
        public void UnlocksAreListedAtTheLevelThatOpensThem()
        {
            foreach (Item item in ItemManager.Instance.GetItemsUnlockedAtFame(5))
                Assert.Equal(5, item.UnlockAtFameLevel);
            foreach (Item item in ItemManager.Instance.GetItemsUnlockedAtGambler(5))
                Assert.Equal(5, item.UnlockAtGamblerLevel);
            Assert.Contains(ItemManager.Instance.GetItemsUnlockedAtFame(5), i => i.PrefabPath == "RouletteTable_01_Green");
        }

        [Fact]
        public void AFreePriceReadsZeroAndNewFriendCodesPassTheTenCharacterCheck()
        {
            Assert.Equal("0", Helper.GetPrice(0));
            // The prefix and the generated part together must come to exactly 10 characters.
            Assert.Equal(10, (Telepathy.Client.TelepathyKey + FriendSystem.GetUniqueKey(10)).Length);
        }
    }
}
