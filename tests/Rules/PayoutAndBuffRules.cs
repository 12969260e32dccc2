/*
 * Covers pure game rules: Keno payouts by hit count, the valid bingo ball range, and how bingo
 * patterns read a card. It also covers how timed and use-counted buffs expire as UpdateBuff is
 * called.
 */
using BrilliantBingo.Code.Infrastructure;
using UnityEngine.StandIn;
using Xunit;

namespace Casino.Tests.Rules
{
    public class PayoutAndBuffRules
    {
        [Fact]
        public void KenoPaysTheMultiplierOfTheHitCountAndNothingBeyondTheTable()
        {
            // The index is the number of hits: 0 hits pays 0, 2 hits pay 3 and 3 hits pay 10.
            // Counts past the last index pay 0.
            KenoPayoutTable table = new KenoPayoutTable(new[] { 0, 1, 3, 10 });

            Assert.Equal(0, table.GetPayout(0));
            Assert.Equal(3, table.GetPayout(2));
            Assert.Equal(10, table.GetPayout(3));
            Assert.Equal(0, table.GetPayout(4));
            Assert.Equal(0, table.GetPayout(5));
            Assert.Equal(4, table.GetCount());
        }

        [Fact]
        public void BingoBallsRunFromOneToSeventyFive()
        {
            Assert.False(BingoBallNumberValidator.IsBingoBallNumberValid(0));
            Assert.True(BingoBallNumberValidator.IsBingoBallNumberValid(1));
            Assert.True(BingoBallNumberValidator.IsBingoBallNumberValid(75));
            Assert.False(BingoBallNumberValidator.IsBingoBallNumberValid(76));
        }

        [Fact]
        public void ABingoCardWinsALineOnceAColumnIsDaubed()
        {
            BingoCard card = new BingoCard();
            // Daubing 1 to 15 completes one full column, which counts as one line but not as two
            // lines or as the four corners.
            for (int number = 1; number <= 15; number++)
                card.DaubNumber(number);

            Assert.True(new LinePattern().CheckBingo(card.GetPattern()));
            Assert.False(new LinePattern(2).CheckBingo(card.GetPattern()));
            Assert.False(new FourCornersPattern().CheckBingo(card.GetPattern()));
        }

        [Fact]
        public void TwoLinesAreTwoFullLinesAmongRowsColumnsAndDiagonals()
        {
            bool[,] cross = new bool[5, 5], diagonals = new bool[5, 5], row = new bool[5, 5];
            for (int i = 0; i < 5; i++)
            {
                // cross fills row 2 and column 2, while row fills only row 1.
                cross[2, i] = cross[i, 2] = row[1, i] = true;
                // Diagonals count as lines, so the two diagonals alone make two lines.
                diagonals[i, i] = diagonals[i, 4 - i] = true;
            }
            BingoPattern twoLines = new LinePattern(2);

            Assert.True(twoLines.CheckBingo(cross));
            Assert.True(twoLines.CheckBingo(diagonals));
            Assert.False(twoLines.CheckBingo(row));
        }

        [Fact]
        public void TimedBuffRunsItsEffectEachFrameUntilItsSecondsAreUsed()
        {
            int effects = 0;
            TimedBuff buff = new TimedBuff("Lucky", () => effects++, "More luck", 1);
            Player.Step();
            // The buff lasts 1 second. It is still active after 29 updates and gone after 31, and
            // its effect ran on each of those 31 updates.
            buff.ActivateBuff();

            for (int frame = 0; frame < 29; frame++)
                buff.UpdateBuff();
            Assert.True(buff.IsActive);

            buff.UpdateBuff();
            buff.UpdateBuff();
            Assert.False(buff.IsActive);
            Assert.Equal(31, effects);
        }

        [Fact]
        public void UsesBuffExpiresOnTheUpdateAfterItsLastUse()
        {
            UsesBuff buff = new UsesBuff("Double", () => { }, "Two uses", 2);
            buff.ActivateBuff();
            buff.UseBuff();
            // A use does not end the buff on the spot. It ends on the first UpdateBuff after the
            // last of its 2 uses.
            buff.UpdateBuff();
            Assert.True(buff.IsActive);

            buff.UseBuff();
            Assert.True(buff.IsActive);
            buff.UpdateBuff();
            Assert.False(buff.IsActive);

            // Activating again after expiry makes the buff active again.
            buff.ActivateBuff();
            buff.UpdateBuff();
            Assert.True(buff.IsActive);
        }
    }
}
