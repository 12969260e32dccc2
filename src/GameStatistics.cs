/*
 * Holds one game's running bet total. IncrementTotalBet adds to it, publishes it to the game's
 * leaderboard and saves all statistics, while SetTotalBet only assigns it.
 */
using UnityEngine;

public class GameStatistics
{
   public string GameString;
   public int TotalBet;

   public GameStatistics()
   {

   }

   public void IncrementTotalBet(int value)
   {
      TotalBet += value;

      StatisticsManager.Instance.PublishTotalBet(InGameManager.GameDictionary[GameString].TotalBetLeaderboardID, TotalBet);

      StatisticsManager.Instance.SaveGameStatisticValues();
   }

   public void SetTotalBet(int value)
   {
      TotalBet = value;
   }
}
