// Stand-in for the bingo kit's locator of its core objects, written from the game's calls.
using BrilliantBingo.Code.Infrastructure.Generators;
using UnityEngine;

namespace BrilliantBingo.Code.Infrastructure.Core
{
    /// <summary>
    /// Finds the bingo canvas's cards collection and ball source, and finds them again once the
    /// canvas they were on is gone.
    /// </summary>
    public class CoreGameObjectsLocator
    {
        private static readonly CoreGameObjectsLocator s_Default = new CoreGameObjectsLocator();

        private CardsCollection m_CardsCollection;
        private BingoBallsSource m_BingoBallsSource;

        public static CoreGameObjectsLocator Default
        {
            get { return s_Default; }
        }

        public CardsCollection CardsCollection
        {
            get
            {
                if (m_CardsCollection == null)
                {
                    m_CardsCollection = Object.FindObjectOfType<CardsCollection>();
                }
                return m_CardsCollection;
            }
        }

        public BingoBallsSource BingoBallsSource
        {
            get
            {
                if (m_BingoBallsSource == null)
                {
                    m_BingoBallsSource = Object.FindObjectOfType<BingoBallsSource>();
                }
                return m_BingoBallsSource;
            }
        }
    }
}
