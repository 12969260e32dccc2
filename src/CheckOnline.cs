/*
 * Talks to the game server for two jobs: downloading other players' casinos and uploading this
 * device's account and grid XML. Each public call builds a form keyed by the device identifier
 * plus a Crypto.Get of the current UTC minute. It attaches its handler to a listener field if that
 * field is empty, then starts the shared GetWWW coroutine through Coroutiner. GetWWW passes the
 * reply to the matching listener. DataReturn turns the casino reply into a shuffled CasinoOwners
 * array, while UpdateReturn only logs the upload reply.
 */
using System;
using System.Collections;
using System.Xml.Linq;
using UnityEngine;
using System.Linq;
using Random = System.Random;

public class CheckOnline
{
   #region SINGLETON PATTERN

   private static CheckOnline s_Instance;

   CheckOnline()
   {

   }

   // Uses the 'return' keyword that only allows us to read (but not set) a value
   public static CheckOnline Instance
   {
      get
      {
         if (s_Instance == null)
         {
            s_Instance = new CheckOnline();
         }

         return s_Instance;
      }
   }

   #endregion

   public delegate void WebListener(string result);
   public WebListener DataListener;
   public WebListener UpdateListener;
   public WebListener DateListener;
   /// <summary>
   /// Filled by DataReturn in random order; null until the first casino reply arrives.
   /// </summary>
   public FellowCasinoOwners[] CasinoOwners;

   public class FellowCasinoOwners
   {
      public string Grid;
      public string Name;
      public int GamblerLevel;
      public int FameLevel;

      public FellowCasinoOwners()
      {

      }
   }

   /// <summary>
   /// Fetches the list only once per run; after the first reply that lists casinos, CasinoOwners is
   /// not empty. A failed request leaves it empty, so the next call asks again.
   /// </summary>
   public void GetOtherCasinos()
   {
      if (CasinoOwners != null && CasinoOwners.Length > 0)
      {
         return;
      }

      // Adding only when empty keeps DataReturn from being attached twice if this is called again
      // before a reply clears the listener.
      if (DataListener == null)
      {
         DataListener += DataReturn;
      }
 
      WWWForm form = new WWWForm();
      form.AddField("id", SystemInfo.deviceUniqueIdentifier);
      form.AddField("Message", Crypto.Get(DateTime.UtcNow.ToString("dd/MM/yyyy H:mm", System.Globalization.CultureInfo.InvariantCulture)));

      Coroutiner.StartCoroutine(GetWWW("https://game-server.example/Games/Hub/PopulateDataSecure.php", form, true));
   }

   public void SaveAccountOnline()
   {
      if (UpdateListener == null)
      {
         UpdateListener += UpdateReturn;
      }

      WWWForm form = new WWWForm();
      form.AddField("id", SystemInfo.deviceUniqueIdentifier);
      // Only the root elements of the saved account and grid documents are sent, as XML text.
      form.AddField("account", SaveManager.Instance.AccountXML.Root.ToString());
      form.AddField("grid", SaveManager.Instance.GridXML.Root.ToString());
      form.AddField("Message", Crypto.Get(DateTime.UtcNow.ToString("dd/MM/yyyy H:mm", System.Globalization.CultureInfo.InvariantCulture)));

      Coroutiner.StartCoroutine(GetWWW("https://game-server.example/Games/Hub/UpdateAllSecure.php", form, false));
   }

   /// <summary>
   /// The listener of the request's kind, the casino list's or the upload's, receives the reply and
   /// is then cleared, making each one a single-shot callback.
   /// </summary>
   IEnumerator GetWWW(string url, WWWForm form, bool isData)
   {
      WWW www = new WWW(url, form);
      yield return www;

      string result = www.text;

      if (isData && DataListener != null)
      {
         DataListener(result);
         DataListener = null;
      }

      if (!isData && UpdateListener != null)
      {
         UpdateListener(result);
         UpdateListener = null;
      }
   }

   private void DataReturn(string result)
   {
      // The reply is a set of records joined by '&', and the piece after the last '&' is ignored:
      // "a@g1&b@g2&" splits into three parts and gives two owners. A reply with no '&' gives an
      // empty array.
      string[] accountStrings = result.Split('&');
      int count = accountStrings.Length - 1;

      CasinoOwners = new FellowCasinoOwners[count];

      for (int i = 0; i < count; i++)
      {
         CasinoOwners[i] = new FellowCasinoOwners();
         // Each record is account XML, then an '@', then the grid text, which is stored as it is.
         string[] accountArray = accountStrings[i].Split('@');
         try
         {
            XDocument xmlData = XDocument.Parse(accountArray[0]);

            var account = xmlData.Descendants("Account").ElementAt(0);

            if (account.Attribute("PlayerName") != null)
            {
               CasinoOwners[i].Name = account.Attribute("PlayerName").Value;

               int xp;
               int.TryParse(account.Attribute("XP").Value, out xp);

               int gamblerLevel = 0;
               float xpThreshold = 0;
               // Finds the first level whose XP need exceeds xp and keeps the level before it.
               // With needs of 100 for level 1 and 250 for level 2, xp 120 stops at 2 and stores
               // 1; xp below the level 1 need stores 0.
               do
               {
                  gamblerLevel++;
                  xpThreshold = AccountManager.Instance.CalculateGamblingXPNeededToLevel(gamblerLevel);
               } while (xp >= xpThreshold);

               CasinoOwners[i].GamblerLevel = gamblerLevel-1;

               // An unparsable Level leaves FameLevel at 0.
               int.TryParse(account.Attribute("Level").Value, out CasinoOwners[i].FameLevel);
            }
            else
            {
               CasinoOwners[i].Name = String.Empty;
            }

            CasinoOwners[i].Grid = accountArray[1];
         }
         catch (Exception e)
         {
            UnityEngine.Debug.Log(accountArray[0]);
            UnityEngine.Debug.LogError(e);
         }
      }

      Random rnd = new Random();

      // Sorting by a fresh random key for each element shuffles the owners.
      CasinoOwners = CasinoOwners.OrderBy(x => rnd.Next()).ToArray();
   }

   private void UpdateReturn(string result)
   {
      UnityEngine.Debug.Log(result);
   }
}
