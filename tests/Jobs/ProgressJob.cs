/*
 * Checks quests, scratch cards, buffs, messages and saved statistics. Each test writes a returning
 * player's prefs, save and account files into a fresh data directory, runs the game on it with a
 * command script, and reads back the printed output, the log and the files. ReturningPlayer builds
 * that directory, and Shown pulls one named element's text out of the output. Several tests start
 * the game twice on one directory, so the second start sees what the first saved. Tests that need
 * code inside the game, such as seeding Unity's random generator or adding a money listener, run a
 * public static body through GameInProcess.Isolated.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class ProgressJob
    {
        private const string Menu = "InGameCanvas/InGameMenu/";

        // A returning player (tutorial done) who owns one ITEM placed on the grid; questDate is the
        // server day of the current daily quest, empty for none.
        private static string ReturningPlayer(string item, string questDate, string prefs = "")
        {
            string data = GameProcess.NewDataDir();
            // Each prefs line is a type letter, a key and a value separated by tabs. NEW_PLAYER 1
            // comes first, followed by the caller's extra lines, each ending in a newline as the
            // callers write them.
            File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "i\tNEW_PLAYER\t1\n" + prefs);
            File.WriteAllText(Path.Combine(data, "SaveFile.xml"),
                "<Casino><Save><Item Name=\"" + item + "\" xPos=\"5\" zPos=\"5\" RotDir=\"0\" /><Grid Rows=\"15\" Columns=\"15\" Cell=\"1\" /></Save></Casino>");
            // The account is named Tester, with 10,000 chips and level 1. It owns only the one
            // item placed in the save.
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"),
                "<Casino><Save><Account PlayerName=\"Tester\" Balance=\"10000\" XP=\"0\" Level=\"1\" OwnedItems=\"" + item +
                "\" LastDailyQuestDate=\"" + questDate + "\" IncomeDate=\"\" /></Save></Casino>");
            return data;
        }

        private static string Shown(string output, string name)
        {
            // The start-or-whitespace guard stops a name such as "Text" matching inside
            // "FameText". The first match wins, so a line BalanceText [TextMeshProUGUI] "8,000"
            // yields 8,000.
            Match m = Regex.Match(output, "(^|\\s)" + Regex.Escape(name) + " \\[[^\\]]*\\] \"([^\"]*)\"");
            // A missing name fails the test with the whole output in the message.
            Assert.True(m.Success, name + " not shown:\n" + output);
            return m.Groups[2].Value;
        }

        [Fact]
        public void TheDailyQuestReloadsItsProgressAndCompletesOnChipsEarnedWithAScratchCard()
        {
            string today = DateTime.Now.ToString("d/M/yyyy H:mm:ss", CultureInfo.InvariantCulture);
            // The quest is dated now, with index 0, a 500 target and progress 0.5, so the first
            // panel must read 50%.
            string data = ReturningPlayer("Game_Box_01", today, "i\tDailyQuestIndex\t0\nf\tDailyQuestTargetMoney\t500\nf\tDailyQuestProgress0\t0.5\n");

            // After the slot machine is tapped and deleted, the run must show a Coin clone, the
            // completion notice, one ticket and the quest at 100%.
            GameRun run = GameProcess.Run(data,
                "wait 12",
                "click " + Menu + "TopPanel/Alerts",
                "wait 1",
                "show " + Menu + "AlertPanel/DailyQuests",
                "click " + Menu + "TopPanel/Alerts",
                "tap Slot Machine",
                "wait 1",
                "click " + Menu + "ContextMenu/Delete",
                "click " + Menu + "ConfirmationPanel/OkBtn",
                "show InGameCanvas/Coin(Clone)",
                "wait 1",
                "show " + Menu + "Notification Panel",
                "show " + Menu + "TopPanel/Ticket",
                "click " + Menu + "TopPanel/Alerts",
                "wait 1",
                "show " + Menu + "AlertPanel/DailyQuests",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Equal("50%", Shown(run.Output, "CompletionPercentage"));
            Assert.Contains("Coin(Clone) [Image]", run.Output);
            Assert.Equal("Congratulations you have completed the daily quest!", Shown(run.Output, "Text"));
            Assert.Equal("1", Shown(run.Output, "Count"));
            Assert.Contains("CompletionPercentage [TextMeshProUGUI] \"100%\"", run.Output);
            Assert.Matches("Complete \\[Button Image\\]\\s+Text \\[TextMeshProUGUI\\] \"Daily Quest Completed!\"", run.Output);
            string prefs = File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt"));
            Assert.Contains("DAILY_QUEST_DATE_COMPLETED", prefs);
            // The prefs must record a completion day and a scratch card entry whose middle word is
            // Common or Uncommon.
            Assert.Matches("SCRATCH_CARDS\t0 (Common|Uncommon) Common;", prefs);
        }

        [Fact]
        public void AScratchCardBoughtAtALuckyBetIsKeptAndScratchedForItsReward()
        {
            string data = ReturningPlayer("Lucky_Bet_01", "");

            // The first run only buys Ticket1 from the Lucky Bet's context menu; the second starts
            // from what it saved.
            GameRun bought = GameProcess.Run(data,
                "wait 12",
                "tap Lucky Bet",
                "wait 1",
                "click " + Menu + "ContextMenu/Tickets/Ticket1",
                "wait 1",
                "quit");
            GameRun run = GameProcess.Run(data,
                "wait 12",
                "show " + Menu + "TopPanel",
                "click " + Menu + "TopPanel/Ticket",
                "wait 1",
                "click " + Menu + "TicketMenu/SideMenu/ScratchTickets",
                "click " + Menu + "TicketMenu/ScratchCard/ScratchBtn",
                "wait 1",
                "click " + Menu + "RewardPanel/RewardBtn0",
                "wait 1",
                "show " + Menu + "RewardPanel",
                "click " + Menu + "RewardPanel/CloseBtn",
                "show " + Menu + "RewardPanel",
                "show " + Menu + "TopPanel",
                "quit");

            Assert.DoesNotContain("Exception", bought.Log + run.Log);
            Assert.Equal("1", Shown(run.Output, "Count"));
            // The first BalanceText is shown before scratching: 10,000 less the ticket, 8,000.
            Assert.Equal("8,000", Shown(run.Output, "BalanceText"));
            string reward = Shown(run.Output, "Text");
            // Everything from the last TopPanel on is the final panel, so the balance and count
            // read there are taken after the reward is collected.
            string after = run.Output.Substring(run.Output.LastIndexOf("TopPanel"));
            // A whole-number reward such as 1200 must give "9,200"; any other reward adds 0 and
            // must leave "8,000".
            int chips = Regex.IsMatch(reward, "^[0-9]+$") ? int.Parse(reward) : 0;
            Assert.Equal((8000 + chips).ToString("N0", CultureInfo.InvariantCulture), Shown(after, "BalanceText"));
            if (reward.EndsWith("Card"))
                Assert.NotEqual("0", Shown(after, "Count"));
            Assert.Contains("nothing active at " + Menu + "RewardPanel", run.Output);
        }

        [Fact]
        public void AnAdvertBuffIsActiveForItsTimeThenItsSlotEmpties()
        {
            GameRun run = GameProcess.Run(ReturningPlayer("Chair_01", ""),
                "wait 12",
                "wait 300",
                "click " + Menu + "WatchAdPanel/OkBtn",
                "click " + Menu + "BuffsBtn",
                "wait 1",
                "show " + Menu + "BuffPanel",
                "wait 300",
                "show " + Menu + "BuffPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains(Shown(run.Output, "Name"), new[] { "Lucky Charm", "Cosy Home", "Party Time" });
            // Index 0 is the text before the first show, 1 is the first panel's listing, and 2 is
            // the listing after the second 300 wait. The empty slot may appear only in 2.
            string[] panels = run.Output.Split("BuffPanel [Image]");
            Assert.DoesNotContain("EmptyActiveSlot", panels[1]);
            Assert.Contains("EmptyActiveSlot", panels[2]);
        }

        [Fact]
        public void EachMachinePaymentIsDoubledOnlyWhileTheAdvertsBuffIsLuckyCharm()
        {
            GameInProcess.Isolated(GetType(), nameof(EarnWithTheAdvertsBuff));
        }

        public static void EarnWithTheAdvertsBuff()
        {
            // The customers' payments before the buffs, while the first advert's Cosy Home is active,
            // while the second advert's Lucky Charm is active and after it ends; the seconds around
            // each start and end are not counted. The seed draws each advert's buff.
            var payments = new System.Collections.Generic.List<float>[] { new(), new(), new(), new() };
            // The phase picks the list a payment goes to; -1 drops payments made around an
            // advert's start and end.
            int phase = 0;
            // With a chair to rest on between its games, the customer plays on.
            string data = ReturningPlayer("Game_Box_01", ""), save = Path.Combine(data, "SaveFile.xml");
            // The chair goes in before the Grid element, so the save keeps its machine at 5,5 and
            // gains a chair at 8,8.
            File.WriteAllText(save, File.ReadAllText(save).Replace("<Grid", "<Item Name=\"Chair_01\" xPos=\"8\" zPos=\"8\" RotDir=\"0\" /><Grid"));
            // advert(seed, buff, during) seeds the generator just before the offer is accepted.
            // One wait later it checks that ActiveBuffId equals buff, then records into list
            // "during" for 297, then drops payments for 5 more.
            Func<int, int, int, object[]> advert = (seed, buff, during) => new object[]
            {
                (Action)(() => { phase = -1; UnityEngine.Random.InitState(seed); }),
                "click " + Menu + "WatchAdPanel/OkBtn",
                "wait 1",
                (Action)(() => { Assert.Equal(buff, BuffManager.Instance.ActiveBuffId); phase = during; }),
                "wait 297",
                (Action)(() => phase = -1),
                "wait 5"
            };
            // The listener is added after the opening wait; phase starts at 0, so list 0 fills
            // during the first 300. The script then runs seed 5 expecting buff 1 into list 1, seed
            // 1 expecting buff 0 into list 2, and 100 more into list 3.
            GameRun run = GameInProcess.Run(data, new object[]
            {
                "wait 12",
                (Action)(() => QuestManager.Instance.MoneyListener += (sender, value) => { if (phase >= 0) payments[phase].Add(value); }),
                "wait 300"
            }.Concat(advert(5, 1, 1)).Concat(advert(1, 0, 2)).Concat(new object[] { (Action)(() => phase = 3), "wait 100", "quit" }).ToArray());

            Assert.DoesNotContain("Exception", run.Log);
            // Every phase must have been paid; only list 2 may hold 20, twice the 10 of every
            // other phase.
            Assert.All(payments, p => Assert.NotEmpty(p));
            Assert.All(payments[0], p => Assert.Equal(10, p));
            Assert.All(payments[1], p => Assert.Equal(10, p));
            Assert.All(payments[2], p => Assert.Equal(20, p));
            Assert.All(payments[3], p => Assert.Equal(10, p));
        }

        [Fact]
        public void TheNewDailyQuestMessageIsReadThenDeletedFromTheInbox()
        {
            string cell = Menu + "AlertPanel/Messages/MessagesPanel/Container/Cell 0";
            GameRun run = GameProcess.Run(ReturningPlayer("Chair_01", ""),
                "wait 12",
                "show " + Menu + "TopPanel/Alerts",
                "click " + Menu + "TopPanel/Alerts",
                "wait 1",
                "show " + cell,
                "click " + cell,
                "show " + Menu + "TopPanel/Alerts",
                "click " + cell + "/Delete",
                "show " + Menu + "AlertPanel/Messages",
                "show " + Menu + "TopPanel/Alerts",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Equal("New Daily Quest Available!", Shown(run.Output, "Message"));
            // The badge is read three times: 1 before the message is opened, 0 after it is read,
            // and 0 after it is deleted.
            Assert.Equal(new[] { "1", "0", "0" }, Regex.Matches(run.Output, "Number \\[TextMeshProUGUI\\] \"(\\d+)\"").Select(m => m.Groups[1].Value).ToArray());
            // Only the last Messages listing is searched, so Cell 0 must be gone after the delete.
            Assert.DoesNotContain("Cell 0", run.Output.Substring(run.Output.LastIndexOf("Messages")));
        }

        [Fact]
        public void ANewDailyQuestIsSavedWithItsDayAndReloadsAtItsOwnProgressOnASecondStartThatDay()
        {
            // The last tutorial quest left its one task complete.
            string data = ReturningPlayer("Chair_01", "", "f\tDailyQuestProgress0\t1\n");
            string[] commands = { "wait 12", "show " + Menu + "TopPanel/Alerts", "click " + Menu + "TopPanel/Alerts", "wait 1", "show " + Menu + "AlertPanel/DailyQuests", "quit" };

            GameRun first = GameProcess.Run(data, commands);

            // Between the starts, the account must gain a quest date, so the second start falls on
            // that quest's day.
            Assert.DoesNotContain("LastDailyQuestDate=\"\"", File.ReadAllText(Path.Combine(data, "AccountFile.xml")));

            GameRun second = GameProcess.Run(data, commands);

            Assert.DoesNotContain("Exception", first.Log + second.Log);
            Assert.Equal("1", Shown(first.Output, "Number"));
            Assert.Equal("0", Shown(second.Output, "Number"));
            Assert.Equal(Shown(first.Output, "QuestName"), Shown(second.Output, "QuestName"));
            // The stored progress of 1 must not carry over: the reloaded quest reads 0%.
            Assert.Equal("0%", Shown(second.Output, "CompletionPercentage"));
        }

        [Fact]
        public void AnItemWonFromAScratchCardIsSavedAtOnceAndInStorageOnTheNextStart()
        {
            GameInProcess.Isolated(GetType(), nameof(WinAnItemFromAScratchCard));
        }

        public static void WinAnItemFromAScratchCard()
        {
            // A saved SCRATCH_CARDS entry gives the scratch menu a card to use.
            string data = ReturningPlayer("Plant_02", "", "s\tSCRATCH_CARDS\t0 Common Common;\n");
            // The assertion inside the script runs after the reward is taken and before quit.
            // OwnedItems must already be Plant_02 followed by exactly one more name.
            GameRun run = GameInProcess.Run(data,
                "wait 12",
                "click " + Menu + "TopPanel/Ticket",
                "wait 1",
                "click " + Menu + "TicketMenu/SideMenu/ScratchTickets",
                (Action)(() =>
                {
                    // The first seed whose first reward is an item.
                    int seed = 0;
                    // Each probe reseeds, starting at 1, and draws one Common reward, stopping at
                    // the first seed whose first reward is an item.
                    do
                        UnityEngine.Random.InitState(++seed);
                    while (RewardManager.Instance.GenerateReward(1, RewardManager.Rarity.Common)[0].Type != Reward.RewardType.Item);
                    // The probe used up random values, so the generator is reseeded to the found
                    // seed before the scratch.
                    UnityEngine.Random.InitState(seed);
                }),
                "click " + Menu + "TicketMenu/ScratchCard/ScratchBtn",
                "wait 1",
                "click " + Menu + "RewardPanel/RewardBtn0",
                (Action)(() => Assert.Matches("OwnedItems=\"Plant_02,[^\",]+\"", File.ReadAllText(Path.Combine(data, "AccountFile.xml")))),
                "quit");
            GameRun second = GameProcess.Run(data,
                "wait 12",
                "click " + Menu + "ArrangeBtn",
                "click " + Menu + "ArrangeModeMenu/StorageBtn",
                "show " + Menu + "ArrangeModeMenu/InventoryPanel/Scroll View/Container",
                "quit");

            Assert.DoesNotContain("Exception", run.Log + second.Log);
            Assert.Contains("Cell 0 [", second.Output);
        }

        [Fact]
        public void TheTutorialMovesFromTheCustomersQuestToTheGamblingQuestAtFameRankFour()
        {
            string data = GameProcess.NewDataDir();
            // Range(2, 11) places eleven machines at x 2 through 12 along z 12, and the account
            // owns the same eleven.
            string machines = string.Concat(Enumerable.Range(2, 11).Select(x => "<Item Name=\"Game_Box_01\" xPos=\"" + x + "\" zPos=\"12\" RotDir=\"0\" />"));
            File.WriteAllText(Path.Combine(data, "SaveFile.xml"), "<Casino><Save>" + machines + "<Grid Rows=\"15\" Columns=\"15\" Cell=\"1\" /></Save></Casino>");
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"), "<Casino><Save><Account PlayerName=\"Tester\" Balance=\"10000\" XP=\"0\" Level=\"1\" OwnedItems=\"" +
                string.Join(",", Enumerable.Repeat("Game_Box_01", 11)) + "\" LastDailyQuestDate=\"\" IncomeDate=\"\" /></Save></Casino>");
            // This path is the storage list in arrange mode; Cell 0 is clicked twice before the
            // placement is accepted.
            string shop = Menu + "ArrangeModeMenu/InventoryPanel/Scroll View/Container/";

            GameRun run = GameProcess.Run(data,
                "wait 12",
                "click " + Menu + "TopPanel/Alerts",
                "wait 1",
                "show " + Menu + "AlertPanel/DailyQuests/QuestName",
                "click " + Menu + "TopPanel/Alerts",
                "click " + Menu + "ArrangeBtn",
                "click " + shop + "Cell 0",
                "click " + shop + "Cell 0",
                "wait 1",
                "click " + Menu + "ArrangeControlsMenu/AcceptBtn",
                "wait 1",
                "show " + Menu + "TopPanel/FamePanel",
                "click " + Menu + "TopPanel/Alerts",
                "wait 1",
                "show " + Menu + "AlertPanel/DailyQuests/QuestName",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // The quest name is read before and after placing: the customers quest first, then the
            // gambling quest once the fame text reads Fame Rank 4.
            Assert.Equal(new[] { "Have three customers", "Reach Gambling Level two" }, Regex.Matches(run.Output, "QuestName \\[TextMeshProUGUI\\] \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray());
            Assert.Equal("Fame Rank 4", Shown(run.Output, "FameText"));
        }

        [Fact]
        public void EachGamesTotalBetIsSavedInItsStatisticsAndAddedToOnTheNextStart()
        {
            string data = ReturningPlayer("Game_Box_01", "");
            // Each run raises the bet once, prints it as BetTxt and spins; the same script runs
            // twice on one directory.
            string[] spin = { "wait 12", "tap Slot Machine", "wait 1", "click " + Menu + "ContextMenu/Play", "wait 1",
                "click SlotsCanvas(Clone)/BetUpBtn", "show SlotsCanvas(Clone)/BetTxt", "click SlotsCanvas(Clone)/SpinBtn", "wait 3", "quit" };

            int stakes = 0;
            foreach (GameRun run in new[] { GameProcess.Run(data, spin), GameProcess.Run(data, spin) })
            {
                Assert.DoesNotContain("Exception", run.Log);
                stakes += int.Parse(Shown(run.Output, "BetTxt"));
            }

            // The statistics file is BSON with an array at its root, which Json.NET's reader
            // handles only when ReadRootValueAsArray is set.
            using (BsonDataReader reader = new BsonDataReader(File.OpenRead(Path.Combine(data, "GameStatistics.gf"))) { ReadRootValueAsArray = true })
            {
                var statistics = new JsonSerializer().Deserialize<System.Collections.Generic.List<GameStatistics>>(reader);
                // The saved Slots total must equal both runs' stakes added together, while Keno,
                // never played, stays at 0.
                Assert.Equal(stakes, statistics.Single(s => s.GameString == "Slots").TotalBet);
                Assert.Equal(0, statistics.Single(s => s.GameString == "Keno").TotalBet);
            }
        }

        [Fact]
        public void AChipAwardGrantedOnTheServerIsPaidWhenTheAccountLoads()
        {
            GameInProcess.Isolated(GetType(), nameof(CollectAGrantedAward));
        }

        public static void CollectAGrantedAward()
        {
            // The grant is made before the game starts, for Tester, the name ReturningPlayer
            // writes into the account.
            GameServer.Server.Grant("Tester", 5000);
            GameRun run = GameInProcess.Run(ReturningPlayer("Plant_02", ""), "wait 12", "show " + Menu + "TopPanel/MoneyPanel", "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // The 10,000 starting chips plus the 5,000 grant give 15,000, both on screen and in
            // the saved account.
            Assert.Equal("15,000", Shown(run.Output, "BalanceText"));
            Assert.Contains("Balance=\"15000\"", File.ReadAllText(Path.Combine(run.DataDir, "AccountFile.xml")));
        }
    }
}
