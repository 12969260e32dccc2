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

        private static string Account(GameRun run)
        {
            return File.ReadAllText(Path.Combine(run.DataDir, "AccountFile.xml"));
        }

        private static string Prefs(GameRun run)
        {
            return File.ReadAllText(Path.Combine(run.DataDir, "PlayerPrefs.txt"));
        }

        [Fact]
        public void AReturnPaysOfflineIncomeAndStampsTheServerDates()
        {
            string data = GameProcess.NewDataDir();
            string saves = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            File.Copy(Path.Combine(saves, "SaveFile.xml"), Path.Combine(data, "SaveFile.xml"));
            string hourAgo = DateTime.Now.AddHours(-1).ToString("d/M/yyyy H:mm:ss", CultureInfo.InvariantCulture);
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"),
                File.ReadAllText(Path.Combine(saves, "AccountFile.xml")).Replace("IncomeDate=\"\"", "IncomeDate=\"" + hourAgo + "\""));

            GameRun run = GameProcess.Run(data, "wait 12", "show " + Menu + "Notification Panel", "show " + Menu + "TopPanel/MoneyPanel", "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("\"Total income earned since last visit: 200\"", run.Output);
            Assert.Contains("BalanceText [TextMeshProUGUI] \"10,200\"", run.Output);
            string today = DateTime.Now.ToString("d/M/yyyy ", CultureInfo.InvariantCulture);
            Assert.Contains("LastDailyQuestDate=\"" + today, Account(run));
            Assert.Contains("IncomeDate=\"" + today, Account(run));
        }

        [Fact]
        public void AddAFriendByCodeAndSeeTheRewardRowTaken()
        {
            GameRun first = GameProcess.Run(GameProcess.NewDataDir(), "wait 12", "quit");
            string ownCode = System.Text.RegularExpressions.Regex.Match(Account(first), "FC=\"(\\w+)\"").Groups[1].Value;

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
                "quit");
            GameRun second = GameProcess.Run(first.DataDir,
                "wait 12",
                "click " + Menu + "TopPanel/Friends",
                "click " + Menu + "SocialPanel/AddFriend",
                "show " + Friends + "Scroll View/Container/Cell 0",
                "click " + Friends + "Scroll View/Container/Cell 2",
                "show " + Menu + "Notification Panel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log + second.Log);
            Assert.Contains("\"Friend's codes are 10 characters long.\"", run.Output);
            Assert.Contains("\"You need to add a Friend's Code.\"", run.Output);
            Assert.Contains("Friends=\"1\"", Account(run));
            Assert.Contains("FriendNames=\"_FRIEND0001\"", Account(run));
            Assert.Contains("FriendName [Text] \"FRIEND0001\"", second.Output);
            Assert.Contains("\"You need 2 more friends for this reward!\"", second.Output);
        }

        [Fact]
        public void ExitFromTheSettingsSavesThenQuits()
        {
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
