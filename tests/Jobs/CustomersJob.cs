/*
 * Builds small casinos of slot machines and chairs, then watches customers and the player's avatar
 * through the game's console. The Casino helper writes the save and account files into a fresh
 * data folder, InTheMaker prefixes each command script with the steps that open the avatar maker,
 * and Texts pulls quoted values out of the printed tree by label. Some tests start the game twice
 * on one folder, so the second run loads what the first one saved. Assertions cover the character
 * list, the selected character's behaviour and stamina, income, saved avatar data and special
 * avatar purchases.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class CustomersJob
    {
        private const string Menu = "InGameCanvas/InGameMenu/";
        private const string Maker = "CharacterMaker(Clone)/";
        /// <summary>
        /// These machine and chair x positions are shared by most tests here.
        /// </summary>
        private static readonly int[] TwoMachines = { 5, 7 };
        private static readonly int[] TwoChairs = { 9, 11 };

        /// <summary>A named player's casino of slot machines and chairs at these x positions (two machines and two chairs: fame rank 2, one customer).</summary>
        private static string Casino(int[] machines, int[] chairs, string balance = "10000")
        {
            // Each call makes its own empty temp folder.
            string data = GameProcess.NewDataDir();
            // Machines stand at z 5 and chairs at z 9 on a 15 by 15 grid, with one item for each
            // listed x.
            File.WriteAllText(Path.Combine(data, "SaveFile.xml"), "<Casino><Save>"
                + string.Concat(machines.Select(x => "<Item Name=\"Game_Box_01\" xPos=\"" + x + "\" zPos=\"5\" RotDir=\"0\" />"))
                + string.Concat(chairs.Select(x => "<Item Name=\"Chair_01\" xPos=\"" + x + "\" zPos=\"9\" RotDir=\"0\" />"))
                + "<Grid Rows=\"15\" Columns=\"15\" Cell=\"1\" /></Save></Casino>");
            string account = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets", "AccountFile.xml"));
            // The template's empty player name and 10000 balance are replaced. If the template
            // lacks either exact text, that value stays unchanged.
            File.WriteAllText(Path.Combine(data, "AccountFile.xml"), account.Replace("PlayerName=\"\"", "PlayerName=\"Tester\"").Replace("Balance=\"10000\"", "Balance=\"" + balance + "\""));
            return data;
        }

        private static string[] Texts(string output, string name)
        {
            // Returns the quoted value after each occurrence of the label on its line, in output
            // order; for example, Name [Text] "Tester's Avatar" gives Tester's Avatar.
            return Regex.Matches(output, Regex.Escape(name) + "[^\"\\n]*\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>Starts the game, opens the avatar maker from the characters list, then plays the commands.</summary>
        private static GameRun InTheMaker(string data, params string[] commands)
        {
            return GameProcess.Run(data, new[] { "wait 12", "click " + Menu + "TopPanel/Characters", "wait 1",
                "click " + Menu + "CharacterPanel/CustomiseBtn", "wait 1" }.Concat(commands).ToArray());
        }

        private static string SavedAvatar(string data)
        {
            // Returns the first AvatarData Data attribute in the save, or an empty string when
            // there is none.
            return Regex.Match(File.ReadAllText(Path.Combine(data, "SaveFile.xml")), "<AvatarData Data=\"([^\"]*)\"").Groups[1].Value;
        }

        [Fact]
        public void ACustomerGamblesAtAMachinePayingTheCasinoThenRestsOnAChair()
        {
            // Opens the characters list and selects its first row.
            var commands = new System.Collections.Generic.List<string> { "wait 10", "click " + Menu + "TopPanel/Characters", "wait 1",
                "show " + Menu + "CharacterPanel/Scroll View", "click " + Menu + "CharacterPanel/Scroll View/Container/Cell 0/Select" };
            // Thirty rounds of 6 s give about three minutes of views of the selected character.
            for (int i = 0; i < 30; i++)
                commands.AddRange(new[] { "wait 6", "show " + Menu + "SelectedCharacterPanel" });
            commands.AddRange(new[] { "show " + Menu + "TopPanel/MoneyPanel", "quit" });

            GameRun run = GameProcess.Run(Casino(TwoMachines, TwoChairs), commands.ToArray());

            Assert.DoesNotContain("Exception", run.Log);
            // The list holds two rows: the customer first, then the player's avatar.
            string[] rows = Texts(run.Output, "Name [Text]");
            Assert.Equal(2, rows.Length);
            Assert.Equal("Tester's Avatar", rows[1]);
            // Every view of the selected panel names the customer, so the selection followed that
            // customer throughout.
            Assert.All(Texts(run.Output, "Name [TextMeshProUGUI]"), name => Assert.Equal(rows[0], name));
            string behaviours = string.Join(",", Texts(run.Output, "Behaviour"));
            // In the joined behaviour texts, Gambling must appear before Relaxing.
            Assert.Matches("Gambling.*Relaxing", behaviours);
            // The customer's stamina must reach 0 of 3 at some point.
            Assert.Contains("0 / 3", Texts(run.Output, "StaminaValue"));
            int balance = int.Parse(Texts(run.Output, "BalanceText").Last().Replace(",", ""));
            // Starting from 10000, the final balance must have grown and still be a multiple of
            // 10.
            Assert.True(balance > 10000 && balance % 10 == 0, balance.ToString());
        }

        [Fact]
        public void AMachineMovedWhileItIsPlayedIsPlayedAgain()
        {
            // After 20 s the machine is tapped, moved and accepted in place, and the run then
            // watches for 90 s more.
            GameRun run = GameProcess.Run(Casino(new[] { 5 }, new[] { 9 }),
                "wait 20",
                "tap Slot Machine",
                "wait 1",
                "click " + Menu + "ContextMenu/Move",
                "wait 1",
                "click " + Menu + "ArrangeControlsMenu/AcceptBtn",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel",
                "wait 90",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            int[] balances = Texts(run.Output, "BalanceText").Select(b => int.Parse(b.Replace(",", ""))).ToArray();
            // The machine must keep earning after the move.
            Assert.True(balances[1] > balances[0], string.Join(" ", balances));
        }

        [Fact]
        public void TappingACharacterSelectsItAndTappingItAgainKeepsItSelected()
        {
            // Fame rank 1 brings no customer, so the avatar is the one character to tap.
            GameRun run = GameProcess.Run(Casino(new int[0], new[] { 9 }),
                "wait 12",
                "tap Character Parent/Man(Clone)",
                "wait 1",
                "show " + Menu + "SelectedCharacterPanel",
                "tap Character Parent/Man(Clone)",
                "wait 1",
                "show " + Menu + "SelectedCharacterPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            // Both views of the selected panel name the avatar.
            string[] names = Texts(run.Output, "Name [TextMeshProUGUI]");
            Assert.Equal(2, names.Length);
            Assert.Equal(new[] { "Tester's Avatar", "Tester's Avatar" }, names);
            // After the second tap, the stamina still shows a single digit out of 3.
            Assert.Matches("^\\d / 3$", Texts(run.Output, "StaminaValue")[1]);
        }

        [Fact]
        public void TheAvatarMakersLookIsKeptAcrossARestart()
        {
            // Both runs share this folder, so the second start loads what the first one saved.
            string data = Casino(TwoMachines, TwoChairs);
            GameRun made = InTheMaker(data,
                "show " + Maker + "SpawnLocation",
                "click " + Maker + "Female",
                "click " + Maker + "HairNext",
                "click " + Maker + "HairNext",
                "click " + Maker + "TopsNext",
                "click " + Maker + "SkinButton",
                "click " + Maker + "Accept",
                "wait 1",
                "click " + Menu + "TopPanel/Characters",
                "wait 1",
                "click " + Menu + "TopPanel/Characters",
                "wait 1",
                "show " + Menu + "CharacterPanel/Scroll View",
                "quit");
            // This is the look saved by the first run.
            string look = SavedAvatar(made.DataDir);

            // The second run only accepts, so the saved look must come back unchanged.
            GameRun again = InTheMaker(data,
                "show " + Maker + "SpawnLocation",
                "click " + Maker + "Accept",
                "wait 1",
                "quit");

            Assert.DoesNotContain("Exception", made.Log + again.Log);
            // Before any change, the maker spawns the male model.
            Assert.Contains("Man(Clone)", made.Output);
            // The list holds only one avatar name.
            Assert.Equal(new[] { "Tester's Avatar" }, Texts(made.Output, "Name [Text]").Where(n => n.EndsWith("Avatar")));
            // The avatar data is JSON escaped into an XML attribute, hence the &quot; entities;
            // isMale 0 records the female choice.
            Assert.Contains("&quot;isMale&quot;:0", look);
            Assert.Contains("Female_Hair_", look);
            Assert.Contains("Woman(Clone)", again.Output);
            Assert.Equal(look, SavedAvatar(data));
        }

        [Fact]
        public void APresetAvatarShownAfterARestartIsTheOneBought()
        {
            // The balance is set high enough to buy a special avatar.
            string data = Casino(TwoMachines, TwoChairs, "20000000");
            // Picks the third Special preset and accepts without clicking Purchase.
            InTheMaker(data,
                "click " + Maker + "Special",
                "click " + Maker + "Special",
                "click " + Maker + "Special",
                "click " + Maker + "Accept",
                "wait 1",
                "quit");

            // After the restart, the maker shows the chosen preset and its price, and Purchase
            // buys it.
            GameRun run = InTheMaker(data,
                "show " + Maker + "SpawnLocation",
                "show " + Maker + "Purchase",
                "click " + Maker + "Purchase",
                "click " + Maker + "Exit",
                "wait 1",
                "show " + Menu + "TopPanel/MoneyPanel",
                "quit");

            Assert.DoesNotContain("Exception", run.Log);
            Assert.Contains("King(Clone)", run.Output);
            Assert.Equal(new[] { "10,000,000" }, Texts(run.Output, "CostText"));
            int balance = int.Parse(Texts(run.Output, "BalanceText").Last().Replace(",", ""));
            // The purchase takes 10,000,000 from 20,000,000, and the upper bound allows up to 1000
            // of customer income during the run.
            Assert.InRange(balance, 10000000, 10001000);
            // The account must record King among the owned special avatars.
            Assert.Matches("OwnedSpecialAvatars=\"[^\"]*\\bKing\"", File.ReadAllText(Path.Combine(data, "AccountFile.xml")));
        }
    }
}
