// Stand-in for the bingo kit's ball source (draws the balls 1 to 75), written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrilliantBingo.Code.Infrastructure.Generators
{
    /// <summary>
    /// Draws the balls 1 to 75 in a random order, one every Interval seconds, from Play until Stop
    /// or until the last ball is out.
    /// </summary>
    public class BingoBallsSource : MonoBehaviour
    {
        private const int BALLS_COUNT = 75;

        /// <summary>
        /// The balls drawn in the current game.
        /// </summary>
        public static int AmountOfBalls { get; set; }

        public float Interval = 1f;

        private readonly List<int> m_Balls = new List<int>();
        private float m_Timer;

        public event Action<int> BallDrawn;
        public event Action Stopped;

        public bool IsPlaying { get; private set; }

        public int LastBall { get; private set; }

        public void Play()
        {
            m_Balls.Clear();
            for (int ball = 1; ball <= BALLS_COUNT; ball++)
            {
                m_Balls.Add(ball);
            }
            AmountOfBalls = 0;
            LastBall = 0;
            m_Timer = 0f;
            IsPlaying = true;
        }

        /// <summary>
        /// Ends the draw; only the first call of a game tells the listeners.
        /// </summary>
        public void Stop()
        {
            if (!IsPlaying)
            {
                return;
            }
            IsPlaying = false;
            if (Stopped != null)
            {
                Stopped();
            }
        }

        private void Update()
        {
            if (!IsPlaying)
            {
                return;
            }
            m_Timer += Time.deltaTime;
            if (m_Timer < Interval)
            {
                return;
            }
            m_Timer = 0f;

            int index = UnityEngine.Random.Range(0, m_Balls.Count);
            LastBall = m_Balls[index];
            m_Balls.RemoveAt(index);
            AmountOfBalls++;
            if (BallDrawn != null)
            {
                BallDrawn(LastBall);
            }

            if (m_Balls.Count == 0)
            {
                Stop();
            }
        }
    }
}
