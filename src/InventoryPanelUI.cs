using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Build menu panel: tab buttons pick an item type, the first list shows one cell per subtype,
/// tapping a subtype lists its items, and items with several skins open a second list of skins.
/// </summary>
public class InventoryPanelUI : GameUIPanel
{
	static InventoryPanelUI s_Instance;
	public static InventoryPanelUI Instance
	{
	    get
	    {
			// Created with new rather than found in the scene, so InitialisePanel must run before
			// any member that touches the UI fields.
			if(s_Instance == null) s_Instance = new InventoryPanelUI();
	        
			return s_Instance;
	    }
	}

	public enum InventoryMode
	{
		PlayItems,
		ComfortItems,
		DecorationItems,
		MaintenanceItems,
		StorageItems
	}

	InventoryMode m_CurrentInventoryMode;

	public GameObject ArrangeModePanelObj, InventoryPanelObj, AltSkinsObject;
	EnhancedScroller m_InventoryEnhancedUI;

	VellerelScroller m_InventoryScroller;
	VellerelScroller m_AltSkinsScroller;

	public Button ArrangeBtn;
	Button m_TabPlayable, m_TabComfort, m_TabStructures, m_TabMaintenance;
	Button m_StorageButton;

	string m_CurrentInventoryFilter;
	string m_CurrentMaintenanceFilter;
	string m_CurrentSubType;

	Sprite m_NativeButtonSprite;
	Sprite m_PressedButtonSprite;

	private List<Item> m_OrderedItemList = null;

	private int m_PlayItemsIndex;
	private int m_ComfortItemsIndex;
	private int m_DecorationItemsIndex;
	private int m_MaintenanceItemsIndex;

	bool _storage;

	/// <summary>
	/// The three mode flags are mutually exclusive: each setter clears the other two, and only
	/// setting true rebuilds the list.
	/// </summary>
	public bool isStorage
	{
		get
		{
			return _storage;
		}
		set
		{
			_storage = value;
			_build = false;
			_maintenance = false;

			if (value){
				SwitchToInventoryMode();
			}
		}
	}

	bool _build;

	public bool isBuild
	{
		get
		{
			return _build;
		}
		set
		{
			_build = value;
			_storage = false;
			_maintenance = false;
			
			if (value){
				SwitchToBuildMode();
			}
		}
	}

	bool _maintenance;

	public bool isMaintenance
	{
		get
		{
			return _maintenance;
		}
		set
		{
			_maintenance = value;
			_storage = false;
			_build = false;
			
			if (value)
			{
				SwitchToMaintenanceMode();
			}
		}
	}

