/*
 * Checks build and arrange mode by running the game as a separate process on a data folder and
 * driving it with console commands. The commands open tabs and cells; move, sell, store and
 * upgrade items; and buy rooms and patterns. After each run a test reads the log for exceptions,
 * the printed output for UI text and objects, and the XML, JSON and prefs files the game wrote
 * back. Seed writes a returning player's files before a run, and Saved reads one back afterwards.
 * Some tests start the game a second time on the same folder to check what the next start loads.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class BuildingJob
    {
        private const string Menu = "InGameCanvas/InGameMenu/";
        private const string BuildMenu = Menu + "ArrangeModeMenu/";
        /// <summary>
        /// List holds the rows of the open tab and Choices the alternatives of a picked row; with
        /// the slash trimmed, either names the container that show prints.
        /// </summary>
        private const string List = BuildMenu + "InventoryPanel/Scroll View/Container/";
        private const string Choices = BuildMenu + "AlternativeSkinsPanel/Scroll View/Container/";
        private const string Arrange = Menu + "ArrangeControlsMenu/";
        private const string Context = Menu + "ContextMenu/";

        /// <summary>
        /// A returning player's data folder: the casino's items (grid cells from the first room's
        /// corner) and the account.
        /// </summary>
        private static string Seed(string items, string owned, int balance, int xp = 0, int level = 1)
        {
            string data = GameProcess.NewDataDir();
            // items goes in verbatim, so "" gives a casino with nothing placed. Item cells are
            // relative: a seeded (3, 3) is saved back as (253, 4) when nothing moves it, as the
            // Bar test shows.
            File.WriteAllText(Path.Combine(data, "SaveFile.xml"), "<Casino><Save>" + items + "<Grid Rows=\"15\" Columns=\"15\" Cell=\"1\" /></Save></Casino>");
            // owned becomes the comma list in OwnedItems; the quest and income dates are left
            // empty.
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"), "<Casino><Save><Account PlayerName=\"Tester\" Balance=\"" + balance + "\" XP=\"" + xp + "\" Level=\"" + level +
                "\" OwnedItems=\"" + owned + "\" LastDailyQuestDate=\"\" IncomeDate=\"\" /></Save></Casino>");
            // Each prefs line is type, key and value split by tabs, the same form the game writes
            // back, as the f WALL_HEIGHT line in the pattern test shows.
            File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "i\tNEW_PLAYER\t1\ni\tFIX_CAMERA_V18\t1\n");
            return data;
        }

        private static string Saved(GameRun run, string file)
        {
            // Reads the file from the run's data folder after the run.
            return File.ReadAllText(Path.Combine(run.DataDir, file));
        }

        [Fact]
        public void TheBuildMenuListsEachTabWithLockedRowsAndSkins()
        {
            // A fresh folder with no seed. Each show prints the open list, so the regex below
            // collects every row in the order the tabs and cells were opened.
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click " + Menu + "ArrangeBtn",
                "show " + List.TrimEnd('/'),
                "click " + BuildMenu + "ItemSubCategories/Comfort",
                "click " + List + "Cell 0",
                "show " + List.TrimEnd('/'),
                "click " + List + "Cell 0",
                "show " + Choices.TrimEnd('/'),
                "click " + BuildMenu + "ItemSubCategories/Structures",
                "show " + List.TrimEnd('/'),
                "click " + BuildMenu + "ItemSubCategories/Maintenance",
                "show " + List.TrimEnd('/'),
                "click " + List + "Cell 0",
                "show " + Choices.TrimEnd('/'),
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // Captures the quoted text of every Name label, in output order.
            string[] names = Regex.Matches(run.Output, "Name \\[TextMeshProUGUI\\] \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
            // The new casino's grid is past every Casino Size, so none is offered.
            Assert.Equal(new[] { "Slot Machines", "Table Games", "Arcade", "Lottery", "Chair", "Armchair", "Beige", "Blue", "Red",
                "Walls", "Decorations", "Statues", "Casino Maintenance", "Wall Patterns", "Floor Patterns", "New Room", "Wall Height" }, names);
            Assert.Contains("Requirement [TextMeshProUGUI] \"Requires: \\nFame L2\"", run.Output);
            Assert.Contains("Price [TextMeshProUGUI] \"500\"", run.Output);
        }

        [Fact]
        public void BuyAChairInASkinArrangeAndAcceptItThenCancelOneAndFailToAffordAnother()
        {
            // 700 chips and nothing placed or owned. The chair in skin Cell 1 is moved Up and
            // Right, turned and accepted; a second chair in skin Cell 0 is tried; then a
            // Structures item is picked and cancelled.
            GameRun run = GameProcess.Run(Seed("", "", 700),
                "wait 12",
                "click " + Menu + "ArrangeBtn",
                "click " + BuildMenu + "ItemSubCategories/Comfort",
                "click " + List + "Cell 0",
                "click " + List + "Cell 0",
                "click " + Choices + "Cell 1",
                "wait 1",
                "click " + Arrange + "UpBtn",
                "click " + Arrange + "RightBtn",
                "click " + Arrange + "RotateBtn",
                "click " + Arrange + "AcceptBtn",
                "wait 1",
                "click " + List + "Cell 0",
                "click " + List + "Cell 0",
                "click " + Choices + "Cell 0",
                "wait 1",
                "show " + Menu + "Notification Panel/Text",
                "click " + BuildMenu + "ItemSubCategories/Structures",
                "click " + List + "Cell 1",
                "click " + List + "Cell 0",
                "wait 1",
                "click " + Arrange + "CancelBtn",
                "wait 1",
                "show PlaceableObjectContainer",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("Text [TextMeshProUGUI] \"Insufficient funds!\"", run.Output);
            // The first chair costs 500, leaving 200, which is too little for the second and
            // brings the Insufficient funds notice; the cancelled item costs nothing.
            Assert.Contains("BalanceText [TextMeshProUGUI] \"200\"", run.Output);
            // Exactly one ItemPointer in the whole output, so the cancelled item leaves none of
            // its own.
            Assert.Single(Regex.Matches(run.Output, "ItemPointer"));
            // Up and Right from the starting cell, with one turn, end at (256, 6) facing 3; Skin 1
            // is the picked Cell 1.
            Assert.Contains("<Item Name=\"Chair_01\" Skin=\"1\" xPos=\"256\" zPos=\"6\" RotDir=\"3\" />", Saved(run, "SaveFile.xml"));
            Assert.Contains("OwnedItems=\"Chair_01\"", Saved(run, "AccountFile.xml"));
        }

        [Fact]
        public void MoveSellAndStorePlacedItemsThenPlaceTheStoredOneAndFindThemOnTheNextStart()
        {
            // Plant, lamp and wall at (3, 3), (6, 3) and (9, 3), all owned, with 1000 chips.
            string data = Seed("<Item Name=\"Plant_02\" xPos=\"3\" zPos=\"3\" RotDir=\"0\" /><Item Name=\"Lamp_01\" xPos=\"6\" zPos=\"3\" RotDir=\"0\" />" +
                "<Item Name=\"wall_Thick\" xPos=\"9\" zPos=\"3\" RotDir=\"0\" />", "Plant_02,Lamp_01,wall_Thick", 1000);

            GameRun run = GameProcess.Run(data,
                "wait 12",
                "tap Plant",
                "wait 1",
                "click " + Context + "Move",
                "click " + Arrange + "RightBtn",
                "click " + Arrange + "AcceptBtn",
                "wait 1",
                "click " + Menu + "ArrangeBtn",
                "tap Lamp",
                "wait 1",
                "click " + Context + "Delete",
                "show " + Menu + "ConfirmationPanel/MainText",
                "click " + Menu + "ConfirmationPanel/OkBtn",
                "wait 1",
                "tap Wall",
                "wait 1",
                "click " + Context + "Store",
                "wait 1",
                "click " + Menu + "ArrangeBtn",
                "click " + BuildMenu + "StorageBtn",
                "show " + List.TrimEnd('/'),
                "click " + List + "Cell 0",
                "wait 1",
                "click " + Arrange + "AcceptBtn",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("\"Are you sure you would like to sell this item for 100 chips?\"", run.Output);
            Assert.Contains("Name [TextMeshProUGUI] \"Wall\"", run.Output);
            // Selling the lamp for 100 raises 1000 to 1,100; storing the wall and placing it again
            // leaves the balance alone.
            Assert.Contains("BalanceText [TextMeshProUGUI] \"1,100\"", run.Output);
            // RightBtn adds one to x: (3, 3) becomes 250 + 3 + 1 = 254, with z 3 + 1 = 4.
            Assert.Contains("<Item Name=\"Plant_02\" xPos=\"254\" zPos=\"4\" RotDir=\"0\" />", Saved(run, "SaveFile.xml"));
            // The sold lamp leaves OwnedItems; the wall, stored and placed again, stays.
            Assert.Contains("OwnedItems=\"Plant_02,wall_Thick\"", Saved(run, "AccountFile.xml"));

            // A second start on the same folder must load the plant and the wall but not the lamp.
            GameRun second = GameProcess.Run(data, "wait 12", "show PlaceableObjectContainer", "quit");

            Assert.DoesNotContain("Exception", second.Log);
            Assert.Contains("Plant [", second.Output);
            Assert.Contains("Wall [", second.Output);
            Assert.DoesNotContain("Lamp [", second.Output);
        }

        [Fact]
        public void AMachineMovedThenStoredEarnsNothing()
        {
            // 10000 chips and one slot machine at (5, 5). The machine is stored, then the wait of
            // 200 gives it time in which a placed machine could earn.
            GameRun run = GameProcess.Run(Seed("<Item Name=\"Game_Box_01\" xPos=\"5\" zPos=\"5\" RotDir=\"0\" />", "Game_Box_01", 10000),
                "wait 12",
                "tap Slot Machine",
                "wait 1",
                "click " + Context + "Move",
                "click " + Arrange + "RightBtn",
                "click " + Arrange + "RightBtn",
                "click " + Arrange + "AcceptBtn",
                "wait 1",
                "click " + Menu + "ArrangeBtn",
                "tap Slot Machine",
                "wait 1",
                "click " + Context + "Store",
                "wait 200",
                "show PlaceableObjectContainer",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.DoesNotContain("Slot Machine [", run.Output);
            // The balance is unchanged, so the stored machine earned nothing.
            Assert.Contains("BalanceText [TextMeshProUGUI] \"10,000\"", run.Output);
        }

        [Fact]
        public void CancellingAMoveAfterTurningTheItemKeepsItsOwnCellsTaken()
        {
            GameRun run = GameProcess.Run(Seed("<Item Name=\"Bar_01\" xPos=\"3\" zPos=\"3\" RotDir=\"0\" />", "Bar_01", 1000),
                "wait 12",
                "tap Bar",
                "wait 1",
                "click " + Context + "Move",
                "click " + Arrange + "RotateBtn",
                "click " + Arrange + "CancelBtn",
                "wait 1",
                "click " + BuildMenu + "ItemSubCategories/Structures",
                "click " + List + "Cell 1",
                "click " + List + "Cell 0",
                "wait 1",
                "tap Bar",
                "click " + Arrange + "AcceptBtn",
                "wait 1",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // Cancel after Rotate brings back RotDir 0 and the unmoved cells (253, 4). The item
            // picked from Structures and tapped onto the Bar must not be accepted there, so no
            // Plant_02 is saved.
            Assert.Contains("<Item Name=\"Bar_01\" xPos=\"253\" zPos=\"4\" RotDir=\"0\" />", Saved(run, "SaveFile.xml"));
            Assert.DoesNotContain("Plant_02", Saved(run, "SaveFile.xml"));
        }

        [Fact]
        public void UpgradeASlotMachineForThePriceDifferenceAndBuyAScratchTicketAtALuckyBet()
        {
            // The plant stands on the slot machine's access cell, which the selection shows blocked.
            string fountains = string.Concat(Enumerable.Range(0, 5).Select(i => "<Item Name=\"Fountain_01\" xPos=\"" + (1 + 3 * i) + "\" zPos=\"10\" RotDir=\"0\" />"));
            // The fountains sit on row 10 at x 1, 4, 7, 10 and 13 (i = 2 gives 1 + 6 = 7); the
            // account holds 100000 chips, 130 XP and level 5.
            GameRun run = GameProcess.Run(Seed(fountains + "<Item Name=\"Game_Box_01\" xPos=\"3\" zPos=\"3\" RotDir=\"0\" /><Item Name=\"Lucky_Bet_01\" xPos=\"8\" zPos=\"3\" RotDir=\"0\" />" +
                    "<Item Name=\"Plant_02\" xPos=\"3\" zPos=\"4\" RotDir=\"0\" />", "Fountain_01,Fountain_01,Fountain_01,Fountain_01,Fountain_01,Game_Box_01,Lucky_Bet_01,Plant_02", 100000, 130, 5),
                "wait 12",
                "tap Slot Machine",
                "wait 1",
                "show " + Context + "Upgrade",
                "click " + Context + "Upgrade",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel",
                "tap Lucky Bet",
                "wait 1",
                "show " + Context.TrimEnd('/'),
                "click " + Context + "Tickets/Ticket1",
                "wait 1",
                "show " + Menu + "TopPanel",
                "show PlaceableObjectContainer",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("PlayableUpgradeCost [TextMeshProUGUI] \"2500\"", run.Output);
            // The upgrade costs 2500, taking 100,000 to 97,500.
            Assert.Contains("BalanceText [TextMeshProUGUI] \"97,500\"", run.Output);
            // The Lucky Bet's context menu, shown in full, has no Store entry.
            Assert.DoesNotContain("Store [", run.Output);
            Assert.Contains("Ticket1 [", run.Output);
            Assert.Contains("Count [TextMeshProUGUI] \"1\"", run.Output);
            // Ticket1 takes 2000 more, down to 95,500, and its Count reads 1.
            Assert.Contains("BalanceText [TextMeshProUGUI] \"95,500\"", run.Output);
            Assert.Contains("Slot Machine 2 [", run.Output);
            Assert.Contains("<Item Name=\"Game_Box_02\"", Saved(run, "SaveFile.xml"));
            // Game_Box_01 leaves OwnedItems and Game_Box_02 is added at the end.
            Assert.Contains("Lucky_Bet_01,Plant_02,Game_Box_02\"", Saved(run, "AccountFile.xml"));
        }

        [Fact]
        public void BuyWallAndFloorPatternsAndLowerTheWallsThenKeepThemOnTheNextStart()
        {
            string data = GameProcess.NewDataDir();
            // No seed, so the balance is a new player's. The three list cells are each given a
            // choice before the balance is shown.
            GameRun run = GameProcess.Run(data,
                "wait 12",
                "show OuterWallContainer",
                "click " + Menu + "ArrangeBtn",
                "click " + BuildMenu + "ItemSubCategories/Maintenance",
                "click " + List + "Cell 0",
                "click " + Choices + "Cell 1",
                "click " + List + "Cell 1",
                "click " + Choices + "Cell 3",
                "click " + List + "Cell 2",
                "click " + Choices + "Cell 4",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("wall_Thick(Clone) [", run.Output);
            // The three purchases leave 8,000.
            Assert.Contains("BalanceText [TextMeshProUGUI] \"8,000\"", run.Output);
            // The wall height is stored as a float pref of 0.3.
            Assert.Contains("f\tWALL_HEIGHT\t0.3", Saved(run, "PlayerPrefs.txt"));

            // On the second start, saving from the settings menu must write the patterns bought in
            // the first run into SaveFile.xml.
            GameRun second = GameProcess.Run(data, "wait 12", "click " + Menu + "TopPanel/Settings", "click " + Menu + "SettingsMenu/Save", "wait 1", "quit");

            Assert.DoesNotContain("Exception", second.Log);
            Assert.Contains("<WallTexture Tex=\"Textures/Patterns/WallPatterns_04\" />", Saved(second, "SaveFile.xml"));
            Assert.Contains("<FloorTexture Tex=\"Textures/Patterns/FloorRoomsPatterns/FloorRooms_05\" />", Saved(second, "SaveFile.xml"));
        }

        [Fact]
        public void PlaceANewRoomBesideTheFirstAndFindItWalledOnTheNextStart()
        {
            // One wall at (3, 3) and 30000 chips. The seven LeftBtn clicks below move the new room
            // before it is accepted.
            string data = Seed("<Item Name=\"wall_Thick\" xPos=\"3\" zPos=\"3\" RotDir=\"0\" />", "wall_Thick", 30000);
            GameRun run = GameProcess.Run(data, new[] {
                    "wait 12",
                    "click " + Menu + "ArrangeBtn",
                    "click " + BuildMenu + "ItemSubCategories/Maintenance",
                    "click " + List + "Cell 0",
                    "click " + Choices + "Cell 0",
                    "wait 1" }
                .Concat(Enumerable.Repeat("click " + Arrange + "LeftBtn", 7))
                .Concat(new[] { "click " + Arrange + "AcceptBtn", "wait 1", "show " + Menu + "TopPanel/MoneyPanel", "show PlaceableObjectContainer", "quit" }).ToArray());

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("Wall [", run.Output);
            // The room costs 25000, taking 30,000 to 5,000.
            Assert.Contains("BalanceText [TextMeshProUGUI] \"5,000\"", run.Output);
            // The room spans x 234..248 and y 5..19, each 15 cells counted inclusively (248 - 234
            // + 1 = 15), and Size is 15 × 15 = 225.
            Assert.Contains("{\"StartX\":234,\"StartY\":5,\"EndX\":248,\"EndY\":19,\"Width\":15,\"Height\":15,\"Size\":225}", Saved(run, "RoomsFile.json"));

            GameRun second = GameProcess.Run(data, "wait 12", "show OuterWallContainer", "quit");

            Assert.DoesNotContain("Exception", second.Log);
            // The walls around the first room's 16 by 16 cells and the new room's 15 by 15, less the 14
            // wall cells the two rooms share.
            Assert.Equal(68 + 64 - 14, Regex.Matches(second.Output, "wall_Thick\\(Clone\\)").Count);
        }

        [Fact]
        public void PlacingAMachineRaisesTheFameRankAndListsTheItemsItUnlocks()
        {
            // A fresh folder. Cell 0 of the default tab's list, clicked twice, then accepted,
            // places a machine.
            GameRun run = GameProcess.Run(GameProcess.NewDataDir(),
                "wait 12",
                "click " + Menu + "ArrangeBtn",
                "click " + List + "Cell 0",
                "click " + List + "Cell 0",
                "wait 1",
                "click " + Arrange + "AcceptBtn",
                "wait 1",
                "show Unlocks Canvas(Clone)",
                "show " + Menu + "TopPanel/FamePanel",
                "click Unlocks Canvas(Clone)/Panel/Close",
                "show Unlocks Canvas(Clone)",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("FameText [TextMeshProUGUI] \"Fame Rank 2\"", run.Output);
            string[] unlocked = Regex.Matches(run.Output, "Name \\[TextMeshProUGUI\\] \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
            // The Name labels printed by the shows, in order, must be exactly these five unlocked
            // items.
            Assert.Equal(new[] { "Wheel of Fortune", "Pinball Machine", "Lotto Machine", "Lucky Bet", "Armchair" }, unlocked);
            // After Close, showing the canvas must find nothing active.
            Assert.Contains("nothing active at Unlocks Canvas(Clone)", run.Output);
        }
    }
}
