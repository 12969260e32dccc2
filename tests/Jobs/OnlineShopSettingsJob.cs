/*
 * Checks account, friends, shop, advert and settings behaviour. Each test runs the game on a
 * prepared data directory with a command script, then reads its log, the text printed by "show"
 * commands, and the AccountFile.xml and PlayerPrefs.txt left in that directory. Most tests go
 * through GameProcess.Run. The approved purchase goes through GameInProcess instead, so a delegate
 * in the script can set StandInStore and call Purchaser inside the running game. The helpers below
 * pull a reward text out of the output and read the saved files back as plain text.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine.Purchasing;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class OnlineShopSettingsJob
    {
        private const string Menu = "InGameCanvas/InGameMenu/";
        private const string Friends = Menu + "AddFriendsMenu/";

        /// <summary>
        /// Callers search this raw XML text for attribute values such as Balance, FriendNames and
        /// OwnedItems.
        /// </summary>
        private static string Account(GameRun run)
        {
            return File.ReadAllText(Path.Combine(run.DataDir, "AccountFile.xml"));
        }

        /// <summary>The text of the first reward box opened, and its chips when it is chips.</summary>
        private static string OpenedReward(GameRun run, out int chips)
        {
            // Only the first match counts: a RewardIcon image, whitespace, then a quoted
            // TextMeshProUGUI text captured without its quotes. When nothing matches, the result
            // is the empty string.
            string reward = System.Text.RegularExpressions.Regex.Match(run.Output, "RewardIcon \\[Image\\]\\s+Text \\[TextMeshProUGUI\\] \"([^\"]*)\"").Groups[1].Value;
            // A numeric reward such as "750" gives 750 chips. Any text that is not a whole number,
            // including the empty string, gives 0, so callers can add chips to a balance without
            // checking the reward type.
            chips = int.TryParse(reward, out int value) ? value : 0;
            return reward;
        }

        private static string Prefs(GameRun run)
        {
            // The assertions match entries in this file as a key, a tab and a value.
            return File.ReadAllText(Path.Combine(run.DataDir, "PlayerPrefs.txt"));
        }

        [Fact]
        public void AReturnPaysOfflineIncomeAndStampsTheServerDates()
        {
            string data = GameProcess.NewDataDir();
            string saves = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            // The shipped save next to the test binaries is copied, so the game changes only its
            // own copy.
            File.Copy(Path.Combine(saves, "SaveFile.xml"), Path.Combine(data, "SaveFile.xml"));
            // The income date is one hour before now, in the same invariant "d/M/yyyy H:mm:ss"
            // form the date checks below expect.
            string hourAgo = DateTime.Now.AddHours(-1).ToString("d/M/yyyy H:mm:ss", CultureInfo.InvariantCulture);
            // Only the empty IncomeDate attribute is replaced; the rest of the shipped account is
            // kept as is.
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"),
                File.ReadAllText(Path.Combine(saves, "AccountFile.xml")).Replace("IncomeDate=\"\"", "IncomeDate=\"" + hourAgo + "\""));

            GameRun run = GameProcess.Run(data, "wait 12", "show " + Menu + "Notification Panel", "show " + Menu + "TopPanel/MoneyPanel", "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // One hour away must pay 200, so the money panel reads 10,000 + 200 = 10,200.
            Assert.Contains("\"Total income earned since last visit: 200\"", run.Output);
            Assert.Contains("BalanceText [TextMeshProUGUI] \"10,200\"", run.Output);
            // The format stops after the date and a space, so any time of day passes but the stamp
            // must carry today's full date.
            string today = DateTime.Now.ToString("d/M/yyyy ", CultureInfo.InvariantCulture);
            Assert.Contains("LastDailyQuestDate=\"" + today, Account(run));
            Assert.Contains("IncomeDate=\"" + today, Account(run));
        }

        [Fact]
        public void AddFriendsByCodeForTheirRewardsOnceAndSeeTheRewardRowsTaken()
        {
            // A plain first start creates the account; its FC attribute is read so the next run
            // can try the player's own code.
            GameRun first = GameProcess.Run(GameProcess.NewDataDir(), "wait 12", "quit");
            string ownCode = System.Text.RegularExpressions.Regex.Match(Account(first), "FC=\"(\\w+)\"").Groups[1].Value;

            // The script tries a three-letter code, then the player's own code, then three
            // ten-character codes with FRIEND0001 entered twice. It then opens and closes the
            // reward box and enters PAL0000002 a second time.
            GameRun run = GameProcess.Run(first.DataDir,
                "wait 12",
                "click " + Menu + "TopPanel/Friends",
                "click " + Menu + "SocialPanel/AddFriend",
                "type " + Friends + "InputField ABC",
                "click " + Friends + "Add",
                "show " + Menu + "Notification Panel",
                "wait 3",
                "type " + Friends + "InputField " + ownCode,
                "click " + Friends + "Add",
                "show " + Menu + "Notification Panel",
                "wait 3",
                "type " + Friends + "InputField FRIEND0001",
                "click " + Friends + "Add",
                "type " + Friends + "InputField PAL0000002",
                "click " + Friends + "Add",
                "type " + Friends + "InputField FRIEND0001",
                "click " + Friends + "Add",
                "type " + Friends + "InputField CODE000003",
                "click " + Friends + "Add",
                "click " + Menu + "RewardPanel/RewardBtn0",
                "wait 1",
                "show " + Menu + "RewardPanel/RewardBtn0",
                "click " + Menu + "RewardPanel/CloseBtn",
                "type " + Friends + "InputField PAL0000002",
                "click " + Friends + "Add",
                "show " + Menu + "RewardPanel",
                "quit");
            // A restart on the same directory shows what was saved: the first friend cell, the
            // reward cell at index 4, the money panel and the storage list.
            GameRun second = GameProcess.Run(first.DataDir,
                "wait 12",
                "click " + Menu + "TopPanel/Friends",
                "click " + Menu + "SocialPanel/AddFriend",
                "show " + Friends + "Scroll View/Container/Cell 0",
                "click " + Friends + "Scroll View/Container/Cell 4",
                "show " + Menu + "Notification Panel",
                "show " + Menu + "TopPanel/MoneyPanel",
                "click " + Menu + "ArrangeBtn",
                "click " + Menu + "ArrangeModeMenu/StorageBtn",
                "show " + Menu + "ArrangeModeMenu/InventoryPanel/Scroll View/Container",
                "quit");

            Assert.DoesNotContain("Exception", run.Log + second.Log);
            Assert.Contains("\"Friend's codes are 10 characters long.\"", run.Output);
            Assert.Contains("\"You need to add a Friend's Code.\"", run.Output);
            // The repeated FRIEND0001 and both rejected codes are not stored, leaving three names
            // in the order added, each after an underscore.
            Assert.Contains("Friends=\"3\"", Account(run));
            Assert.Contains("FriendNames=\"_FRIEND0001_PAL0000002_CODE000003\"", Account(run));
            Assert.Contains("OwnedItems=\"Lucky_Bet_01", Account(run));
            // Entering PAL0000002 again must not bring the reward panel back.
            Assert.Contains("nothing active at " + Menu + "RewardPanel", run.Output);
            Assert.Contains("FriendName [Text] \"FRIEND0001\"", second.Output);
            Assert.Contains("\"You need 2 more friends for this reward!\"", second.Output);
            Assert.Contains("Name [TextMeshProUGUI] \"Lucky Bet\"", second.Output);
            // The first friend's 1,000 chips, and the third's Uncommon gift when it is chips.
            OpenedReward(run, out int chips);
            // For example, a 500-chip gift gives "11,500"; a gift that is not chips leaves
            // "11,000".
            Assert.Contains("BalanceText [TextMeshProUGUI] \"" + (11000 + chips).ToString("N0", CultureInfo.InvariantCulture) + "\"", second.Output);
        }

        [Fact]
        public void TheStoreDeclinesAChipPackAndTheBalanceStays()
        {
            // Nothing here sets StandInStore.ApprovePurchases, and the store is expected to answer
            // PaymentDeclined for the Chips3 tile priced "Tier 3".
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click " + Menu + "ShopBtn",
                "show " + Menu + "Shop Menu/InventoryContent/Chips3",
                "click " + Menu + "Shop Menu/InventoryContent/Chips3",
                "show " + Menu + "Notification Panel",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("Price [TextMeshProUGUI] \"Tier 3\"", run.Output);
            Assert.Contains("\"PaymentDeclined\"", run.Output);
            Assert.Contains("BalanceText [TextMeshProUGUI] \"10,000\"", run.Output);
            // The balance must stay 10,000 both on screen and in the saved account.
            Assert.Contains("Balance=\"10000\"", Account(run));
        }

        [Fact]
        public void AnApprovedChipPackIsCreditedAndSaved()
        {
            // The test body is the public static method below, handed to GameInProcess.Isolated by
            // name.
            GameInProcess.Isolated(GetType(), nameof(BuyAChipPackTheStoreApproves));
        }

        public static void BuyAChipPackTheStoreApproves()
        {
            GameRun run = GameInProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                (Action)(() =>
                {
                    // The flag is set inside the running game after the opening wait, just before
                    // BuyConsumable(2) asks for the pack.
                    StandInStore.ApprovePurchases = true;
                    Purchaser.Instance.BuyConsumable(2);
                }),
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            // From the 10,000 a fresh account shows, the pack must add 60,500, giving 70,500 on
            // screen and in the file.
            Assert.Contains("BalanceText [TextMeshProUGUI] \"70,500\"", run.Output);
            Assert.Contains("Balance=\"70500\"", Account(run));
        }

        [Fact]
        public void WatchTheOfferedAdForABuffThenTheShopAdWaitsItsCooldownAndGivesAReward()
        {
            // After a 320 wait, the script accepts the ad panel's offer and shows the active buff.
            // It then clicks the shop's WatchAds twice, 15 apart, before accepting the ad prompt.
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 320",
                "click " + Menu + "WatchAdPanel/OkBtn",
                "click " + Menu + "BuffsBtn",
                "show " + Menu + "BuffPanel/ActiveBuff",
                "click " + Menu + "ShopBtn",
                "click " + Menu + "Shop Menu/InventoryContent/WatchAds",
                "wait 15",
                "click " + Menu + "Shop Menu/InventoryContent/WatchAds",
                "show " + Menu + "WatchAdPanel/MainText",
                "click " + Menu + "WatchAdPanel/OkBtn",
                "wait 1",
                "click " + Menu + "RewardPanel/RewardBtn0",
                "wait 1",
                "show " + Menu + "RewardPanel",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // Exactly two rewarded videos must be logged across the whole run.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(run.Log, "Advertisement shown: rewardedVideo").Count);
            Assert.Matches("Name \\[Text\\] \"[^\"]+\"", run.Output);
            Assert.Contains("WatchAds is not interactable", run.Output);
            Assert.Contains("\"Would you like to watch an ad for a reward?\"", run.Output);
            // One reward box, its reward Common.
            Assert.DoesNotContain("RewardBtn1", run.Output);
            // A reward text must have been shown. The test allows 0 to 999 chips, where 0 also
            // covers a reward that is not chips.
            Assert.NotEqual("", OpenedReward(run, out int chips));
            Assert.InRange(chips, 0, 999);
            // For example, 300 chips gives "10,300".
            Assert.Contains("BalanceText [TextMeshProUGUI] \"" + (10000 + chips).ToString("N0", CultureInfo.InvariantCulture) + "\"", run.Output);
        }

        [Fact]
        public void SettingsKeepTheVolumesAndTheCameraType()
        {
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click " + Menu + "TopPanel/Settings",
                "slide " + Menu + "SettingsMenu/Music Slider/Slider 0.25",
                "slide " + Menu + "SettingsMenu/SFX Slider/Slider 0.5",
                "click " + Menu + "SettingsMenu/CameraMode",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // Slider values are stored exactly as set, and one CameraMode click must store
            // Camera_Setting 1.
            Assert.Contains("MUSIC_VOLUME\t0.25", Prefs(run));
            Assert.Contains("SFX_VOLUME\t0.5", Prefs(run));
            Assert.Contains("Camera_Setting\t1", Prefs(run));
        }

        [Fact]
        public void ALanguageChosenInTheSettingsClosesTheLanguageMenuAndShowsItsTexts()
        {
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click LanguageCanvas(Clone)/LanguagePanel/Grid/England",
                "click " + Menu + "TopPanel/Settings",
                "click " + Menu + "SettingsMenu/Languages",
                "show LanguageCanvas(Clone)/LanguagePanel/Grid/Germany",
                "click LanguageCanvas(Clone)/LanguagePanel/Grid/Germany",
                "wait 1",
                "show LanguageCanvas(Clone)",
                "show " + Menu + "TopPanel/FamePanel",
                "click " + Menu + "TopPanel/Friends",
                "click " + Menu + "SocialPanel/AddFriend",
                "click " + Friends + "Add",
                "show " + Menu + "Notification Panel/Text",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // After Germany is chosen, the language canvas must be inactive and the empty-code
            // notice must read in German, while the fame text is checked as "Fame Rank 1".
            Assert.Contains("Germany [Button Image]", run.Output);
            Assert.Contains("nothing active at LanguageCanvas(Clone)", run.Output);
            Assert.Contains("FameText [TextMeshProUGUI] \"Fame Rank 1\"", run.Output);
            Assert.Contains("Text [TextMeshProUGUI] \"Bitte füge den Code deines Freundes hinzu.\"", run.Output);
        }

        [Fact]
        public void LoadFromTheSettingsBringsBackTheSavedCasino()
        {
            string data = GameProcess.NewDataDir();
            // The save holds one RouletteTable_01_Green item at 5,5 on a 15 by 15 grid, so a
            // loaded casino shows a Roulette Table entry.
            File.WriteAllText(Path.Combine(data, "SaveFile.xml"),
                "<Casino><Save><Item Name=\"RouletteTable_01_Green\" xPos=\"5\" zPos=\"5\" RotDir=\"0\" /><Grid Rows=\"15\" Columns=\"15\" Cell=\"1\" /></Save></Casino>");
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"),
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "AccountFile.xml")).Replace("10000", "4321"));

            GameRun run = GameProcess.Run(data,
                "wait 12",
                "click " + Menu + "TopPanel/Settings",
                "click " + Menu + "SettingsMenu/Load",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel",
                "show PlaceableObjectContainer",
                "quit");

            Assert.Contains("BalanceText [TextMeshProUGUI] \"4,321\"", run.Output);
            Assert.Contains("  Roulette Table [", run.Output);
        }

        [Fact]
        public void ExitFromTheSettingsSavesThenQuits()
        {
            // No quit command is given: the Exit click must end the game, so the later show prints
            // nothing and MoneyPanel never appears.
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click " + Menu + "TopPanel/Settings",
                "click " + Menu + "SettingsMenu/Exit",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.DoesNotContain("MoneyPanel", run.Output);
        }
    }
}
