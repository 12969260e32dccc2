// Stand-in for the pinball kit's game manager (score, best score, game over), written from the game's calls.
using UnityEngine;

/// <summary>
/// Keeps the table's game: the score of the ball in play, the best score and whether the ball is
/// lost. The ball's flight is physics: the table's targets call Add_To_Score and its drain calls
/// Ball_Lost. The table starts with a ball ready to launch.
/// </summary>
public class Manager_Game : MonoBehaviour
{
    private int m_CurrentScore;
    private int m_BestScore;
    private bool m_GameOver;

    /// <summary>
    /// A new ball: the score starts again from zero.
    /// </summary>
    public void Start_New_Game()
    {
        m_CurrentScore = 0;
        m_GameOver = false;
    }

    /// <summary>
    /// Points for a target the ball hit; a lost ball scores no more.
    /// </summary>
    public void Add_To_Score(int points)
    {
        if (!m_GameOver)
        {
            m_CurrentScore += points;
        }
    }

    /// <summary>
    /// The ball went down the drain: the game is over and its score may be the new best.
    /// </summary>
    public void Ball_Lost()
    {
        m_GameOver = true;
        m_BestScore = Mathf.Max(m_BestScore, m_CurrentScore);
    }

    public bool Check_For_Game_Over()
    {
        return m_GameOver;
    }

    public int Get_Current_Score()
    {
        return m_CurrentScore;
    }

    public int Get_Best_Score()
    {
        return m_BestScore;
    }
}
