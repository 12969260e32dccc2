/*
 * A main menu with two tabs, Main and Settings, switched by activating one child panel and
 * deactivating the other. Awake finds the panels and buttons by path under this transform, binds
 * each button through SetMethod, then shows the main tab. New Game and Load Game both enter the
 * building state, show the in-game menu and initialise InGameManager; they differ only in the
 * new-player flag and error handling.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : Menu {

    public enum MainMenuTab
    {
        Main, Settings
    }
    /// <summary>
    /// Records which panel is active; the two switch methods keep it in sync.
    /// </summary>
    public MainMenuTab Tab = MainMenuTab.Main;

    GameObject m_MainObj;
    GameObject m_SettingsObj;

    Button m_NewGameBtn;
    Button m_LoadGameBtn;
    Button m_SettingsBtn;
    Button m_ExitBtn;
    Button m_BackBtn;

    public override void Awake()
    {
        base.Awake();
        InitiateUIObjects();
        // Must follow InitiateUIObjects, which assigns the panel objects this method toggles.
        SwitchToMainMenu();
    }

    void InitiateUIObjects()
    {
        m_MainObj = transform.Find("MainMenu").gameObject;
        m_SettingsObj = transform.Find("Settings").gameObject;

        m_NewGameBtn = transform.Find("MainMenu/NewGameBtn").GetComponent<Button>();
        SetMethod(m_NewGameBtn, NewGame);

        m_LoadGameBtn = transform.Find("MainMenu/LoadGameBtn").GetComponent<Button>();        
        SetMethod(m_LoadGameBtn, LoadGame);    

        m_SettingsBtn = transform.Find("MainMenu/SettingsBtn").GetComponent<Button>();
        SetMethod(m_SettingsBtn, SwitchToSettings);

        m_ExitBtn = transform.Find("MainMenu/ExitBtn").GetComponent<Button>();
        SetMethod(m_ExitBtn, Exit);

        m_BackBtn = transform.Find("Settings/BackBtn").GetComponent<Button>();
        SetMethod(m_BackBtn, SwitchToMainMenu);
    }    

    void NewGame()
    {
        // Exceptions are logged, not rethrown, so any step before the failing one stays applied.
        try
        {          
            GameManager.CurrentGameState = GameManager.GameState.BuildingState;
            MenuManager.Instance.Show("InGameMenu");
            InGameManager.Instance.Initialise(false);
        }catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    void LoadGame()
    {
        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        MenuManager.Instance.Show("InGameMenu");
        // A missing "NEW_PLAYER" key reads as 0, which gives false.
        InGameManager.Instance.Initialise(PlayerPrefs.GetInt("NEW_PLAYER") == 1);
    }

    void SwitchToSettings()
    {
        Tab = MainMenuTab.Settings;
        m_SettingsObj.SetActive(true);
        m_MainObj.SetActive(false);
    }

    void Exit()
    {
        Application.Quit();
    }

    void SwitchToMainMenu()
    {
        Tab = MainMenuTab.Main;
        m_MainObj.SetActive(true);
        m_SettingsObj.SetActive(false);
    }
}
