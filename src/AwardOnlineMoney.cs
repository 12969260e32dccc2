/*
 * Asks the game server whether the current player has chips waiting, and credits them. Check skips
 * a player with an empty name, posts the name with a Crypto.Get of the current UTC minute, and
 * starts GetWWW through Coroutiner. GetWWW waits for the reply and reads it as an integer. Only a
 * positive amount changes the balance, plays a sound and queues a success notification.
 */
using System;
using System.Collections;
using UnityEngine;


public class AwardOnlineMoney
{
   #region SINGLETON PATTERN

   private static AwardOnlineMoney s_Instance;

   AwardOnlineMoney()
   {

   }

   // Uses the 'return' keyword that only allows us to read (but not set) a value
   public static AwardOnlineMoney Instance
   {
      get
      {
         if (s_Instance == null)
         {
            s_Instance = new AwardOnlineMoney();
         }

         return s_Instance;
      }
   }

   #endregion

   public void Check()
   {
      if (AccountManager.Instance.PlayerName == string.Empty)
      {
         return;
      }
          
      WWWForm form = new WWWForm();
      form.AddField("Name", AccountManager.Instance.PlayerName);
      form.AddField("Message", Crypto.Get(DateTime.UtcNow.ToString("dd/MM/yyyy H:mm", System.Globalization.CultureInfo.InvariantCulture)));

      Coroutiner.StartCoroutine(GetWWW("https://game-server.example/Games/Hub/Award.php", form));
   }

   IEnumerator GetWWW(string url, WWWForm form)
   {
      WWW www = new WWW(url, form);
      yield return www;

      string result = www.text;

      int amount;
      // A reply that is not a number leaves amount at 0, so nothing is awarded: "250" credits 250,
      // while "error" does nothing.
      int.TryParse(result, out amount);

      if (amount > 0)
      {
         AccountManager.Instance.ChangeBalance(amount);

         AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo);
         NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, "You have been awarded " + Helper.GetPrice(amount) + " chips by Goldfather!", 2f);
      }
   }
}
