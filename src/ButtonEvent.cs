/*
 * Turns mouse input into callbacks for buttons in world space. Start wires four events to the
 * GamesButton on the same object. Each frame while enable is true, Update casts a ray from the
 * LottoCam camera through the mouse against this object's collider and fires over, pressed,
 * released or out. m_WasOnButton keeps the last frame's hit state, so over and out fire only when
 * that state changes.
 */
using UnityEngine;
using UnityEngine.Events;

public class ButtonEvent : MonoBehaviour
{
    private UnityEvent m_ButtonPressedAction = new UnityEvent();
    private UnityEvent m_ButtonMouseOverAction = new UnityEvent();
    private UnityEvent m_ButtonMouseReleasedAction = new UnityEvent();
    private UnityEvent m_ButtonMouseOutAction = new UnityEvent();
    private bool m_WasOnButton;
    private Camera m_Cam;

    public bool enable=true;

    private bool RayCast()
    {
        // The ray reaches 100 units and tests only this object's collider, so anything in front of
        // the button does not block the hit.
        Ray rayMouse = m_Cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitMouse;
        if (GetComponent<Collider>().Raycast(rayMouse, out hitMouse, 100.0f))
        {
            return true;
        }
        return false;
    }


    void Start ()
    {
        m_Cam = Lotto.Instance.UIContainer.transform.parent.Find("LottoCam").gameObject.GetComponent<Camera>();
        SetupButtons();
    }

    private void SetupButtons()
    {
        if(gameObject.GetComponent<GamesButton>() != null)
        {
            GamesButton button = gameObject.GetComponent<GamesButton>();
            m_ButtonPressedAction.AddListener(button.OnMouseClicked);
            m_ButtonMouseOverAction.AddListener(button.OnMouseOver);
            m_ButtonMouseReleasedAction.AddListener(button.OnMouseRelease);
            m_ButtonMouseOutAction.AddListener(button.OnMouseOut);
        }
    }

    // Update is called once per frame
    public void Update()
    {

        if (enable == true)
        {

            if (RayCast())
            {
                if (!m_WasOnButton)
                {
                    m_ButtonMouseOverAction.Invoke();
                }

                // GetMouseButton is true on every frame the button is held, so the pressed event
                // repeats during a hold, while release fires once.
                if (Input.GetMouseButton(0))
                {
                    m_ButtonPressedAction.Invoke();
                }

                if (Input.GetMouseButtonUp(0))
                {
                    m_ButtonMouseReleasedAction.Invoke();
                }

                m_WasOnButton = true;
            }
            else
            {
                if (m_WasOnButton)
                {
                    m_ButtonMouseOutAction.Invoke();
                }

                m_WasOnButton = false;
            }

        }

    }
}
