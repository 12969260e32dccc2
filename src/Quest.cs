/// <summary>
/// Holds a named quest with a difficulty and a fixed set of casino tasks. It reports whether every
/// task is complete, pushes the tasks' average completion to the alert panel while saving the daily
/// quest, and asks the quest manager for a reward matching its difficulty.
/// </summary>
public class Quest
{
    public enum QuestDifficulty
    {
        None,
        Trivial,
        Easy,
        Moderate,
        Hard,
        VeryHard
    }

    public string Name
    {
        get
        {
            return m_Name;
        }
    }

    public string Description
    {
        get
        {
            return m_Description;
        }
    }

    public QuestDifficulty Difficulty
    {
        get
        {
            return m_Difficulty;
        }
    }

    public CasinoTask[] Tasks
    {
        get
        {
            return m_Tasks;
        }
    }

    string m_Name;
    string m_Description;
    QuestDifficulty m_Difficulty;
    CasinoTask[] m_Tasks;

    public Quest(string name, string description, QuestDifficulty difficulty, params CasinoTask[] tasks)
    {
        m_Name = name;
        m_Description = description;
        m_Difficulty = difficulty;
        m_Tasks = tasks;
    }

    /// <summary>
    /// Returns false at the first incomplete task; with no tasks it returns true.
    /// </summary>
    public bool CheckAllTaskCompletion()
    {
        bool val = true;
        for (int i = 0; i < m_Tasks.Length; i++)
        {
            val = val && m_Tasks[i].IsComplete;

            if (!val) { return false; }
        }

        return val;
    }

    /// <summary>
    /// Averages CompletionPercentage over the tasks, so 0.5 and 1.0 show as 0.75, and saves the
    /// daily quest on every call.
    /// </summary>
    public void UpdateTaskProgress()
    {
        float progress = 0;

        for (int i = 0; i < m_Tasks.Length; i++)
        {
            progress += m_Tasks[i].CompletionPercentage;
        }

        AlertPanelUI.Instance.UpdateDailyQuestProgress(progress / m_Tasks.Length);
        QuestManager.Instance.SaveDailyQuest();
    }

    /// <summary>
    /// One flag per task, in task order.
    /// </summary>
    public bool[] GetTaskCompletionProgress()
    {
        bool[] completions = new bool[m_Tasks.Length];

        for (int i = 0; i < completions.Length; i++)
        {
            completions[i] = m_Tasks[i].IsComplete;
        }

        return completions;
    }

    public void GiveReward()
    {
        QuestManager.Instance.CreateQuestReward(m_Difficulty);
    }
}
