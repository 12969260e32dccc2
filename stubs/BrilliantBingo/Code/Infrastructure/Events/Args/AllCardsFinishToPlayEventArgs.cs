// Stand-in for the bingo kit's end-of-game event data, written from the game's calls.
using System;

namespace BrilliantBingo.Code.Infrastructure.Events.Args
{
    /// <summary>
    /// Sent once every card of a game has finished: how many of them won.
    /// </summary>
    public class AllCardsFinishToPlayEventArgs : EventArgs
    {
        public AllCardsFinishToPlayEventArgs(int winCardsCount)
        {
            WinCardsCount = winCardsCount;
        }

        public int WinCardsCount { get; private set; }
    }
}
