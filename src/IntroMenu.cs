/*
 * Plays an intro splash sequence as a per-frame state machine. It holds the first logo, fades it
 * out, then fades the second logo in while lifting a black overlay. After a second hold it fades
 * that logo and the background out and hands control to the in-game menu. Awake finds the four
 * images by child object name, and Update advances m_CurrentState using m_WaitTimer for the holds
 * and m_Timer for fade progress. The game only starts once ItemManager reports IsAndroidReady, and
 * in the editor the animation is skipped entirely.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroMenu : Menu {
    private enum State
    {
        FadeOutDrametro,
        FadeInGoldfather,
        FadeOutGoldfather,
        End,
    }

    /// <summary>
    /// Fade progress clamped to [0,1] and used as the Lerp factor; it is reset to 0 between fades.
    /// </summary>
    float m_Timer;
    /// <summary>
    /// Seconds held before a fade begins, compared against LOGO_WAIT_TIME.
    /// </summary>
    float m_WaitTimer;
    const float LOGO_WAIT_TIME = 3f;
    Image m_DrametroLogo;
    Image m_GoldfatherLogo;
    Image m_TBackground;
    Image m_Background;

    State m_CurrentState = State.FadeOutDrametro;

    public override void Awake() {
        base.Awake();

        // Images are matched by exact object name; a child with no matching name leaves its field
        // unassigned.
        Image[] images = GetComponentsInChildren<Image>();
        for(int i=0; i<images.Length; i++)
        {
            if(images[i].transform.name == "Drametro Logo")
            {
                m_DrametroLogo = images[i];
            }else if(images[i].transform.name == "Goldfather Logo")
            {
                m_GoldfatherLogo = images[i];
                // The second logo starts transparent so it can be faded in later.
                m_GoldfatherLogo.color = Color.clear;
            }else if(images[i].transform.name == "T_Background")
            {
                m_TBackground = images[i];
            }else if(images[i].transform.name == "Background")
            {
                m_Background = images[i];
            }
        }
    }

    void Update() {
        // In the editor the animation is skipped: each frame returns until ItemManager is ready,
        // then calls StartGame.
        if(Application.isEditor)
        {
            if(!ItemManager.Instance.IsAndroidReady)
            {
                return;
            }
            StartGame();
            return;
        }

        switch(m_CurrentState)
        {
            case State.FadeOutDrametro:
                m_WaitTimer += Time.deltaTime;
                if(m_WaitTimer > LOGO_WAIT_TIME)
                {
                    // Clamping to 1 lets the exact equality check below succeed. At 60 fps,
                    // deltaTime is about 0.0167, so a fade lasts about 60 frames, and the last
                    // step overshoots and is clamped to 1.
                    m_Timer = Mathf.Min(1, m_Timer + Time.deltaTime);
                    m_DrametroLogo.color = Color.Lerp(Color.white, Color.clear, m_Timer);
                    if(m_Timer == 1) {
                        m_Timer = 0f;
                        m_CurrentState = State.FadeInGoldfather;
                    }
                }
                break;
            case State.FadeInGoldfather:
                m_Timer = Mathf.Min(1, m_Timer + Time.deltaTime);
                m_GoldfatherLogo.color = Color.Lerp(Color.clear, Color.white, m_Timer);
                // The black overlay fades to clear in step with the second logo fading in.
                m_TBackground.color = Color.Lerp(Color.black, Color.clear, m_Timer);
                if (m_Timer == 1) {
                    // The wait timer is reset so the second logo is also held for LOGO_WAIT_TIME
                    // before fading out.
                    m_WaitTimer = 0;
                    m_Timer = 0f;
                    m_CurrentState = State.FadeOutGoldfather;
                }
                break;
            case State.FadeOutGoldfather:
                m_WaitTimer += Time.deltaTime;
                if(m_WaitTimer > LOGO_WAIT_TIME)
                {
                    m_Timer = Mathf.Min(1, m_Timer + Time.deltaTime);
                    m_GoldfatherLogo.color = Color.Lerp(Color.white, Color.clear, m_Timer);
                    m_Background.color = Color.Lerp(Color.white, Color.clear, m_Timer);
                    if (m_Timer == 1) 
                    {
                        // If not ready, m_Timer stays at 1, so this check repeats every frame with
                        // everything faded until ItemManager is ready.
                        if(!ItemManager.Instance.IsAndroidReady)
                        {
                            return;
                        }
                        m_Timer = 0f;
                        StartGame();
                        // State.End has no case, so Update does nothing from here on.
                        m_CurrentState = State.End;
                    }
                }
                break;
        }
    }    

    void StartGame()
    {
        GameManager.CurrentGameState = GameManager.GameState.BuildingState;
        MenuManager.Instance.Show("InGameMenu");
        WallManager.Instance.Start();
        // PlayerPrefs.GetInt returns 0 for a missing key, so the new-player flag is true only when
        // "NEW_PLAYER" is stored as 1.
        InGameManager.Instance.Initialise(PlayerPrefs.GetInt("NEW_PLAYER") == 1);
        TutorialManager.Instance.ShowLanguages();
    }
}
