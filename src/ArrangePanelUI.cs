/*
 * Runs the on-screen controls for arranging an item. They move it one grid cell at a time, rotate
 * it, and cancel or accept the placement. InitialisePanel finds the controls object, wires each
 * button and caches its CanvasGroup, and it must run before the show, hide or fade methods. Each
 * direction button turns a screen direction into a grid step that depends on the camera's current
 * rotation, so "up" on screen always moves the item up from the player's view. Every action plays
 * a click sound and then calls into InGameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ArrangePanelUI : GameUIPanel
{
    protected static ArrangePanelUI s_Instance;

    /// <summary>
    /// Directions as seen on screen. DecideMovement maps them to grid steps.
    /// </summary>
    private enum Direction
    {
        Right,
        Down,
        Left,
        Up
    }

    public GameObject ArrangeControlsObj;
    private CanvasGroup m_CanvasGroup;
    /// <summary>
    /// Shared by fade-in and fade-out, and reset to 0 once the alpha reaches its target.
    /// </summary>
    private float m_FadeTimer;

    public static ArrangePanelUI Instance
    {
        get
        {
            if (s_Instance == null) { s_Instance = new ArrangePanelUI(); }

            return s_Instance;
        }
    }

    public override void InitialisePanel(Transform transform)
    {
        ArrangeControlsObj = transform.Find("ArrangeControlsMenu").gameObject;

        // setup arrange controls
        SetMethod(ArrangeControlsObj.transform.Find("UpBtn").GetComponent<Button>(), delegate () { DecideMovement(Direction.Up); });
        SetMethod(ArrangeControlsObj.transform.Find("LeftBtn").GetComponent<Button>(), delegate () { DecideMovement(Direction.Left); });
        SetMethod(ArrangeControlsObj.transform.Find("DownBtn").GetComponent<Button>(), delegate () { DecideMovement(Direction.Down); });
        SetMethod(ArrangeControlsObj.transform.Find("RightBtn").GetComponent<Button>(), delegate () { DecideMovement(Direction.Right); });
        SetMethod(ArrangeControlsObj.transform.Find("RotateBtn").GetComponent<Button>(), RotateObject);
        SetMethod(ArrangeControlsObj.transform.Find("CancelBtn").GetComponent<Button>(), CancelPlacement);
        SetMethod(ArrangeControlsObj.transform.Find("AcceptBtn").GetComponent<Button>(), ConfirmPlacement);

        m_CanvasGroup = ArrangeControlsObj.GetComponent<CanvasGroup>();
    }
    public void ShowArrangeControls()
    {
        if(!ArrangeControlsObj.activeSelf) { ArrangeControlsObj.SetActive(true); }
    }
    /// <summary>
    /// pos is used as both anchors, so it is a position in the parent's 0 to 1 space. The
    /// conversion to the Vector2 anchors drops z.
    /// </summary>
    public void ShowArrangeControls(Vector3 pos)
    {
        if (!ArrangeControlsObj.activeSelf) { ArrangeControlsObj.SetActive(true); }

        RectTransform rt = ArrangeControlsObj.GetComponent<RectTransform>();
        rt.anchorMin = pos;
        rt.anchorMax = pos;
    }
    public void HideArrangeControls()
    {
        ArrangeControlsObj.SetActive(false);
    }
    /// <summary>
    /// Called once per frame while fading. The timer grows by three times deltaTime, so a full fade
    /// takes about a third of a second, and SmoothStep eases the alpha at both ends.
    /// </summary>
    public void FadeArrangeControls(bool show)
    {
        if (show)
        {
            if (m_CanvasGroup.alpha >= 1.0f) { m_FadeTimer = 0.0f; return; }

            m_FadeTimer = Mathf.Min(1.0f, m_FadeTimer + Time.deltaTime * 3.0f);
            m_CanvasGroup.alpha = Mathf.SmoothStep(0.0f, 1.0f, m_FadeTimer);
        }
        else
        {
            if (m_CanvasGroup.alpha <= 0.0f) { m_FadeTimer = 0.0f; return; }

            m_FadeTimer = Mathf.Min(1.0f, m_FadeTimer + Time.deltaTime * 3.0f);
            m_CanvasGroup.alpha = Mathf.SmoothStep(1.0f, 0.0f, m_FadeTimer);
        }
    }
    /// <summary>
    /// Each 90-degree camera step turns the mapping one place. At Zero, Right is +x. At Ninty,
    /// Right becomes MoveDown (0, -1). At HundredEighty it becomes MoveLeft, and at TwoSeventy
    /// MoveUp.
    /// </summary>
    private void DecideMovement(Direction direction)
    {
        switch (CameraManager.Instance.CurrentRotationState)
        {
            case CameraManager.RotationState.Zero:
                switch (direction)
                {
                    case Direction.Right:
                        MoveRight();
                        break;
                    case Direction.Down:
                        MoveDown();
                        break;
                    case Direction.Left:
                        MoveLeft();
                        break;
                    case Direction.Up:
                        MoveUp();
                        break;
                }
                break;
            case CameraManager.RotationState.Ninty:
                switch (direction)
                {
                    case Direction.Right:
                        MoveDown();
                        break;
                    case Direction.Down:
                        MoveLeft();
                        break;
                    case Direction.Left:
                        MoveUp();
                        break;
                    case Direction.Up:
                        MoveRight();
                        break;
                }
                break;
            case CameraManager.RotationState.HundredEighty:
                switch (direction)
                {
                    case Direction.Right:
                        MoveLeft();
                        break;
                    case Direction.Down:
                        MoveUp();
                        break;
                    case Direction.Left:
                        MoveRight();
                        break;
                    case Direction.Up:
                        MoveDown();
                        break;
                }
                break;
            case CameraManager.RotationState.TwoSeventy:
                switch (direction)
                {
                    case Direction.Right:
                        MoveUp();
                        break;
                    case Direction.Down:
                        MoveRight();
                        break;
                    case Direction.Left:
                        MoveDown();
                        break;
                    case Direction.Up:
                        MoveLeft();
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Up is +y on the grid, and the other moves use ±1 on one axis.
    /// </summary>
    private void MoveUp()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        InGameManager.Instance.MoveItemInArrangeMode(0, 1);
    }
    private void MoveLeft()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        InGameManager.Instance.MoveItemInArrangeMode(-1, 0);
    }
    private void MoveDown()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        InGameManager.Instance.MoveItemInArrangeMode(0, -1);
    }
    private void MoveRight()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        InGameManager.Instance.MoveItemInArrangeMode(1, 0);
    }
    private void RotateObject()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        InGameManager.Instance.RotateObject();
        // A zero-offset move after rotating passes the rotated item through the same move path
        // without shifting it.
        InGameManager.Instance.MoveItemInArrangeMode(0, 0);
    }
    private void CancelPlacement()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        // Cancelling and confirming are both left to InGameManager. This panel does not hide
        // itself here.
        InGameManager.Instance.CancelArrangePlacement();
    }
    private void ConfirmPlacement()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        InGameManager.Instance.ConfirmArrangePlacement();
    }
}