	#region GameUIPanel overrides
	public override void InitialisePanel(Transform transform)
	{
		// All lookups go by child path, so renaming any object in the panel hierarchy makes the
		// matching Find return null and this method throw.
		ArrangeModePanelObj = transform.Find("ArrangeModeMenu").gameObject;
		ArrangeBtn = transform.Find("ArrangeBtn").GetComponent<Button>();
		SetMethod(ArrangeBtn, ToggleArrangeMode);
		

		InventoryPanelObj = ArrangeModePanelObj.transform.Find("InventoryPanel").gameObject;

		AltSkinsObject = ArrangeModePanelObj.transform.Find("AlternativeSkinsPanel").gameObject;

		m_TabPlayable = ArrangeModePanelObj.transform.Find("ItemSubCategories/Playable").GetComponent<Button>();
		SetMethod(m_TabPlayable, ShowPlayable);
		m_TabComfort = ArrangeModePanelObj.transform.Find("ItemSubCategories/Comfort").GetComponent<Button>();
		SetMethod(m_TabComfort, ShowComfort);
		m_TabStructures = ArrangeModePanelObj.transform.Find("ItemSubCategories/Structures").GetComponent<Button>();
		SetMethod(m_TabStructures, ShowStructures);
		m_TabMaintenance = ArrangeModePanelObj.transform.Find("ItemSubCategories/Maintenance").GetComponent<Button>();
		SetMethod(m_TabMaintenance, SwitchToMaintenanceMode);

		m_StorageButton = ArrangeModePanelObj.transform.Find("StorageBtn").GetComponent<Button>();
		SetMethod(m_StorageButton, SwitchToInventoryMode);

		if (Helper.IsIphoneX)
		{
			// Shifts the whole tab strip, the tabs' parent, not just the Playable tab.
			m_TabPlayable.transform.parent.transform.position += new Vector3(90, 0, 0);
		}

		// These strings are compared against Item.Type, so they must match the item data exactly.
		m_CurrentInventoryFilter = "Playable";
		m_CurrentMaintenanceFilter = "Casino Maintenance";

		m_InventoryEnhancedUI = transform.Find("ArrangeModeMenu/InventoryPanel/Scroll View").GetComponent<EnhancedScroller>();
		m_InventoryScroller = new VellerelScroller(m_InventoryEnhancedUI);

		var altSkinsEnhancedUI = transform.Find("ArrangeModeMenu/AlternativeSkinsPanel/Scroll View").GetComponent<EnhancedScroller>();
		m_AltSkinsScroller = new VellerelScroller(altSkinsEnhancedUI);

		m_NativeButtonSprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Square_Small_Native);
		m_PressedButtonSprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Square_Small_Pressed);

		// The menu reopens on whichever mode was last used, starting with play items.
		m_CurrentInventoryMode = InventoryMode.PlayItems;

		AltSkinsObject.SetActive(false);
	}

	public bool IsOpen
	{
		get
		{
			return ArrangeModePanelObj.activeSelf;
		}
	}

	public bool IsExtraOpen
	{
		get
		{
			return AltSkinsObject.activeSelf;
		}
	}

	#endregion

	public void Update()
	{	

	}

	public void ToggleArrangeMode()
	{
		// Unlocks the camera both when opening and when closing the menu.
		InGameManager.Instance.CameraLock = false;
		ArrangeModePanelObj.SetActive(!ArrangeModePanelObj.activeSelf);
		ArrangeBtn.GetComponent<Image>().sprite = ArrangeModePanelObj.activeSelf ? m_PressedButtonSprite : m_NativeButtonSprite;


		if(ArrangeModePanelObj.activeSelf)
		{
			// Reopening rebuilds the list for the last mode so its contents reflect current
			// inventory and balance.
			switch(m_CurrentInventoryMode)
			{
				case InventoryMode.PlayItems:
					ShowPlayable();
					break;
				case InventoryMode.ComfortItems:
					ShowComfort();
					break;
				case InventoryMode.DecorationItems:
					ShowStructures();
					break;
				case InventoryMode.MaintenanceItems:
					SwitchToMaintenanceMode();
					break;
				case InventoryMode.StorageItems:
					SwitchToInventoryMode();
					break;
			}
		}
	}


	public void CloseArrangeMode()
	{
		if(ArrangeModePanelObj.activeSelf)
		{
			ToggleArrangeMode();
		}
	}

	public void HideArrangeModeButton(bool hide)
	{
		// Hiding while open closes the menu first, so it is never left open without its button.
		if(ArrangeModePanelObj.activeSelf && hide)
		{
			ToggleArrangeMode();
		}

		ArrangeBtn.gameObject.SetActive(!hide);
	}

	void PlayInventorySound()
	{
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
	}

	void ShowPlayable()
	{
		m_CurrentInventoryMode = InventoryMode.PlayItems;

		// The storage button only shows while the player owns at least one stored item.
		m_StorageButton.gameObject.SetActive(AccountManager.Instance.GetInventoryItems().Count != 0);

		AltSkinsObject.SetActive(false);
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		m_CurrentInventoryFilter = "Playable";
		// The filter must be set before SwitchToBuildMode, which reads it to build the subtype
		// list.
		SwitchToBuildMode();
		ClearSelections();
		// ClearSelections resets every tab sprite, so the pressed sprite has to be set after it.
		m_TabPlayable.GetComponent<Image>().sprite = m_PressedButtonSprite;
	}

	void ShowStructures()
	{
		m_CurrentInventoryMode = InventoryMode.DecorationItems;

		m_StorageButton.gameObject.SetActive(AccountManager.Instance.GetInventoryItems().Count != 0);

		AltSkinsObject.SetActive(false);
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		m_CurrentInventoryFilter = "Structures";
		SwitchToBuildMode();
		ClearSelections();
		m_TabStructures.GetComponent<Image>().sprite = m_PressedButtonSprite;
	}

	void ShowComfort()
	{
		m_CurrentInventoryMode = InventoryMode.ComfortItems;

		m_StorageButton.gameObject.SetActive(AccountManager.Instance.GetInventoryItems().Count != 0);

		AltSkinsObject.SetActive(false);
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		m_CurrentInventoryFilter = "Comfort";
		SwitchToBuildMode();
		ClearSelections();
		m_TabComfort.GetComponent<Image>().sprite = m_PressedButtonSprite;
	}

	void ClearSelections()
	{
		m_TabPlayable.GetComponent<Image>().sprite = m_NativeButtonSprite;
		m_TabComfort.GetComponent<Image>().sprite = m_NativeButtonSprite;
		m_TabStructures.GetComponent<Image>().sprite = m_NativeButtonSprite;
		m_TabMaintenance.GetComponent<Image>().sprite = m_NativeButtonSprite;
		m_StorageButton.GetComponent<Image>().sprite = m_NativeButtonSprite;
	}

	/// <summary>
	/// scrollViewIndex is not used here; index picks the skin, with -1 meaning the item has no skin
	/// choice.
	/// </summary>
	void CreateItem(string itemName, int scrollViewIndex, int index = -1)
	{
		AltSkinsObject.SetActive(false);
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		InGameManager.Instance.CreateNewItem(itemName, index);
	}

	void CreateInvItem(string itemName, int index = -1)
	{
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		InGameManager.Instance.CreateInvItem(itemName, index);
	}

	/// <summary>
	/// Builds one cell per subtype of the current type, using the first matching item in list order
	/// for its icon.
	/// </summary>
	void GenerateShopItemTypes()
	{
		// Cached on first use; later changes to ItemManager's list are not picked up.
		if (m_OrderedItemList == null) m_OrderedItemList = ItemManager.Instance.OrderedItemList;

		m_InventoryScroller.RemoveAllItems();
		m_InventoryScroller.Clear();

		Dictionary<string, string> shownSubTypes = new Dictionary<string, string>();

		for (int i = 0; i < m_OrderedItemList.Count; ++i)
		{
		    for (int j = 0; j < ItemManager.Instance.ItemSubTypes.Count; ++j)
		    {
		        var itemSubType = ItemManager.Instance.ItemSubTypes[j];
                var currentItem = m_OrderedItemList[i];
                if (currentItem.Type == m_CurrentInventoryFilter)
                {
                    if (currentItem.SubType == itemSubType)
                    {
                        if (!shownSubTypes.ContainsKey(itemSubType))
                        {
                            InventoryItemData d = new InventoryItemData();

                            d.CellView = Resources.Load<GameObject>("Prefabs/GameUI/Inventory/InventoryType").GetComponent<InventoryTypeUI>(); ;
                            var subType = LanguageLoader.Instance.GetString(itemSubType, false);
                            d.ItemNameText = subType;
                            // Cell size scales with screen width, about 229 px on a 1280 px wide
                            // screen.
                            d.Size = 0.17889088f * Screen.width; ;

                            // Items with more than one skin have no plain icon, so the first
                            // skin's icon stands in.
                            if (currentItem.AlternativeSkins.Length > 1)
                            {
                                d.ItemSprite = Resources.Load<Sprite>("Textures/Shop Icons/" + currentItem.PrefabPath + "_" + currentItem.AlternativeSkins[0]);
                            }
                            else
                            {
                                d.ItemSprite = Resources.Load<Sprite>("Textures/Shop Icons/" + currentItem.PrefabPath);
                            }

                            // Read before AddItem so it equals this cell's position in the list.
                            var scrollIndex = m_InventoryScroller.GetDataCount();

                            d.Action = ()=>{GenerateShopItem(itemSubType, scrollIndex);};

                            m_InventoryScroller.AddItem(d, false);

                            shownSubTypes.Add(itemSubType, string.Empty);
                        }
                    }
                }
		    }

            // Stops scanning once every known subtype has a cell, since no new cell could be
            // added.
            if (shownSubTypes.Count == ItemManager.Instance.ItemSubTypes.Count)
            {
                break;
            }
		}
        m_InventoryScroller.Reload();
		
		int scrollViewIndex = 0;

		// Restores the position of the last opened subtype for this tab; other modes jump to the
		// top.
		switch (m_CurrentInventoryMode)
		{
			case InventoryMode.PlayItems:
				scrollViewIndex = m_PlayItemsIndex;
				break;
			case InventoryMode.ComfortItems:
				scrollViewIndex = m_ComfortItemsIndex;
				break;
			case InventoryMode.DecorationItems:
				scrollViewIndex = m_DecorationItemsIndex;
				break;
		}

        m_InventoryEnhancedUI.JumpToDataIndex(scrollViewIndex, 0f, 0f, true, EnhancedScroller.TweenType.immediate, 0f, null);
	}

	void GenerateShopItem(string subType, int index)
	{
		switch (m_CurrentInventoryMode)
		{
			case InventoryMode.PlayItems:
				// Remembers which subtype was opened in each tab so GenerateShopItemTypes can
				// scroll back to it.
				m_PlayItemsIndex = index;
				break;
			case InventoryMode.ComfortItems:
				m_ComfortItemsIndex = index;
				break;
			case InventoryMode.DecorationItems:
				m_DecorationItemsIndex = index;
				break;
		}

		m_InventoryScroller.RemoveAllItems();
		m_InventoryScroller.Clear();
		int dataIndex = 0;

		for (int i = 0; i < m_OrderedItemList.Count; ++i)
		{
			var currentItem = m_OrderedItemList[i];
			if (currentItem.Type == m_CurrentInventoryFilter)
			{
				if (currentItem.SubType == subType)
				{
					InventoryItemData d = new InventoryItemData();
					d.CellView = Resources.Load<GameObject>("Prefabs/GameUI/Inventory/InventoryItem").GetComponent<InventoryItemUI>();

                    // Names ending in a tier suffix are translated without it and the suffix is
                    // added back, so one key serves every tier.
                    var itemName = currentItem.Name.EndsWith(" 2") ? LanguageLoader.Instance.GetString(currentItem.Name.Substring(0, currentItem.Name.Length - 2), false) + " 2" :
                                                                   (currentItem.Name.EndsWith(" 3") ? LanguageLoader.Instance.GetString(currentItem.Name.Substring(0, currentItem.Name.Length - 2), false) + " 3" :
                                                                    LanguageLoader.Instance.GetString(currentItem.Name, false));
                    d.ItemNameText = itemName;
                    d.PriceText = currentItem.Price;
					d.FameText = "" + currentItem.Fame;
					d.ComfortText = "" + currentItem.Comfort;
					d.Size = 0.17889088f * Screen.width;

					d.ItemDetails = currentItem;

					// Copied per loop so each lambda holds its own index rather than the final
					// value.
					var scrollIndex = dataIndex;
					if (currentItem.AlternativeSkins.Length > 1)
					{
						d.Action = ()=>{GenerateAlternativeSkins(currentItem, scrollIndex);};
						
						d.ItemSprite = Resources.Load<Sprite>("Textures/Shop Icons/" + currentItem.PrefabPath + "_" + currentItem.AlternativeSkins[0]);
					}
					else
					{
						d.ItemSprite = Resources.Load<Sprite>("Textures/Shop Icons/" + currentItem.PrefabPath);
					    string prefabPath = currentItem.PrefabPath;
					    // Copied to a local so the lambda does not hold currentItem.
					    d.Action =  ()=>CreateItem(prefabPath, scrollIndex);
					}
					m_InventoryScroller.AddItem(d, false);
					dataIndex++;
				}
			}
		}

		m_InventoryScroller.Reload();
	}

	void GenerateAlternativeSkins(Item currentItem, int scrollViewIndex)
	{
		AltSkinsObject.SetActive(true);
		m_AltSkinsScroller.RemoveAllItems();

		for (int i = 0; i < currentItem.AlternativeSkins.Length; ++i)
		{
			var prefabPath = currentItem.PrefabPath + "_" + currentItem.AlternativeSkins[i];

			InventoryItemData d = new InventoryItemData();

			d.CellView = Resources.Load<GameObject>("Prefabs/GameUI/Inventory/InventoryItem").GetComponent<InventoryItemUI>();
			d.ItemNameText = LanguageLoader.Instance.GetString(currentItem.AlternativeSkins[i], false);
			d.PriceText = currentItem.Price;
			d.FameText = "" + currentItem.Fame;
			d.ComfortText = "" + currentItem.Comfort;
			d.ItemSprite = Resources.Load<Sprite>("Textures/Shop Icons/" + prefabPath);
			d.Size = 0.17889088f * Screen.width;

			d.ItemDetails = currentItem;
			var index = i;
			// Every skin places the same base prefab; the skin is chosen by index.
			d.Action = ()=>CreateItem(currentItem.PrefabPath, scrollViewIndex, index);

			m_AltSkinsScroller.AddItem(d, false);
		}

		m_AltSkinsScroller.Reload();
	}

	void GenerateMaintenanceCategories()
	{
		m_InventoryScroller.Clear();
		Dictionary<string, string> shownMaintenanceCategories = new Dictionary<string, string>();

		for (int i = 0; i < ItemManager.Instance.MaintenanceItemsArray.Length; i++)
		{
			var currentItem = ItemManager.Instance.MaintenanceItemsArray[i];

			// Only the first item of each maintenance type becomes a category cell.
			if (shownMaintenanceCategories.ContainsKey(currentItem.Type)) { continue; }

			int rows = InGameManager.Instance.MainGrid.GetRowsSize();
			// Size upgrades the grid has already reached are hidden: L2 from 30 rows, L3 from 45,
			// L4 from 60.
			bool hasSizeL2 = rows >= 30 && currentItem.Name == "Casino Size L2";			
			bool hasSizeL3 = rows >= 45 && currentItem.Name == "Casino Size L3";
			bool hasSizeL4 = rows >= 60 && currentItem.Name == "Casino Size L4";

			// A one-off item already bought is not offered again.
			if (hasSizeL2 || hasSizeL3 || hasSizeL4 || currentItem.HasBeenBought) { continue; }

			InventoryItemData d = new InventoryItemData();

			d.CellView = Resources.Load<GameObject>("Prefabs/GameUI/Inventory/InventoryItem").GetComponent<InventoryItemUI>();
			d.ItemNameText = LanguageLoader.Instance.GetString(currentItem.Type, false);
			// Categories have no price, fame or comfort of their own.
			d.PriceText = 0;
			d.FameText = "-";
			d.ComfortText = "-";
			d.ItemSprite = ResourcesManager.Instance.GetSprite(currentItem.Sprite);
			d.Size = 0.17889088f * Screen.width;

			d.Action = ()=>{GenerateMaintenanceItems(currentItem);};

			shownMaintenanceCategories.Add(currentItem.Type, currentItem.Type);

			m_InventoryScroller.AddItem(d, false);
		}

		m_InventoryScroller.Reload();

		// Scrolls back to the category of the last maintenance item bought, stored as its
		// MaintenanceItemsArray position.
		m_InventoryScroller.GoToIndex(shownMaintenanceCategories.Keys.ToList().IndexOf(ItemManager.Instance.MaintenanceItemsArray[m_MaintenanceItemsIndex].Type));
	}

	void GenerateMaintenanceItems(ItemManager.MaintenanceItems chosenItem)
	{
		AltSkinsObject.SetActive(true);
		m_AltSkinsScroller.RemoveAllItems();

		for (int i = 0; i < ItemManager.Instance.MaintenanceItemsArray.Length; i++)
		{
			var currentItem = ItemManager.Instance.MaintenanceItemsArray[i];

			int rows = InGameManager.Instance.MainGrid.GetRowsSize();
			bool hasSizeL2 = rows >= 30 && currentItem.Name == "Casino Size L2";
			bool hasSizeL3 = rows >= 45 && currentItem.Name == "Casino Size L3";
			bool hasSizeL4 = rows >= 60 && currentItem.Name == "Casino Size L4";

			if (hasSizeL2 || hasSizeL3 || hasSizeL4 || currentItem.HasBeenBought) { continue; }

			if (ItemManager.Instance.MaintenanceItemsArray[i].Type == chosenItem.Type)
			{
				InventoryItemData d = new InventoryItemData();

				d.CellView = Resources.Load<GameObject>("Prefabs/GameUI/Inventory/InventoryItem").GetComponent<InventoryItemUI>();
				d.ItemNameText = LanguageLoader.Instance.GetString(currentItem.Name, false);
				d.PriceText = currentItem.Price;
				d.FameText = "-";
				d.ComfortText = "-";
				d.ItemSprite = ResourcesManager.Instance.GetSprite(currentItem.Sprite);
				d.Size = 0.17889088f * Screen.width;
			    var index = i;
				// Passes the array position, so BuyMaintenanceItem reads price and action from the
				// same entry.
				d.Action = ()=>{BuyMaintenanceItem(index);};

				m_AltSkinsScroller.AddItem(d, false);
			}
		}

		m_AltSkinsScroller.Reload();
	}

	void GenerateInventoryItem()
	{
		m_InventoryScroller.Clear();

		List<Item> inventoryItems = AccountManager.Instance.GetInventoryItems();

		for (int i = 0; i < inventoryItems.Count; i++)
		{
			var currentItem = inventoryItems[i];
			InventoryItemData d = new InventoryItemData();

			d.CellView = Resources.Load<GameObject>("Prefabs/GameUI/Inventory/InventoryItem").GetComponent<InventoryItemUI>();
			d.ItemNameText = LanguageLoader.Instance.GetString(currentItem.Name, false);
			// Stored items are already owned, so they show no price.
			d.PriceText = 0;
			d.FameText = "" + currentItem.Fame;
			d.ComfortText = "" + currentItem.Comfort;

			int itemIndex = -1;

			if (currentItem.AlternativeSkins.Length > 1)
			{
				// Stored items with several skins are placed with the first skin.
				itemIndex = 0;
				d.ItemSprite = Resources.Load<Sprite>("Textures/Shop Icons/" + currentItem.PrefabPath + "_" + currentItem.AlternativeSkins[itemIndex]);
			}
			else
			{
				d.ItemSprite = Resources.Load<Sprite>("Textures/Shop Icons/" + currentItem.PrefabPath);
			}
			d.Size = 0.17889088f * Screen.width;

			d.ItemDetails = currentItem;
			var prefabPath = currentItem.PrefabPath;
			d.Action = ()=>{CreateInvItem(prefabPath, itemIndex);};

			m_InventoryScroller.AddItem(d, false);
		}

		m_InventoryScroller.Reload();
	}

	public void RemoveInventoryItem(GameObject item)
	{
		m_InventoryScroller.RemoveItem(item.GetComponent<InventoryItemUI>().Data);
		m_InventoryScroller.Reload();
	}

	void SwitchToBuildMode()
	{
		PlayInventorySound();
		m_InventoryScroller.RemoveAllItems();

		GenerateShopItemTypes();
	}

	public void SwitchToInventoryMode()
	{
		m_StorageButton.gameObject.SetActive(AccountManager.Instance.GetInventoryItems().Count != 0);

		AltSkinsObject.SetActive(false);
		PlayInventorySound();
		ClearSelections();
		m_StorageButton.GetComponent<Image>().sprite = m_PressedButtonSprite;


		m_InventoryScroller.RemoveAllItems();

		GenerateInventoryItem();

		m_CurrentInventoryMode = InventoryMode.StorageItems;
	}

	public void SwitchToMaintenanceMode()
	{
		m_StorageButton.gameObject.SetActive(AccountManager.Instance.GetInventoryItems().Count != 0);

		AltSkinsObject.SetActive(false);
		PlayInventorySound();
		ClearSelections();
		m_TabMaintenance.GetComponent<Image>().sprite = m_PressedButtonSprite;

		m_InventoryScroller.RemoveAllItems();

		GenerateMaintenanceCategories();

		m_CurrentInventoryMode = InventoryMode.MaintenanceItems;
	}

	void BuyMaintenanceItem(int index)
	{
		// Nothing is charged or applied unless the balance covers the full price.
		if (AccountManager.Instance.Balance >= ItemManager.Instance.MaintenanceItemsArray[index].Price)
		{
			AccountManager.Instance.ChangeBalance(-ItemManager.Instance.MaintenanceItemsArray[index].Price);
			ItemManager.Instance.MaintenanceItemsArray[index].Action();
			// The grid is saved right after the upgrade's action so a size change is kept.
			SaveManager.Instance.SaveGrid();

			if (ItemManager.Instance.MaintenanceItemsArray[index].Name.Contains("Casino Size"))
			{
				// A size change closes the menu.
				CloseArrangeMode();
			}

			if (ItemManager.Instance.MaintenanceItemsArray[index].IsOneOff)
			{
				// Marked as bought, so the lists no longer offer it.
				ItemManager.Instance.MaintenanceItemsArray[index].HasBeenBought = true;
			}
		}
		else
		{
			NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Can't afford yet", 2.0f);
		}

		// Set even when the purchase fails, so the list reopens at the item tried.
		m_MaintenanceItemsIndex = index;
	}

	/// <summary>
	/// Returns the Playable tab object for the caller to work with.
	/// </summary>
	public GameObject GetPlayableTab()
	{
		return m_TabPlayable.gameObject;
	}

	public GameObject GetComfortTab()
	{
		return m_TabComfort.gameObject;
	}

	public GameObject GetStructuresTab()
	{
		return m_TabStructures.gameObject;
	}

	public void ResetButtonsAfterTutorial()
	{
		m_TabComfort.gameObject.SetActive(true);
		m_TabStructures.gameObject.SetActive(true);
		m_TabMaintenance.gameObject.SetActive(true);
		// Shows the storage button even with an empty inventory, until the next tab switch
		// rechecks the count.
		m_StorageButton.gameObject.SetActive(true);
	}
}
