/*
 * Drives the game from one scene object. Awake sets up debugging, detects mobile platforms and
 * spawns the UI canvas, and Start initialises the singleton managers in a fixed order. Each frame,
 * Update ticks the shared managers and then uses the static game state to tick either the
 * building-mode managers or only the casino game named by CurrentCasinoGame. FixedUpdate forwards
 * physics ticks to the dice game, pausing or quitting stores the camera position, and other code
 * can run coroutines through this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using TMPro;

public class GameManager : MonoBehaviour {
    public enum CasinoGame {
        Yacht = 0,
        Slots = 1,
        Roulette = 2,
        WheelOfFortune = 3,
        Keno = 4,
        Blackjack = 5,
        Poker = 6,
        Bingo = 7,
        Pinball = 8,
        Pachinko = 9,
        Lotto = 10
    }

    public enum GameState
    {
        MainMenuState,
        BuildingState,
        PlayState
    }

    /// <summary>
    /// Static so any class can switch which game Update ticks; Yacht is the value 0 member, so it
    /// is the default.
    /// </summary>
    public static CasinoGame CurrentCasinoGame;
    public static GameState CurrentGameState = GameState.MainMenuState;
    bool allowQuitting;
    GameObject canvas;
    public static bool IsMobile;

    private void Awake()
    {       
        SRDebug.Init();

        // Only these three platforms count as mobile; every other platform is forced into
        // fullscreen.
        IsMobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WSAPlayerARM;
        if(!IsMobile)
            Screen.fullScreen = true;

        // The clone is renamed so it carries a fixed name instead of the "(Clone)" suffix Unity
        // adds.
        canvas = Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/NewGameCanvas_TMP"));
        canvas.name = "InGameCanvas";
    }

    void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
        // Managers are started by explicit calls here, in this order, before the first Update
        // reaches them.
        SaveManager.Instance.Init();
        MenuManager.Instance.Start();

        // Written only when the key is absent, so the value stays the time of the first launch in
        // DateTime's default string form.
        if(!PlayerPrefs.HasKey("FIRST_TIME_DATE"))
            PlayerPrefs.SetString("FIRST_TIME_DATE", "" + DateTime.Now);

        Purchaser.Instance.Init();
        AdsManager.Instance.Init();

        LanguageLoader.Instance.PrepareAndroid();
        ItemManager.Instance.PrepareAndroid();
        TokenManager.Instance.Start();
        InGameManager.Instance.Start();

        CameraManager.Instance.Start();
        UiAnimationsManager.Instance.Start();
        TutorialManager.Instance.InitialiseTutorial();

        AudioManager.Instance.TranscendMusicTo(ResourcesManager.GameAudio.MainTheme, 0.3f, true);

        VotingSystem.Instance.GetChoices();
        // The online check's callback quits the app; its string argument is ignored.
        CheckOnline.Instance.DateListener = DelayedQuit;
    }

    void Update () {
        AudioManager.Instance.Update();
        TutorialManager.Instance.Update();
        UiAnimationsManager.Instance.Update();
        TokenManager.Instance.Update();
        WallManager.Instance.Update();
        BuffManager.Instance.UpdateActiveBuffs();

        // The main menu runs no extra per-frame logic. Building mode also runs in-game logic, ads
        // and Escape-to-quit, while play mode ticks only the current casino game.
        switch (CurrentGameState) { 
            case GameState.MainMenuState:
                break;
            case GameState.BuildingState:
                InGameManager.Instance.Update();
                if (Input.GetKeyDown(KeyCode.Escape))
				{
					Application.Quit();
				}
      
                AdsManager.Instance.Update();
                break;
            case GameState.PlayState:
                // A value added to CasinoGame also needs a case here, or that game gets no
                // per-frame ticks.
                switch (CurrentCasinoGame)
                {
                    case CasinoGame.Yacht:
                        Yacht.Instance.Update();
                        break;
                    case CasinoGame.Slots:
                        Slots.Instance.Update();
                        break;
                    case CasinoGame.Roulette:
                        Roulette.Instance.Update();
                        break;
                    case CasinoGame.WheelOfFortune:
                        WheelOfFortune.Instance.Update();
                        break;
                    case CasinoGame.Keno:
                        Keno.Instance.Update();
                        break;
                    case CasinoGame.Poker:
                        Poker.Instance.Update();
                        break;
                    case CasinoGame.Blackjack:
                        Blackjack.Instance.Update();
                        break;
                    case CasinoGame.Bingo:
                        Bingo.Instance.Update();
                        break;
                    case CasinoGame.Pachinko:
                        Pachinko.Instance.Update();
                        break;
                    case CasinoGame.Pinball:
                        Pinball.Instance.Update();
                        break;
                    case CasinoGame.Lotto:
                        Lotto.Instance.Update();
                        break;
                }
                break;
        }
    }
	
    void FixedUpdate()
	{
		// Only the dice game gets fixed-step ticks. The game state is not checked, so this runs in
		// any state while Yacht is selected, including at startup by default.
		switch (CurrentCasinoGame)
		{
			case CasinoGame.Yacht:
				Yacht.Instance.DiceLateUpdate();
				break;
		}
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // The camera position is saved when the app pauses, not when it resumes.
        if (pauseStatus == true)
        {
            CameraManager.Instance.SaveLastPosition();            
        }
    }

    void OnApplicationQuit()
    {
        CameraManager.Instance.SaveLastPosition();        
    }

    void DelayedQuit(string str)
    {
        allowQuitting = true;
        Application.Quit();
    }

    /// <summary>
    /// Lets objects that are not MonoBehaviours start coroutines hosted by this component; they
    /// stop if this object is destroyed or deactivated.
    /// </summary>
    public void StartCoroutineMethod(IEnumerator coroutine)
    {
        StartCoroutine(coroutine);
    }
}
