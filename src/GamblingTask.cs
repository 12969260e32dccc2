/*
 * Tracks a gambling goal through the quest manager's gambling event; each event replaces Progress
 * with the reported value and updates the fraction.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GamblingTask : CasinoTask
{
    public int Target;
    public int Progress;

    public GamblingTask(int target)
    {
        QuestManager.Instance.GamblingListener += ListenGamblingEvents;

        Progress = 0; Target = target;
    }

    public void ListenGamblingEvents(object sender, int value)
    {
        Progress = value;
        CompletionPercentage = (float)Progress / (float)Target;
        QuestManager.Instance.UpdateQuestProgress();
        if (Progress >= Target)
        {
            // Removing the handler first means the completion check and any later events no longer
            // reach this task.
            QuestManager.Instance.GamblingListener -= ListenGamblingEvents;
            IsComplete = true;
            QuestManager.Instance.CheckActiveQuestCompletion();
        }
    }
}
