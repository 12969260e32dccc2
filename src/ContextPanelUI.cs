/*
 * Controls the context menu shown for a placed item. InitialisePanel wires the Move, Store,
 * Delete, Play and Upgrade buttons and five ticket buttons to InGameManager calls, then hides the
 * menu. ShowContextMenu has two forms: one fills in name, fame, comfort, level and upgrade cost
 * from a PlaceableItem and caches that item, while the position form clears the cache and only
 * toggles buttons. HideContextMenu uses the cached item to clear its access points, and
 * ContextPlay checks it before playing. Delete does not remove anything itself; it passes a sell
 * price to ConfirmationPanelUI and opens that dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ContextPanelUI : GameUIPanel
{
	private static ContextPanelUI s_Instance = null;
	
    public static ContextPanelUI Instance
    {
        get
        {
            if(s_Instance == null)
            {
                s_Instance = new ContextPanelUI();
            }

            return s_Instance;
        }
    }
	
	public GameObject ContextObj;
	
	private Button m_ContextMove;
	private Button m_ContextStore;
	private Button m_ContextDelete;
	
	private Button m_ContextPlay;
	private Button m_ContextUpgrade;
	
	private GameObject m_ContextTicketsObj;
	
	private TextMeshProUGUI m_ItemNameText;
	private TextMeshProUGUI m_ItemFameValueText;
	private TextMeshProUGUI m_ItemComfortValueText;
	private TextMeshProUGUI m_ItemPlayableLvText;
	private TextMeshProUGUI m_ItemUpgradeCostText;
	
	private GameObject m_PlayableIcon;
	private GameObject m_PlayableTxt;
	
	/// <summary>
	/// Holds the item the menu was last opened for by the item overload, and is null after the
	/// position overload; its access points are shown when it is cached and cleared in
	/// HideContextMenu.
	/// </summary>
	private PlaceableItem m_CachedPlaceableItem;
	
    public override void InitialisePanel(Transform transform)
    {
		ContextObj = transform.Find("ContextMenu").gameObject;
		
		m_ContextMove = ContextObj.transform.Find("Move").GetComponent<Button>();
		SetMethod(m_ContextMove, ContextMove);
		
		m_ContextStore = ContextObj.transform.Find("Store").GetComponent<Button>();
		SetMethod(m_ContextStore, ContextStore);
		
		m_ContextDelete = ContextObj.transform.Find("Delete").GetComponent<Button>();
		SetMethod(m_ContextDelete, ContextDelete);
		
		m_ContextPlay = ContextObj.transform.Find("Play").GetComponent<Button>();
		SetMethod(m_ContextPlay, ContextPlay);

		m_ContextUpgrade = ContextObj.transform.Find("Upgrade").GetComponent<Button>();
		SetMethod(m_ContextUpgrade, ContextUpgrade);
		
		m_ContextTicketsObj = ContextObj.transform.Find("Tickets").gameObject;
		
		// Each ticket button passes its own fixed number, 1 to 5, to ContextMenuBuyTicket.
		SetMethod(ContextObj.transform.Find("Tickets/Ticket1").GetComponent<Button>(), () => { InGameManager.Instance.ContextMenuBuyTicket(1); });
		SetMethod(ContextObj.transform.Find("Tickets/Ticket2").GetComponent<Button>(), () => { InGameManager.Instance.ContextMenuBuyTicket(2); });
		SetMethod(ContextObj.transform.Find("Tickets/Ticket3").GetComponent<Button>(), () => { InGameManager.Instance.ContextMenuBuyTicket(3); });
		SetMethod(ContextObj.transform.Find("Tickets/Ticket4").GetComponent<Button>(), () => { InGameManager.Instance.ContextMenuBuyTicket(4); });
		SetMethod(ContextObj.transform.Find("Tickets/Ticket5").GetComponent<Button>(), () => { InGameManager.Instance.ContextMenuBuyTicket(5); });
		
		m_ItemNameText = ContextObj.transform.Find("NamePanel/Name").GetComponent<TextMeshProUGUI>();
		m_ItemFameValueText = ContextObj.transform.Find("InfoPanel/FameValueTxt").GetComponent<TextMeshProUGUI>();
		m_ItemComfortValueText = ContextObj.transform.Find("InfoPanel/ComfortValueTxt").GetComponent<TextMeshProUGUI>();
		m_ItemUpgradeCostText = ContextObj.transform.Find("Upgrade/PlayableUpgradeCost").GetComponent<TextMeshProUGUI>();
		m_ItemPlayableLvText = ContextObj.transform.Find("InfoPanel/PlayableLvTxt").GetComponent<TextMeshProUGUI>();
		
		m_PlayableIcon = ContextObj.transform.Find("InfoPanel/PlayableIcon").gameObject;
		m_PlayableTxt = ContextObj.transform.Find("InfoPanel/PlayableTxt").gameObject;
		
		// The ticket row and the whole menu start hidden until ShowContextMenu is called.
		m_ContextTicketsObj.SetActive(false);
		ContextObj.SetActive(false);
    }
	
	/// <summary>
	/// Position is not used; this overload leaves the item texts as they were and caches no item,
	/// so Play, shown only for a runnable item, plays the item in hand.
	/// </summary>
	public void ShowContextMenu(Vector3 pos, bool isRunnable, bool showTickets = false)
	{
		m_CachedPlaceableItem = null;
		ContextObj.SetActive(true);

		m_ContextPlay.gameObject.SetActive(isRunnable);
		// Upgrade follows the same flag as Play here, and the Store button's visibility is left as
		// the last item overload set it.
		m_ContextUpgrade.gameObject.SetActive(isRunnable);
		m_ContextTicketsObj.SetActive(showTickets);
	}
	
	public void ShowContextMenu(PlaceableItem item, bool showTickets = false)
	{
		m_CachedPlaceableItem = item;
		m_CachedPlaceableItem.ShowAccessPoints();
		
		ContextObj.SetActive(true);
		
		m_ItemNameText.text = LanguageLoader.Instance.GetString(item.ItemData.Name, false);
		
		// Concatenating with string.Empty turns the numbers into text, for example a fame of 15
		// becomes "15".
		m_ItemFameValueText.text = string.Empty + item.ItemData.Fame;
        m_ItemComfortValueText.text = string.Empty + item.ItemData.Comfort;
		
		// Play is shown for runnable items and for games, Upgrade only for runnable items; a game
		// that is not runnable gets the warning in ContextPlay instead of playing.
		m_ContextPlay.gameObject.SetActive(item.ItemData.IsRunnable || item.ItemData.IsGame);
		m_ContextUpgrade.gameObject.SetActive(item.ItemData.IsRunnable);
	
		m_PlayableIcon.SetActive(item.ItemData.IsRunnable);
		m_PlayableTxt.SetActive(item.ItemData.IsRunnable);
		
		// Level counts from zero but is displayed from one, so a Level of 2 shows as "lv 3"; items
		// that are not runnable show no level.
		m_ItemPlayableLvText.text = item.ItemData.IsRunnable ? "lv " + ((item.ItemData.Level) + 1) : string.Empty;
		
		int upgradePrice = item.ItemData.GetUpgradePrice();
		
		// Items that are not runnable show "-", and a price of 0 also shows "-" even for a
		// runnable item, because the check below overrides the text.
		m_ItemUpgradeCostText.text = item.ItemData.IsRunnable ? (string.Empty + upgradePrice) : "-";
		
		if(upgradePrice == 0)
        {
			m_ItemUpgradeCostText.text = "-";
        }
			
		// Tickets and Store are never shown together: when the ticket row is visible, Store is
		// hidden, and the other way round.
		m_ContextTicketsObj.SetActive(showTickets);
		m_ContextStore.gameObject.SetActive(!showTickets);
	}
	
	public void HideContextMenu()
	{
		// Null after the position overload, in which case there are no access points to clear.
		if(m_CachedPlaceableItem != null)
		{
			m_CachedPlaceableItem.ClearAccessPoints();
		}
		
		ContextObj.SetActive(false);
	}
	
	private void ContextMove()
	{
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		InGameManager.Instance.ContextMenuMove();
	}
	
	private void ContextStore()
	{
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		InGameManager.Instance.ContextMenuStore();
	}
	
	private void ContextDelete()
	{	
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		// The price is truncated toward zero before it becomes the dialog text, so 99.9 shows as
		// 99 chips; the actual removal happens in ConfirmationPanelUI's OK handler.
		ConfirmationPanelUI.Instance.ConfirmationSetSellPrice((int)InGameManager.Instance.GetItemToPlacePrice());
		ConfirmationPanelUI.Instance.ToggleConfirmationPanel(true);
	}
	
	private void ContextPlay()
	{
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		// With no cached item (position overload) or a runnable item the game is played; otherwise
		// a warning notification is queued, built from the translated item name and message.
		if(m_CachedPlaceableItem == null || m_CachedPlaceableItem.ItemData.IsRunnable)
		{
			InGameManager.Instance.ContextMenuPlay();
		}
		else
		{
			NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Warning, LanguageLoader.Instance.GetString(m_CachedPlaceableItem.ItemData.Name, false) + LanguageLoader.Instance.GetString(" is not yet availabe for play! Coming soon!", false), 2.0f);
		}
	}
	
	private void ContextUpgrade()
	{
		// Unlike the other button handlers, this one plays no click sound.
		InGameManager.Instance.ContextMenuUpgrade();	
	}
	
	/// <summary>
	/// Overwrites the fame figure that ShowContextMenu wrote.
	/// </summary>
	public void ContextSetFameText(string text)
	{
		m_ItemFameValueText.text = text;
	}
	
	/// <summary>
	/// Gives callers the Play button's GameObject so they can read or change whether it is active.
	/// </summary>
	public GameObject GetContextPlayObj()
    {
		return m_ContextPlay.gameObject;
    }
}
