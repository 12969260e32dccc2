/*
 * Keeps one GameStatistics entry per game, plus the league math for leaderboards. The constructor
 * loads the saved list from the persistent data folder, adds an entry for each game key in
 * InGameManager.GameDictionary that has none, and loads the sub-division prefab.
 * SaveGameStatisticValues writes the list back to the same file. RankToLeague places a rank into
 * one of five divisions whose sizes come from GetDivisionThresholds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class StatisticsManager
{
   private static StatisticsManager s_Instance;

   public enum Division
   {
      DIAMOND,
      PLATINUM,
      GOLD,
      SILVER,
      BRONZE
   }

   private string m_FilePath = Application.persistentDataPath + "/GameStatistics.gf";

   public List<GameStatistics> GameStatisticsList;

   private GameObject m_LeaderboardSubDivisionEntryObjRef;
   private EnhancedScroller m_LeaderboardsEnhancedScroller;
   private VellerelScroller m_LeaderboardEntryScroller;

   /// <summary>
   /// Existing entries keep their saved totals. Only games with no entry of that name get a fresh
   /// one with TotalBet 0, so a game added to the dictionary extends an old save.
   /// </summary>
   public StatisticsManager()
   {
      if (File.Exists(m_FilePath))
      {
         GameStatisticsList = SaveManager.Instance.LoadFile<List<GameStatistics>>(m_FilePath, true);
      }
      else
      {
         GameStatisticsList = new List<GameStatistics>();
      }

      for (int i = 0; i < InGameManager.GameDictionary.Count; i++)
      {
         GameStatistics newGame = new GameStatistics();
         newGame.GameString = InGameManager.GameDictionary.ElementAt(i).Key;

         bool exists = false;
         for (int j = 0; j < GameStatisticsList.Count; j++)
         {
            if (GameStatisticsList[j].GameString == newGame.GameString)
            {
               exists = true;
            }
         }

         if (!exists)
            GameStatisticsList.Add(newGame);
      }

      m_LeaderboardSubDivisionEntryObjRef = Resources.Load<GameObject>("Prefabs/GameUI/Leaderboards/LeaderboardSubDivision");
   }

   public static StatisticsManager Instance
   {
      get
      {
         if (s_Instance == null)
         {
            s_Instance = new StatisticsManager();
         }

         return s_Instance;
      }
   }

   /// <summary>
   /// Returns the last entry whose GameString matches, or null when none matches.
   /// </summary>
   public GameStatistics GetGameStatistics(string game)
   {
      GameStatistics foundGame = null;
      for (int i = 0; i < GameStatisticsList.Count; i++)
      {
         GameStatistics _compareGame = GameStatisticsList[i];

         if (_compareGame.GameString == game)
         {
            foundGame = _compareGame;
         }
      }

      return foundGame;
   }

   public void UpdateAndShowLeaderboard(string leaderboardID, GameObject leaderboardObj, StatisticsManager.Division division)
   {
   }

   public int GetPlayerRank(string leaderboardID)
   {
      return 0;
   }

   public League GetPlayerLeague(string leaderboardID)
   {
      return new League();
   }

   /// <summary>
   /// Adds division sizes in order until the running total reaches the rank. With 100 entries the
   /// sizes are 10, 15, 20, 25 and 30, so rank 20 passes 10, stops at 25 and gets division 1.
   /// SubDivision is that division's size divided by 100 in integer math, here 15 / 100 = 0.
   /// </summary>
   private League RankToLeague(int rank, int totalEntries)
   {
      League playerLeague = new League();

      int[] divisionThresholds = GetDivisionThresholds(totalEntries);
      int rankThreshold = 0;

      for (int i = 0; i < divisionThresholds.Length; i++)
      {
         rankThreshold += divisionThresholds[i];

         if (rank <= rankThreshold)
         {
            playerLeague.Division = i;
            break;
         }
      }

      playerLeague.SubDivision = divisionThresholds[playerLeague.Division] / 100;

      return playerLeague;
   }

   /// <summary>
   /// Each share is rounded up, so the five sizes can add up to more than the total: 7 entries give
   /// 1, 2, 2, 2 and 3, which is 10. Zero entries give all zeros.
   /// </summary>
   public int[] GetDivisionThresholds(int totalEntries)
   {
      int[] threshold = new int[5];
      threshold[0] = Mathf.CeilToInt(totalEntries * 0.1f);
      threshold[1] = Mathf.CeilToInt(totalEntries * 0.15f);
      threshold[2] = Mathf.CeilToInt(totalEntries * 0.2f);
      threshold[3] = Mathf.CeilToInt(totalEntries * 0.25f);
      threshold[4] = Mathf.CeilToInt(totalEntries * 0.3f);

      return threshold;
   }

   /// <summary>
   /// Loads the entry prefab on each call and passes its cell view and texts to the entry scroller;
   /// the player's own row is flagged as highlighted.
   /// </summary>
   private void AddLeaderboardEntry(int rank, string name, long score, Transform content, bool isPlayer)
   {
      LeaderboardEntryData entryParams = new LeaderboardEntryData();

      entryParams.CellView = Resources.Load<GameObject>("Prefabs/GameUI/Leaderboards/LeaderboardEntry").GetComponent<LeaderboardEntryUI>();
      entryParams.RankText = rank.ToString();
      entryParams.NameText = name;
      entryParams.ScoreText = score.ToString();
      entryParams.IsHighlighted = isPlayer;

      m_LeaderboardEntryScroller.AddItem(entryParams, false);
   }

   private void AddSubDivisionEntry(int rank, Transform content)
   {

   }

   public void PublishTotalBet(string leaderboardID, int newScore)
   {
   }

   private void CompareLocalStatistics()
   {
   }

   /// <summary>
   /// Writes to the file that the constructor reads, so saved totals carry over to the next run.
   /// </summary>
   public void SaveGameStatisticValues()
   {
      SaveManager.Instance.Save(SaveManager.Instance.SerializeToBytes(GameStatisticsList), m_FilePath);
   }
}
