/*
 * Counts plays of a chosen casino game, or of any game, by listening to the quest manager's play
 * event, whose sender is checked as the game.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class PlayTask : GameTask
{
    public PlayTask(int taskCount, GameType type) : base(taskCount, type)
    {
        QuestManager.Instance.PlayGameListener += ListenPlayGameEvent;
    }

    public void ListenPlayGameEvent(object sender)
    {
        // Any accepts every sender; otherwise the sender's type must match the chosen game.
        if ((p_GameType != GameType.Any && !CheckType(sender.GetType())))
            return;

        Progress++;
        CompletionPercentage = Progress / Target;
        QuestManager.Instance.UpdateQuestProgress();
        if (Progress >= Target)
        {
            QuestManager.Instance.PlayGameListener -= ListenPlayGameEvent;
            IsComplete = true;
            QuestManager.Instance.CheckActiveQuestCompletion();
        }
    }
}
