/*
 * Tracks a customer-count goal through the quest manager's customer event, storing each reported
 * value as the current total.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class CustomerTask : CasinoTask
{
    public int Target;
    public int Progress;

    public CustomerTask(int target)
    {
        QuestManager.Instance.CustomerListener += ListenCustomerEvents;
        Progress = 0; Target = target;
    }

    public void ListenCustomerEvents(object sender, int value)
    {
        Progress = value;
        // With Target 20 and value 5 this gives 0.25; a Target of 0 yields infinity or NaN.
        CompletionPercentage = (float)Progress / (float)Target;
        QuestManager.Instance.UpdateQuestProgress();
        if (Progress >= Target)
        {
            QuestManager.Instance.CustomerListener -= ListenCustomerEvents;
            IsComplete = true;
            QuestManager.Instance.CheckActiveQuestCompletion();
        }
    }
}
