/*
 * Tracks a money goal through the quest manager's money event, summing each reported amount
 * instead of replacing the total.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MoneyTask : CasinoTask
{
    public float Target;
    public float Progress;

    public MoneyTask(float target)
    {
        QuestManager.Instance.MoneyListener += ListenMoneyEvents;
        Progress = 0; Target = target;
    }

    public void ListenMoneyEvents(object sender, float value)
    {
        // Values add up: with target 100, events of 40 and 70 give 110, which completes the task.
        Progress += value;
        CompletionPercentage = Progress / Target;
        QuestManager.Instance.UpdateQuestProgress();
        if (Progress >= Target)
        {
            QuestManager.Instance.MoneyListener -= ListenMoneyEvents;
            IsComplete = true;
            QuestManager.Instance.CheckActiveQuestCompletion();
        }
    }
}
