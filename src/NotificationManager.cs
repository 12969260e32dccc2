/*
 * Shows short coloured notifications and celebration images on one shared panel, using two
 * independent state machines advanced by Update every frame. Notifications are queued in order,
 * and each fades in, stays for its display time and fades out. Celebrations are stacked, so the
 * latest is shown first. They either fade in, stay three seconds and fade out, or, for the gambler
 * level, play as a timed animation. Whichever machine finishes last hides the panel. Start must be
 * called before Update or the create and push methods, since it builds the queue and stack and
 * finds the UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NotificationManager
{
    private static NotificationManager s_Instance;

    private TextMeshProUGUI m_NotificationText;
    private UnityEngine.UI.Image m_Background;
    private Queue<Notification> m_NotificationQueue;

    private Image m_CelebrationImg;
    private Stack<CelebrationType> m_CelebrationStack;
    /// <summary>
    /// Blocks repeated pushes of the same type until the current celebration ends and this is reset
    /// to None.
    /// </summary>
    private CelebrationType m_LastCelebrationType = CelebrationType.None;

    /// <summary>
    /// Both machines use these states, but only celebrations enter Animation.
    /// </summary>
    private enum State
    {
        Idle,
        Fadeout,
        FadeIn,
        Displaying,
        Animation
    };

    private GameObject m_Panel;
    private float m_NotificationTimer;
    private float m_CelebrationTimer;
    private float m_DisplayTime;
    /// <summary>
    /// The fade timer goes from 0 to 1 at SPEED per second, so each fade lasts about a third of a
    /// second.
    /// </summary>
    private const float SPEED = 3;
    private float m_NotificationFadeTimer, m_CelebrationFadeTimer;
    private Color m_TextColor;

    private Color m_Normal;
    private Color m_Success;
    private Color m_Failure;
    private Color m_Warning;
    private Color m_BackgroundColor;

    private Image m_FameLevel;
    private Image m_GamblerLevel;
    private Image m_Win;

    public enum CelebrationType
    {
        GamblerLevelUP, FameLevelUP, WinGame, None
    }

    private State m_CurrentNotificationState, m_CurrentCelebrationState;

    public static NotificationManager Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new NotificationManager();

            return s_Instance;
        }
    }

    public void Start(GameObject panel)
    {
        m_Panel = panel;
        m_NotificationText = panel.GetComponentInChildren<TextMeshProUGUI>();
        m_Background = panel.GetComponentInChildren<UnityEngine.UI.Image>();
        // The designed background colour is stored and then cleared, so the first fade-in starts
        // from transparent.
        m_BackgroundColor = m_Background.color;
        m_Background.color = Color.clear;

        m_NotificationQueue = new Queue<Notification>();
        m_CelebrationStack = new Stack<CelebrationType>();

        m_Normal = new Color(0.79607844f, 0.89411765f, 0.93333334f);
        m_Success = new Color(0.50980395f, 0.88235295f, 0.47843137f);
        m_Failure = new Color(0.9411765f, 0.28235295f, 0.28235295f);
        m_Warning = new Color(0.8745098f, 0.9254902f, 0.39607844f);

        m_FameLevel = panel.transform.Find("CelebrationPanel/FameLevel").GetComponent<Image>();
        m_GamblerLevel = panel.transform.Find("CelebrationPanel/GamblerLevel").GetComponent<Image>();
        // Hidden until a gambler level-up celebration activates it.
        m_GamblerLevel.gameObject.SetActive(false);
        m_Win = panel.transform.Find("CelebrationPanel/Win").GetComponent<Image>();

        m_Panel.SetActive(false);
    }

    public void Update()
    {
        // Only one notification shows at a time. The next is taken only once the previous one has
        // returned to Idle.
        if (m_NotificationQueue.Count > 0 && m_CurrentNotificationState == State.Idle)
        {
            DequeueNextNotification();
        }

        switch (m_CurrentNotificationState)
        {
            case State.Idle:
                break;

            case State.Fadeout:
                // Mathf.Min stops the timer at exactly 1, so the equality check below is reached.
                m_NotificationFadeTimer = Mathf.Min(1, m_NotificationFadeTimer + Time.deltaTime * SPEED);
                m_NotificationText.color = Color.Lerp(m_TextColor, Color.clear, m_NotificationFadeTimer);
                m_Background.color = Color.Lerp(m_BackgroundColor, Color.clear, m_NotificationFadeTimer);

                // Reset to 0 so the next fade starts from the beginning; the panel stays while a
                // celebration is using it.
                if (m_NotificationFadeTimer == 1)
                {
                    m_Panel.SetActive(m_CurrentCelebrationState != State.Idle);
                    m_CurrentNotificationState = State.Idle;
                    m_NotificationFadeTimer = 0;
                }
                break;

            case State.FadeIn:
                m_NotificationFadeTimer = Mathf.Min(1, m_NotificationFadeTimer + Time.deltaTime * SPEED);
                m_NotificationText.color = Color.Lerp(Color.clear, m_TextColor, m_NotificationFadeTimer);
                m_Background.color = Color.Lerp(Color.clear, m_BackgroundColor, m_NotificationFadeTimer);

                // Resetting the timer lets the later fade-out start from 0.
                if (m_NotificationFadeTimer == 1)
                {
                    m_CurrentNotificationState = State.Displaying;
                    m_NotificationFadeTimer = 0;
                }
                break;

            case State.Displaying:
                m_NotificationTimer += Time.deltaTime;
                // m_NotificationTimer was zeroed when this notification was dequeued, so the wait
                // counts only time spent displaying, not fading.
                if (m_NotificationTimer > m_DisplayTime)
                {
                    m_CurrentNotificationState = State.Fadeout;
                }
                break;
        }

        // Celebrations advance on their own timer in the same frame as notifications and do not
        // wait for them.
        if (m_CelebrationStack.Count > 0 && m_CurrentCelebrationState == State.Idle)
        {
            PopNextCelebration();
        }

        switch (m_CurrentCelebrationState)
        {
            case State.Idle:
                break;

            case State.Fadeout:
                m_CelebrationFadeTimer = Mathf.Min(1, m_CelebrationFadeTimer + Time.deltaTime * SPEED) ;
                m_CelebrationImg.color = Color.Lerp(Color.white, Color.clear, m_CelebrationFadeTimer);

                // Each child of the celebration image must carry a TextMeshProUGUI, since its
                // colour fades together with the image.
                for(int i = 0; i < m_CelebrationImg.transform.childCount; i++)
                {
                    m_CelebrationImg.transform.GetChild(i).GetComponent<TextMeshProUGUI>().color = Color.Lerp(Color.white, Color.clear, m_CelebrationFadeTimer);
                }

                if (m_CelebrationFadeTimer == 1)
                {
                    // The panel stays active while a notification is still running.
                    m_Panel.SetActive(m_CurrentNotificationState != State.Idle);
                    m_CurrentCelebrationState = State.Idle;
                    m_LastCelebrationType = CelebrationType.None;
                    m_CelebrationFadeTimer = 0;
                }
                break;

            case State.FadeIn:
                m_CelebrationFadeTimer = Mathf.Min(1, m_CelebrationFadeTimer + Time.deltaTime * SPEED);
                m_CelebrationImg.color = Color.Lerp(Color.clear, Color.white, m_CelebrationFadeTimer);

                for (int i = 0; i < m_CelebrationImg.transform.childCount; i++)
                {
                    m_CelebrationImg.transform.GetChild(i).GetComponent<TextMeshProUGUI>().color = Color.Lerp(Color.clear, Color.white, m_CelebrationFadeTimer);
                }

                if (m_CelebrationFadeTimer == 1)
                {
                    m_CurrentCelebrationState = State.Displaying;
                    m_CelebrationFadeTimer = 0;
                }
                break;

            case State.Displaying:
                m_CelebrationTimer += Time.deltaTime;
                if (m_CelebrationTimer > 3.0f)
                {
                    m_CurrentCelebrationState = State.Fadeout;
                }
                break;

            // No fade is used here: the image stays on for 3.553 seconds and is then deactivated.
            case State.Animation:
                m_CelebrationTimer += Time.deltaTime;
                if (m_CelebrationTimer > 3.553f)
                {
                    m_CelebrationImg.gameObject.SetActive(false);
                    m_CurrentCelebrationState = State.Idle;
                    m_LastCelebrationType = CelebrationType.None;
                    m_CelebrationFadeTimer = 0;
                }
                break;
        }
    }

    public void CreateAndEnqueueNotification(Notification.NotificationType type, string message, float displayTime = 2.0f)
    {
        // The message is translated first. A notification is skipped only when the same text is
        // currently on screen; identical messages still waiting in the queue are not caught.
        string txt = LanguageLoader.Instance.GetString(message, false);

        if (m_NotificationText.text == txt && m_CurrentNotificationState != State.Idle)
            return;

        Notification newNotification = new Notification(type, txt, displayTime);
        m_NotificationQueue.Enqueue(newNotification);
    }

    /// <summary>
    /// A push is dropped, not deferred, when it matches the last type or while any notification is
    /// active.
    /// </summary>
    public void PushCelebration(CelebrationType type)
    {
        if (m_LastCelebrationType == type)
            return;

        if (m_CurrentNotificationState != State.Idle)
            return;

        m_CelebrationStack.Push(type);
        m_LastCelebrationType = type;
    }

    public void CreateNewMessage(string message)
    {
        AlertPanelUI.Instance.AddNewMessage(message);
    }

    private void DequeueNextNotification()
    {
        m_NotificationTimer = 0f;
        Notification next = m_NotificationQueue.Dequeue();
        m_DisplayTime = next.DisplayTime;
        m_NotificationText.text = next.Message;
        // White is kept for any type not matched below.
        Color textColor = Color.white;

        switch(next.Type)
        {
            case Notification.NotificationType.Normal:
                textColor = m_Normal;
            break;

            case Notification.NotificationType.Success:
                textColor = m_Success;
            break;

            case Notification.NotificationType.Failure:
                textColor = m_Failure;
                break;

            case Notification.NotificationType.Warning:
                textColor = m_Warning;
                    break;
        }

        // The type colour tints the text (m_TextColor), while the background keeps its designed
        // colour.
        m_Background.color = m_BackgroundColor;
        m_TextColor = textColor;
        m_Panel.SetActive(true);
        m_CurrentNotificationState = State.FadeIn;
    }

    /// <summary>
    /// Pops the most recently pushed celebration. Gambler level-ups activate their image and use
    /// the Animation state, while the others fade in.
    /// </summary>
    private void PopNextCelebration()
    {
        m_CelebrationTimer = 0f;
        m_Panel.SetActive(true);

        switch (m_CelebrationStack.Pop())
        {
            case CelebrationType.FameLevelUP:
                m_CelebrationImg = m_FameLevel;
                m_CurrentCelebrationState = State.FadeIn;
                break;

            case CelebrationType.GamblerLevelUP:
                m_CelebrationImg = m_GamblerLevel;
                m_CelebrationImg.gameObject.SetActive(true);
                m_CurrentCelebrationState = State.Animation;
                break;

            case CelebrationType.WinGame:
                m_CelebrationImg = m_Win;
                m_CurrentCelebrationState = State.FadeIn;
                break;

        }
    }
}
/// <summary>
/// Plain data for one queued notification. DisplayTime is the number of seconds spent in the
/// Displaying state, not counting the fades.
/// </summary>
public class Notification
{
    public NotificationType Type;
    public string Message;
    public float DisplayTime;

    public enum NotificationType
    {
        Normal,
        Success,
        Failure,
        Warning
    };

    public Notification(NotificationType type, string msg, float displayTime)
    {
        Type = type;
        Message = msg;
        DisplayTime = displayTime;
    }
}
