/*
 * Sets up and runs the in-game UI. Awake calls InitialiseUI, which initialises each panel
 * singleton on this transform, caches the "Background" image and works out screen-space target
 * positions for fame, gambler and coin animations. Update first fades the background from black to
 * clear over one second. After that it switches to the InGame state and updates the inventory,
 * notification and top panels every frame. CasinoGameMode and VisitMode show or hide top-panel
 * buttons and close open menus for those modes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Random = UnityEngine.Random;
using Newtonsoft.Json;

/// <summary>
/// InGameMenu is responsible for the in-game UI.
/// 
/// @note: InGameMenu.State -> intro fade out, then in game
/// </summary>

public class InGameMenu : Menu 
{
    /// <summary>
    /// These are screen-pixel positions worked out in InitialiseUI from the AnimationTargets
    /// children.
    /// </summary>
    public Vector3 FameUIPos;
    public Vector3 GamblerUIPos;
    public Vector3 CoinUIPos;

    private enum State
    {
        IntroFadeout,
        InGame
    }

    private State m_CurrentState;
    private Image m_Background;
    /// <summary>
    /// The fade progress from 0 to 1, which is also the Lerp factor from black to clear.
    /// </summary>
    private float m_BackgroundTimer;

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        InitialiseUI();
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// IntroFadeout -> fade out the background, InGame -> update the panels
    /// </summary>
    public void Update()
    {
        switch (m_CurrentState)
        {
            case State.IntroFadeout:
                m_BackgroundTimer = Mathf.Min(1, m_BackgroundTimer + Time.deltaTime);
                m_Background.color = Color.Lerp(Color.black, Color.clear, m_BackgroundTimer);
                // Mathf.Min clamps the timer to exactly 1, so this equality check is reached when
                // the one-second fade ends.
                if (m_BackgroundTimer == 1)
                {
                    m_Background.gameObject.SetActive(false);
                    m_BackgroundTimer = 0;
                    m_CurrentState = State.InGame;
                }
            break;
            case State.InGame:
                // These panels get no updates until the intro fade has finished.
                InventoryPanelUI.Instance.Update();
                NotificationManager.Instance.Update();
                TopPanelUI.Instance.Update();
                break;
         }
	}

    private void InitialiseUI()
    {
        // setup start ui panels
        BuffPanelUI.Instance.InitialisePanel(transform);
        AlertPanelUI.Instance.InitialisePanel(transform);
        TopPanelUI.Instance.InitialisePanel(transform);
        InventoryPanelUI.Instance.InitialisePanel(transform); 
        ContextPanelUI.Instance.InitialisePanel(transform);
        ConfirmationPanelUI.Instance.InitialisePanel(transform);
        ArrangePanelUI.Instance.InitialisePanel(transform);
        WatchAdPanelUI.Instance.InitialisePanel(transform);
        RewardManager.Instance.InitialiseUI(transform);
        CharacterPanelUI.Instance.InitialisePanel(transform);
        // The LotteryManager is built with this transform and not kept in a field here.
        new LotteryManager(transform);

        // setup refs
        RectTransform[] rt = GetComponentsInChildren<RectTransform>();

        // If several children are named "Background", the last one found is the one kept.
        foreach (RectTransform t in rt)
        {
            if (t.transform.name == "Background")
            {
                m_Background = t.GetComponent<Image>();
            }
        }

        FameUIPos = transform.Find("AnimationTargets/Fame").GetComponent<RectTransform>().offsetMax;
        // Turns offsetMax from a 1102×620 reference layout, measured from the centre, into pixels
        // from the bottom-left. For x = 100 on a 2204-wide screen: 100 / 1102 × 2204 + 1102 =
        // 1302.
        FameUIPos = new Vector3(FameUIPos.x / 1102 * Screen.width + Screen.width * 0.5f, FameUIPos.y / 620 * Screen.height + Screen.height * 0.5f, 0);
        GamblerUIPos = transform.Find("AnimationTargets/Gambler").GetComponent<RectTransform>().offsetMax;
        GamblerUIPos = new Vector3(GamblerUIPos.x / 1102 * Screen.width + Screen.width * 0.5f, GamblerUIPos.y / 620 * Screen.height + Screen.height * 0.5f, 0);
        CoinUIPos = transform.Find("AnimationTargets/Coin").GetComponent<RectTransform>().offsetMax;
        CoinUIPos = new Vector3(CoinUIPos.x / 1102 * Screen.width + Screen.width * 0.5f, CoinUIPos.y / 620 * Screen.height + Screen.height * 0.5f, 0);

        NotificationManager.Instance.Start(transform.Find("Notification Panel").gameObject);
    }

    public void CasinoGameMode(bool on)
    {
        // The exit and info buttons show only during a casino game. Visitors keep their other
        // buttons unchanged.
        TopPanelUI.Instance.GameExitBtn.gameObject.SetActive(on);
        TopPanelUI.Instance.ShowInfoButton(on);

        if (!AccountManager.Instance.IsVisiting)
        {
            TopPanelUI.Instance.SettingsBtn.interactable = !on;
            TopPanelUI.Instance.CharactersBtn.interactable = !on;
            TopPanelUI.Instance.AlertBtn.interactable = !on;
            TopPanelUI.Instance.FriendsBtn.interactable = !on;
            TopPanelUI.Instance.TicketBtn.gameObject.SetActive(!on);

            // Each toggle is called only when its menu is open, so here it always closes that
            // menu.
            if (TopPanelUI.Instance.SettingsObj.activeSelf) { TopPanelUI.Instance.SettingsToggle(); }
            if (TopPanelUI.Instance.FellowCasinos.activeSelf) { TopPanelUI.Instance.FellowCasinos.SetActive(false); }
            if (TopPanelUI.Instance.TicketObj.activeSelf) { TopPanelUI.Instance.TicketToggle(); }

            InventoryPanelUI.Instance.HideArrangeModeButton(on);
        }
    }

    public void VisitMode(bool on)
    {
        // The casino exit button shows only while visiting, and any open menus are closed on every
        // call.
        TopPanelUI.Instance.CasinoExitBtn.gameObject.SetActive(on);
        if (TopPanelUI.Instance.FellowCasinos.activeSelf) { TopPanelUI.Instance.FellowCasinos.SetActive(false); }
        if (TopPanelUI.Instance.SettingsObj.activeSelf) { TopPanelUI.Instance.SettingsToggle(); }
        if (TopPanelUI.Instance.TicketObj.activeSelf) { TopPanelUI.Instance.TicketToggle(); }
    }

    public void PinContextPanel(Vector3 pos)
    {
        // Uses the same anchor pinning as ShowArrangeControls, so pos is in the parent's 0 to 1
        // space.
        RectTransform rt = ContextPanelUI.Instance.ContextObj.GetComponent<RectTransform>();
        rt.anchorMin = pos;
        rt.anchorMax = pos;
    }
}
