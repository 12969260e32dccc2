/*
 * Launches pachinko balls. GameStart runs a coroutine that, every 0.2 seconds, clones the inactive
 * PinBall template under the UI container. Each clone gets the next value from the list, is placed
 * at the shooter and is pushed with a random force. One favor level is drawn per game and scales
 * only the horizontal force, and both forces scale with the screen's aspect ratio.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Pachinko_Shooter : MonoBehaviour
{
    [SerializeField] [Range(0, -500)] int m_MinForceX;
    [SerializeField] [Range(-4000, 0)] int m_MaxForceX = -2000;

    [Space]
    [SerializeField] [Range(0, 300)] int m_MinForceY = 50;
    [SerializeField] [Range(0, 1000)] int m_MaxForceY = 100;

    Transform m_UITransform;
    GameObject m_Pinball;
    enum GameFavor { Favorable, Normal, Unfavorable }
    /// <summary>
    /// The base ratio is 1.0, so the relative ratio is just width over height; a 1920x1080 screen
    /// gives about 1.78, making forces about 78% larger than on a square screen.
    /// </summary>
    float m_BaseResolution;
    float m_CurrentResolution;
    float m_RelativeResolution;
    float m_ForceX;
    float m_ForceY;
    int m_GameFavor;

    /// <summary>
    /// Each value in ballValues becomes the BallValue of one spawned ball, in list order.
    /// </summary>
    public void GameStart(List<int> ballValues)
    {
        StartCoroutine(Shoot(ballValues));
    }

    void Start()
    {
        m_UITransform = Pachinko.Instance.UIContainer.transform;
        m_Pinball = m_UITransform.Find("PinBall").gameObject;
        // The template stays inactive, and only its clones are switched on.
        m_Pinball.SetActive(false);
        m_BaseResolution = 1.0f;
    }

    IEnumerator Shoot(List<int> balls)
    {
        // Range(0, 3) returns 0, 1 or 2, one per GameFavor value, and the level holds for every
        // ball of this game.
        m_GameFavor = UnityEngine.Random.Range(0, 3);
        Debug.Log(m_GameFavor);
        m_CurrentResolution = ((float) Screen.width / (float) Screen.height);
        for (int i = 0; i < balls.Count; i++)
        {
   
            m_RelativeResolution = m_CurrentResolution / m_BaseResolution;
            SetUpForces();
            GameObject ball = Instantiate(m_Pinball, m_UITransform);
            Pachinko_Ball ballScript = ball.GetComponent<Pachinko_Ball>();
            ballScript.BallValue = balls[i];
            ballScript.SetBallColor();
            ball.SetActive(true);
            ball.transform.position = transform.position;
            ball.GetComponent<Rigidbody2D>().AddForce(new Vector2(m_ForceX, m_ForceY));
            yield return new WaitForSeconds(0.2f);
        }   
    }

    /// <summary>
    /// Favorable multiplies X by a factor between 1.0 and 1.13, Normal between 0.9 and 1.0, and
    /// Unfavorable between 0.6 and 0.7, while Y gets only the aspect scaling. For example, an X
    /// draw of -1000 on a 1.78 screen with a factor of 1.1 gives about -1958.
    /// </summary>
    void SetUpForces()
    {
        switch ((GameFavor)m_GameFavor)
        {
            case GameFavor.Favorable:
                m_ForceX = UnityEngine.Random.Range(m_MinForceX, m_MaxForceX);
                m_ForceX *= m_RelativeResolution * UnityEngine.Random.Range(1.0f, 1.13f);
                m_ForceY = UnityEngine.Random.Range(m_MinForceY, m_MaxForceY);
                m_ForceY *= m_RelativeResolution; 
                break;
            case GameFavor.Normal:
                m_ForceX = UnityEngine.Random.Range(m_MinForceX, m_MaxForceX);
                m_ForceX *= m_RelativeResolution * UnityEngine.Random.Range(0.9f, 1.0f);
                m_ForceY = UnityEngine.Random.Range(m_MinForceY, m_MaxForceY);
                m_ForceY *= m_RelativeResolution;
                break;
            case GameFavor.Unfavorable:
                m_ForceX = UnityEngine.Random.Range(m_MinForceX, m_MaxForceX);
                m_ForceX *= m_RelativeResolution * UnityEngine.Random.Range(0.6f, 0.7f);
                m_ForceY = UnityEngine.Random.Range(m_MinForceY, m_MaxForceY);
                m_ForceY *= m_RelativeResolution;
                break;
        }
    }
}
