/*
 * Counts progress toward an advert goal. The constructor subscribes to the quest manager's advert
 * event, and each event stores the reported value as the running total until the target is met.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdvertTask : CasinoTask
{
    public int Target;
    public int Progress;

    public AdvertTask(int target)
    {
        QuestManager.Instance.AdvertListener += ListenAdvertEvents;
        Progress = 0; Target = target;
    }

    public void ListenAdvertEvents(object sender, int value)
    {
        Progress = value;
        CompletionPercentage = (float)Progress / (float)Target;
        QuestManager.Instance.UpdateQuestProgress();
        if (Progress >=Target)
        {
            TutorialManager.Instance.IsAdQuestDone = true;
            // Unsubscribing before the completion check stops later advert events from changing
            // this finished task.
            QuestManager.Instance.AdvertListener -= ListenAdvertEvents;
            IsComplete = true;
            QuestManager.Instance.CheckActiveQuestCompletion();
        }
    }
}
