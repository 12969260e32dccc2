/*
 * Runs the in-game building layer of a casino game as a lazily created singleton that reads mouse
 * or touch input each frame, turns it into a grid cell, and drives a GameMode state machine for
 * placing, arranging, selecting, moving, storing, deleting and upgrading items, dragging out
 * walls, marking rooms, visiting and following characters. One field, m_ItemToPlace, holds the
 * item in hand, and the flags m_Buying, m_Selected and m_Placed tell the shared placement code
 * whether that item is a purchase, an item lifted from the grid, or one just set down. Start must
 * run before Initialise and Update, because it loads the materials and creates the unlocks panel
 * they use. Initialise then loads the account and grid and starts the income and quest coroutines.
 * The class also recomputes gambler and fame levels from XP and feeds the top bar, the customer
 * count, the unlock pop-ups and the quest listeners.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.EventSystems;

public partial class InGameManager
{
    /// <summary>
    /// Backing field for the singleton; stays null until Instance is first read.
    /// </summary>
    private static InGameManager s_Instance;
    /// <summary>
    /// Creates the single instance on first access and returns that same object on every later
    /// access.
    /// </summary>
    public static InGameManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new InGameManager();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Private so that the only way to get a manager is through Instance.
    /// </summary>
    private InGameManager()
    {
    }

    //Game Dictionary
    public static Dictionary<string, Game> GameDictionary = new Dictionary<string, Game>()
    {
        {"Yacht", Yacht.Instance },
        {"Slots", Slots.Instance },
        {"Roulette", Roulette.Instance },
        {"WheelOfFortune", WheelOfFortune.Instance },
        {"Keno", Keno.Instance },
        {"Poker", Poker.Instance },
        {"Blackjack", Blackjack.Instance },
        {"Bingo", Bingo.Instance },
        {"Pinball", Pinball.Instance },
        {"Pachinko", Pachinko.Instance },
        {"Lotto", Lotto.Instance },
    };

    /// <summary>
    /// SelectedMode means an item already on the grid was clicked and its context menu is open.
    /// PreviewMode makes an item follow the cursor. ArrangeMode moves an item with step buttons or
    /// clicks. RoomMode uses the same arrange controls for a room marker. WallMode drags out a line
    /// of walls. VisitMode only lets runnable items start games.
    /// </summary>
    public enum GameMode { NormalMode, PreviewMode, ArrangeMode, SelectedMode, WallMode, RoomMode, VisitMode, SelectedCharacterMode }
    
    /// <summary>
    /// MainGrid is raycast against and holds all placements; GuideGrid is only shown or hidden
    /// here, as a visual aid while placing.
    /// </summary>
    public Grid MainGrid, GuideGrid;
    /// <summary>
    /// Assigned in Start by looking up the scene object of the same name.
    /// </summary>
    public Transform PlaceableObjectContainer;
    public List<PlaceableItem> ComfortItems = new List<PlaceableItem>();
    public List<PlaceableItem> GameItems = new List<PlaceableItem>();
    /// <summary>
    /// The one item currently being placed, moved or selected, or null when none is. The context
    /// menu actions and the placement modes dereference it without a null check, so they may only
    /// run while it is set.
    /// </summary>
    private PlaceableItem m_ItemToPlace;
    /// <summary>
    /// Set by StartCharacterSelectMode and read every frame while in SelectedCharacterMode, so it
    /// must stay non-null in that mode.
    /// </summary>
    private Character m_SelectedCharacter;
    /// <summary>
    /// Current state of the input state machine that UpdateGridLogic switches on.
    /// </summary>
    private GameMode m_GameMode;
    /// <summary>
    /// The preview material replaces every material slot of an item while it is previewed, arranged
    /// or selected, so the tint colours below land on it.
    /// </summary>
    private Material m_PreviewMat, m_HighlightMat;
    /// <summary>
    /// Half-transparent tints: green when the footprint is free, red-orange when it is blocked.
    /// </summary>
    private Color m_AvailableColour, m_UnavailableColour;
    /// <summary>
    /// Result of the latest availability check for the item in hand; a placement click and
    /// ConfirmArrangePlacement do nothing useful unless it is true.
    /// </summary>
    private bool m_CanBePlaced;
    /// <summary>
    /// Has a different meaning per mode. After a direct placement in PreviewMode it makes the next
    /// frame fall back to NormalMode, in NormalMode it blocks picking up an item, and in WallMode
    /// it marks that the first wall cell has been pressed.
    /// </summary>
    private bool m_Placed;
    /// <summary>
    /// Index 0 to 3 of the current rotation; it is copied from the item's direction when a preview
    /// or arrange session starts, so R and RotateObject continue from the item's actual facing.
    /// </summary>
    private int m_RotCounter;
    /// <summary>
    /// Counts how long the button is held over an item in NormalMode; the mode changes reset it to
    /// 0.
    /// </summary>
    private float m_MouseDown;
    private float m_DeltaMouse;
    /// <summary>
    /// Backing field for CameraLock; read through the property so that locking also halts camera
    /// motion.
    /// </summary>
    private bool m_CameraLock;
    /// <summary>
    /// Last grid cell hit by the cursor ray, reused on frames where the ray misses the grid so the
    /// preview does not jump to cell (0,0).
    /// </summary>
    private Vector3 m_CachedGridPos;

    //For test mode
    private bool m_Buying;
    /// <summary>
    /// True when m_ItemToPlace is an item already on the grid rather than a new one, which makes
    /// DeselecteItemInPreview put it back instead of destroying it.
    /// </summary>
    private bool m_Selected;
    /// <summary>
    /// Cell and facing recorded in StartSelectedMode, so that a cancelled move can restore the item
    /// exactly where it was.
    /// </summary>
    private Vector3 m_OriginalOnGridPos;
    private PlaceableItem.RotDirection m_OriginalDirection;

    //For wall mode
    private Vector3 m_WallFirstGridPos;
    /// <summary>
    /// Horizontal when the cursor shares the anchor's z, vertical when it shares the anchor's x;
    /// both are true while the cursor is still on the anchor cell.
    /// </summary>
    private bool m_WallIsHorizontal, m_WallIsVertical;
    /// <summary>
    /// Signed distance from the anchor to the cursor along the wall's axis, computed as anchor
    /// minus cursor, so dragging toward higher coordinates makes it negative.
    /// </summary>
    private int m_WallLength;
    /// <summary>
    /// Preview walls for the current drag, rebuilt whenever their needed count changes.
    /// </summary>
    private List<Wall> m_WallPreviewList;

    //For reward week
    private bool m_PlacingReward;

    //References
    public InGameMenu InGameGUI;

    //Rects
    private Rect m_ConstrantRect = new Rect(0, Screen.height * 0.8f, Screen.width, Screen.height * 0.2f);
    /// <summary>
    /// Both rectangles use a top-left origin and cover the bottom of the screen: this one the
    /// lowest 30 percent, used when the extra inventory section is open, the other the lowest 20
    /// percent. Their size comes from the screen size when the manager is constructed.
    /// </summary>
    private Rect m_ExtraConstrantRect = new Rect(0, Screen.height * 0.7f, Screen.width, Screen.height * 0.3f);

    //XP and stuff
    private float m_OldXpCap;
    /// <summary>
    /// Fame threshold of the level below the current one, filled by InitialiseXPbar.
    /// </summary>
    public float OldFameCap;
    /// <summary>
    /// Reset to 0 each time isOnline is set to true.
    /// </summary>
    private float m_IncomeTimer;
    private bool _isOnline;
    /// <summary>
    /// Setting this to true also restarts m_IncomeTimer; setting it to false leaves the timer
    /// alone.
    /// </summary>
    public bool isOnline
    {
        get { return _isOnline; }
        set
        {
            _isOnline = value;
            if(value == true)
            {
                m_IncomeTimer = 0;
            }
        }
    }

    /// <summary>
    /// Levels seen at the end of the last recalculation. A higher new level is treated as a
    /// level-up, and the unlocks of each level in between are shown. Both start at 0.
    /// </summary>
    private int m_PreviousFameLevel;
    private int m_PreviousGamblerLevel;

    //Game
    public Game CurrentGame;
    /// <summary>
    /// Number of customers the current fame level allows, kept up to date by UpdateCustomerCount.
    /// </summary>
    public int CustomerCount;
    public const float COMFORT_PER_STAMINA = 10.0f;
    public const int BASE_INCOME = 10;

    //Details view
    private bool m_IsDetailedView;

    //Lights
    private List<GameObject> m_Lights = new List<GameObject>();

    //Unlocks
    private UnlocksPanel m_UnlocksPanel;

	//Arrange Stuffz
    public bool UseArrangeMode;
    /// <summary>
    /// Cell the item occupies in Arrange or Room mode; moved by the step buttons and by clicks, and
    /// used by ConfirmArrangePlacement as the final cell.
    /// </summary>
    private Vector3 m_ArrangeGridPos;
    /// <summary>
    /// Turning the lock on also stops any camera motion already in progress, and while it is on
    /// Update skips the camera's own update.
    /// </summary>
    public bool CameraLock
    {
        get { return m_CameraLock; }
        set { m_CameraLock = value; if (m_CameraLock) { CameraManager.Instance.StopCameraMovement(); } }
    }

    /// <summary>
    /// Sets up defaults and loads assets; it must run before Initialise and Update, since Update
    /// reads m_UnlocksPanel and the placement modes use the materials loaded here. If no object
    /// named PlaceableObjectContainer exists, reading .transform on the null result throws.
    /// </summary>
    public void Start()
    {
        m_GameMode = GameMode.NormalMode;
        m_PreviewMat = Resources.Load("Material/PreviewMat") as Material;
        m_HighlightMat = Resources.Load("Material/HighlightMat") as Material;
        m_AvailableColour = new Color(0.55f, 1f, 0.55f, 0.5f);
        m_UnavailableColour = new Color(1f, 0.2f, 0.0f, 0.5f);
        m_CanBePlaced = true;
        m_Placed = false;
        PlaceableObjectContainer = GameObject.Find("PlaceableObjectContainer").transform;
        m_RotCounter = 0;

        // Assigned through the property rather than the field, so the camera is told to stop as
        // well.
        CameraLock = false;

        m_Buying = true;
        m_Selected = false;

        // Set through the property, while the timer reset on the next line covers the case the
        // property leaves out, namely false.
        isOnline = false;
        m_IncomeTimer = 0;

        // Must exist before WallMode runs, because UpdateWallMode reads its Count.
        m_WallPreviewList = new List<Wall>();
        UseArrangeMode = true;
		// The unlocks panel is instantiated once from a prefab and reused for every level-up
		// pop-up.
		m_UnlocksPanel = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/Unlocks Canvas")).GetComponent<UnlocksPanel>();
    }

    /// <summary>
    /// Binds the GUI, loads the saved account and grid, and then brings the session online. With
    /// load false the gambler and fame levels are reset before fame is recomputed. With load true
    /// the loaded levels are kept. The current menu must be an InGameMenu, or the cast throws.
    /// </summary>
    public void Initialise(bool load = false)
    {
        //References
        InGameGUI = (InGameMenu)MenuManager.Instance.GetCurrentMenu();

        //Load account
        SaveManager.Instance.LoadAccount();
        SaveManager.Instance.LoadGrid();

        if (load)
        {
        }
        else
        {
            // A fresh game starts at gambler level 1 with no XP. Fame level is set to 1 only as a
            // starting point, because UpdateFameXP below derives the real level from the stored
            // Fame.
            AccountManager.Instance.GamblerLV = 1;
            AccountManager.Instance.GamblerXP = 0;
            AccountManager.Instance.FameLV = 1;

            UpdateFameXP();
        }

        // Gives players without a stored name, whether null or empty, a default one.
        if(String.IsNullOrEmpty(AccountManager.Instance.PlayerName))
        {
            AccountManager.Instance.PlayerName = "NewPlayer";
        }
        // A stored value of 1 skips to hiding the welcome panel; any other value, including 0 when
        // the key was never set, opens the language panel first.
        if (PlayerPrefs.GetInt("NEW_PLAYER") == 1)
        {
            TutorialManager.Instance.HideWelcomePanel();
        }
        else
        {
            TutorialManager.Instance.ShowLanguagePanel();
        }

        //Bonuses
        CharacterManager.Instance.UpdateMaxStaminaBonus();

        //Lights
        CreateLights();

        //Total Winnings
        AccountManager.Instance.LoadTotalWinnings();

        //Income
        GameManager gm = Camera.main.GetComponent<GameManager>();

        // The coroutines run on the GameManager attached to the main camera, since this class is
        // not a MonoBehaviour and cannot start them itself.
        gm.StartCoroutineMethod(AccountManager.Instance.UpdateOfflineIncome());
        gm.StartCoroutineMethod(AccountManager.Instance.GetIncomeDateAndSaveAccount());

        //Daily Quests
        gm.StartCoroutine(AccountManager.Instance.CheckForNewDailyQuests());

        // Going online here restarts the income timer through the property.
        isOnline = true;
        AudioManager.Instance.PlayPuzzleMusicNow(ResourcesManager.Instance.GetAudio(ResourcesManager.GameAudio.AMBIENCES_Medieval_Village_loop_stereo));
    }

    /// <summary>
    /// Per-frame driver. Grid input is processed only when the pointer is not over a UI element, so
    /// taps on panels do not also select or place items. The camera lock and editor shortcuts
    /// follow.
    /// </summary>
    public void Update()
    {
        if(Input.touchCount > 0)
        {
            // With touches present, the UI test uses the first touch's fingerId, because the
            // parameterless overload checks the mouse pointer.
            if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                UpdateGridLogic();
            }
        }
        else
        {
            if (!EventSystem.current.IsPointerOverGameObject())
                UpdateGridLogic();
        }

       
        // A press inside the open inventory panel's area locks the camera, and a press outside
        // unlocks it. When the inventory is closed the lock is left as it was.
        if(Input.GetMouseButtonDown(0))
        {
            // Input.mousePosition has its origin at the bottom left, while the Rects are built
            // from the top, so y is flipped first. On a 1000-pixel-high screen a press at y=100
            // becomes 900, which lies inside the 20 percent rectangle spanning 800 to 1000.
            Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if(InventoryPanelUI.Instance.IsOpen && InventoryPanelUI.Instance.IsExtraOpen)
            {
                CameraLock = m_ExtraConstrantRect.Contains(mousePos);
            }
            else if(InventoryPanelUI.Instance.IsOpen)
            {
                CameraLock = m_ConstrantRect.Contains(mousePos);
            }
        }

        // While the unlocks pop-up is visible the camera is locked every frame, overriding any
        // unlock from the code above.
        if(m_UnlocksPanel.gameObject.activeSelf)
        {
            CameraLock = true;
        }

        //Update camera movement if camera lock is false
        if (!CameraLock) CameraManager.Instance.Update();

        // Editor-only debug shortcut that adds 5 gambler XP and logs the XP next to a level
        // threshold.
        if(Application.isEditor && Input.GetKeyDown(KeyCode.L))
        {
            GainGamblerXP(5);
            Debug.Log(AccountManager.Instance.GamblerXP + " /  " + AccountManager.Instance.CalculateFameXPNeededToLevel(AccountManager.Instance.GamblerLV));
        }

        // Switches between perspective and orthographic camera; unlike the other keys this one is
        // not limited to the editor.
        if(Input.GetKeyDown(KeyCode.C))
        {
            ChangeCameraType();
        }

        // Editor-only: shows a reward screen with five rewards drawn from all rarities.
        if (Application.isEditor && Input.GetKeyDown(KeyCode.S))
        {
            int number = UnityEngine.Random.Range(1, 5);
            Reward[] r = RewardManager.Instance.GenerateReward(5, RewardManager.Instance.AllRarities);
            RewardManager.Instance.ShowRewardUI(r);
        }

        // Editor-only: replaces every active quest with one new random daily quest.
        if (Application.isEditor && Input.GetKeyDown(KeyCode.Q))
        {
            QuestManager.Instance.ActiveQuestList.Clear();
            QuestManager.Instance.CreateNewRandomDailyQuest();
        }

        // Editor-only: adds 10000 to the balance.
        if (Application.isEditor && Input.GetKeyDown(KeyCode.M))
        {
            AccountManager.Instance.ChangeBalance(10000);
        }

    }

    /// <summary>
    /// Customers equal fame level minus one, so level 1 gives 0 and level 4 gives 3; the quest
    /// system is told the new count.
    /// </summary>
    public void UpdateCustomerCount()
    {
        if (AccountManager.Instance.FameLV == 1) CustomerCount = 0;
        else CustomerCount = AccountManager.Instance.FameLV - 1;
        QuestManager.Instance.CustomerListener(this, CustomerCount);
    }

    /// <summary>
    /// Starts placing a newly bought item. Any item already in hand is dropped first. The price is
    /// checked after the item is created, so on insufficient funds the new object is removed again
    /// and no placement mode is started.
    /// </summary>
    public void CreateNewItem(string itemName, int index = -1)
    {
        if (m_ItemToPlace != null)
        {
            DeselecteItemInPreview();
        }

        // Any item name containing the lowercase text "wall" is built as a Wall instead of a
        // generic placeable item.
        if (itemName.Contains("wall"))
        {
            m_ItemToPlace = new Wall(ItemManager.Instance.ItemDictionary[itemName], Vector3.zero, PlaceableItem.RotDirection.Left, MainGrid, true);
        }
        else
        {
            // index is passed through to the item constructor; its default of -1 is used when the
            // caller gives none.
            m_ItemToPlace = new PlaceableItem(ItemManager.Instance.ItemDictionary[itemName], Vector3.zero, PlaceableItem.RotDirection.Left, MainGrid, true, index);
        }

        if(m_ItemToPlace.ItemData.Price > AccountManager.Instance.Balance)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Insufficient funds!", 2);
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
            GameObject.Destroy(m_ItemToPlace.GameObj);
            m_ItemToPlace = null;
            return;
        }

        // The spawn cell lies five cells ahead of the camera container on x and z, floored and
        // clamped to 1 through size minus 1. For a camera at (12.7, y, 3.2) that is (17, 0, 8).
        // ClampInGrid then pulls it in far enough for the item's footprint.
        if(UseArrangeMode)
        {
            float x = Mathf.Clamp(Mathf.FloorToInt(CameraManager.Instance.CameraContainer.position.x) + 5.0f, 1, MainGrid.GetRowsSize() - 1);
            float z = Mathf.Clamp(Mathf.FloorToInt(CameraManager.Instance.CameraContainer.position.z) + 5.0f, 1, MainGrid.GetColumnsSize() - 1);
            Vector3 pos = new Vector3(x, 0, z);

            // ClampInGrid is evaluated here and again for StartArrangeMode with the same inputs,
            // so both get the same cell.
            Vector3 positionOnGrid = m_ItemToPlace.CorrectPositionOnGrid(ClampInGrid(pos), MainGrid);

            m_ItemToPlace.GameObj.transform.position = positionOnGrid;
            StartArrangeMode(ClampInGrid(pos));
        }
        else
        {
            StartPreviewMode();
        }

        // Marks the item as a purchase for the later Place call.
        m_Buying = true;
        ContextPanelUI.Instance.HideContextMenu();
        CameraLock = false;
        m_Selected = false;
    }

    /// <summary>
    /// Like CreateNewItem, but for an item taken from the inventory. It skips the price check,
    /// faces the item Right, clears m_Buying so placement is not treated as a purchase, and sets
    /// m_PlacingReward so the inventory panel returns to inventory mode once the item is placed.
    /// </summary>
    public void CreateInvItem(string itemName, int index)
    {
        if (m_ItemToPlace != null)
        {
            DeselecteItemInPreview();
        }

        if (itemName.Contains("wall"))
        {
            m_ItemToPlace = new Wall(ItemManager.Instance.ItemDictionary[itemName], Vector3.zero, PlaceableItem.RotDirection.Right, MainGrid, true);
        }
        else
        {
            m_ItemToPlace = new PlaceableItem(ItemManager.Instance.ItemDictionary[itemName], Vector3.zero, PlaceableItem.RotDirection.Right, MainGrid, true, index);
        }

        m_Buying = false;
        m_PlacingReward = true;

        if (UseArrangeMode)
        {
            // Unlike CreateNewItem, the spawn cell is not pre-clamped to the grid; only
            // ClampInGrid adjusts it, and it shifts each axis at most once.
            Vector3 pos = new Vector3(Mathf.FloorToInt(CameraManager.Instance.CameraContainer.position.x) + 5.0f, 0, Mathf.FloorToInt(CameraManager.Instance.CameraContainer.position.z) + 5.0f);

            Vector3 positionOnGrid = m_ItemToPlace.CorrectPositionOnGrid(ClampInGrid(pos), MainGrid);

            m_ItemToPlace.GameObj.transform.position = positionOnGrid;
            StartArrangeMode(ClampInGrid(pos));
        }
        else
        {
            StartPreviewMode();
        }
        ContextPanelUI.Instance.HideContextMenu();
        CameraLock = false;
        m_Selected = false;
    }

    /// <summary>
    /// Lifts the selected item off the grid so it can be re-placed. m_Selected stays true from
    /// StartSelectedMode, so cancelling returns the item to its recorded cell.
    /// </summary>
    public void ContextMenuMove()
    {
        m_ItemToPlace.Move(MainGrid);
        // A move is not a purchase, so the later Place call must not see m_Buying as true.
        m_Buying = false;
        GuideGrid.IsVisible = true;

        if (UseArrangeMode)
        {
            StartArrangeMode(m_ItemToPlace.OnGridPosition);
        }
        else
        {
            // Without arrange mode the item simply follows the cursor in PreviewMode until
            // clicked.
            m_GameMode = GameMode.PreviewMode;
        }

        ContextPanelUI.Instance.HideContextMenu();
        m_MouseDown = 0.0f;
        CameraLock = false;
    }

    /// <summary>
    /// Takes the selected item off the grid with Remove's flag false, while ContextMenuDelete
    /// passes true. It also switches the inventory panel to storage. m_ItemToPlace keeps pointing
    /// at the removed item.
    /// </summary>
    public void ContextMenuStore()
    {
        m_ItemToPlace.Remove(MainGrid, false);
        m_Selected = false;
        ContextPanelUI.Instance.HideContextMenu();
        m_MouseDown = 0.0f;
        m_GameMode = GameMode.NormalMode;
        InventoryPanelUI.Instance.isStorage = true;
        CameraLock = false;
    }

    /// <summary>
    /// Deletes the selected item. The coin animation starts from the item's on-screen position,
    /// which is read before Remove is called.
    /// </summary>
    public void ContextMenuDelete()
    {
        TokenManager.Instance.AnimateCoinToken(Camera.main.WorldToScreenPoint(m_ItemToPlace.GameObj.transform.position), InGameGUI.CoinUIPos);
        m_ItemToPlace.Remove(MainGrid, true);
        m_ItemToPlace = null;
        m_Selected = false;
        m_MouseDown = 0.0f;
        m_GameMode = GameMode.NormalMode;
        ContextPanelUI.Instance.HideContextMenu();
        CameraLock = false;
    }

    /// <summary>
    /// Starts the casino game bound to the selected item at the item's level, shows the game GUI,
    /// switches the global game state to play, and drops the selection.
    /// </summary>
    public void ContextMenuPlay()
    {
        m_ItemToPlace.RestoreOriginalMat();
        ContextPanelUI.Instance.HideContextMenu();
        m_Selected = false;
        m_GameMode = GameMode.NormalMode;
        CurrentGame = m_ItemToPlace.ItemData.Game;
        CurrentGame.Level = m_ItemToPlace.ItemData.Level;
        m_ItemToPlace.ItemData.Game.Start();
        ShowCasinoModeGUI(true);
        GameManager.CurrentGameState = GameManager.GameState.PlayState;
        m_MouseDown = 0.0f;
        CameraLock = false;
        m_ItemToPlace = null;
        CameraManager.Instance.FollowModeOn = false;
    }

    /// <summary>
    /// Buttons 1 to 5 buy scratch cards of rising price and rarity, from 2000 for Common to 500000
    /// for Legendary; any other index does nothing.
    /// </summary>
    public void ContextMenuBuyTicket(int index)
    {
        switch(index)
        {
            case 1:
                LotteryManager.Instance.BuyNewScratchCard(2000, RewardManager.Rarity.Common);
                break;
            case 2:
                LotteryManager.Instance.BuyNewScratchCard(10500, RewardManager.Rarity.Uncommon);
                break;
            case 3:
                LotteryManager.Instance.BuyNewScratchCard(50000, RewardManager.Rarity.Rare);
                break;
            case 4:
                LotteryManager.Instance.BuyNewScratchCard(100000, RewardManager.Rarity.Epic);
                break;
            case 5:
                LotteryManager.Instance.BuyNewScratchCard(500000, RewardManager.Rarity.Legendary);
                break;
        }
    }

    /// <summary>
    /// Replaces the selected item with its upgrade after checking the fame level, then the gambler
    /// level, then the coins, and stops at the first check that fails with a warning. On success
    /// the upgrade keeps the old cell and facing, and only the price difference is charged.
    /// </summary>
    public void ContextMenuUpgrade()
    {
        Item upgradedItem = m_ItemToPlace.ItemData.GetUpgradeItemRef();

        if(upgradedItem == null)
        {
            Debug.LogError(m_ItemToPlace.ItemData.Name + " not upgradeable");
            return;
        }

        //Check if it satisies the conditions for upgrade!
        //Fame
        if(upgradedItem.UnlockAtFameLevel > AccountManager.Instance.FameLV)
        {
            // The level number is appended right after the translated "Level" text, with no space
            // between them.
            string str = LanguageLoader.Instance.GetString("Requires") + " " + LanguageLoader.Instance.GetString("Fame") + " " +
                                        LanguageLoader.Instance.GetString("Level") + upgradedItem.UnlockAtFameLevel;
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Warning, str, 2);
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
            return;
        }
        //Gambler
        if (upgradedItem.UnlockAtGamblerLevel > AccountManager.Instance.GamblerLV)
        {
            string str = LanguageLoader.Instance.GetString("Requires") + " " + LanguageLoader.Instance.GetString("Gambler") + " " +
                                        LanguageLoader.Instance.GetString("Level") + upgradedItem.UnlockAtGamblerLevel;
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Warning, str, 2);
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
            return;
        }
        //Coins
        Vector3 currOnGridPosition = m_ItemToPlace.OnGridPosition;
        PlaceableItem.RotDirection currRotationDirection = m_ItemToPlace.Direction;
        // Only the difference is charged: an upgrade costing 5000 over an item costing 2000 costs
        // 3000. If the upgrade were cheaper, the difference would be negative, the check below
        // would pass, and ChangeBalance would receive a positive amount.
        float newCost = upgradedItem.Price - m_ItemToPlace.ItemData.Price;

        //Purchasing
        if(newCost > AccountManager.Instance.Balance)
        {
            // Shows how many more chips are needed: with a cost of 3000 and a balance of 1000 it
            // reports 2000.
            string str = LanguageLoader.Instance.GetString("Requires") + " " + Mathf.Abs(newCost - AccountManager.Instance.Balance) + " " +
                        LanguageLoader.Instance.GetString("Chips") + " " + LanguageLoader.Instance.GetString("more");
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Warning, str, 2);
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
            return;
        }
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_GetMoney);
        m_ItemToPlace.Remove(MainGrid, false);
        // The old item is dropped from the owned list before the upgrade is added to the
        // inventory, so the account lists only the upgraded item.
        AccountManager.Instance.OwnedItems.Remove(m_ItemToPlace.ItemData);
        m_ItemToPlace = null;
        // The upgrade is created directly at the old cell, with false as the last constructor
        // argument, where new purchases pass true.
        m_ItemToPlace = new PlaceableItem(upgradedItem, currOnGridPosition, currRotationDirection, MainGrid, false);
        AccountManager.Instance.AddItemToInventory(upgradedItem);
        AccountManager.Instance.ChangeBalance(-newCost);
        m_Selected = false;
        ContextPanelUI.Instance.HideContextMenu();
        m_GameMode = GameMode.NormalMode;
        CameraLock = false;
        CameraManager.Instance.FollowModeOn = false;
        m_MouseDown = 0.0f;
        m_ItemToPlace = null;

        // Saves the grid locally and the account online right after the balance changes.
        SaveManager.Instance.SaveGrid();
        CheckOnline.Instance.SaveAccountOnline();
    }

    /// <summary>
    /// Turns the item in hand a quarter step, continuing from m_RotCounter.
    /// </summary>
    public void RotateObject()
    {
        m_ItemToPlace.Rotate(NextRotation());
    }

    /// <summary>
    /// While detail view is on, the guide grid stays visible after a placement or cancel, because
    /// those only hide it when detail view is off.
    /// </summary>
    public void ToggleDetailView()
    {
        m_IsDetailedView = !m_IsDetailedView;
        GuideGrid.IsVisible = m_IsDetailedView;
    }

    public void ShowCasinoModeGUI(bool show)
    {
        InGameGUI.CasinoGameMode(show);
    }

    /// <summary>
    /// Flips between the two camera types.
    /// </summary>
    public void ChangeCameraType()
    {
        CameraManager.Instance.CamType = (CameraManager.Instance.CamType == CameraManager.CameraType.Perspective) ? CameraManager.CameraType.Orthographic : CameraManager.CameraType.Perspective;
    }

    public void SetPerspectiveCamera()
    {
        CameraManager.Instance.CamType = CameraManager.CameraType.Perspective;
    }

    /// <summary>
    /// Commits the arranged item or room when the last check found the cells free, and otherwise
    /// only plays the error sound. Afterwards it saves, hides the arrange controls, returns to
    /// NormalMode and shows characters again.
    /// </summary>
    public void ConfirmArrangePlacement()
    {
        if(m_CanBePlaced)
        {
            if(m_GameMode == GameMode.RoomMode)
            {
                // A room is stored as the bounding box of the marker's occupied cells. Cells
                // (3,4), (4,4), (3,5) and (4,5) give AddRoom(3, 4, 4, 5).
                Cell[] cells = m_ItemToPlace.OccupyingSpaces;
                int minX, minZ;
                // The minimums start at int.MaxValue and the maximums at -1, so the first cell
                // sets all four bounds.
                minX = minZ = int.MaxValue;
                int maxX, maxZ;
                maxX = maxZ = -1;
                for (int i = 0; i < cells.Length; i++)
                {
                    if(cells[i].CoordX < minX)
                    {
                        minX = cells[i].CoordX;
                    }
                    if(cells[i].CoordX > maxX)
                    {
                        maxX = cells[i].CoordX;
                    }
                    if(cells[i].CoordZ < minZ)
                    {
                        minZ = cells[i].CoordZ;
                    }
                    if(cells[i].CoordZ > maxZ)
                    {
                        maxZ = cells[i].CoordZ;
                    }
                }
                MainGrid.AddRoom(minX, minZ, maxX, maxZ);
                // The marker is only a preview and is destroyed once the room is recorded. Unity
                // destroys objects at the end of the frame, so the fame token below can still read
                // its position.
                GameObject.Destroy(m_ItemToPlace.GameObj);
                WallManager.Instance.Show(true);
            }
            else
            {
                // Passes m_Buying and m_Selected so Place can tell a purchase, a move of an
                // existing item, and an inventory placement apart.
                m_ItemToPlace.Place(m_ArrangeGridPos, MainGrid, m_Buying, m_Selected);
            }
            TokenManager.Instance.AnimateFameToken(Camera.main.WorldToScreenPoint(m_ItemToPlace.GameObj.transform.position), InGameGUI.FameUIPos);
            m_ItemToPlace = null;
            m_Placed = true;
            m_Buying = true;
            // An item from the inventory returns the panel to inventory mode once placed.
            if (m_PlacingReward)
            {
                InventoryPanelUI.Instance.SwitchToInventoryMode();
                m_PlacingReward = false;
            }
            // The guide grid stays visible only while detail view is on.
            if (!m_IsDetailedView) GuideGrid.IsVisible = false;
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_PlaceItem);

            SaveManager.Instance.SaveGrid();
            CheckOnline.Instance.SaveAccountOnline();

            ArrangePanelUI.Instance.HideArrangeControls();
            m_Placed = false;
            m_GameMode = GameMode.NormalMode;
            CameraManager.Instance.FollowModeOn = false;
            InventoryPanelUI.Instance.HideArrangeModeButton(false);
            // Pairs with the arrange mode opened when placement began, so the inventory panel
            // leaves arrange mode again.
            InventoryPanelUI.Instance.ToggleArrangeMode();
            CharacterManager.Instance.ShowCharacters(true);
        }
        else
        {
            AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
        }
    }

    /// <summary>
    /// Abandons the arranged item. A selected item goes back to its original cell and a new one is
    /// destroyed. The UI is then restored, and walls hidden by room mode are shown again.
    /// </summary>
    public void CancelArrangePlacement()
    {
        DeselecteItemInPreview();
        if (!m_IsDetailedView) GuideGrid.IsVisible = false;
        ArrangePanelUI.Instance.HideArrangeControls();
        CameraManager.Instance.FollowModeOn = false;
        InventoryPanelUI.Instance.HideArrangeModeButton(false);
        InventoryPanelUI.Instance.ToggleArrangeMode();
        CharacterManager.Instance.ShowCharacters(true);
        WallManager.Instance.Show(true);
    }

    /// <summary>
    /// Steps the arranged item by (x, z) cells. The allowed range depends on the facing, because
    /// the footprint extends toward different sides. If the step leaves the range it is undone and
    /// the error sound plays. Facing Right on a 20-row grid with CellWidth 3 allows x from 1 to 16,
    /// so a step from 16 to 17 is reverted.
    /// </summary>
    public void MoveItemInArrangeMode(int x, int z)
    {
        m_ArrangeGridPos += new Vector3(x, 0, z);

        switch(m_ItemToPlace.Direction)
        {
            case PlaceableItem.RotDirection.Right:
                {
                    if(m_ArrangeGridPos.x >= MainGrid.GetRowsSize() - m_ItemToPlace.ItemData.CellWidth ||
                        m_ArrangeGridPos.x < 1 ||
                        m_ArrangeGridPos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellHeight ||
                        m_ArrangeGridPos.z < 1)
                    {
                        m_ArrangeGridPos -= new Vector3(x, 0, z);
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
                        return;
                    }
                    break;
                }
            case PlaceableItem.RotDirection.Down:
                {
                    if(m_ArrangeGridPos.x >= MainGrid.GetRowsSize() - m_ItemToPlace.ItemData.CellHeight ||
                        m_ArrangeGridPos.x < 1 ||
                        m_ArrangeGridPos.z >= MainGrid.GetColumnsSize() - 1 ||
                        m_ArrangeGridPos.z < m_ItemToPlace.ItemData.CellWidth)
                    {
                        m_ArrangeGridPos -= new Vector3(x, 0, z);
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
                        return;
                    }
                    break;
                }
            case PlaceableItem.RotDirection.Left:
                {
                    if(m_ArrangeGridPos.x >= MainGrid.GetRowsSize() - 1 ||
                        m_ArrangeGridPos.x < m_ItemToPlace.ItemData.CellWidth||
                        m_ArrangeGridPos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellHeight ||
                        m_ArrangeGridPos.z < 1)
                    {
                        m_ArrangeGridPos -= new Vector3(x, 0, z);
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
                        return;
                    }
                    break;
                }
            case PlaceableItem.RotDirection.Up:
                {
                    if(m_ArrangeGridPos.x >= MainGrid.GetRowsSize() - m_ItemToPlace.ItemData.CellHeight ||
                        m_ArrangeGridPos.x < 1 ||
                        m_ArrangeGridPos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellWidth ||
                        m_ArrangeGridPos.z < 1)
                    {
                        m_ArrangeGridPos -= new Vector3(x, 0, z);
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
                        return;
                    }
                    break;
                }
        }

        // After a valid step only the matching update runs, so a room marker is checked against
        // rooms and an item against the grid.
        if(m_GameMode == GameMode.RoomMode)
        {
            UpdateRoomArrangement();
        }
        else
        {
            UpdateItemArrangement();
        }
    }

    /// <summary>
    /// Moves the arranged item to m_ArrangeGridPos and recomputes its occupied cells and whether
    /// they are free. It tints every material slot to match the result and points the follow camera
    /// at the item.
    /// </summary>
    private void UpdateItemArrangement()
    {
        m_ItemToPlace.UpdateOccupiedSpace(m_ArrangeGridPos, MainGrid);

        Vector3 positionOnGrid = m_ItemToPlace.CorrectPositionOnGrid(m_ArrangeGridPos, MainGrid);
        m_ItemToPlace.GameObj.transform.position = positionOnGrid;

        if(m_GameMode == GameMode.RoomMode)
        {
            m_CanBePlaced = m_ItemToPlace.CheckRoomAvailability();
        }
        else
        {
            m_CanBePlaced = m_ItemToPlace.CheckGridAvailability();
        }
        

        if(m_CanBePlaced)
        {
            for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
            {
                m_ItemToPlace.Renderer.materials[i].color = m_AvailableColour;
            }
        }
        else
        {
            for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
            {
                m_ItemToPlace.Renderer.materials[i].color = m_UnavailableColour;
            }
        }

        CameraManager.Instance.SetFollowModeTarget(m_ItemToPlace.GameObj.transform.position.x, m_ItemToPlace.GameObj.transform.position.z, false);
    }

    /// <summary>
    /// Same as UpdateItemArrangement for the room marker. The marker is lifted 0.001 above its grid
    /// position, as StartArrangeMode does, and checked against rooms instead of the grid.
    /// </summary>
    private void UpdateRoomArrangement()
    {
        m_ItemToPlace.UpdateOccupiedSpace(m_ArrangeGridPos, MainGrid);

        Vector3 positionOnGrid = m_ItemToPlace.CorrectPositionOnGrid(m_ArrangeGridPos, MainGrid);
        m_ItemToPlace.GameObj.transform.position = positionOnGrid + new Vector3(0, 0.001f, 0);

        m_CanBePlaced = m_ItemToPlace.CheckRoomAvailability();

        if (m_CanBePlaced)
        {
            for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
            {
                m_ItemToPlace.Renderer.materials[i].color = m_AvailableColour;
            }
        }
        else
        {
            for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
            {
                m_ItemToPlace.Renderer.materials[i].color = m_UnavailableColour;
            }
        }

        CameraManager.Instance.SetFollowModeTarget(m_ItemToPlace.GameObj.transform.position.x, m_ItemToPlace.GameObj.transform.position.z, false);
    }

    /// <summary>
    /// Turns the new item into a cursor-following preview. Every material slot is swapped for the
    /// preview material so the tints can be applied, the rotation counter is synced to the item's
    /// facing, and characters are hidden. If the item has a PulsatingMaterial component, it is
    /// disabled.
    /// </summary>
    private void StartPreviewMode()
    {
        Material[] list = new Material[m_ItemToPlace.Renderer.materials.Length];
        for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
        {
            list[i] = m_PreviewMat;
        }

        m_ItemToPlace.Renderer.materials = list;

        m_RotCounter = (int)m_ItemToPlace.Direction;

        m_GameMode = GameMode.PreviewMode;
        GuideGrid.IsVisible = true;

        CharacterManager.Instance.ShowCharacters(false);

        //Disable pulsate script
        if(m_ItemToPlace.GameObj.GetComponent<PulsatingMaterial>() != null)
        {
            m_ItemToPlace.GameObj.GetComponent<PulsatingMaterial>().enabled = false;
        }
    }

    /// <summary>
    /// Runs each frame in PreviewMode: moves the item to the cursor cell, recomputes its footprint
    /// and tints it by whether that footprint is free.
    /// </summary>
    private void UpdatePreviewMode(Vector3 gridPos)
    {
        m_ItemToPlace.UpdateOccupiedSpace(gridPos, MainGrid);

        Vector3 positionOnGrid = m_ItemToPlace.CorrectPositionOnGrid(gridPos, MainGrid);
        m_ItemToPlace.GameObj.transform.position = positionOnGrid;

        m_CanBePlaced = m_ItemToPlace.CheckGridAvailability();

        if (m_CanBePlaced)
        {
            for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
            {
                m_ItemToPlace.Renderer.materials[i].color = m_AvailableColour;
            }
        }
        else
        {
            for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
            {
                m_ItemToPlace.Renderer.materials[i].color = m_UnavailableColour;
            }
        }
    }

    /// <summary>
    /// Enters arrange mode with the item at gridPos. It swaps materials, runs one footprint and
    /// availability check, tints the item, and then switches the mode to ArrangeMode. The RoomMode
    /// test runs before that switch, which is why StartRoomMode sets RoomMode both before and after
    /// calling this.
    /// </summary>
    public void StartArrangeMode(Vector3 gridPos)
    {
        Material[] list = new Material[m_ItemToPlace.Renderer.materials.Length];
        for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
        {
            list[i] = m_PreviewMat;
        }

        m_ItemToPlace.Renderer.materials = list;

        m_RotCounter = (int)m_ItemToPlace.Direction;

        GuideGrid.IsVisible = true;
        m_ArrangeGridPos = gridPos;

        //Update once
        m_ItemToPlace.UpdateOccupiedSpace(m_ArrangeGridPos, MainGrid, true);
        if(m_GameMode == GameMode.RoomMode)
        {
            m_CanBePlaced = m_ItemToPlace.CheckRoomAvailability();
            m_ItemToPlace.GameObj.transform.position += new Vector3(0, 0.001f, 0);
        }
        else
        {
            m_CanBePlaced = m_ItemToPlace.CheckGridAvailability();        
        }

        if(m_CanBePlaced)
        {
            for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
            {
                m_ItemToPlace.Renderer.materials[i].color = m_AvailableColour;
            }
        }
        else
        {
            for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
            {
                m_ItemToPlace.Renderer.materials[i].color = m_UnavailableColour;
            }
        }
        m_GameMode = GameMode.ArrangeMode;

        // The camera follows the item and resets its zoom while the arrange controls are shown.
        CameraManager.Instance.FollowModeOn = true;
        CameraManager.Instance.SetFollowModeTarget(m_ItemToPlace.GameObj.transform.position.x, m_ItemToPlace.GameObj.transform.position.z, false);
        CameraManager.Instance.SetDefaultZoomLevel();
        ArrangePanelUI.Instance.ShowArrangeControls();

        InventoryPanelUI.Instance.HideArrangeModeButton(true);

        CharacterManager.Instance.ShowCharacters(false);
        CameraLock = false;
    }

    /// <summary>
    /// Opens the context menu for an item already on the grid. It records the item's cell and
    /// facing so a later cancel can restore them, and marks it as selected. Storing is disabled for
    /// two specific prefab paths.
    /// </summary>
    public void StartSelectedMode()
    {
        Material[] list = new Material[m_ItemToPlace.Renderer.materials.Length];
        for (int i = 0; i < m_ItemToPlace.Renderer.materials.Length; i++)
        {
            list[i] = m_PreviewMat;
        }
        m_ItemToPlace.Renderer.materials = list;

        m_GameMode = GameMode.SelectedMode;
        m_Selected = true;
        m_OriginalOnGridPos = m_ItemToPlace.OnGridPosition;
        m_OriginalDirection = m_ItemToPlace.Direction;

        bool disableStore = (m_ItemToPlace.ItemData.PrefabPath == "Lucky_Bet_01" || m_ItemToPlace.ItemData.PrefabPath == "Lucky_Bet_02");

        ContextPanelUI.Instance.ShowContextMenu(m_ItemToPlace, disableStore);

        CameraManager.Instance.FollowModeOn = true;
        CameraManager.Instance.SetFollowModeTarget(m_ItemToPlace.ItemPosition.x, m_ItemToPlace.ItemPosition.z, true);

        ContextPanelUI.Instance.ContextSetFameText(m_ItemToPlace.ItemData.Fame.ToString());

        //Hide the arrange panel and mode in inventory
        InventoryPanelUI.Instance.CloseArrangeMode();

        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.MACHINE_Cartoon_Clicking_loop_mono);
    }

    /// <summary>
    /// Clears any held item and enters VisitMode, where clicks only start runnable games.
    /// </summary>
    public void StartVisitMode()
    {
        m_ItemToPlace = null;
        m_GameMode = GameMode.VisitMode;
        InGameGUI.VisitMode(true);
        CameraManager.Instance.CenterCamera();
    }

    /// <summary>
    /// Returns to NormalMode and recomputes fame, which may also spawn new customers and show
    /// unlocks.
    /// </summary>
    public void StartNormalMode()
    {
        m_ItemToPlace = null;
        m_GameMode = GameMode.NormalMode;
        InGameGUI.VisitMode(false);
        UpdateFameXP();
        m_Placed = false;
    }

    /// <summary>
    /// Selects a character. The camera then follows it every frame in SelectedCharacterMode, and a
    /// voice effect matching the character's gender plays.
    /// </summary>
    public void StartCharacterSelectMode(Character npc)
    {
        m_SelectedCharacter = npc;
        m_ItemToPlace = null;
        m_Placed = false;
        m_GameMode = GameMode.SelectedCharacterMode;
        CharacterPanelUI.Instance.ShowCharacterPanel(true);
        CameraManager.Instance.FollowModeOn = true;
        InventoryPanelUI.Instance.CloseArrangeMode();
        if (npc.IsMale)
          CharacterManager.Instance.PlayRandomMaleSFX();
        else
          CharacterManager.Instance.PlayRandomFemaleSFX();
    }

    /// <summary>
    /// Resets the wall-drag state and shows the guide grid; the first press in WallMode then sets
    /// the anchor.
    /// </summary>
    private void StartWallMode()
    {
        m_WallIsHorizontal = false;
        m_WallIsVertical = false;
        m_WallLength = 0;
        m_RotCounter = 0;
        
        m_GameMode = GameMode.WallMode;
        GuideGrid.IsVisible = true;
    }

    /// <summary>
    /// Starts placing a room marker: a flat item scaled by the item's CellWidth on every axis and
    /// turned 90 degrees about x. It spawns at the same camera-relative cell as new items. Walls
    /// are hidden while the room is arranged.
    /// </summary>
    public void StartRoomMode(Item item)
    {
        m_GameMode = GameMode.RoomMode;
        m_ItemToPlace = new PlaceableItem(item, Vector3.zero, PlaceableItem.RotDirection.Left, MainGrid, true);
        
        m_ItemToPlace.GameObj.transform.localScale = Vector3.one * item.CellWidth;
        m_ItemToPlace.GameObj.transform.localEulerAngles = new Vector3(90, 0, 0);
        float x = Mathf.Clamp(Mathf.FloorToInt(CameraManager.Instance.CameraContainer.position.x) + 5.0f, 1, MainGrid.GetRowsSize() - 1);
        float z = Mathf.Clamp(Mathf.FloorToInt(CameraManager.Instance.CameraContainer.position.z) + 5.0f, 1, MainGrid.GetColumnsSize() - 1);
        Vector3 pos = new Vector3(x, 0, z);

        Vector3 positionOnGrid = m_ItemToPlace.CorrectPositionOnGrid(ClampInGrid(pos), MainGrid);

        m_ItemToPlace.GameObj.transform.position = positionOnGrid;

        StartArrangeMode(ClampInGrid(pos));
        GuideGrid.IsVisible = true;

        WallManager.Instance.Show(false);

        // StartArrangeMode leaves the mode at ArrangeMode, so RoomMode is set again here for
        // UpdateGridLogic and ConfirmArrangePlacement.
        m_GameMode = GameMode.RoomMode;
    }

    /// <summary>
    /// Rebuilds the wall previews while dragging. The needed count is the absolute length plus one.
    /// With the anchor at (10,0,4) and the cursor at (7,0,4) the drag is horizontal, the length is
    /// 3, and four previews are needed. A diagonal cursor gives length 0 and one preview.
    /// </summary>
    private void UpdateWallMode(Vector3 gridPos)
    {
        m_WallIsHorizontal = m_WallFirstGridPos.z == gridPos.z;
        m_WallIsVertical = m_WallFirstGridPos.x == gridPos.x;
        if (m_WallIsHorizontal)
        {
            m_WallLength = (int)(m_WallFirstGridPos.x - gridPos.x);
        }
        else if (m_WallIsVertical)
        {
            m_WallLength = (int)(m_WallFirstGridPos.z - gridPos.z);
        }
        else
        {
            m_WallLength = 0;
        }

        // Previews are rebuilt only when the needed count changes, not on every frame.
        if (m_WallPreviewList.Count != Mathf.Abs(m_WallLength) + 1)
        {
            if (m_WallPreviewList.Count > 0)
            {
                for (int i = 0; i < m_WallPreviewList.Count; i++)
                {
                    GameObject.Destroy(m_WallPreviewList[i].GameObj);
                }
                m_WallPreviewList.Clear();
            }

            for (int i = 0; i < Mathf.Abs(m_WallLength) + 1; i++)
            {
                Wall wall = new Wall(WallManager.Instance.DefaultWall, Vector3.zero, PlaceableItem.RotDirection.Right, MainGrid, true);
                m_WallPreviewList.Add(wall);
                // Each new preview becomes m_ItemToPlace in turn, so after the loop it holds the
                // last preview.
                m_ItemToPlace = wall;
                m_ItemToPlace.Renderer.material = m_PreviewMat;

                // Every preview is positioned at the anchor cell; only vertical walls are turned
                // Up.
                Vector3 pos = m_WallFirstGridPos;
                m_ItemToPlace.UpdateOccupiedSpace(pos, MainGrid, false);

                Vector3 positionOnGrid = m_ItemToPlace.CorrectPositionOnGrid(pos, MainGrid);
                m_ItemToPlace.GameObj.transform.position = positionOnGrid;

                m_CanBePlaced = m_ItemToPlace.CheckGridAvailability();

                if(m_WallIsVertical)
                {
                    m_ItemToPlace.Rotate(PlaceableItem.RotDirection.Up);
                }

                if(m_CanBePlaced)
                {
                    m_ItemToPlace.Renderer.material.color = m_AvailableColour;
                }
                else
                {
                    m_ItemToPlace.Renderer.material.color = m_UnavailableColour;
                }
            }
        }
    }


    /// <summary>
    /// Advances 0, 1, 2, 3 and then back to 0, and returns the step as a RotDirection.
    /// </summary>
    private PlaceableItem.RotDirection NextRotation()
    {
        m_RotCounter++;
        if (m_RotCounter > 3)
        {
            m_RotCounter = 0;
        }

        return (PlaceableItem.RotDirection)m_RotCounter;
    }

    /// <summary>
    /// Converts the cursor ray into a grid cell and then handles input for the current mode.
    /// </summary>
    private void UpdateGridLogic()
    {
        //Is there a grid
        if (MainGrid == null) return;

        //Get position on grid 
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        float cellSize = MainGrid.GetCellSize();
        Vector3 pos = Vector3.zero;
        if(MainGrid.Raycast(ray, out hit))
        {
            // World hits become cell indices by dividing by the cell size and flooring: with a
            // cell size of 2, a hit at (5.3, 0, 7.9) gives cell (2, 0, 3).
            int x = Mathf.FloorToInt(hit.point.x / cellSize);
            int z = Mathf.FloorToInt(hit.point.z / cellSize);
            pos = new Vector3(x, 0, z);
            m_CachedGridPos = pos;
        }
        else
        {
            pos = m_CachedGridPos;
        }

        switch (m_GameMode)
        {
            case GameMode.NormalMode:
                {
                    // In NormalMode a press on an item selects it, unless the camera is being
                    // dragged or an item was just placed. A press on a character selects the
                    // character.
                    if(Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {
                        ItemPointer prefabPtr = hit.collider.gameObject.GetComponent<ItemPointer>();

                        if(prefabPtr != null)
                        {
                            if(Input.GetMouseButton(0))
                            {
                                m_MouseDown += Time.deltaTime;
                            }

                            if(Input.GetMouseButtonDown(0) && !CameraManager.Instance.Dragging && !m_Placed)
                            {
                                    m_ItemToPlace = prefabPtr.Pointer;
                                    StartSelectedMode();
                            }
                        }

                        Character npc = hit.collider.gameObject.GetComponent<Character>();
                        if(npc != null)
                        {
                            if(Input.GetMouseButtonDown(0) && !CameraManager.Instance.Dragging)
                            {
                                StartCharacterSelectMode(npc);
                            }
                        }
                        

                    }
                    break;
                }
            case GameMode.PreviewMode:
                {

                    // The flag set by a direct placement is consumed here on the next frame,
                    // returning to NormalMode.
                    if(m_Placed)
                    {
                        m_Placed = false;
                        m_GameMode = GameMode.NormalMode;
                    }
                    else
                    {
						if (Input.GetKeyDown(KeyCode.R))
						{
							m_ItemToPlace.Rotate(NextRotation());
						}

						UpdatePreviewMode(pos);

                        // A click only acts while the footprint is free. With arrange mode on, it
                        // moves the item into arrange mode at this cell; otherwise it places the
                        // item right away and saves.
                        if (Input.GetMouseButtonDown(0) && m_CanBePlaced)
                        {
                            if(UseArrangeMode)
                            {
                                StartArrangeMode(pos);
                            }
                            else
                            {
                                m_ItemToPlace.Place(pos, MainGrid, m_Buying, m_Selected);
                                TokenManager.Instance.AnimateFameToken(Camera.main.WorldToScreenPoint(m_ItemToPlace.GameObj.transform.position), InGameGUI.FameUIPos);
                                m_ItemToPlace = null;
                                m_Placed = true;
                                m_Buying = true;
                                if (m_PlacingReward)
                                {
                                    InventoryPanelUI.Instance.SwitchToInventoryMode();
                                    m_PlacingReward = false;
                                }
                                if (!m_IsDetailedView) GuideGrid.IsVisible = false;
                                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_PlaceItem);

                                SaveManager.Instance.SaveGrid();
                                CheckOnline.Instance.SaveAccountOnline();
                                CharacterManager.Instance.ShowCharacters(true);
                            }
                        }
                        // A right click cancels the preview, putting a lifted item back and
                        // destroying a new one.
                        if(Input.GetMouseButtonDown(1))
                        {
                            DeselecteItemInPreview();
                            if (!m_IsDetailedView) GuideGrid.IsVisible = false;
                        }
                        
                    }
                    break;
                }
            case GameMode.ArrangeMode:
            case GameMode.RoomMode:
                {
                    // A click on the grid jumps the arranged item or marker to the clicked cell,
                    // clamped by its footprint.
                    if(Input.GetMouseButtonDown(0))
                    {
                        if(MainGrid.Raycast(ray, out hit))
                        {
                            m_ArrangeGridPos = ClampInGrid(pos);

                            if(m_GameMode == GameMode.RoomMode)
                            {
                                UpdateRoomArrangement();
                            }
                            else
                            {
                                UpdateItemArrangement();
                            }
                        }
                    }


                    break;
                }


            case GameMode.SelectedMode:
                {
                    // The Delete key removes the selected item, as the context menu's delete does.
                    if (Input.GetKeyDown(KeyCode.Delete))
                    {
                        ContextMenuDelete();
                    }

                    if (Input.GetMouseButtonDown(0))
                    {
                        // A click on any collider other than the selected item ends the selection
                        // without moving it. A click that hits nothing keeps the selection.
                        if (Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.gameObject.GetInstanceID() != m_ItemToPlace.GameObj.GetInstanceID())
                        {

                            m_ItemToPlace.RestoreOriginalMat();
                            m_ItemToPlace = null;
                            m_Selected = false;
                            ContextPanelUI.Instance.HideContextMenu();
                            ConfirmationPanelUI.Instance.ToggleConfirmationPanel(false);
                            m_GameMode = GameMode.NormalMode;
                            CameraLock = false;
                            CameraManager.Instance.FollowModeOn = false;
                        }
                        m_MouseDown = 0;
                    }
                    break;
                }
            case GameMode.WallMode:
                {
                    // After the first press, previews follow the cursor until release. On release
                    // the previews are destroyed and real walls are built from the anchor toward
                    // the cursor, skipping cells that are not free.
                    if (m_Placed)
                    {
                        UpdateWallMode(pos);
                        if (Input.GetMouseButtonUp(0))
                        {
                            CameraLock = false;
                            if(!m_IsDetailedView) GuideGrid.IsVisible = false;

                            //Destroy the preview walls
                            if (m_WallPreviewList.Count > 0)
                            {
                                for (int i = 0; i < m_WallPreviewList.Count; i++)
                                {
                                    GameObject.Destroy(m_WallPreviewList[i].GameObj);
                                }
                            }

                            //Then place the real deal
                            for (int i = 0; i < Mathf.Abs(m_WallLength) + 1; i++)
                            {
                                //Create new wall in real grid
                                m_ItemToPlace = new Wall(WallManager.Instance.DefaultWall, Vector3.zero, PlaceableItem.RotDirection.Right, MainGrid, true);


                                Vector3 posOnGrid = Vector3.zero;
                                if (m_WallIsHorizontal)
                                {
                                    // A negative length means the cursor is at a higher
                                    // coordinate, so segments grow upward from the anchor.
                                    // Otherwise they grow downward: an anchor at x=10 with length
                                    // 3 gives x = 10, 9, 8, 7.
                                    posOnGrid = (m_WallLength < 0) ? new Vector3(m_WallFirstGridPos.x + i, 0, m_WallFirstGridPos.z) : new Vector3(m_WallFirstGridPos.x - i, 0, m_WallFirstGridPos.z);
                                }
                                else
                                {
                                    posOnGrid = (m_WallLength < 0) ? new Vector3(m_WallFirstGridPos.x, 0, m_WallFirstGridPos.z + i) : new Vector3(m_WallFirstGridPos.x, 0, m_WallFirstGridPos.z - i);
                                }
                                m_ItemToPlace.UpdateOccupiedSpace(posOnGrid, MainGrid, false);
                               
                                Vector3 position = m_ItemToPlace.CorrectPositionOnGrid(posOnGrid, MainGrid);
                                m_ItemToPlace.GameObj.transform.position = position;
                                m_CanBePlaced = m_ItemToPlace.CheckGridAvailability();
                                if(m_CanBePlaced)
                                {
                                    m_ItemToPlace.Place(posOnGrid, MainGrid, m_Buying, false);
                                    m_ItemToPlace = null;
                                    m_Buying = true;
                                    if (m_PlacingReward)
                                    {
                                        InventoryPanelUI.Instance.SwitchToInventoryMode();
                                        m_PlacingReward = false;
                                    }
                                }
                                else
                                {
                                    // Segments whose cell is occupied are discarded instead of
                                    // placed.
                                    GameObject.Destroy(m_ItemToPlace.GameObj);
                                }                               
                            }
                            m_GameMode = GameMode.NormalMode;
                            m_Placed = false;
                        }
                    }
                    else
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            //Where is the first grid pos
                            if (pos == Vector3.zero)
                            {
                                float x = Mathf.Clamp(Mathf.FloorToInt(CameraManager.Instance.CameraContainer.position.x) + 5.0f, 1, MainGrid.GetRowsSize() - 1);
                                float z = Mathf.Clamp(Mathf.FloorToInt(CameraManager.Instance.CameraContainer.position.z) + 5.0f, 1, MainGrid.GetColumnsSize() - 1);
                                m_WallFirstGridPos = new Vector3(x, 0, z);
                            }
                            else
                            {
                                m_WallFirstGridPos = pos;
                            }
                            
                            // The camera is locked during the drag so dragging draws walls instead
                            // of panning.
                            CameraLock = true;
                            m_Placed = true;
                        }
                        // A right click before the drag starts leaves WallMode and destroys the
                        // held object, so m_ItemToPlace must be set then.
                        if (Input.GetMouseButtonDown(1))
                        {
                            GameObject.Destroy(m_ItemToPlace.GameObj);
                            m_ItemToPlace = null;
                            m_Selected = false;
                            m_GameMode = GameMode.NormalMode;
                        }
                    }
                    break;
                }
            case GameMode.VisitMode:
                {
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {
                        ItemPointer prefabPtr = hit.collider.gameObject.GetComponent<ItemPointer>();
                        // In VisitMode a game starts on button release over a runnable item. The
                        // item's level is not copied to the game, unlike in ContextMenuPlay.
                        if (prefabPtr != null && Input.GetMouseButtonUp(0) && !CameraManager.Instance.Dragging && prefabPtr != null)
                        {
                            if (prefabPtr.Pointer.ItemData.IsRunnable)
                            {
                                ShowCasinoModeGUI(true);
                                CurrentGame = prefabPtr.Pointer.ItemData.Game;
                                prefabPtr.Pointer.ItemData.Game.Start();
                                GameManager.CurrentGameState = GameManager.GameState.PlayState;
                                m_MouseDown = 0;
                            }
                        }
                    }
                    break;
                }
            case GameMode.SelectedCharacterMode:
                {
                    // The camera target and the character panel are refreshed every frame, so they
                    // track the moving character.
                    CameraManager.Instance.SetFollowModeTarget(m_SelectedCharacter.transform.position.x, m_SelectedCharacter.transform.position.z, false);
                    CharacterPanelUI.Instance.UpdateCharacterPanel(m_SelectedCharacter);
                    if(Input.GetMouseButtonDown(0))
                    {
                        if(Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.gameObject.GetInstanceID() != m_SelectedCharacter.gameObject.GetInstanceID())
                        {
                            DeselectCharacter();
                        }
                        m_MouseDown = 0;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Ends a preview or selection. A selected item is turned back to its original facing and
    /// placed again at its original cell with buying false. A new item's object is destroyed.
    /// m_ItemToPlace must not be null here.
    /// </summary>
    public void DeselecteItemInPreview()
    {
        //if want to deselect current placing item 
        if (m_Selected)
        {
            m_ItemToPlace.Rotate(m_OriginalDirection);
            m_ItemToPlace.UpdateOccupiedSpace(m_OriginalOnGridPos, MainGrid, false);
            m_ItemToPlace.Place(m_OriginalOnGridPos, MainGrid, false, m_Selected);
            m_ItemToPlace = null;
            m_Buying = true;
        }
        else
        {
            GameObject.Destroy(m_ItemToPlace.GameObj);
            m_ItemToPlace = null;
        }
        m_Selected = false;
        m_GameMode = GameMode.NormalMode;
        CameraManager.Instance.FollowModeOn = false;
        CharacterManager.Instance.ShowCharacters(true);
    }

    /// <summary>
    /// Clears the character selection, hides its panel and returns to NormalMode.
    /// </summary>
    public void DeselectCharacter()
    {
        m_SelectedCharacter = null;
        CharacterPanelUI.Instance.ShowCharacterPanel(false);
        CameraManager.Instance.FollowModeOn = false;
        StartNormalMode();
    }

    /// <summary>
    /// Adds gambler XP and recomputes the level by raising a trial level until its threshold
    /// exceeds the XP. The level is one below that, and at least 1. With thresholds of 100 for
    /// level 1 and 250 for level 2 and 180 XP, the search stops at 2, the level is 1, and the bar
    /// fills to (180-100)/(250-100), about 0.53.
    /// </summary>
    public void GainGamblerXP(float xp)
    {

        AccountManager.Instance.AddGamblerXP(xp);

        int level = 0;
        float requiredXP = 0;
        do
        {
            level++;
            requiredXP = AccountManager.Instance.CalculateGamblingXPNeededToLevel(level);
        } while (AccountManager.Instance.GamblerXP >= requiredXP);

        AccountManager.Instance.GamblerLV = Mathf.Max(1, level - 1);

        // Above level 60 the method returns before the bar, quests, level tracking and
        // EvaluateLevels are updated.
        if (AccountManager.Instance.GamblerLV > 60) return;

        TopPanelUI.Instance.SetLevelText(AccountManager.Instance.GamblerLV);

        float oldXPCap = AccountManager.Instance.CalculateGamblingXPNeededToLevel(AccountManager.Instance.GamblerLV);
        float fillAmount = (AccountManager.Instance.GamblerXP - oldXPCap) / (requiredXP - oldXPCap);

        TopPanelUI.Instance.FillGamblerBar(fillAmount);

        QuestManager.Instance.GamblingListener(this, AccountManager.Instance.GamblerLV);

        // While a save is loading, no token animation or unlock pop-up is shown. The previous
        // level is still updated below, so the loaded level is not later mistaken for a level-up.
        if (!SaveManager.Instance.IsLoading)
        {
            TokenManager.Instance.AnimateGamblerToken(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0), InGameGUI.GamblerUIPos);

            if (AccountManager.Instance.GamblerLV > m_PreviousGamblerLevel)
            {
                List<Item> items = new List<Item>();
                // Gathers the unlocks of each level passed: going from level 2 to 4 collects the
                // items unlocked at levels 3 and 4.
                for (int i = m_PreviousGamblerLevel; i < AccountManager.Instance.GamblerLV; i++)
                {
                    items.AddRange(ItemManager.Instance.GetItemsUnlockedAtGambler(i + 1));
                }

                m_UnlocksPanel.SetList(items);
                // The panel is shown only if at least one item was unlocked, but the celebration
                // is pushed either way.
                m_UnlocksPanel.Show(!(items.Count == 0));
                NotificationManager.Instance.PushCelebration(NotificationManager.CelebrationType.GamblerLevelUP);
            }
        }
        m_PreviousGamblerLevel = AccountManager.Instance.GamblerLV;

        AccountManager.Instance.EvaluateLevels();
    }

    /// <summary>
    /// Recomputes the fame level from the stored Fame with the same threshold search as
    /// GainGamblerXP, then updates the fame bar and quests. It spawns characters for any change in
    /// customer count and, outside loading, reports a level-up and shows its unlocks.
    /// </summary>
    public void UpdateFameXP()
    {
        int level = 0;
        float requiredXP = 0;
        do
        {
            level++;
            requiredXP = AccountManager.Instance.CalculateFameXPNeededToLevel(level);
        } while (AccountManager.Instance.Fame >= requiredXP);

        AccountManager.Instance.FameLV = Mathf.Max(1, level - 1);

        TopPanelUI.Instance.SetFameText(AccountManager.Instance.FameLV);

        float oldXPCap = AccountManager.Instance.CalculateFameXPNeededToLevel(AccountManager.Instance.FameLV);
        float fillAmount = (AccountManager.Instance.Fame - oldXPCap) / (requiredXP - oldXPCap);

        TopPanelUI.Instance.FillFameBar(fillAmount);

        QuestManager.Instance.FameListener(this, AccountManager.Instance.FameLV);

        int oldCount = CustomerCount;
        UpdateCustomerCount();
        // The change may be zero or negative, and it is passed on to CreateCharacters unchanged.
        int deltaCustomer = CustomerCount - oldCount;

        //Create new characters based on how much more in fame
        CharacterManager.Instance.CreateCharacters(deltaCustomer);

        if(!SaveManager.Instance.IsLoading && AccountManager.Instance.FameLV > m_PreviousFameLevel)
        {
            //Analytics
            DateTime firstPlayDate = DateTime.Parse(PlayerPrefs.GetString("FIRST_TIME_DATE"));
            TimeSpan deltaTime = (DateTime.Now.Date - firstPlayDate.Date);

            AnalyticsFacade.CreateEvent("Fame Rank Up",
            new Dictionary<string, System.Object>()
            {
                { "Rank",           AccountManager.Instance.FameLV},
                { "Time",          deltaTime.TotalMinutes}
            });


            if (AccountManager.Instance.FameLV > m_PreviousFameLevel)
            {
                List<Item> items = new List<Item>();
                for (int i = m_PreviousFameLevel; i < AccountManager.Instance.FameLV; i++)
                {
                    items.AddRange(ItemManager.Instance.GetItemsUnlockedAtFame(i + 1));
                }

                m_UnlocksPanel.SetList(items);
                m_UnlocksPanel.Show(!(items.Count == 0));
                NotificationManager.Instance.PushCelebration(NotificationManager.CelebrationType.FameLevelUP);
            }
        }
        m_PreviousFameLevel = AccountManager.Instance.FameLV;
        AccountManager.Instance.EvaluateLevels();
    }

    /// <summary>
    /// Sets the top bar's level texts and the stored lower thresholds, or 0 at level 1. It then
    /// calls GainGamblerXP with 0 so the gambler level and bar are recomputed without adding XP.
    /// The fame text is set to 1 here regardless of the fame level.
    /// </summary>
    public void InitialiseXPbar()
    {
        TopPanelUI.Instance.SetLevelText(AccountManager.Instance.GamblerLV);
        TopPanelUI.Instance.SetFameText(1);
        m_OldXpCap = (AccountManager.Instance.GamblerLV > 1) ? AccountManager.Instance.CalculateFameXPNeededToLevel(AccountManager.Instance.GamblerLV - 1) : 0;
        OldFameCap = (AccountManager.Instance.FameLV > 1) ? AccountManager.Instance.CalculateFameXPNeededToLevel(AccountManager.Instance.FameLV - 1) : 0;
        GainGamblerXP(0);
    }

    /// <summary>
    /// Returns a quarter of the held item's price, so 2000 gives 500; an item must be held.
    /// </summary>
    public float GetItemToPlacePrice()
    {
        return m_ItemToPlace.ItemData.Price / 4.0f;
    }

    /// <summary>
    /// Exposes the current mode without allowing it to be changed.
    /// </summary>
    public GameMode ShowCurrentGameMode()
    {
        return m_GameMode;
    }

    public PlaceableItem GetSelectedItem()
    {
        return m_ItemToPlace;
    }

    /// <summary>
    /// Lets other code put an item in hand without changing the mode.
    /// </summary>
    public void SetItemToPlace(PlaceableItem item)
    {
        m_ItemToPlace = item;
    }


    /// <summary>
    /// Keeps a cell far enough from the grid edges for the held item's footprint in its current
    /// facing. If any bound fails, it plays the error sound and shifts each failing axis once by a
    /// fixed offset. The result is not checked again. Without an item in hand it returns the zero
    /// vector.
    /// </summary>
    private Vector3 ClampInGrid(Vector3 pos)
    {
        if (m_ItemToPlace == null) return Vector3.zero;

        switch (m_ItemToPlace.Direction)
        {
            case PlaceableItem.RotDirection.Right:
                {
                    //If the item is facing right, we'll need to :
                    //  1. check its width for right
                    //  2. check height for top
                    //  All other 2 sides just need 1 box (can be lesser)
                    if (pos.x >= MainGrid.GetRowsSize() - m_ItemToPlace.ItemData.CellWidth ||
                        pos.x < 1 ||
                        pos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellHeight ||
                        pos.z < 1)
                    {
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);

                        //Bottom right == position.x, position.z
                        int xOffset = 0;
                        int zOffset = 0;
                        if (pos.x <= 1)
                        {
                            xOffset = -2;
                        }
                        else if (pos.x >= MainGrid.GetRowsSize() - m_ItemToPlace.ItemData.CellWidth)
                        {
                            xOffset = m_ItemToPlace.ItemData.CellWidth - 1;
                        }
                        if (pos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellHeight)
                        {
                            zOffset = m_ItemToPlace.ItemData.CellHeight - 1;
                        }
                        else if (pos.z <= m_ItemToPlace.ItemData.CellHeight)
                        {
                            zOffset = -2;
                        }

                        // Offsets are subtracted, so a negative offset moves the cell up the axis
                        // and a positive one moves it down.
                        return pos = pos - new Vector3(xOffset, 0, zOffset);
                    }
                    break;
                }
            case PlaceableItem.RotDirection.Down:
                {
                    //If the item is facing down, we'll need to :
                    //  1. check its width for bottom
                    //  2. check its height for the right
                    //  All other 2 sides just need 1 box (can be lesser)
                    if (pos.x >= MainGrid.GetRowsSize() - m_ItemToPlace.ItemData.CellHeight ||
                        pos.x < 1 ||
                        pos.z >= MainGrid.GetColumnsSize() - 1 ||
                        pos.z < m_ItemToPlace.ItemData.CellWidth)
                    {
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
                        //Bottom right == position.x, position.z
                        int xOffset = 0;
                        int zOffset = 0;
                        if (pos.x <= m_ItemToPlace.ItemData.CellHeight)
                        {
                            xOffset = -m_ItemToPlace.ItemData.CellHeight;
                        }
                        else if (pos.x >= MainGrid.GetRowsSize() - 1)
                        {
                            xOffset = 2;
                        }
                        if (pos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellWidth)
                        {
                            zOffset = 2;
                        }
                        else if (pos.z <= m_ItemToPlace.ItemData.CellWidth)
                        {
                            zOffset = -m_ItemToPlace.ItemData.CellWidth;
                        }

                        return pos = pos - new Vector3(xOffset, 0, zOffset);
                    }

                    break;
                }
            case PlaceableItem.RotDirection.Left:
                {
                    //If the item is facing left, we'll need to :
                    //  1. check its width for left
                    //  2. check its height for bottom
                    //  All other 2 sides just need 1 box (can be lesser)
                    if (pos.x >= MainGrid.GetRowsSize() - 1 ||
                        pos.x < m_ItemToPlace.ItemData.CellWidth ||
                        pos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellHeight ||
                        pos.z < 1)
                    {
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
                        //Bottom right == position.x, position.z
                        int xOffset = 0;
                        int zOffset = 0;
                        if (pos.x <= m_ItemToPlace.ItemData.CellWidth)
                        {
                            xOffset = -m_ItemToPlace.ItemData.CellWidth;
                        }
                        else if (pos.x >= MainGrid.GetRowsSize() - 1)
                        {
                            xOffset = 2;
                        }
                        if (pos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellHeight)
                        {
                            zOffset = 2;
                        }
                        else if (pos.z <= m_ItemToPlace.ItemData.CellHeight)
                        {
                            zOffset = -m_ItemToPlace.ItemData.CellHeight;
                        }

                        return pos = pos - new Vector3(xOffset, 0, zOffset);
                    }

                    break;
                }
            case PlaceableItem.RotDirection.Up:
                {
                    //If the item is facing up, we'll need to :
                    //  1. check its width for top
                    //  2. check its height for left
                    //  All other 2 sides just need 1 box (can be lesser)
                    if (pos.x >= MainGrid.GetRowsSize() - m_ItemToPlace.ItemData.CellHeight ||
                        pos.x < 1 ||
                        pos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellWidth ||
                        pos.z < 1)
                    {
                        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.UI_Error_Subtle_Deep_stereo);
                        //Bottom right == position.x, position.z
                        int xOffset = 0;
                        int zOffset = 0;
                        if (pos.x <= m_ItemToPlace.ItemData.CellHeight)
                        {
                            xOffset = -2;
                        }
                        else if (pos.x >= MainGrid.GetRowsSize() - 1)
                        {
                            xOffset = m_ItemToPlace.ItemData.CellHeight;
                        }
                        if (pos.z >= MainGrid.GetColumnsSize() - m_ItemToPlace.ItemData.CellWidth)
                        {
                            zOffset = m_ItemToPlace.ItemData.CellWidth;
                        }
                        else if (pos.z <= m_ItemToPlace.ItemData.CellWidth)
                        {
                            zOffset = -2;
                        }

                        return pos = pos - new Vector3(xOffset, 0, zOffset);
                    }

                    break;
                }
        }
        // Cells already inside the bounds come back unchanged.
        return pos;
    }
}
