/*
 * Accepts ball numbers from 1 to 75 inclusive; 0, negatives and 76 upwards are rejected.
 */
namespace BrilliantBingo.Code.Infrastructure
{
    public static class BingoBallNumberValidator
    {
        public static bool IsBingoBallNumberValid(int number)
        {
            return number > 0 && number <= 75;
        }
    }
}
