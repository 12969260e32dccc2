/*
 * Checks roulette and slots payouts through the static Roulette.Winnings and Slots.Winnings.
 * Amounts include the stake.
 */
using Xunit;

namespace Casino.Tests.Rules
{
    public class RouletteAndSlotsRules
    {
        [Fact]
        public void AStraightUpBetPaysThirtyFiveToOneOnItsNumberZeroIncluded()
        {
            RouletteSlot seventeen = new RouletteSlot(RouletteSlot.SlotType.SingleNumber, RouletteSlot.SlotColour.Black, 17) { Bet = 10 };
            RouletteSlot zero = new RouletteSlot(RouletteSlot.SlotType.SingleNumber, RouletteSlot.SlotColour.Black, 0) { Bet = 5 };

            // A straight-up win returns 36 times the bet: 10 on 17 gives 360, and 5 on zero gives
            // 180.
            Assert.Equal(360, Roulette.Winnings(seventeen, 17));
            Assert.Equal(0, Roulette.Winnings(seventeen, 18));
            Assert.Equal(180, Roulette.Winnings(zero, 0));
            Assert.Equal(0, Roulette.Winnings(zero, 17));
        }

        [Theory]
        [InlineData("Red", 1, 2, 2)]
        [InlineData("Black", 2, 1, 2)]
        [InlineData("Even", 36, 35, 2)]
        [InlineData("Odd", 35, 36, 2)]
        [InlineData("Low", 18, 19, 2)]
        [InlineData("High", 19, 18, 2)]
        [InlineData("Dozen1", 12, 13, 3)]
        [InlineData("Dozen2", 24, 25, 3)]
        [InlineData("Dozen3", 25, 24, 3)]
        [InlineData("Column1", 34, 35, 3)]
        [InlineData("Column2", 35, 36, 3)]
        [InlineData("Column3", 36, 34, 3)]
        public void AnOutsideBetPaysOnItsNumbersAndLosesOnTheOthersAndOnZero(string spot, int wins, int loses, int returned)
        {
            // OutsideBets maps each spot name to its numbers, and none of these numbers is 0.
            RouletteSlot slot = new RouletteSlot(RouletteSlot.SlotType.SetNumbers, Roulette.OutsideBets[spot]) { Bet = 10 };

            Assert.Equal(10 * returned, Roulette.Winnings(slot, wins));
            Assert.Equal(0, Roulette.Winnings(slot, loses));
            Assert.Equal(0, Roulette.Winnings(slot, 0));
            // Even-money spots cover 36 / 2 = 18 numbers, and dozens or columns cover 36 / 3 = 12.
            Assert.Equal(36 / returned, Roulette.OutsideBets[spot].Length);
        }

        [Theory]
        [InlineData(0, 1, 2)]
        [InlineData(3, 4, 5)]
        [InlineData(6, 7, 8)]
        [InlineData(0, 4, 8)]
        [InlineData(2, 4, 6)]
        public void ThreeEqualSymbolsOnARowOrADiagonalPayTwentyTimesTheBet(int first, int second, int third)
        {
            // Indices run row by row over a 3 by 3 window: the rows are 0-2, 3-5 and 6-8, and the
            // diagonals are 0,4,8 and 2,4,6. The values 0 to 8 are all distinct, so only the three
            // cells set to 9 match.
            int[] symbols = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
            symbols[first] = symbols[second] = symbols[third] = 9;

            // 20 times a bet of 5 is 100.
            Assert.Equal(100, Slots.Winnings(symbols, 5));
        }

        [Fact]
        public void AColumnOrTwoOfAKindPaysNothingAndTwoLinesPayOneWin()
        {
            Assert.Equal(0, Slots.Winnings(new[] { 9, 1, 2, 9, 4, 5, 9, 7, 8 }, 5));
            Assert.Equal(0, Slots.Winnings(new[] { 9, 9, 2, 3, 4, 5, 6, 7, 8 }, 5));
            // Row 0-2 and the diagonal 0,4,8 are both complete, yet the result is 100, a single
            // win rather than 200.
            Assert.Equal(100, Slots.Winnings(new[] { 9, 9, 9, 3, 9, 5, 6, 7, 9 }, 5));
        }
    }
}
