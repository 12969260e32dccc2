/*
 * Keeps the player's quests in one lazily created shared instance, builds them from fixed
 * templates, and persists the daily quest through PlayerPrefs. CreateNewRandomDailyQuest picks a
 * template and target, and CreateNewDailyQuest stores the template index and replaces the active
 * list. SaveDailyQuest writes each task's completion percentage under an indexed key.
 * LoadDailyQuest rebuilds the same template from those keys unless the stored completion time says
 * it was already finished. CheckActiveQuestCompletion advances progress and retires finished
 * quests, while CreateQuestReward hands out a scratch card and stamps the completion time.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestManager
{
    #region Event Handler Declarations  
    public delegate void MoneyEventHandler(object sender, float value);
    /// <summary>
    /// Each listener starts as an empty delegate, so it can be invoked with no subscribers and no
    /// null check.
    /// </summary>
    public MoneyEventHandler MoneyListener = delegate { };

    public delegate void WinGameEventHandler(object sender);
    public WinGameEventHandler WinGameListener = delegate { };

    public delegate void PlayGameEventHandler(object sender);
    public WinGameEventHandler PlayGameListener = delegate { };

    public delegate void CustomersEventHandler(object sender, int value);
    public CustomersEventHandler CustomerListener = delegate { };

    public delegate void GamblingEventHandler(object sender, int value);
    public GamblingEventHandler GamblingListener = delegate { };

    public delegate void AdvertEventHandler(object sender, int value);
    public AdvertEventHandler AdvertListener = delegate { };

    public delegate void FameEventHandler(object sender, int value);
    public FameEventHandler FameListener = delegate { };
    #endregion


    private static QuestManager s_Instance;
    /// <summary>
    /// Created on first access; every caller shares this instance and its active quest list.
    /// </summary>
    public static QuestManager Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new QuestManager();
            return s_Instance;
        }
    }

    /// <summary>
    /// Daily and tutorial quests share this list. Every Create method clears it before adding one
    /// quest, and the save and load code reads only index zero.
    /// </summary>
    public List<Quest> ActiveQuestList = new List<Quest>();

    /// <summary>
    /// Refreshes each quest's task progress first. A quest whose tasks are all done then gets its
    /// reward, is dropped from the list, and triggers the completion alert.
    /// </summary>
    public void CheckActiveQuestCompletion()
    {
        for (int i = 0; i < ActiveQuestList.Count; ++i)
        {
            ActiveQuestList[i].UpdateTaskProgress();

            if (ActiveQuestList[i].CheckAllTaskCompletion())
            {
                Quest q = ActiveQuestList[i];
                q.GiveReward();
                ActiveQuestList.RemoveAt(i);
                q = null;

                //Something was completed!
                AlertPanelUI.Instance.SetCompleteQuestText("Daily Quest Completed!");
                AlertPanelUI.Instance.ShowCompleteQuest(true);
            }
        }
    }

    /// <summary>
    /// Refreshes progress only; unlike CheckActiveQuestCompletion it never rewards or removes a
    /// quest.
    /// </summary>
    public void UpdateQuestProgress()
    {
        for(int i = 0; i < ActiveQuestList.Count; ++i)
            ActiveQuestList[i].UpdateTaskProgress();
    }

    #region Daily Quest Generations

    /// <summary>
    /// PlayerPrefs keys. The progress key gets the task index appended, so a five-task quest writes
    /// DailyQuestProgress0 to DailyQuestProgress4.
    /// </summary>
    private const string m_DailyQuestIndexPref = "DailyQuestIndex";
    private const string m_DailyQuestTargetMoneyPref = "DailyQuestTargetMoney";
    private const string m_DailyQuestProgressPref = "DailyQuestProgress";
    private const string DAILY_QUEST_DATE = "DAILY_QUEST_DATE_COMPLETED";
    // The form that AccountManager.CompareCreationTimes reads.
    private const string DATE_FORMAT = "d/M/yyyy H:mm:ss";

    /// <summary>
    /// Does nothing until the tutorial has ended. Otherwise it replaces the active quest and saves
    /// its starting progress at once, so a reload finds the same quest.
    /// </summary>
    public void CreateNewRandomDailyQuest()
    {
        if (!TutorialManager.Instance.IsTutorialEnded())
            return;

        // Unity's integer Range excludes its upper bound, so this yields 0, 1 or 2, one for each
        // case in CreateNewDailyQuest.
        int randomID = UnityEngine.Random.Range(0, 3);//Increase value per new quest template
        // A completion date belongs to an earlier quest; the new one may be reloaded today.
        PlayerPrefs.DeleteKey(DAILY_QUEST_DATE);
        // The money target is three times the income cap of the current gambler level; a cap of
        // 2000 would give a target of 6000.
        float target = AccountManager.Instance.GetIncomeCap(AccountManager.Instance.GamblerLV) * 3f;
        CreateNewDailyQuest(randomID, target);
        SaveDailyQuest();
        NotificationManager.Instance.CreateNewMessage("New Daily Quest Available!");
        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, "New Daily Quest Available! Check the message panel for more info!", 4f);
    }

    /// <summary>
    /// Clears the active quests and records the template index, so LoadDailyQuest can rebuild the
    /// same quest later. It then announces the quest on the alert panel.
    /// </summary>
    public void CreateNewDailyQuest(int index, float target)
    {
        ResetActiveQuests();

        PlayerPrefs.SetInt(m_DailyQuestIndexPref, index);

        Quest q = null;

        switch (index)
        {
            case 0:
                // Only the money template persists its target; the win and play templates rebuild
                // with fixed counts, so the stored target is ignored for them.
                PlayerPrefs.SetFloat(m_DailyQuestTargetMoneyPref, target);
                q = CreateNewMoneyQuest(Quest.QuestDifficulty.Moderate, target);
                break;

            case 1:
                q = CreateNewWinGamesQuest(Quest.QuestDifficulty.Easy, 10);
                break;

            case 2:
                q = CreateNewPlayGamesQuest(Quest.QuestDifficulty.Hard, 5);
                break;

            default:
                break;
        }

        ActiveQuestList.Add(q);

        AlertPanelUI.Instance.SetNewDailyQuest(q.Name, q.Description);
    }

    /// <summary>
    /// Tutorial quests replace whatever is active, including a daily quest. Difficulty None is the
    /// one value on which CreateQuestReward returns without creating a card.
    /// </summary>
    public void CreateTutorialCustomerQuest()
    {
        ResetActiveQuests();

        var q = CreateNewCustomerQuest(Quest.QuestDifficulty.None, 3); 
        ActiveQuestList.Add(q);

        AlertPanelUI.Instance.SetNewDailyQuest(q.Name, q.Description);
        NotificationManager.Instance.CreateNewMessage("New Quest Available!");
    }

    /// <summary>
    /// The caller's difficulty decides which rarity pool CreateQuestReward would pass on for this
    /// quest.
    /// </summary>
    public void CreateTutorialGamblingQuest(Quest.QuestDifficulty diff)
    {
        ResetActiveQuests();

        var q = CreateNewGamblingQuest(diff, 2);
        ActiveQuestList.Add(q);

        AlertPanelUI.Instance.SetNewDailyQuest(q.Name, q.Description);
        NotificationManager.Instance.CreateNewMessage("New Quest Available!");
    }

    public void CreateTutorialAdvertQuest()
    {
        ResetActiveQuests();

        var q = CreateNewAdvertQuest(Quest.QuestDifficulty.Trivial, 1);
        ActiveQuestList.Add(q);

        AlertPanelUI.Instance.SetNewDailyQuest(q.Name, q.Description);
        NotificationManager.Instance.CreateNewMessage("New Quest Available!");
    }

    public void CreateTutorialFameQuest()
    {
        ResetActiveQuests();

        var q = CreateNewFameQuest(Quest.QuestDifficulty.Easy, 5);
        ActiveQuestList.Add(q);

        AlertPanelUI.Instance.SetNewDailyQuest(q.Name, q.Description);
        NotificationManager.Instance.CreateNewMessage("New Quest Available!");
    }

    /// <summary>
    /// Also hides the completion alert, so a new quest does not start with the previous completion
    /// banner still shown.
    /// </summary>
    public void ResetActiveQuests()
    {
        for (int i = 0; i < ActiveQuestList.Count; ++i)
            ActiveQuestList[i] = null;
        ActiveQuestList.Clear();
        AlertPanelUI.Instance.ShowCompleteQuest(false);
    }

    public Quest CreateNewMoneyQuest(Quest.QuestDifficulty difficulty, float targetSum)
    {
        MoneyTask t0 = new MoneyTask(targetSum);
        return new Quest("Tycoon Mastermind", "Show your Tycoon skills by earning enough money to hit the target sum in a single day!", difficulty, t0);
    }
    public Quest CreateNewWinGamesQuest(Quest.QuestDifficulty difficulty, int target)
    {
        WinTask t0 = new WinTask(target, GameTask.GameType.Any); //Collective Wins
        return new Quest("Now you are showing off!", "Show how good gambler you are by winning enough casino games in a single day!", difficulty, t0);
    }
    /// <summary>
    /// SaveDailyQuest and LoadDailyQuest handle these five tasks as five separate progress keys.
    /// </summary>
    public Quest CreateNewPlayGamesQuest(Quest.QuestDifficulty difficulty, int target)
    {
        // One play task per game type, each needing the same target count.
        PlayTask t0 = new PlayTask(target, GameTask.GameType.Slots);
        PlayTask t1 = new PlayTask(target, GameTask.GameType.Roullete);
        PlayTask t2 = new PlayTask(target, GameTask.GameType.Yacht);
        PlayTask t3 = new PlayTask(target, GameTask.GameType.WheelofFortune);
        PlayTask t4 = new PlayTask(target, GameTask.GameType.Keno);

        return new Quest("Gambling Problems!", "Play as many games (win or lose, have some fun) as you can in a single day!", difficulty, t0, t1, t2, t3, t4);
    }
    #endregion

    #region Singular Quest Generations
    public Quest CreateNewCustomerQuest(Quest.QuestDifficulty difficulty, int target)
    {
        var t0 = new CustomerTask(target);
        return new Quest("Have three customers", "Increase your Fame Rank to three", difficulty, t0);
    }

    public Quest CreateNewGamblingQuest(Quest.QuestDifficulty difficulty, int target)
    {
        var t0 = new GamblingTask(target);
        return new Quest("Reach Gambling Level two", "Hint: Play on your own machine", difficulty, t0);
    }

    public Quest CreateNewAdvertQuest(Quest.QuestDifficulty difficulty, int target)
    {
        var t0 = new AdvertTask(target);
        return new Quest("Watch an ad", string.Empty, difficulty, t0);
    }

    public Quest CreateNewFameQuest(Quest.QuestDifficulty difficulty, int target)
    {
        var t0 = new FameTask(target);
        return new Quest("Reach Fame Level five", string.Empty, difficulty, t0);
    }

    #endregion

    /// <summary>
    /// Saves only the first active quest, one percentage per task, and writes nothing when the list
    /// is empty. The template index and target were stored earlier by CreateNewDailyQuest.
    /// </summary>
    public void SaveDailyQuest()
    {
        if (ActiveQuestList.Count < 1)
            return;

        var q = ActiveQuestList[0];

        for (int i = 0; i < q.Tasks.Length; ++i)
        {
            PlayerPrefs.SetFloat(m_DailyQuestProgressPref + i.ToString(), q.Tasks[i].CompletionPercentage);
        }
    }

    /// <summary>
    /// Runs only when no quest is active, so a tutorial quest or an already loaded quest is left
    /// alone.
    /// </summary>
    public void LoadDailyQuest()
    {
        if (ActiveQuestList.Count >= 1)
            return;

        // A stored completion time is compared with now, formatted the same way. A result of zero
        // or less skips the rebuild, so a finished quest does not return.
        // CreateNewRandomDailyQuest deletes this key, so a fresh quest is never blocked by it.
        if (PlayerPrefs.HasKey(DAILY_QUEST_DATE))
        {
            string completedDate = PlayerPrefs.GetString(DAILY_QUEST_DATE);
            double difference = AccountManager.Instance.CompareCreationTimes(System.DateTime.Now.ToString(DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture), completedDate, false);
            if (difference <= 0d)
                return;
        }

        // Absent keys read as zero, which selects template 0, the money quest, with a target of
        // zero.
        int index = PlayerPrefs.GetInt(m_DailyQuestIndexPref);
        float target = PlayerPrefs.GetFloat(m_DailyQuestTargetMoneyPref);

        CreateNewDailyQuest(index, target);

        float progress = 0f;

        for (int i = 0; i < ActiveQuestList[0].Tasks.Length; ++i)
        {
            CasinoTask task = ActiveQuestList[0].Tasks[i];
            task.CompletionPercentage = PlayerPrefs.GetFloat(m_DailyQuestProgressPref + i.ToString());
            // The tasks count on from their progress, so it is restored with the percentage.
            if (task is MoneyTask) ((MoneyTask)task).Progress = task.CompletionPercentage * ((MoneyTask)task).Target;
            // Game tasks count whole games, so the count is rounded: a percentage of 0.4 with a
            // target of 5 restores a progress of 2.
            if (task is GameTask) ((GameTask)task).Progress = Mathf.Round(task.CompletionPercentage * ((GameTask)task).Target);
            progress += ActiveQuestList[0].Tasks[i].CompletionPercentage;
        }

        // For the play quest with percentages 1, 0.2, 0, 0 and 0, the panel gets 1.2 / 5 = 0.24.
        AlertPanelUI.Instance.SetDailyQuest(ActiveQuestList[0].Name, ActiveQuestList[0].Description, progress / ActiveQuestList[0].Tasks.Length);
    }

    /// <summary>
    /// Rarity pools handed to the scratch card, one per difficulty; each holds only Common here.
    /// </summary>
    public static RewardManager.Rarity[] TrivialRarities = { RewardManager.Rarity.Common };
    public static RewardManager.Rarity[] EasyRarities = { RewardManager.Rarity.Common };
    public static RewardManager.Rarity[] ModerateRarities = { RewardManager.Rarity.Common };
    public static RewardManager.Rarity[] HardRarities = { RewardManager.Rarity.Common};
    public static RewardManager.Rarity[] VeryHardRarities = { RewardManager.Rarity.Common};

    /// <summary>
    /// Difficulty None returns before anything happens, so no card, notification or completion time
    /// is stored for it. For other difficulties the completion time written at the end is what
    /// later stops LoadDailyQuest from bringing the quest back.
    /// </summary>
    public void CreateQuestReward(Quest.QuestDifficulty difficulty)
    {
        if (difficulty == Quest.QuestDifficulty.None)
            return;

        // Range(0, 2) yields 0 or 1, so the card is Common or Uncommon with even odds, whatever
        // the difficulty.
        int range = UnityEngine.Random.Range(0, 2);
        RewardManager.Rarity cardRarity = range == 0 ? RewardManager.Rarity.Common : RewardManager.Rarity.Uncommon;

        RewardManager.Rarity[] rarities = null;
        switch (difficulty)
        {
            case Quest.QuestDifficulty.Trivial:
                rarities = TrivialRarities;
                break;

            case Quest.QuestDifficulty.Easy:
                rarities = EasyRarities;
                break;

            case Quest.QuestDifficulty.Moderate:
                rarities = ModerateRarities;
                break;

            case Quest.QuestDifficulty.Hard:
                rarities = HardRarities;
                break;

            case Quest.QuestDifficulty.VeryHard:
                rarities = VeryHardRarities;
                break;
        }

        LotteryManager.Instance.CreateCustomScratchCard(cardRarity, rarities);

        NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Success, "Congratulations you have completed the daily quest!", 2);

        // LoadDailyQuest compares the completion time against the current time.
        PlayerPrefs.SetString(DAILY_QUEST_DATE, System.DateTime.Now.ToString(DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture));
    }
}
