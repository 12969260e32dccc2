// Stand-in for the bingo kit's cards collection, written from the game's calls; it plays the game's
// own BingoCard and BingoPattern, so it lives with the game.
using System;
using System.Collections.Generic;
using System.Linq;
using BrilliantBingo.Code.Infrastructure.Events.Args;
using BrilliantBingo.Code.Infrastructure.Generators;
using UnityEngine;

namespace BrilliantBingo.Code.Infrastructure.Core
{
    /// <summary>
    /// The cards of the current game: each drawn ball is daubed on them, and the game ends, with
    /// AllCardsFinishToPlay, once every card has won or the ball source has stopped.
    /// </summary>
    public class CardsCollection : MonoBehaviour
    {
        public Pattern WinPattern = Pattern.Line;

        private readonly List<BingoCard> m_Cards = new List<BingoCard>();
        private BingoPattern m_Pattern;
        private bool m_InPlay;

        public event EventHandler<AllCardsFinishToPlayEventArgs> AllCardsFinishToPlay;

        private void Start()
        {
            BingoBallsSource source = CoreGameObjectsLocator.Default.BingoBallsSource;
            source.BallDrawn += Daub;
            source.Stopped += Finish;
        }

        /// <summary>
        /// New cards for a new game.
        /// </summary>
        public void Deal(int count)
        {
            m_Cards.Clear();
            for (int i = 0; i < count; i++)
            {
                m_Cards.Add(new BingoCard());
            }
            m_Pattern = BingoPatternFactory.get(WinPattern);
            m_InPlay = true;
        }

        /// <summary>
        /// Drops the cards without ending the game with a result.
        /// </summary>
        public void Clear()
        {
            m_Cards.Clear();
            m_InPlay = false;
        }

        public override string ToString()
        {
            return string.Join("\n", m_Cards.Select(card => card.ToString()));
        }

        private bool HasWon(BingoCard card)
        {
            return m_Pattern.CheckBingo(card.GetPattern());
        }

        private void Daub(int ball)
        {
            if (!m_InPlay || !BingoBallNumberValidator.IsBingoBallNumberValid(ball))
            {
                return;
            }
            foreach (BingoCard card in m_Cards)
            {
                card.DaubNumber(ball);
            }
            if (m_Cards.All(HasWon))
            {
                Finish();
            }
        }

        private void Finish()
        {
            if (!m_InPlay)
            {
                return;
            }
            m_InPlay = false;
            if (AllCardsFinishToPlay != null)
            {
                AllCardsFinishToPlay(this, new AllCardsFinishToPlayEventArgs(m_Cards.Count(HasWon)));
            }
        }
    }
}
