/*
 * Shows a pop-up emotion icon over a world object using a small state machine. Show starts a
 * one-second grow, the icon stays for three seconds, then it shrinks over one second back to
 * hidden. It is a plain class, so its owner must call Update each frame and Destroy when done.
 * Every card puts its Image under one shared parent, which ShowAll switches on or off for all of
 * them together.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmotionCard
{
    public EmotionCard()
    {
        CreateObject();
    }

    public EmotionCard(Sprite image)
    {
        CreateObject();
        SetSprite(image);
    }

    public void SetSprite(Sprite image)
    {
        m_EmotionObject.sprite = image;
    }

    enum State
    {
        Hidden,
        Appearing,
        Showing,
        Hiding
    }

    /// <summary>
    /// Shared by all cards and created lazily by the first constructor or ShowAll call.
    /// </summary>
    private static GameObject s_Parent;

    private Image m_EmotionObject;

    public GameObject Target;
    public Vector3 Offset;

    private float m_Timer = 0;
    private State m_CurrentState = State.Hidden;

    void CreateObject()
    {
        GameObject createdItem = new GameObject("Emotion");

        // The parent goes under the canvas named InGameCanvas if one exists; otherwise it stays at
        // the scene root.
        if (s_Parent == null)
        {
            s_Parent = new GameObject("Emotion Parent");

            var canvasList = Object.FindObjectsOfType<Canvas>();
            for (int i = 0; i < canvasList.Length; ++i)
            {
                if (canvasList[i].name == "InGameCanvas")
                {
                    s_Parent.transform.parent = canvasList[i].transform;
                    break;
                }
            }
        }
        // As the first sibling, the parent is drawn before, and so beneath, the canvas's other
        // children.
        s_Parent.transform.SetSiblingIndex(0);

        createdItem.transform.parent = s_Parent.transform;
        m_EmotionObject = createdItem.AddComponent<Image>();
        m_EmotionObject.preserveAspect = true;
        m_EmotionObject.raycastTarget = false;

        m_EmotionObject.rectTransform.offsetMin = new Vector2(0, 0);
        // Scales size and offset from a 1406×791 layout. On a 2812×1582 screen the multiplier is
        // (2,2), giving a 100×100 icon and a (100,190) offset.
        Vector2 multiplier = new Vector2(Screen.width / 1406f, Screen.height / 791f);
        m_EmotionObject.rectTransform.offsetMax = new Vector2(50 * multiplier.x, 50 * multiplier.y);

        // Starts at zero scale, so the icon stays invisible until Appearing grows it.
        m_EmotionObject.transform.localScale = Vector3.zero;

        Offset = new Vector3(50 * multiplier.x, 95 * multiplier.y, 0);
    }

    public void Show()
    {
        // Ignored unless hidden, so repeated calls do not restart the animation.
        if (m_CurrentState != State.Hidden)
        {
            return;
        }
        m_CurrentState = State.Appearing;
    }

    public void Hide()
    {
        if (m_CurrentState == State.Hidden)
        {
            return;
        }
        // m_Timer is not reset here, so hiding starts from the timer value of the interrupted
        // phase.
        m_CurrentState = State.Hiding;
    }

    public void Update()
    {
        switch (m_CurrentState)
        {
            case State.Hidden:
                {
                    break;
                }
            case State.Appearing:
                {
                    // Clamping to 1 lets the exact equality test below end the phase.
                    m_Timer = Mathf.Min(1f, m_Timer + Time.deltaTime);
                    m_EmotionObject.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, m_Timer);
                    if (m_Timer == 1f)
                    {
                        m_Timer = 0f;
                        m_CurrentState = State.Showing;
                    }
                    break;
                }
            case State.Showing:
                {
                    m_Timer = Mathf.Min(3, m_Timer + Time.deltaTime);
                    if(m_Timer == 3)
                    {
                        m_Timer = 0f;
                        m_CurrentState = State.Hiding;
                    }
                    break;
                }
            case State.Hiding:
                {
                    m_Timer = Mathf.Min(1f, m_Timer + Time.deltaTime);
                    m_EmotionObject.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, m_Timer);
                    if (m_Timer == 1f)
                    {
                        m_Timer = 0f;
                        m_CurrentState = State.Hidden;
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }

        if (Target != null && m_CurrentState != State.Hidden)
        {
            // Converts the target's world position to screen space and adds Offset; the icon only
            // follows the target while not hidden.
            m_EmotionObject.gameObject.transform.position = Camera.main.WorldToScreenPoint(Target.transform.position) + Offset;
        }
    }

    public static void ShowAll(bool show)
    {
        if(s_Parent == null)
        {
            s_Parent = new GameObject("Emotion Parent");
            if(Object.FindObjectOfType<Canvas>())
            {
                // Unlike the constructor, this uses whichever canvas is found first.
                s_Parent.transform.parent = Object.FindObjectOfType<Canvas>().transform;
                s_Parent.transform.SetSiblingIndex(0);
            }
        }

        s_Parent.SetActive(show);
    }

    public void Destroy()
    {
        if(m_EmotionObject != null)
        {
            // Only the icon is destroyed; the shared parent remains for other cards.
            GameObject.Destroy(m_EmotionObject.gameObject);
        }
    }
}
