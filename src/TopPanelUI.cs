/*
 * Drives the in-game top bar and the pop-up menus it opens: settings, friends, characters, alerts,
 * tickets, shop and game info, plus the casinos list, the add-friend window and the voting panel.
 * InitialisePanel must run first. It finds each child by path under the given transform, wires
 * button handlers through SetMethod, and records pop-ups in m_TopMenus and top buttons in
 * m_TopMenuButtons. The toggle methods open one menu and use those two lists to hide the rest and
 * reset button sprites. They also show a full-screen click-away button that calls CloseAllMenus.
 * Update, driven by Time.deltaTime, eases the fame and gambler bars toward ratios set elsewhere,
 * counts down the ad cooldown, and finishes a pending casino visit once the character list is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TopPanelUI : GameUIPanel
{
    private static TopPanelUI s_Instance;
    /// <summary>
    /// Returns the shared panel, building it with new on first access; the object has no scene
    /// references until InitialisePanel is called on it.
    /// </summary>
    public static TopPanelUI Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new TopPanelUI();
            }
            return s_Instance;
        }
    }

    public Transform InGameMenuTransform;
    public Button SettingsBtn;
    public Button FriendsBtn;
    public Button CharactersBtn;
    public Button WatchAdBtn;
    public Button AlertBtn;
    public Button TicketBtn;
    public TextMeshProUGUI TicketTxt;
    public GameObject TicketObj;
    public Button GameExitBtn;
    public Button CasinoExitBtn;
    public Button ShopBtn;
    public Button InfoBtn;
    public SocialPanelUI SocialPanel;
    public VotingPanelUI VotingPanel;

    /// <summary>
    /// Pop-ups hidden by CloseAllOtherMenus and CloseAllMenus, filled in InitialisePanel; a window
    /// not added here, such as the voting panel, has to be hidden by name in those methods.
    /// </summary>
    private List<GameObject> m_TopMenus = new List<GameObject>();
    /// <summary>
    /// Top buttons whose sprite is reset when menus close; the one named Alerts gets the small
    /// square sprite, the rest the round one. WatchAdBtn and the two exit buttons are not in this
    /// list.
    /// </summary>
    private List<Button> m_TopMenuButtons = new List<Button>();

    private TextMeshProUGUI m_BalanceTxt;
    private TextMeshProUGUI m_FameTxt;
    private Image m_FameProgress;
    /// <summary>
    /// Target fill for the fame bar in Image.fillAmount's 0 to 1 range; Update eases the visible
    /// bar toward it rather than jumping.
    /// </summary>
    private float m_FameLvRatio;
    private GameObject m_FameDetailObj;
    private TextMeshProUGUI m_FameDetailText;
    private TextMeshProUGUI m_GamblerTxt;
    private Image m_GamblerProgress;
    private float m_GamblerLvRatio;
    private GameObject m_GamblerDetailObj;
    private TextMeshProUGUI m_GamblerDetailText;
    private Image m_WatchAdCooldown;
    /// <summary>
    /// True while the watch-ad button is locked; StartAdsCooldown sets it and Update clears it
    /// after ADS_COOLDOWN seconds.
    /// </summary>
    private bool m_OnCooldown = false;
    /// <summary>
    /// Cooldown length in seconds; at 15 the overlay loses about a fifteenth of its fill each
    /// second.
    /// </summary>
    private const float ADS_COOLDOWN = 15f;
    private float m_WatchCooldownTimer = 0f;

    // Options elements
    public GameObject SettingsObj;
    private Button m_SettingsSaveBtn;
    private Button m_SettingsLoadBtn;
    private Button m_SettingsExitBtn;
    public GameObject AddFriendsMenuObject;
    public InputField FriendCodeField;
    public GameObject FellowCasinos;
    private EnhancedScroller m_FellowCasinosEnhancedUI;
    private VellerelScroller m_FellowCasinosScroller;
    private bool m_StartPopulatingCasinos = false;
    private int m_PopulatedCasinos = 0;
    private float m_CasinoTimerPopulate = 0f;
    private const float CASINO_PUPLATION_TIME = 0.01f;


    // Shop elements
    private GameObject m_ShopMenu;
    private GridLayoutGroup m_ShopGrid;

    // Characters
    private GameObject m_CharacterPanelObj;
    private Button m_AvatarCustomisationBtn;
    private EnhancedScroller m_CharacterEnhancedUI;
    private VellerelScroller m_CharacterScroller;
    private bool m_CharactersLoaded = false;

    // Alert nofications
    private TextMeshProUGUI m_AlertButtonNotificationCount;
    /// <summary>
    /// Running total for the alert badge; IncrementAlertNotificationCount adds to it, while
    /// SetAlertNotificationCount writes the label without changing it.
    /// </summary>
    private int m_AlertNotificationCount = 0;

    // Game Info panel
    private GameObject m_InfoPanel;
    private TextMeshProUGUI m_InfoText;

    /// <summary>
    /// Full-screen button shown while a menu is open; clicking it runs CloseAllMenus.
    /// </summary>
    private GameObject m_ClickAwayObj;

	/// <summary>
	/// Created by OpenLanguagesMenu and destroyed by LanguageSet, so null means no language picker
	/// is showing.
	/// </summary>
	private GameObject m_LanguagesCanvas;

    /// <summary>
    /// Round-button sprites for the rest and open states; the alerts button uses square sprites
    /// fetched on demand instead.
    /// </summary>
    private Sprite m_NativeButtonSprite;
    private Sprite m_PressedButtonSprite;

    /// <summary>
    /// Every lookup is by hierarchy path, so a renamed or moved child makes the following
    /// GetComponent call fail. AudioManager, ResourcesManager, AlertPanelUI and the scene's
    /// SocialPanelUI and VotingPanelUI must already exist when this runs, and Update and every
    /// toggle rely on the fields set here.
    /// </summary>
    public override void InitialisePanel(Transform transform)
    {
        InGameMenuTransform = transform;

        SettingsBtn = transform.Find("TopPanel/Settings").GetComponent<Button>();
        SetMethod(SettingsBtn, SettingsToggle);
        m_TopMenuButtons.Add(SettingsBtn);
        FriendsBtn = transform.Find("TopPanel/Friends").GetComponent<Button>();
        SetMethod(FriendsBtn, FriendsToggle);
        m_TopMenuButtons.Add(FriendsBtn);
        CharactersBtn = transform.Find("TopPanel/Characters").GetComponent<Button>();
        SetMethod(CharactersBtn, CharactersToggle);
        m_TopMenuButtons.Add(CharactersBtn);
        WatchAdBtn = transform.Find("Shop Menu/InventoryContent/WatchAds").GetComponent<Button>();
        SetMethod(WatchAdBtn, WatchAdsToggle);
        // Overlay whose fill Update lowers from 1 to 0 during the ad cooldown.
        m_WatchAdCooldown = transform.Find("Shop Menu/InventoryContent/WatchAds/Cooldown").GetComponent<Image>();
        AlertBtn = transform.Find("TopPanel/Alerts").GetComponent<Button>();
        SetMethod(AlertBtn, AlertToggle);
        m_TopMenuButtons.Add(AlertBtn);
        // Get Alert notification overlay count
        m_AlertButtonNotificationCount = transform.Find("TopPanel/Alerts/Notification/Number").GetComponent<TextMeshProUGUI>();
        m_AlertNotificationCount = 0;
        
        TicketBtn = transform.Find("TopPanel/Ticket").GetComponent<Button>();
        SetMethod(TicketBtn, TicketToggle);
        m_TopMenuButtons.Add(TicketBtn);
        // Count label read from the ticket button's children; SetTicketNumber writes it.
        TicketTxt = transform.Find("TopPanel/Ticket").GetComponentInChildren<TextMeshProUGUI>();
        TicketObj = transform.Find("TicketMenu").gameObject;
        m_TopMenus.Add(TicketObj);
        InfoBtn = transform.Find("TopPanel/InfoButton").GetComponentInChildren<Button>();
        SetMethod(InfoBtn, InfoToggle);
        m_TopMenuButtons.Add(InfoBtn);

        m_BalanceTxt = transform.Find("TopPanel/MoneyPanel/BalanceText").GetComponent<TextMeshProUGUI>();
        m_FameTxt = transform.Find("TopPanel/FamePanel/FameText").GetComponent<TextMeshProUGUI>();
        m_GamblerTxt = transform.Find("TopPanel/GamblerPanel/LvText").GetComponent<TextMeshProUGUI>();
        m_FameProgress = transform.Find("TopPanel/FamePanel/FillBar").GetComponent<Image>();
        m_GamblerProgress = transform.Find("TopPanel/GamblerPanel/FillBar").GetComponent<Image>();

        GameExitBtn = transform.Find("TopPanel/ExitButton").GetComponent<Button>();
        SetMethod(GameExitBtn, GameExit);

        CasinoExitBtn = transform.Find("TopPanel/ExitCasinoButton").GetComponent<Button>();
        SetMethod(CasinoExitBtn, CasinoExit);

        // Assign Settings menu
        SettingsObj = transform.Find("SettingsMenu").gameObject;
        m_TopMenus.Add(SettingsObj);
        m_SettingsSaveBtn = transform.Find("SettingsMenu/Save").GetComponent<Button>();
        SetMethod(m_SettingsSaveBtn, SettingsSave);
        m_SettingsLoadBtn = transform.Find("SettingsMenu/Load").GetComponent<Button>();
        SetMethod(m_SettingsLoadBtn, SettingsLoad);
        Button settingsCameraBtn = transform.Find("SettingsMenu/CameraMode").GetComponent<Button>();
        SetMethod(settingsCameraBtn, SettingsToggleCamera);
        Button settingsLanguagesBtn = transform.Find("SettingsMenu/Languages").GetComponent<Button>();
        SetMethod(settingsLanguagesBtn, OpenLanguagesMenu);
        Button settingsVotingBtn = transform.Find("SettingsMenu/Voting").GetComponent<Button>();
        SetMethod(settingsVotingBtn, OpenVotingMenu);


        // Adjust Music sliders
        Slider musicSlider = transform.Find("SettingsMenu/Music Slider/Slider").GetComponent<Slider>();
        // The listener is attached before the stored value is assigned, so setting value below
        // reaches AudioManager whenever it differs from the slider's current value; with no saved
        // key it defaults to 1.
        musicSlider.onValueChanged.AddListener(AudioManager.Instance.SetMusicVolume);
        musicSlider.value = PlayerPrefs.HasKey("MUSIC_VOLUME") ? PlayerPrefs.GetFloat("MUSIC_VOLUME") : 1f;
        Slider sfxSlider = transform.Find("SettingsMenu/SFX Slider/Slider").GetComponent<Slider>();
        sfxSlider.onValueChanged.AddListener(AudioManager.Instance.SetSFXVolume);
        sfxSlider.value = PlayerPrefs.HasKey("SFX_VOLUME") ? PlayerPrefs.GetFloat("SFX_VOLUME") : 1f;
        SettingsObj.SetActive(false);

        // Assign Social menu
        SocialPanel = UnityEngine.Object.FindObjectOfType<SocialPanelUI>();
        SetMethod(SocialPanel.AddFriend, OpenFriendWindow);
        // The view-casinos button shows only a two-second localised failure notice.
        SetMethod(SocialPanel.ViewCasinos, delegate 
        {
			NotificationManager.Instance.CreateAndEnqueueNotification (Notification.NotificationType.Failure,  LanguageLoader.Instance.GetString("Under Construction."),2f);
            });
        m_TopMenus.Add(SocialPanel.gameObject);
        SocialPanel.gameObject.SetActive(false);

        // Not added to m_TopMenus; each close method hides it explicitly.
        VotingPanel = UnityEngine.Object.FindObjectOfType<VotingPanelUI>();
        VotingPanel.gameObject.SetActive(false);

        FellowCasinos = transform.Find("Casinos Menu").gameObject;
        FellowCasinos.SetActive(false);
        m_FellowCasinosEnhancedUI = transform.Find("Casinos Menu/Scroll View").GetComponent<EnhancedScroller>();
        m_FellowCasinosScroller = new VellerelScroller(m_FellowCasinosEnhancedUI);

        AddFriendsMenuObject = transform.Find("AddFriendsMenu").gameObject;
        FriendCodeField = transform.Find("AddFriendsMenu/InputField").GetComponent<InputField>();
        Button addFriendBtn = transform.Find("AddFriendsMenu/Add").GetComponent<Button>();
        SetMethod(addFriendBtn, AddFriend);
        AddFriendsMenuObject.SetActive(false);

        m_SettingsExitBtn = transform.Find("SettingsMenu/Exit").GetComponent<Button>();
        SetMethod(m_SettingsExitBtn, SettingsExit);

        // Setup shop
        ShopBtn = transform.Find("ShopBtn").GetComponent<Button>();
        m_TopMenuButtons.Add(ShopBtn);
        SetMethod(ShopBtn, ShopToggle);
        m_ShopMenu = transform.Find("Shop Menu").gameObject;
        m_ShopMenu.SetActive(false);
        m_TopMenus.Add(m_ShopMenu);
        // First grid layout under the shop; SetupShop sizes it and binds its buttons.
        m_ShopGrid = transform.Find("Shop Menu").GetComponentInChildren<GridLayoutGroup>();
        // Runs now to bind the buttons and again on every shop open to refresh layout and prices.
        SetupShop();

        // Setup character panel
        m_CharacterPanelObj = transform.Find("CharacterPanel").gameObject;
        m_TopMenus.Add(m_CharacterPanelObj);
        m_CharacterEnhancedUI = transform.Find("CharacterPanel/Scroll View").GetComponent<EnhancedScroller>();
        m_CharacterScroller = new VellerelScroller(m_CharacterEnhancedUI);
        m_CharactersLoaded = false;
        m_AvatarCustomisationBtn = transform.Find("CharacterPanel/CustomiseBtn").GetComponent<Button>();
        SetMethod(m_AvatarCustomisationBtn, OpenAvatarCustomisation);

        // Setup Game info panel
        m_InfoPanel = transform.Find("GameInfoPanel").gameObject;
        m_TopMenus.Add(m_InfoPanel);
        // The close button reuses InfoToggle; the panel is open when it is clicked, so the hide
        // branch runs.
        SetMethod(m_InfoPanel.transform.Find("CloseButton").GetComponent<Button>(), InfoToggle);
        m_InfoText = m_InfoPanel.transform.Find("MainText").GetComponent<TextMeshProUGUI>();

        // Setup alert panel
        m_TopMenus.Add(AlertPanelUI.Instance.AlertPanelObj);

        m_ClickAwayObj = transform.Find("ClickAwayBtn").gameObject;
        SetMethod(m_ClickAwayObj.GetComponent<Button>(), CloseAllMenus);

        // The toggles and close methods read these sprites, so they must be loaded before any menu
        // is used.
        m_NativeButtonSprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Circle_Native);
        m_PressedButtonSprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Circle_Pressed);
    }

    /// <summary>
    /// Set by VisitCasino; Update waits for the character list to empty, then loads the casino at
    /// m_CachedCasinoIndex.
    /// </summary>
    private bool m_StartLoadingFellowCasino;
    private int m_CachedCasinoIndex;

    public void Update()
    {
        // With t fixed at 0.15, SmoothStep covers about 6 percent of the remaining gap per call:
        // from 0 toward 1 the first call gives about 0.061, so the bar creeps up without
        // overshooting.
        m_GamblerProgress.fillAmount = Mathf.SmoothStep(m_GamblerProgress.fillAmount, m_GamblerLvRatio, 0.15f);
        m_FameProgress.fillAmount = Mathf.SmoothStep(m_FameProgress.fillAmount, m_FameLvRatio, 0.15f);

        // Loading waits until no characters remain. The flag is cleared before the attempt, so a
        // failure is logged once rather than retried every frame.
        if (m_StartLoadingFellowCasino && CharacterManager.Instance.CharacterList.Count == 0)
        {
            m_StartLoadingFellowCasino = false;
            try
            {
                SaveManager.Instance.VisitCasino(CheckOnline.Instance.CasinoOwners[m_CachedCasinoIndex].Grid);

                // Passes one less than the owner's fame level, so a fame 3 owner, the lowest the
                // list shows, passes 2.
                CharacterManager.Instance.CreateCharacters(CheckOnline.Instance.CasinoOwners[m_CachedCasinoIndex].FameLevel - 1);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }

        if (m_OnCooldown)
        {
            m_WatchCooldownTimer += Time.deltaTime;
            // Example: after 6 seconds the ratio is 0.4 and the overlay shows 0.6; once the timer
            // passes 15 seconds the ratio exceeds 1 and the button is unlocked.
            float ratio = m_WatchCooldownTimer / ADS_COOLDOWN;
            m_WatchAdCooldown.fillAmount = 1f - ratio;
            if (ratio > 1f)
            {
                m_OnCooldown = false;
                m_WatchCooldownTimer = 0f;
                WatchAdBtn.interactable = true;
            }
        }
    }

    #region Toggle Menus
    /// <summary>
    /// Hides the add-friend and voting windows first, since they are not in m_TopMenus, then opens
    /// or hides the settings menu.
    /// </summary>
    public void SettingsToggle()
    {
        if (AddFriendsMenuObject.activeSelf)
        {
            AddFriendsMenuObject.SetActive(false);
        }
        if (VotingPanel.gameObject.activeSelf)
        {
            VotingPanel.gameObject.SetActive(false);
        }
        
        if (!SettingsObj.activeSelf)
        {
            // In this branch the object is inactive, so this activates it; CloseAllOtherMenus then
            // keeps it on and turns every other top menu off.
            SettingsObj.SetActive(!SettingsObj.activeSelf);
            CloseAllOtherMenus(SettingsObj);

            SettingsBtn.GetComponent<Image>().sprite = m_PressedButtonSprite;
            UiAnimationsManager.Instance.AddGrowFromCornerUi(SettingsObj.GetComponent<RectTransform>(), true, true, 5f);
            m_ClickAwayObj.SetActive(true);
        }
        else
        {
            SettingsBtn.GetComponent<Image>().sprite = m_NativeButtonSprite;
            // The panel is not deactivated here; the object is handed to the hide animation along
            // with its RectTransform.
            UiAnimationsManager.Instance.AddHideToCornerUi(SettingsObj.GetComponent<RectTransform>(), true, true, 5f, SettingsObj);
            m_ClickAwayObj.SetActive(false);
        }
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// Same open/close pattern as SettingsToggle, but opening also rebuilds the character list.
    /// </summary>
    private void CharactersToggle()
    {
        if (!m_CharacterPanelObj.activeSelf)
        {
            m_CharacterPanelObj.SetActive(!m_CharacterPanelObj.activeSelf);
            CloseAllOtherMenus(m_CharacterPanelObj);

            CharactersBtn.GetComponent<Image>().sprite = m_PressedButtonSprite;
            UiAnimationsManager.Instance.AddGrowFromCornerUi(m_CharacterPanelObj.GetComponent<RectTransform>(), true, true, 5f);
            // The character list is rebuilt on each open, so it holds the characters there now.
            PopulateCharacterList();
            m_ClickAwayObj.SetActive(true);
        }
        else
        {
            CharactersBtn.GetComponent<Image>().sprite = m_NativeButtonSprite;
            UiAnimationsManager.Instance.AddHideToCornerUi(m_CharacterPanelObj.GetComponent<RectTransform>(), true, true, 5f, m_CharacterPanelObj);
            m_ClickAwayObj.SetActive(false);
        }
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// Same pattern, using the small square sprites; messages are reloaded after the other menus
    /// are closed.
    /// </summary>
    private void AlertToggle()
    {
        if (!AlertPanelUI.Instance.AlertPanelObj.activeSelf)
        {
            AlertPanelUI.Instance.AlertPanelObj.SetActive(!AlertPanelUI.Instance.AlertPanelObj.activeSelf);
            CloseAllOtherMenus(AlertPanelUI.Instance.AlertPanelObj);
            AlertPanelUI.Instance.ReloadMessages();

            AlertBtn.GetComponent<Image>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Square_Small_Pressed);
            UiAnimationsManager.Instance.AddGrowFromCornerUi(AlertPanelUI.Instance.AlertPanelObj.GetComponent<RectTransform>(), true, true, 5f);
            m_ClickAwayObj.SetActive(true);
        }
        else
        {
            AlertBtn.GetComponent<Image>().sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Square_Small_Native);
            UiAnimationsManager.Instance.AddHideToCornerUi(AlertPanelUI.Instance.AlertPanelObj.GetComponent<RectTransform>(), true, true, 5f, AlertPanelUI.Instance.AlertPanelObj);
            m_ClickAwayObj.SetActive(false);
        }
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// Closes every menu, including the shop that holds this button, before asking for the ad
    /// confirmation.
    /// </summary>
    private void WatchAdsToggle()
    {
        CloseAllMenus(); // It's a one time thing, don't really need to keep it open after selected
        WatchAdPanelUI.Instance.ShowWatchAdConfirmation();
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// Locks the watch-ad button and restarts the timer; Update reads both to drain the overlay and
    /// unlock.
    /// </summary>
    public void StartAdsCooldown()
    {
        m_OnCooldown = true;
        m_WatchCooldownTimer = 0f;
        WatchAdBtn.interactable = false;
    }

    private void FriendsToggle()
    {
        if (!SocialPanel.gameObject.activeSelf)
        {
            SocialPanel.gameObject.SetActive(!SocialPanel.gameObject.activeSelf);
            CloseAllOtherMenus(SocialPanel.gameObject);

            FriendsBtn.GetComponent<Image>().sprite = m_PressedButtonSprite;
            UiAnimationsManager.Instance.AddGrowFromCornerUi(SocialPanel.gameObject.GetComponent<RectTransform>(), true, true, 5f);
            m_ClickAwayObj.SetActive(true);
        }
        else
        {
            FriendsBtn.GetComponent<Image>().sprite = m_NativeButtonSprite;
            UiAnimationsManager.Instance.AddHideToCornerUi(SocialPanel.gameObject.GetComponent<RectTransform>(), true, true, 5f, SocialPanel.gameObject);
            m_ClickAwayObj.SetActive(false);
        }
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// On close, the ticket button stays visible only while the scratch-card inventory holds at
    /// least one card.
    /// </summary>
    public void TicketToggle()
    {
        if (!TicketObj.activeSelf)
        {
            TicketObj.SetActive(!TicketObj.activeSelf);
            CloseAllOtherMenus(TicketObj);

            TicketBtn.GetComponent<Image>().sprite = m_PressedButtonSprite;
            UiAnimationsManager.Instance.AddGrowFromCornerUi(TicketObj.GetComponent<RectTransform>(), true, true, 5f);
            m_ClickAwayObj.SetActive(true);
        }
        else
        {
            TicketBtn.GetComponent<Image>().sprite = m_NativeButtonSprite;
            UiAnimationsManager.Instance.AddHideToCornerUi(TicketObj.GetComponent<RectTransform>(), true, true, 5f, TicketObj);
            TicketBtn.gameObject.SetActive(LotteryManager.Instance.ScratchCardInventory.Count > 0);
            m_ClickAwayObj.SetActive(false);
        }
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// Shows the count and hides the button at 0, but only while the ticket menu is closed, so an
    /// open menu keeps its button; TicketToggle rechecks on close.
    /// </summary>
    public void SetTicketNumber(int total)
    {
        TicketTxt.text = total.ToString();
        if (!TicketObj.activeSelf)
        {
            TicketBtn.gameObject.SetActive(total > 0);
        }
    }

    private void ShopToggle()
    {
        if (!m_ShopMenu.activeSelf)
        {
            m_ShopMenu.SetActive(!m_ShopMenu.activeSelf);
            SetupShop(); // Avoids two-three frames where the shop is still facing the center
            CloseAllOtherMenus(m_ShopMenu);

            ShopBtn.GetComponent<Image>().sprite = m_PressedButtonSprite;
            UiAnimationsManager.Instance.AddGrowFromCornerUi(m_ShopMenu.GetComponent<RectTransform>(), true, true, 5f);
            m_ClickAwayObj.SetActive(true);
        }
        else
        {
            ShopBtn.GetComponent<Image>().sprite = m_NativeButtonSprite;
            UiAnimationsManager.Instance.AddHideToCornerUi(m_ShopMenu.GetComponent<RectTransform>(), true, true, 5f, m_ShopMenu);
            m_ClickAwayObj.SetActive(false);
        }
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// On open, fills the panel with a localised description picked by
    /// GameManager.CurrentCasinoGame.
    /// </summary>
    private void InfoToggle()
    {
        if (!m_InfoPanel.activeSelf)
        {
            m_InfoPanel.SetActive(!m_InfoPanel.activeSelf);
            CloseAllOtherMenus(m_InfoPanel);

            InfoBtn.GetComponent<Image>().sprite = m_PressedButtonSprite;
            UiAnimationsManager.Instance.AddGrowFromCornerUi(m_InfoPanel.GetComponent<RectTransform>(), true, true, 5f);
            m_ClickAwayObj.SetActive(true);

            // Stays empty for a game with no case below, which clears the panel text.
            string gameInfo = string.Empty;
            switch (GameManager.CurrentCasinoGame)
            {
                case GameManager.CasinoGame.Roulette:
                    gameInfo = LanguageLoader.Instance.GetString("Roulette \n \nChoose how much you want to bet and select the space in the grid that corresponds with the bet you would like to place. \n\nYou can press the 'Clear Bet' button to clear your bets, or press the spin button to try your luck \n\n", true);
                    break;

                case GameManager.CasinoGame.Yacht:
                    gameInfo = LanguageLoader.Instance.GetString("Yacht \n \nChoose how much you want to bet, and roll the dice. \n\n Then you can choose what rule to use to score or reroll up to 2 more times per round before scoring. \n\n Your opponents will now take turns, you can see their scores to the right. Each round you have the option to increase your bet. \n\n The game ends when you use all available rules and your goal is to end the game with a higher score than your opponents.", true);
                    break;

                case GameManager.CasinoGame.Slots:
                    gameInfo = LanguageLoader.Instance.GetString("Slots \n \nChoose how much you want to bet using the '+' and '-' buttons. \n\n Press the spin button to try your luck to get a match of 3 in any row or the diagonals to get 20 times your bet back", true);
                    break;

                case GameManager.CasinoGame.Keno:
                    gameInfo = LanguageLoader.Instance.GetString("Keno \n \nSelect between 4 and 10 numbers. Each selection is called a 'Spot'. Place your bet within minimum and maximum allowed. The amount of money you win is dependent upon the number of 'spots' you play with, your bet and the number of 'spots' caught.", true);
                    break;

                case GameManager.CasinoGame.Pachinko:
                    gameInfo = LanguageLoader.Instance.GetString("Pachinko \n \nPlace your bet and test your luck. For every bet you place, a number of balls will be thrown by the machine. Aim for the boxes to the left for big gains.", true);
                    break;

                case GameManager.CasinoGame.WheelOfFortune:
                    gameInfo = LanguageLoader.Instance.GetString("Wheel Of Fortune \n \nRoll to win!", true);
                    break;

                case GameManager.CasinoGame.Blackjack:
                    gameInfo = LanguageLoader.Instance.GetString("Blackjack \n \nThe aim of the game is to accumulate a higher point total than the dealer, but without going over 21. You compute your score by adding the values of your individual cards. The cards 2 through 10 have their face value, J, Q, and K are worth 10 points each, and the Ace is worth either 1 or 11 points (player's choice).", true);
                    break;

                case GameManager.CasinoGame.Poker:
                    gameInfo = LanguageLoader.Instance.GetString("Poker \n \nThe winner of each hand of poker is the player that holds the highest ranked hand when all cards are shown at the end of the hand or the player that makes the last uncalled bet, thus winning without needing to reach the end!", true);
                    break;

                case GameManager.CasinoGame.Bingo:
                    gameInfo = LanguageLoader.Instance.GetString("Bingo \n \nTo start off buy bingo tickets. A bingo ticket is a card with a 5x5 grid. 5 columns on the card correspond to 5 letters of the name of the game B-I-N-G-O. 24 numbers per each card are random from the limits of 1 to 75", true);
                    break;

                case GameManager.CasinoGame.Pinball:
                    gameInfo = LanguageLoader.Instance.GetString("Pinball \n \nPlace your bet, press Launch and let the fun begin. You have one chance to gather as many points as you can by hitting the obstacles. When you lose the ball, you are going to win chips according to the points you gathered.", true);
                    break;

                case GameManager.CasinoGame.Lotto:
                    gameInfo = LanguageLoader.Instance.GetString("Lotto \n \nPlace your bet and choose three of the twenty balls. Three balls are drawn: one of yours among them returns your bet, two pay 10 times and all three 200 times your bet.", true);
                    break;
            }
            m_InfoText.text = gameInfo;
        }
        else
        {
            InfoBtn.GetComponent<Image>().sprite = m_NativeButtonSprite;
            UiAnimationsManager.Instance.AddHideToCornerUi(m_InfoPanel.GetComponent<RectTransform>(), true, true, 5f, m_InfoPanel);
            m_ClickAwayObj.SetActive(false);
        }
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// Shows or hides the info button without changing the info panel.
    /// </summary>
    public void ShowInfoButton(bool show)
    {
        InfoBtn.gameObject.SetActive(show);
    }

    /// <summary>
    /// Enables only apart among m_TopMenus, resets every top button sprite, leaves inventory
    /// arrange mode and hides the casinos, add-friend and voting windows. The click-away button is
    /// left for the caller to set.
    /// </summary>
    private void CloseAllOtherMenus(GameObject apart)
    {
        for (int i = 0; i < m_TopMenus.Count; i++)
        {
            m_TopMenus[i].SetActive(m_TopMenus[i] == apart);
        }
        // The match is on the GameObject name, so renaming the alerts button would give it the
        // round sprite.
        for (int i = 0; i < m_TopMenuButtons.Count; i++)
        {
            // Revert all the top panel buttons to native outline
            m_TopMenuButtons[i].GetComponent<Image>().sprite = m_TopMenuButtons[i].name == "Alerts" ? ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Square_Small_Native) : m_NativeButtonSprite;
        }

        InventoryPanelUI.Instance.CloseArrangeMode();
        FellowCasinos.SetActive(false);
        AddFriendsMenuObject.SetActive(false);
        VotingPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Like CloseAllOtherMenus with nothing kept open, and it also hides the click-away button.
    /// </summary>
    public void CloseAllMenus()
    {
        for (int i = 0; i < m_TopMenus.Count; i++)
        {
            m_TopMenus[i].SetActive(false);
        }
        for (int i = 0; i < m_TopMenuButtons.Count; i++)
        {
            // Revert all the top panel buttons to native outline
            m_TopMenuButtons[i].GetComponent<Image>().sprite = m_TopMenuButtons[i].name == "Alerts" ? ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Square_Small_Native) : m_NativeButtonSprite;
        }
        FellowCasinos.SetActive(false);
        AddFriendsMenuObject.SetActive(false);
        VotingPanel.gameObject.SetActive(false);
        m_ClickAwayObj.SetActive(false);

        InventoryPanelUI.Instance.CloseArrangeMode();
    }

    /// <summary>
    /// Adds to the running total and shows the new sum; a negative count lowers it.
    /// </summary>
    public void IncrementAlertNotificationCount(int count)
    {
        m_AlertNotificationCount += count;

        m_AlertButtonNotificationCount.text = m_AlertNotificationCount.ToString();
    }

    /// <summary>
    /// Only the label changes. Example: with a total of 5, calling this with 0 and then
    /// incrementing by 1 shows 6.
    /// </summary>
    public void SetAlertNotificationCount(int count)
    {
        m_AlertButtonNotificationCount.text = count.ToString();
    }
    #endregion

    #region Casino Census Population
    /// <summary>
    /// Handler for CheckOnline's data event: builds one scroller entry for each qualifying owner
    /// and reloads the scroller once after all are added.
    /// </summary>
    private void PopulateCasinos(string result)
    {
        for (int i = 0; i < CheckOnline.Instance.CasinoOwners.Length; i++)
        {
            if (CheckOnline.Instance.CasinoOwners[i].Name == string.Empty ||
                CheckOnline.Instance.CasinoOwners[i].FameLevel < 3 ||
                SaveManager.Instance.GetCasinoItemCount(CheckOnline.Instance.CasinoOwners[i].Grid) < 5)
            {
                // Ignore owners without a name, below fame level 3, or with fewer than 5 casino items
                continue;
            }

            // Levels are capped before the title lookup: gambler 75 becomes 60 and fame 80 becomes
            // 50.
            int maxGamblerLevels = CheckOnline.Instance.CasinoOwners[i].GamblerLevel;
            maxGamblerLevels = maxGamblerLevels > 60 ? 60 : maxGamblerLevels;
            string gamblerTitle = TitlesManager.Instance.GetGamblerTitle(maxGamblerLevels);
            int maxFameLevel = CheckOnline.Instance.CasinoOwners[i].FameLevel;
            maxFameLevel = maxFameLevel > 50 ? 50 : maxFameLevel;
            string fameTitle = TitlesManager.Instance.GetFameTitle(maxFameLevel);
            // Two-line label: the owner's name followed by " the", then the gambler title with "
            // Gambler and " and the fame title with " Tycoon".
            string casinoName = CheckOnline.Instance.CasinoOwners[i].Name + " the\n" + gamblerTitle + " Gambler and " + fameTitle + " Tycoon";
            FellowCasinoData data = new FellowCasinoData();
            data.CellView = Resources.Load<GameObject>("Prefabs/GameUI/FellowCasino").GetComponent<FellowCasinoUI>();
            // Row height scales with screen height: about 88 pixels on a 1080-pixel-tall screen.
            data.Size = 0.08116883f * Screen.height;
            data.NameText = casinoName;
            // Copied so each listener keeps its own owner index rather than the loop's final
            // value.
            int index = i;
            data.Listener = () => { VisitCasino(index); };
            m_FellowCasinosScroller.AddItem(data, false);
        }
        m_FellowCasinosScroller.Reload();
    }

    /// <summary>
    /// Only clears the characters and records the index; Update loads the grid later, once the
    /// character list is empty.
    /// </summary>
    private void VisitCasino(int index)
    {
        // Cache index for update
        m_CachedCasinoIndex = index;
        CharacterManager.Instance.Destroy();
        m_StartLoadingFellowCasino = true;
    }
    #endregion

    #region Level representation methods
    public void SetBalanceText(int value)
    {
        // N0 groups thousands with no decimals in the current culture: 1234567 shows as 1,234,567
        // under en-US.
        m_BalanceTxt.text = value.ToString("N0", CultureInfo.CurrentCulture);
    }

    public void FillGamblerBar(float value)
    {
        // Only sets the target; Update moves the visible bar toward it.
        m_GamblerLvRatio = value;
    }

    public void ResetGamblerBar()
    {
        // Sets the fill and the target to 0 at once, so the bar drops instantly instead of easing
        // down.
        m_GamblerProgress.fillAmount = 0f;
        m_GamblerLvRatio = 0f;
    }

    public void ToggleGamblerDetails()
    {
        m_GamblerDetailObj.SetActive(!m_GamblerDetailObj.activeSelf);
    }

    public void SetGamblerDetailText(string txt)
    {
        m_GamblerDetailText.text = txt;
    }

    public void FillFameBar(float value)
    {
        m_FameLvRatio = value;
    }

    public void ResetFameBar()
    {
        m_FameProgress.fillAmount = 0f;
        m_FameLvRatio = 0f;
    }

    public void ToggleFameDetails()
    {
        m_FameDetailObj.SetActive(!m_FameDetailObj.activeSelf);
    }

    public void SetFameDetailText(string txt)
    {
        m_FameDetailText.text = txt;
    }

    public void SetLevelText(int lv)
    {
        // Joins the localised words "Gambler" and "Level" and the number with single spaces.
        m_GamblerTxt.text = LanguageLoader.Instance.GetString("Gambler") + " " + LanguageLoader.Instance.GetString("Level") + " " + lv;
    }

    public void SetFameText(int lv)
    {
        m_FameTxt.text = LanguageLoader.Instance.GetString("Fame") + " " + LanguageLoader.Instance.GetString("Rank") + " " + lv;
    }
    #endregion

    #region Settings Methods
    /// <summary>
    /// Saves the account and grid locally, then the account online, before the click sound.
    /// </summary>
    private void SettingsSave()
    {
        SaveManager.Instance.SaveAccount();
        SaveManager.Instance.SaveGrid();
        CheckOnline.Instance.SaveAccountOnline();
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }

    /// <summary>
    /// Characters are destroyed before the load and rebuilt after it from InGameManager's customer
    /// count, so none exist while the grid changes.
    /// </summary>
    private void SettingsLoad()
    {
        CharacterManager.Instance.Destroy();
        SaveManager.Instance.LoadAccount();
        SaveManager.Instance.LoadGrid();
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        CharacterManager.Instance.CreateCharacters(InGameManager.Instance.CustomerCount);
    }

    private void SettingsToggleCamera()
    {
        InGameManager.Instance.ChangeCameraType();
    }
    #endregion

    #region Social Button Methods
    /// <summary>
    /// Swaps the social panel for the casinos menu, requests other casinos from CheckOnline and
    /// adds PopulateCasinos to its DataListener.
    /// </summary>
    private void OpenCasinoMenu()
    {
        SocialPanel.gameObject.SetActive(false);
        FellowCasinos.SetActive(true);
        CheckOnline.Instance.GetOtherCasinos();
        CheckOnline.Instance.DataListener += PopulateCasinos;
    }

    /// <summary>
    /// Swaps the social panel for the add-friend window; neither change goes through the top-menu
    /// lists.
    /// </summary>
    private void OpenFriendWindow()
    {
        SocialPanel.gameObject.SetActive(false);
        AddFriendsMenuObject.SetActive(true);
    }

    /// <summary>
    /// Checks in order for an empty code, a length other than 10, and the player's own code. Each
    /// failure shows a two-second localised notice and stops; a 9-character code gets the length
    /// message.
    /// </summary>
    private void AddFriend()
    {
        if (string.IsNullOrEmpty(FriendCodeField.text))
        {
			NotificationManager.Instance.CreateAndEnqueueNotification (Notification.NotificationType.Failure, LanguageLoader.Instance.GetString ("Please add your friend's code."), 2f);
            return;
        }

        if (FriendCodeField.text.Length != 10)
        {
			NotificationManager.Instance.CreateAndEnqueueNotification (Notification.NotificationType.Failure, LanguageLoader.Instance.GetString("Friend's codes are 10 characters long."), 2f);
            return;
        }

        if (FriendCodeField.text == FriendSystem.Instance.FriendCode)
        {
			NotificationManager.Instance.CreateAndEnqueueNotification (Notification.NotificationType.Failure, LanguageLoader.Instance.GetString("You need to add a Friend's Code."), 2f);
            return;
        }
        FriendSystem.Instance.SetNewFriend(FriendCodeField.text);
    }
	/// <summary>
	/// Creates the language canvas only when none is showing, so repeated clicks do nothing until
	/// LanguageSet destroys it.
	/// </summary>
	private void OpenLanguagesMenu()
	{
		if (m_LanguagesCanvas == null) {
			m_LanguagesCanvas = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/LanguageCanvas"));
			LanguagePanel lang = m_LanguagesCanvas.GetComponentInChildren<LanguagePanel>();
            // Cleared before adding so LanguageSet is the only handler on the new panel.
            lang.LanguageSetListener = null;
			lang.LanguageSetListener += LanguageSet;
		}
	}

    /// <summary>
    /// Swaps settings for the voting panel and shows either the vote buttons or the results,
    /// depending on VotingSystem.AllowVoting.
    /// </summary>
    private void OpenVotingMenu()
    {
        SettingsObj.SetActive(false);
        VotingPanel.gameObject.SetActive(true);

        VotingPanel.Votes.SetActive(VotingSystem.Instance.AllowVoting);
        VotingPanel.Results.SetActive(!VotingSystem.Instance.AllowVoting);

        if (VotingSystem.Instance.AllowVoting)
        {
            GridLayoutGroup grid = VotingPanel.Votes.GetComponentInChildren<GridLayoutGroup>();
            // Cell size scales from a 1657 by 932 reference: at 1920 by 1080 cells are about 406
            // by 81.
            grid.cellSize = new Vector2(350f * Screen.width / 1657f, 70 * Screen.height / 932f);

            // GetComponentsInChildren includes the grid's own Transform, so a count of 1 means the
            // grid is empty; items are built once and reused on later opens.
            if (grid.GetComponentsInChildren<Transform>().Length == 1)
            {
                for (int i = 0; i < VotingSystem.Instance.Items.Count; i++)
                {
                    GameObject item = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/VotingItem"));
                    item.GetComponentInChildren<TextMeshProUGUI>().text = VotingSystem.Instance.Items[i].Name;
                    // Copied so each button votes for its own item rather than the loop's final
                    // index.
                    var i1 = i;
                    SetMethod(item.GetComponent<Button>(), delegate { SetVoting(i1, VotingSystem.Instance.Items[i1].Name); });
                    item.transform.SetParent(grid.transform);
                }
            }
        }
        else
        {
            GridLayoutGroup grid = VotingPanel.Results.GetComponentInChildren<GridLayoutGroup>();
            grid.cellSize = new Vector2(350f * Screen.width / 1657f, 70 * Screen.height / 932f);

            if (grid.GetComponentsInChildren<Transform>().Length == 1)
            {
                // Total votes across all items, the denominator for each result bar.
                int total = 0;
                for (int i = 0; i < VotingSystem.Instance.Items.Count; i++)
                {
                    total += VotingSystem.Instance.Items[i].Amount;
                }

                for (int i = 0; i < VotingSystem.Instance.Items.Count; i++)
                {
                    GameObject item = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/VotingResult"));
                    item.GetComponentInChildren<TextMeshProUGUI>().text = VotingSystem.Instance.Items[i].Name;
                    // The third Image in hierarchy order shows the share: 3 of 12 votes fills
                    // 0.25. With no votes every bar is 0 rather than the result of dividing by
                    // zero.
                    item.GetComponentsInChildren<Image>()[2].fillAmount = total > 0 ? (float)VotingSystem.Instance.Items[i].Amount/(float)total : 0f;
                    item.transform.SetParent(grid.transform);
                }
            }
        }
    }

    /// <summary>
    /// Counts the vote locally, sends it by name, then reopens the panel so it follows AllowVoting
    /// afterwards; vote items that already exist are not rebuilt.
    /// </summary>
    private void SetVoting(int index, string name)
    {
        VotingSystem.Instance.Items[index].Amount++;
        VotingSystem.Instance.Vote(name);
        OpenVotingMenu();
    }

	/// <summary>
	/// After Destroy, Unity compares the canvas equal to null, which lets OpenLanguagesMenu create
	/// a fresh one.
	/// </summary>
	void LanguageSet()
	{
		if (m_LanguagesCanvas != null) {
			UnityEngine.Object.Destroy (m_LanguagesCanvas);
		}
	}
    #endregion

    #region Exit Buttons
    /// <summary>
    /// Runs AccountManager's SaveBeforeExit as a coroutine on the scene's GameManager, found
    /// through FindObjectOfType.
    /// </summary>
    private void SettingsExit()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        UnityEngine.Object.FindObjectOfType<GameManager>().StartCoroutine(AccountManager.Instance.SaveBeforeExit());
    }

    /// <summary>
    /// Clears characters, reloads the saved grid and recenters the camera before customers are
    /// recreated.
    /// </summary>
    public void CasinoExit()
    {
        CharacterManager.Instance.Destroy();
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        SaveManager.Instance.LoadGrid();
        CameraManager.Instance.CenterCamera();
        // character creation must go after load/save grid, as it rely one that to calculate queue positions
        CharacterManager.Instance.CreateCharacters(InGameManager.Instance.CustomerCount);
    }

    /// <summary>
    /// Hides the info panel before the current game's Exit runs.
    /// </summary>
    public void GameExit()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        m_InfoPanel.SetActive(false);
        InGameManager.Instance.CurrentGame.Exit();
    }
    #endregion

    #region Shop Methods
    /// <summary>
    /// Cells scale from a 926 by 579 reference and spacing from 2048 by 1536: at 1920 by 1080 cells
    /// are about 290 by 187 and spacing about 23 by 70.
    /// </summary>
    private void SetupShop()
    {
        m_ShopGrid.cellSize = new Vector2(140f * Screen.width / 926, 100 * Screen.height / 579f);
        m_ShopGrid.spacing = new Vector2(25f * Screen.width / 2048, 100 * Screen.height / 1536f);

        Button[] all = m_ShopGrid.GetComponentsInChildren<Button>();
        // Counts the WatchAds buttons passed so far, so the other buttons map to
        // Purchaser.Products in order: with WatchAds first, button 1 maps to product 0.
        int skip = 0;
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].name == "WatchAds")
            {
                skip++;
                continue;
            }
            // Prices are written only when the store is initialised; the purchase handler is bound
            // either way.
            if (Purchaser.Instance.IsInitialized())
            {
                all[i].GetComponentInChildren<TextMeshProUGUI>().text = Purchaser.Products[i - skip].metadata.localizedPriceString;
            }
            int products = i - skip; // Need to assign, due to lambda forgiveness
            SetMethod(all[i], delegate { Purchaser.Instance.BuyConsumable(products); });
        }
    }
    #endregion

    #region Characters
    /// <summary>
    /// Clears and rebuilds the scroller from the current character list; a character with an empty
    /// name is labelled with the player's name plus "'s Avatar".
    /// </summary>
    private void PopulateCharacterList()
    {
        m_CharacterScroller.RemoveAllItems();
        for (int i = 0; i < CharacterManager.Instance.CharacterList.Count; i++)
        {
            CharacterItemData data = new CharacterItemData();

            data.CellView = Resources.Load<GameObject>("Prefabs/GameUI/CharacterItem").GetComponent<CharacterItemUI>();
            data.CharacterName = string.IsNullOrEmpty(CharacterManager.Instance.CharacterList[i].CharacterName) ? AccountManager.Instance.PlayerName + "'s Avatar" : CharacterManager.Instance.CharacterList[i].CharacterName;
            data.CharacterIndex = i;
            // Row height is about 95 pixels on a 1080-pixel-tall screen.
            data.Size = 0.08787346f * Screen.height;
            int charIndex = i; // Need to assign here due to lambda forgiveness/delegate return
            data.Action = () => { GoToCharacter(charIndex); };

            m_CharacterScroller.AddItem(data, false);
        }
        m_CharacterScroller.Reload();
        m_CharactersLoaded = true;
    }

    /// <summary>
    /// On a non-null entry, enters character select mode and closes the panel through
    /// CharactersToggle, which takes its hide branch because the panel is open.
    /// </summary>
    private void GoToCharacter(int index)
    {
        Character selectedChar = CharacterManager.Instance.CharacterList[index];
        if (selectedChar != null)
        {
            InGameManager.Instance.StartCharacterSelectMode(selectedChar);
            CharactersToggle();
        }
    }
    #endregion

    #region Customization
    /// <summary>
    /// Deselects any selected character before showing the character maker.
    /// </summary>
    public void OpenAvatarCustomisation()
    {
        InGameManager.Instance.DeselectCharacter();
        AvatarManager.Instance.ShowCharacterMaker(true);
    }
    #endregion
}
