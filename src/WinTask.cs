/*
 * Counts wins in a chosen casino game, or in any game, through the quest manager's win event; each
 * accepted event adds one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class WinTask : GameTask
{
    public WinTask(int taskCount, GameType type) : base(taskCount, type)
    {
        QuestManager.Instance.WinGameListener += ListenWinGameEvent;
    }

    public void ListenWinGameEvent(object sender)
    {
        if ((p_GameType != GameType.Any && !CheckType(sender.GetType())))
            return;

        Progress++;
        CompletionPercentage = Progress / Target;
        QuestManager.Instance.UpdateQuestProgress();
        // A Target of 3 completes on the third accepted win, after which the handler is removed.
        if (Progress >= Target)
        {
            QuestManager.Instance.WinGameListener -= ListenWinGameEvent;
            IsComplete = true;
            QuestManager.Instance.CheckActiveQuestCompletion();
        }
    }
}
