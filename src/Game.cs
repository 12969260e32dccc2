/*
 * Base for the games. Start opens a session by creating fresh session statistics and starting a
 * timer shared by every Game instance. Exit closes it by reporting spending, net earnings and
 * elapsed seconds as an analytics event, then destroying the leaderboard panel, so Start must run
 * first. Bet moves money out of the account and into both the session and overall statistics.
 * Subclasses supply Update and build their UI with the listener helpers and SetupLeaderboard.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public abstract class Game
{

	#region Properties

	public string TotalBetLeaderboardID;
	protected GameObject p_LeaderboardObj;

	public GameStatistics GameStats;
	protected GameSessionStatistics GameSessionStats;

	/// <summary>
	/// Static, so one timer is shared by all games. It is reset after each Exit so the next session
	/// starts from zero.
	/// </summary>
	private static System.Diagnostics.Stopwatch s_Stopwatch;
	public int Level;

	#endregion

	#region Constructors

	protected Game ()
	{
		
	}

	#endregion

	/// <summary>
	/// Update this instance.
	/// Abstract method for! Every single update is encapsulated here
	/// </summary>
	public abstract void Update ();

	public virtual void Start ()
	{
		GameSessionStats = new GameSessionStatistics ();
		if (s_Stopwatch == null) {
			s_Stopwatch = new System.Diagnostics.Stopwatch ();
		}
		s_Stopwatch.Start ();

		EmotionCard.ShowAll (false);
	}

	public virtual void Exit()
	{
		s_Stopwatch.Stop ();
		// Keeps only net profit, floored at zero: earnings of 150 against 100 spent records 50,
		// while 80 against 100 records 0.
		if (GameSessionStats.CurrentEarnings > GameSessionStats.TotalSpent) {
			GameSessionStats.CurrentEarnings = GameSessionStats.CurrentEarnings - GameSessionStats.TotalSpent;
		} else {
			GameSessionStats.CurrentEarnings = 0;
		}


		string sessionName = "Game Session";
		Dictionary<string, object> pairs = new Dictionary<string, object> ();
		pairs.Add ("Total Spent", GameSessionStats.TotalSpent);
		pairs.Add ("Total Earned", GameSessionStats.CurrentEarnings);
		// The key is the game's string form plus Level, and the value is elapsed milliseconds
		// converted to seconds.
		pairs.Add (this + " " + Level, s_Stopwatch.ElapsedMilliseconds / 1000f);
		AnalyticsFacade.CreateEvent (sessionName, pairs);
		s_Stopwatch.Reset ();

		EmotionCard.ShowAll (true);

		MonoBehaviour.Destroy (p_LeaderboardObj);
	}

	public void Bet (int totalBet)
	{
		// GameStats is not assigned in this class, so it must be set before Bet is called.
		GameSessionStats.TotalSpent += totalBet;
		AccountManager.Instance.ChangeBalance (-totalBet);
		GameStats.IncrementTotalBet (totalBet);
	}

	/// <summary>
	/// Helper method for setting a button listener
	/// </summary>
	/// <param name="button">Button.</param>
	/// <param name="action">Action.</param>
	protected void SetButtonMethod (Button button, UnityEngine.Events.UnityAction action)
	{
		// Clearing first means calling this again replaces the handler instead of adding a second
		// one.
		button.onClick.RemoveAllListeners ();
		button.onClick.AddListener (action);
	}

	/// <summary>
	/// Helper method for setting a toggle listener
	/// </summary>
	/// <param name="toggle">Toggle.</param>
	/// <param name="action">Action.</param>
	protected void SetToggleBool (Toggle toggle, UnityEngine.Events.UnityAction<bool> action)
	{
		toggle.onValueChanged.RemoveAllListeners ();
		toggle.onValueChanged.AddListener (action);
	}

	#region Engine statics

	// Game is not a UnityEngine.Object, so the engine statics that the games call unqualified are
	// forwarded here.
	protected static UnityEngine.Object Instantiate (UnityEngine.Object original) => UnityEngine.Object.Instantiate (original);
	protected static UnityEngine.Object Instantiate (UnityEngine.Object original, Transform parent) => UnityEngine.Object.Instantiate (original, parent);
	protected static T Instantiate<T> (T original) where T : UnityEngine.Object => UnityEngine.Object.Instantiate (original);
	protected static void Destroy (UnityEngine.Object obj) => UnityEngine.Object.Destroy (obj);
	protected static T FindObjectOfType<T> () where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T> ();
	protected static UnityEngine.Object FindObjectOfType (Type type) => UnityEngine.Object.FindObjectOfType (type);
	protected static UnityEngine.Object[] FindObjectsOfType (Type type) => UnityEngine.Object.FindObjectsOfType (type);

	#endregion

	#region Leaderboard methods

	protected void SetupLeaderboard (GameObject gameCanvas)
	{
		p_LeaderboardObj = MonoBehaviour.Instantiate (Resources.Load<GameObject> ("Prefabs/GameUI/Leaderboards/LeaderboardPanel"));
		p_LeaderboardObj.name = "LeaderboardPanel";
		// Parented to the in-game GUI, with scale reset to one and offsets zeroed so the panel
		// stretches over its parent.
		p_LeaderboardObj.transform.SetParent (InGameManager.Instance.InGameGUI.transform);
		p_LeaderboardObj.transform.localScale = Vector3.one;
		p_LeaderboardObj.transform.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
		p_LeaderboardObj.transform.GetComponent<RectTransform> ().offsetMin = Vector2.zero;

		// Open Btn
		SetButtonMethod (p_LeaderboardObj.transform.Find ("OpenBtn").GetComponent <Button> (),
			ShowLeaderboard);

		// Close Btn
		SetButtonMethod (p_LeaderboardObj.transform.Find ("LeaderboardHolder/CloseBtn").GetComponent <Button> (),
			() =>
			{
				p_LeaderboardObj.transform.Find ("LeaderboardHolder").gameObject.SetActive (false);
			});

		// Tabs
		for (int navBtnIndex = 0; navBtnIndex < p_LeaderboardObj.transform.Find ("LeaderboardHolder/DivisionTabs").transform.childCount; navBtnIndex++)
		{
			// Copies the loop variable so each lambda keeps its own tab index instead of sharing
			// the single loop variable. Buttons must be named DivisionBtn0 up to one less than the
			// tab count.
			int index = navBtnIndex;
			SetButtonMethod (p_LeaderboardObj.transform.Find ("LeaderboardHolder/DivisionTabs/DivisionBtn" + index).GetComponent<Button> (),
				() =>
				{
					ChangeLeaderboardDivision (index);
				});
		}
	}

	protected void ShowLeaderboard ()
	{
        // The open button shows a warning notification instead of the panel.
        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Warning, "Leaderboards \n Under Construction", 2);
	}

	protected void ChangeLeaderboardDivision (int division)
	{
		// The tab index is cast straight to a Division value, so tab order must match that enum.
		StatisticsManager.Instance.UpdateAndShowLeaderboard (TotalBetLeaderboardID, p_LeaderboardObj, (StatisticsManager.Division)division);
	}
	#endregion

	/// <summary>
	/// [Deprecated]
	/// 
	/// Struct to carry information about the specific game.
	/// Level is the index of the game (range 0-2)
	/// </summary>
	public struct GameDetails
	{
		public int Min;
		public int Max;
		public int[] Levels;
	}

}
