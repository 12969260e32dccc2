/*
 * Tracks a fame goal through the quest manager's fame event, taking each reported value as the
 * current total rather than adding it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FameTask : CasinoTask
{
    public int Target;
    public int Progress;

    public FameTask(int target)
    {
        QuestManager.Instance.FameListener += ListenFameEvents;
        Progress = 0; Target = target;
    }

    public void ListenFameEvents(object sender, int value)
    {
        Progress = value;
        CompletionPercentage = (float)Progress / (float)Target;
        QuestManager.Instance.UpdateQuestProgress();

        // Completion is marked only after the progress refresh above, so that refresh still sees
        // the task as incomplete.
        if (Progress >= Target)
        {            
            TutorialManager.Instance.IsAdQuestDone = true;
            QuestManager.Instance.FameListener -= ListenFameEvents;
            IsComplete = true;
            QuestManager.Instance.CheckActiveQuestCompletion();
        }
    }
}
