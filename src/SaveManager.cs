/*
 * Persists and restores the player's casino layout and account as XML files under the persistent
 * data path, with a JSON file holding the room layout and BSON helpers for byte-array saves.
 * LoadGrid and VisitCasino both clear the scene through ClearObjects, rebuild MainGrid from a Grid
 * element, create an item for each Item element, then apply wall and floor textures and avatar
 * data. SaveGrid and SaveAccount edit cached XDocuments (GridXML, AccountXML) in place and write
 * the whole root back, loading the file only if nothing is cached yet. IsLoading is raised for the
 * length of each load. LoadGrid may call SaveRooms and SaveGrid itself to migrate a save that has
 * no rooms file.
 */
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Bson;

public class SaveManager
{

	/// <summary>
	/// The constructor is private, so the only instance is the one made lazily by Instance on first
	/// access.
	/// </summary>
	private SaveManager(){}
	
	public static SaveManager Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new SaveManager();
			}
			return s_Instance;
		}
	}
	
	public void Init()
	{
        // Only a missing grid save triggers the copy, and the account file is copied along with it
        // even if an account file already exists.
        if (!System.IO.File.Exists(Application.persistentDataPath + SAVE_FILE))
        {
			// The NEW_PLAYER preference is set to 0 before the default save files are copied in
			// from the streaming assets path.
			PlayerPrefs.SetInt ("NEW_PLAYER", 0);
            AndroidStreamingAssetsManager.Instance.CopyFile(Application.streamingAssetsPath, SAVE_FILE);
            AndroidStreamingAssetsManager.Instance.CopyFile(Application.streamingAssetsPath, ACCOUNT_FILE);
        }
	}

	public void SaveRooms(RoomsContainer container)
	{
		// The whole RoomsContainer is serialized with Json.NET's default settings and overwrites
		// any earlier rooms file.
		string json = Newtonsoft.Json.JsonConvert.SerializeObject(container);
        System.IO.File.WriteAllText(Application.persistentDataPath + ROOMS_SAVE_FILE, json);
	}
	
	public void SaveGrid()
	{
		// Nothing is written while the player has no name, so an empty name leaves both the cached
		// document and the file untouched.
		if (AccountManager.Instance.PlayerName == System.String.Empty)
		{
			return;
		}
		
		#region SaveGrid
		
		if (GridXML == null)
		{
            // The file is read only when nothing is cached, so edits made by earlier saves or
            // loads are kept and rewritten.
            GridXML = XDocument.Load(Application.persistentDataPath + SAVE_FILE);
		}
		
		IEnumerable<XElement> gridElement = GridXML.Descendants("Grid");
		XElement gridElem;
		// New elements go under the root's first child node, which the cast requires to be an
		// element.
		if (gridElement.Count () == 0)
		{
			gridElem = new XElement("Grid");
			((XElement)GridXML.Root.FirstNode).AddFirst(gridElem);
		}
		else
		{
			gridElem = gridElement.ElementAt(0);
		}
		
		// Rows, columns and cell size are stored as strings, and LoadGrid reads them back with
		// TryParse.
		gridElem.SetAttributeValue("Rows", InGameManager.Instance.MainGrid.GetRowsSize().ToString());
		gridElem.SetAttributeValue("Columns", InGameManager.Instance.MainGrid.GetColumnsSize().ToString());
		gridElem.SetAttributeValue("Cell", InGameManager.Instance.MainGrid.GetCellSize().ToString());
		
		// All Item elements are removed and rebuilt from PlacedItemsList, so the file holds
		// exactly the items in that list. Because each one is added with AddFirst, they end up in
		// the file in reverse list order.
		GridXML.Descendants("Item").Remove();
		
		for (int i = 0; i < PlacedItemsList.Count; i++)
		{
			XElement itemElement = new XElement("Item");
			((XElement)GridXML.Root.FirstNode).AddFirst(itemElement);
			itemElement.SetAttributeValue("Name", PlacedItemsList[i].ItemData.PrefabPath);
            // An AltSkinID of -1 means no alternative skin, and in that case the attribute is left
            // out; the loaders default a missing Skin to -1.
            if (PlacedItemsList[i].AltSkinID != -1)
            {
                itemElement.SetAttributeValue("Skin", PlacedItemsList[i].AltSkinID);
            }
			itemElement.SetAttributeValue("xPos", PlacedItemsList[i].OnGridPosition.x.ToString());
			itemElement.SetAttributeValue("zPos", PlacedItemsList[i].OnGridPosition.z.ToString());
			// The "d" format writes the rotation enum as its integer value, which LoadGrid parses
			// with int.TryParse and casts back to RotDirection.
			itemElement.SetAttributeValue("RotDir", PlacedItemsList[i].Direction.ToString("d"));
		}
		
		// Texture elements are removed and re-added so that only one of each kind exists and it
		// always reflects the current texture fields.
		GridXML.Descendants("WallTexture").Remove();
		XElement wallElem = new XElement("WallTexture");
		((XElement)GridXML.Root.FirstNode).AddFirst(wallElem);
		wallElem.SetAttributeValue("Tex", CurrentWallTexture);
		
		GridXML.Descendants("FloorTexture").Remove();
		XElement floorElem = new XElement("FloorTexture");
		((XElement)GridXML.Root.FirstNode).AddFirst(floorElem);
		floorElem.SetAttributeValue("Tex", CurrentFloorTexture);
		
		// Avatar data is written only when AvatarJsonString holds something. LoadGrid fills that
		// field when it reads the save.
		if (!string.IsNullOrEmpty(AvatarJsonString))
		{
			XElement avatarData = new XElement("AvatarData");
			((XElement)GridXML.Root.FirstNode).AddFirst(avatarData);
			avatarData.SetAttributeValue("Data", AvatarJsonString);
		}
		
		
		// The whole root is written as text, replacing the file.
		System.IO.File.WriteAllText(Application.persistentDataPath + SAVE_FILE, GridXML.Root.ToString());
		
		#endregion
	}
	
	public void LoadGrid()
	{
		// IsLoading stays true until the method's last line.
		IsLoading = true;
		// Destroy grid and walls
		ClearObjects();
		
		// Load Grid
		GridXML = XDocument.Load(Application.persistentDataPath + SAVE_FILE);
		
		// A save without a Grid element makes ElementAt throw here. The Rows, Columns and Cell
		// attributes must also exist, because their Value is read directly.
		XElement grid = GridXML.Descendants("Grid").ElementAt(0);
		
		if (grid != null)
		{
			// LoadGrid
			int rows = 0;
			int columns = 0;
			float cellSize = 0f;
			
			// A value that fails to parse leaves the variable at 0.
			int.TryParse(grid.Attribute("Rows").Value, out rows);
			int.TryParse(grid.Attribute("Columns").Value, out columns);
			float.TryParse(grid.Attribute("Cell").Value, out cellSize);

			
			bool roomSaveExist = System.IO.File.Exists(Application.persistentDataPath + ROOMS_SAVE_FILE);

			// This check runs once per install. It resets the camera and deletes the rooms file,
			// and treating the save as room-less then sends it through the migration below.
			if (!PlayerPrefs.HasKey("FIX_CAMERA_V18"))
			{
                CameraManager.Instance.ResetCamera(); // Reset camera. Patch may not be needed for all. Just here for safety.
				System.IO.File.Delete (Application.persistentDataPath + ROOMS_SAVE_FILE);
				PlayerPrefs.SetInt ("FIX_CAMERA_V18", 1);
				roomSaveExist = false;
			}

			RoomsContainer roomsContainer = new RoomsContainer();
			if (!roomSaveExist)
			{
				Room saveRoom = new Room();
				// Worked example: a container Width of 200 gives StartX 100 and StartY 1. With 40
				// rows and 30 columns, EndX is 140, EndY is 31, Width is 41, Height is 31 and Size
				// is 1271. Rows and columns above 150 are capped at 150.
				saveRoom.StartX = (int)(roomsContainer.Width * 0.5f);
				saveRoom.StartY = 1;
				saveRoom.EndX = saveRoom.StartX + Mathf.Min(150, rows);
				saveRoom.EndY = saveRoom.StartY + Mathf.Min(150, columns);
				saveRoom.Width = saveRoom.EndX - saveRoom.StartX + 1;
				saveRoom.Height = saveRoom.EndY - saveRoom.StartY + 1;
				saveRoom.Size = saveRoom.Width * saveRoom.Height;

				roomsContainer.Rooms.Add(saveRoom);
				
				SaveRooms(roomsContainer); // Save old room as new room so we can check for it later.

				PlayerPrefs.DeleteKey("SAVED_CAMERA_POS"); // Delete camera position if no rooms save.
			}
			else
			{
				string roomsJson = System.IO.File.ReadAllText(Application.persistentDataPath + ROOMS_SAVE_FILE);
				roomsContainer = Newtonsoft.Json.JsonConvert.DeserializeObject<RoomsContainer>(roomsJson);
			}
			
			// The main grid takes its size from the rooms container rather than from the Rows and
			// Columns attributes. Those attributes are used only to size the migrated room.
			InGameManager.Instance.MainGrid = new Grid(roomsContainer.Width, roomsContainer.Height, cellSize, roomsContainer.Rooms);
			// The guide grid matches the main grid's size and is raised 0.01 on Y, and it starts
			// hidden.
			InGameManager.Instance.GuideGrid = new Grid(roomsContainer.Width, roomsContainer.Height, cellSize, new Vector3(0,0.01f,0), true);
			InGameManager.Instance.GuideGrid.IsVisible = false;
			
			// The camera limit is the grid width by the grid height minus 3.
			CameraManager.Instance.RestrictionVector3 = new Vector3(roomsContainer.Width, 0, roomsContainer.Height - 3);
			
			IEnumerable<XElement> items = GridXML.Descendants("Item");
			
			float xPos = 0f;
			float zPos = 0f;
			int dir = 0;
			string itemName;
			int skinId;
			foreach(XElement itemElement in items)
			{
				itemName = itemElement.Attribute("Name").Value;
                // Skin is optional in the XML and defaults to -1, the value SaveGrid uses for no
                // alternative skin.
                skinId = -1;
                XAttribute skinAttribute = itemElement.Attribute("Skin");
                if (skinAttribute != null)
                {
                    int.TryParse(itemElement.Attribute("Skin").Value, out skinId);
                }
				float.TryParse(itemElement.Attribute("xPos").Value, out xPos);
				float.TryParse(itemElement.Attribute("zPos").Value, out zPos);
				int.TryParse(itemElement.Attribute("RotDir").Value, out dir);


				// When migrating, positions saved relative to the old grid's origin are shifted
				// into the new room. For example, with StartX 100 and StartY 1, an item at (5, 3)
				// moves to (105, 4).
				if (!roomSaveExist) 
				{
					xPos = roomsContainer.Rooms[0].StartX + xPos;
					zPos = roomsContainer.Rooms[0].StartY + zPos;
				}

				
				
				PlaceableItem placeable;
				if (ItemManager.Instance.ItemDictionary.ContainsKey(itemName))
				{
					// Any name containing "wall" becomes a Wall, which takes no skin id. Every
					// other known name becomes a PlaceableItem.
					if (itemName.Contains ("wall"))
					{
						placeable = new Wall(ItemManager.Instance.ItemDictionary[itemName],
													new Vector3(xPos, 0, zPos),
													(PlaceableItem.RotDirection)dir,
													InGameManager.Instance.MainGrid,false);				
					}
					else
					{
                        placeable = new PlaceableItem(ItemManager.Instance.ItemDictionary[itemName],
													new Vector3(xPos, 0, zPos),
													(PlaceableItem.RotDirection)dir,
													InGameManager.Instance.MainGrid, false, skinId);
					}
					
					m_LoadedItems.Add(placeable);
				}
				else if (ItemManager.Instance.ItemBackwardCompatibilityDic.ContainsKey(itemName))
				{
                    placeable = null;
                    if (ItemManager.Instance.ItemDictionary.ContainsKey(ItemManager.Instance.ItemBackwardCompatibilityDic[itemName]))
                    {
                        placeable = new PlaceableItem(ItemManager.Instance.ItemDictionary[ItemManager.Instance.ItemBackwardCompatibilityDic[itemName]],
                                                        new Vector3(xPos, 0f, zPos),
                                                        (PlaceableItem.RotDirection)dir,
                                                        InGameManager.Instance.MainGrid, false, skinId);
                    }
                    else
                    {
                        itemName = ItemManager.Instance.ItemBackwardCompatibilityDic[itemName];
                        Item newItem = GetBackwardsItemWithColor(itemName, ref skinId);
                        if (newItem != null)
                        {
                            placeable = new PlaceableItem(newItem, 
				              										new Vector3(xPos, 0f, zPos),
                                                            (PlaceableItem.RotDirection)dir,
                                                            InGameManager.Instance.MainGrid,false, skinId);
                        }
                    }
					// A failed lookup in this branch adds null to m_LoadedItems, and ClearObjects
					// skips null entries.
					m_LoadedItems.Add(placeable);
				}
				else // For backwards compatibility.
				{
					// An unknown name is parsed as an item id followed by a skin name. When
					// nothing matches, the item is dropped from the load.
					Item backwardsItem = GetBackwardsItemWithColor(itemName, ref skinId);
					if (backwardsItem != null)
					{
						placeable = new PlaceableItem(backwardsItem, 
						              				new Vector3(xPos, 0f, zPos),
						              				(PlaceableItem.RotDirection)dir,
						              				InGameManager.Instance.MainGrid, false, skinId);
						m_LoadedItems.Add(placeable);
					}
				}
			}
			
			// Walls are refreshed only after every item exists, so each wall sees all of its
			// neighbours when it works out its type.
			foreach (Wall wallItem in WallManager.Instance.WallList)
			{
				wallItem.UpdateNeighbouringWalls(false);
				wallItem.UpdateWallType();
			}

			string texturePath = string.Empty;
			if (GridXML.Descendants("WallTexture").Count() > 0)
			{
				XElement wallElem = GridXML.Descendants("WallTexture").ElementAt(0);

				XAttribute texAttr = wallElem.Attribute("Tex");
				if (texAttr != null)
				{
					texturePath = texAttr.Value;
				}
			}
            // Patch for wall texture. 03/08/18
            if (Resources.Load(texturePath) as Texture == null)
            {
                texturePath = ResourcesManager.Instance.GetTexturePath(ResourcesManager.GameTexture.WallPatterns_01);
            }
            // The material is instantiated once and kept in a static. Setting mainTexture
            // therefore changes that copy and not the Resources asset.
            if (Wall.WallMaterial == null)
            {
                Wall.WallMaterial = UnityEngine.Object.Instantiate(Resources.Load<Material>("Material/Walls"));
            }
            Wall.WallMaterial.mainTexture = Resources.Load(texturePath) as Texture;
            // The resolved path, either the saved one or the default, is stored in
            // CurrentWallTexture so that the next SaveGrid writes it out.
            WallManager.Instance.UpdateWallTexture(texturePath);

            CurrentWallTexture = texturePath;

			
			texturePath = string.Empty;
			if (GridXML.Descendants("FloorTexture").Count() > 0)
			{
				XElement floorElem = GridXML.Descendants("FloorTexture").ElementAt(0);
				
				XAttribute texAttr = floorElem.Attribute("Tex");
				if (texAttr != null)
				{
					texturePath = texAttr.Value;
				}
			}
            // Patch for floor texture. 03/08/18
            if (Resources.Load(texturePath) as Texture == null)
            {
                texturePath = ResourcesManager.Instance.GetTexturePath(ResourcesManager.GameTexture.FloorRooms_01);
            }
            // The floor material is likewise copied once per grid. The fallback path becomes
            // CurrentFloorTexture, so the next save stores the default.
            if (InGameManager.Instance.MainGrid.FloorMaterial == null)
            {
                InGameManager.Instance.MainGrid.FloorMaterial = UnityEngine.Object.Instantiate(Resources.Load<Material>("Material/GridFloor"));
            }
            InGameManager.Instance.MainGrid.FloorMaterial.mainTexture = Resources.Load(texturePath) as Texture;
            
            CurrentFloorTexture = texturePath;

			if (GridXML.Descendants("AvatarData").Count() > 0)
			{
				XElement avatarElem = GridXML.Descendants("AvatarData").ElementAt(0);
				
				XAttribute avatarAttr = avatarElem.Attribute("Data");
				if (avatarAttr != null)
				{
					// The avatar string is kept in AvatarJsonString so that SaveGrid can write it
					// back unchanged.
					AvatarJsonString = avatarAttr.Value;
					AvatarManager.Instance.LoadMainAvatarData(AvatarJsonString);
				}
			}

                if (!roomSaveExist) // Save grid once if no rooms saved. It will save the room the player has placed into an actual room.
                {
                    SaveGrid();
                }
		}

		
		// Clearing IsVisiting and starting normal mode marks the loaded layout as the player's
		// own.
		AccountManager.Instance.IsVisiting = false;
		InGameManager.Instance.StartNormalMode();
		IsLoading = false;
	}
	
	public void SaveAccount()
	{
		// As with SaveGrid, an account without a player name is never written.
		if (AccountManager.Instance.PlayerName == System.String.Empty)
		{
			return;
		}
		
		if (AccountXML == null)
		{
			AccountXML = XDocument.Load(Application.persistentDataPath + ACCOUNT_FILE);
		}	
		
		// Levels are re-evaluated before writing, so the stored XP and Level attributes agree with
		// each other.
		AccountManager.Instance.EvaluateLevels();
		
		IEnumerable<XElement> accounts = AccountXML.Descendants("Account");
		XElement account;
		if (accounts.Count () == 0)
		{
			account = new XElement("Account");
			((XElement)AccountXML.Root.FirstNode).AddFirst(account);
		}
		else
		{
			account = accounts.ElementAt(0);
		}
		
		account.SetAttributeValue("PlayerName", AccountManager.Instance.PlayerName);
		account.SetAttributeValue("Balance", AccountManager.Instance.Balance.ToString());
		account.SetAttributeValue("XP", AccountManager.Instance.GamblerXP.ToString());
		account.SetAttributeValue("Level", AccountManager.Instance.GamblerLV.ToString());
		// Friend code, counts and names come straight from FriendSystem, and LoadAccount restores
		// each of them only if its attribute exists.
		account.SetAttributeValue("FC", FriendSystem.Instance.FriendCode);
		account.SetAttributeValue("Friends", FriendSystem.Instance.FriendsAmount);
		account.SetAttributeValue("Friendees", FriendSystem.Instance.FriendeesAmount);
		account.SetAttributeValue("FriendNames", FriendSystem.Instance.FriendNames);
		
		string itemList = string.Empty;
		// Owned items are joined by their PrefabPath with commas, with no trailing comma. For
		// example, three items give "a,b,c".
		for (int i = 0; i < AccountManager.Instance.OwnedItems.Count; i++)
		{
			itemList += AccountManager.Instance.OwnedItems[i].PrefabPath;
			if (i != AccountManager.Instance.OwnedItems.Count - 1)
			{
				itemList += ",";
			}
		}
		account.SetAttributeValue("OwnedItems", itemList);

		string specialAvatarList = string.Empty;
		for (int i = 0; i < AccountManager.Instance.OwnedSpecialAvatars.Count; i++)
		{
			specialAvatarList += AccountManager.Instance.OwnedSpecialAvatars[i];
			if (i != AccountManager.Instance.OwnedSpecialAvatars.Count - 1)
			{
				specialAvatarList += ",";
			}
		}
		account.SetAttributeValue("OwnedSpecialAvatars", specialAvatarList);

		// Null dates are stored as empty strings so that LoadAccount can read the attributes
		// without a null check.
		if (m_LastDailyQuestDate == null)
		{
			m_LastDailyQuestDate = string.Empty;
		}
		account.SetAttributeValue("LastDailyQuestDate", m_LastDailyQuestDate);
		if (m_IncomeDate == null)
		{
			m_IncomeDate = string.Empty;
		}
		account.SetAttributeValue("IncomeDate", m_IncomeDate);
		
		System.IO.File.WriteAllText(Application.persistentDataPath + ACCOUNT_FILE, AccountXML.Root.ToString());
	}
	
	public void LoadAccount()
	{
		IsLoading = true;
		
		// Unlike SaveAccount, this always re-reads the file and replaces the cached AccountXML.
		AccountXML = XDocument.Load(Application.persistentDataPath + ACCOUNT_FILE);
		XElement account = AccountXML.Descendants("Account").ElementAt(0);
		
		if (account != null)
		{
			AccountManager.Instance.PlayerName = account.Attribute("PlayerName").Value;
			
			float balance = 0f;
			// Balance is parsed as a float but shown on the top panel truncated to an int, so
			// 1234.9 displays as 1234.
			float.TryParse(account.Attribute("Balance").Value, out balance);
			AccountManager.Instance.Balance = balance;
			TopPanelUI.Instance.SetBalanceText((int)balance);
			
			float xp = 0f;
			float.TryParse(account.Attribute("XP").Value, out xp);
			AccountManager.Instance.GamblerXP = xp;
			
			int level = 0;
			int.TryParse(account.Attribute("Level").Value, out level);
			AccountManager.Instance.GamblerLV = level;
			
			XAttribute friendAttribute = account.Attribute("FC");
			
			// An account saved without a friend code gets a new one, built from the client key and
			// a 10-character unique key. It is written out on the next SaveAccount.
			if (friendAttribute != null)
			{
				FriendSystem.Instance.FriendCode = friendAttribute.Value;
			}
			else
			{
				FriendSystem.Instance.FriendCode = Telepathy.Client.TelepathyKey + FriendSystem.GetUniqueKey(10);
			}

			TopPanelUI.Instance.SocialPanel.FriendCodeText.text = "My Friend Code (" + AccountManager.Instance.PlayerName + "):\n" + FriendSystem.Instance.FriendCode;

			// CountFriends and the online-money check run before the saved Friends, Friendees and
			// FriendNames values below are applied.
			FriendSystem.Instance.CountFriends();
            AwardOnlineMoney.Instance.Check();

			XAttribute friendsAmount = account.Attribute("Friends");
			
			if (friendsAmount != null)
			{
				// The parse writes straight into the FriendSystem field, and a value that fails to
				// parse sets it to 0.
				int.TryParse(friendsAmount.Value, out FriendSystem.Instance.FriendsAmount);
			}

			XAttribute friendeesAmount = account.Attribute("Friendees");
			
			if (friendeesAmount != null)
			{
				int.TryParse(friendeesAmount.Value, out FriendSystem.Instance.FriendeesAmount);
			}

			XAttribute friendNames = account.Attribute("FriendNames");
			
			if (friendNames != null)
			{
				FriendSystem.Instance.FriendNames = friendNames.Value;
			}
			
			string itemNames = account.Attribute("OwnedItems").Value;
			string[] items = itemNames.Split(',');
			AccountManager.Instance.OwnedItems.Clear();
			foreach (string item in items)
			{
				// An empty entry or an unknown name is logged and skipped. An empty OwnedItems
				// attribute therefore yields a single warning and no items.
				if (string.IsNullOrEmpty(item) || !ItemManager.Instance.ItemDictionary.ContainsKey(item))
				{
					Debug.LogWarning(item + " doesn't exist in account xml");
					continue;
				}
				AccountManager.Instance.OwnedItems.Add(ItemManager.Instance.ItemDictionary[item]);
			}

			if (account.Attribute("OwnedSpecialAvatars") != null)
			{
				string specialAvatarList = account.Attribute("OwnedSpecialAvatars").Value;
				// Entries are added without any check. An empty attribute splits into one empty
				// string, and that string is added as an entry.
				string[] specialAvatars = specialAvatarList.Split(',');
				AccountManager.Instance.OwnedSpecialAvatars.Clear ();
				for (int i = 0; i < specialAvatars.Length; i++)
				{
					AccountManager.Instance.OwnedSpecialAvatars.Add(specialAvatars[i]);
				}
			}

			
			// Both date attributes must exist, because their Value is read directly. SaveAccount
			// always writes them, even when empty.
			m_LastDailyQuestDate = account.Attribute("LastDailyQuestDate").Value;
			m_IncomeDate = account.Attribute("IncomeDate").Value;

			AccountManager.Instance.EvaluateLevels();
			
			// The XP bar is initialised after EvaluateLevels, so it reflects the re-evaluated
			// level.
			InGameManager.Instance.InitialiseXPbar();
			
		}
		IsLoading = false;
	}

	public void VisitCasino(string casinoXML)
	{
		// The visited layout replaces the scene through the same clearing as LoadGrid, but it is
		// parsed from a string and nothing is written to disk.
		IsLoading = true;
		// Destroy grid and walls
		ClearObjects();
		
		
		// Load Grid
		GridXML = XDocument.Parse(casinoXML);
		
		XElement grid = GridXML.Descendants("Grid").ElementAt(0);
		
		if (grid != null)
		{
			// LoadGrid
			int rows = 0;
			int columns = 0;
			float cellSize = 0f;
			
			int.TryParse(grid.Attribute("Rows").Value, out rows);
			int.TryParse(grid.Attribute("Columns").Value, out columns);
			float.TryParse(grid.Attribute("Cell").Value, out cellSize);
			
			// The visited grid's size is clamped to between 0 and MAX_GRID_SIZE. For example, 800
			// rows become 500 and -5 become 0. The grid itself is built from these rows and
			// columns rather than from a rooms container.
			rows = Mathf.Clamp(rows, 0, MAX_GRID_SIZE);
			columns = Mathf.Clamp(columns, 0, MAX_GRID_SIZE);
			
			InGameManager.Instance.MainGrid = new Grid(rows,columns,cellSize, new Vector3(0,0,0), false);
			
			// The camera limit follows the visited grid: rows by columns minus 3.
			CameraManager.Instance.RestrictionVector3 = new Vector3(rows, 0, columns - 3);
			
			IEnumerable<XElement> items = GridXML.Descendants("Item");
			
			float xPos = 0f;
			float zPos = 0f;
			int dir = 0;
			string itemName;
			foreach(XElement itemElement in items)
			{
				itemName = itemElement.Attribute("Name").Value;
				float.TryParse(itemElement.Attribute("xPos").Value, out xPos);
				float.TryParse(itemElement.Attribute("zPos").Value, out zPos);
				int.TryParse(itemElement.Attribute("RotDir").Value, out dir);
				int skinId = -1;
                XAttribute skinAttribute = itemElement.Attribute("Skin");
                if (skinAttribute != null)
                {
                    int.TryParse(itemElement.Attribute("Skin").Value, out skinId);
                }

				
				PlaceableItem placeable = null;
				// A wall this game does not know falls to the backward-compatible lookups below.
				if (itemName.Contains("wall_single") && ItemManager.Instance.ItemDictionary.ContainsKey(itemName))
				{
					placeable = new Wall(ItemManager.Instance.ItemDictionary[itemName],
											new Vector3(xPos, 0, zPos),
											(PlaceableItem.RotDirection)dir,
											InGameManager.Instance.MainGrid, false);
				}
				else if(ItemManager.Instance.ItemDictionary.ContainsKey(itemName))
				{
					placeable = new PlaceableItem(ItemManager.Instance.ItemDictionary[itemName],
													new Vector3(xPos, 0, zPos),
													(PlaceableItem.RotDirection)dir,
													InGameManager.Instance.MainGrid, false, skinId);
				    
				}
                else if (ItemManager.Instance.ItemBackwardCompatibilityDic.ContainsKey(itemName))
                {
                    if (ItemManager.Instance.ItemDictionary.ContainsKey(ItemManager.Instance.ItemBackwardCompatibilityDic[itemName]))
                    {
                        placeable = new PlaceableItem(ItemManager.Instance.ItemDictionary[ItemManager.Instance.ItemBackwardCompatibilityDic[itemName]],
                                                        new Vector3(xPos, 0f, zPos),
                                                        (PlaceableItem.RotDirection)dir,
                                                        InGameManager.Instance.MainGrid,false, skinId);
                    }
                    else
                    {
                        itemName = ItemManager.Instance.ItemBackwardCompatibilityDic[itemName];
                        Item newItem = GetBackwardsItemWithColor(itemName, ref skinId);
                        if (newItem != null)
                        {
                            placeable = new PlaceableItem(newItem, 
				              										new Vector3(xPos, 0f, zPos),
                                                            (PlaceableItem.RotDirection)dir,
                                                            InGameManager.Instance.MainGrid, false, skinId);

                        }
                    }
                }
				else // For backwards compatibility.
				{
					Item backwardsItem = GetBackwardsItemWithColor(itemName, ref skinId);
					if (backwardsItem != null)
					{
						placeable = new PlaceableItem(backwardsItem, 
						              				new Vector3(xPos, 0f, zPos),
						              				(PlaceableItem.RotDirection)dir,
						              				InGameManager.Instance.MainGrid, false, skinId);
					}
				}

				
				// Every item is added, including null when no lookup succeeded, and ClearObjects
				// skips those null entries.
				m_LoadedItems.Add(placeable);
			}
			
			foreach (Wall wallItem in WallManager.Instance.WallList)
			{
				wallItem.UpdateNeighbouringWalls(false);
				wallItem.UpdateWallType();
			}

			string texturePath = string.Empty;
			if (GridXML.Descendants("WallTexture").Count() > 0)
			{
				XElement wallElem = GridXML.Descendants("WallTexture").ElementAt(0);
				XAttribute texAttr = wallElem.Attribute("Tex");
				if (texAttr != null)
				{
					texturePath = texAttr.Value;
				}
			}
            // Patch for wall texture. 03/08/18
            if (Resources.Load(texturePath) as Texture == null)
            {
                texturePath = ResourcesManager.Instance.GetTexturePath(ResourcesManager.GameTexture.WallPatterns_01);
            }
            if (Wall.WallMaterial == null)
            {
                // Here the material asset is assigned directly instead of an instantiated copy, so
                // setting mainTexture affects that loaded asset.
                Wall.WallMaterial = Resources.Load<Material> ("Material/Walls");
            }
            Wall.WallMaterial.mainTexture = Resources.Load(texturePath) as Texture;
            
            CurrentWallTexture = texturePath;
			
			
			texturePath = string.Empty;
			if (GridXML.Descendants("FloorTexture").Count() > 0)
			{
				XElement floorElem = GridXML.Descendants("FloorTexture").ElementAt(0);
				XAttribute texAttr = floorElem.Attribute("Tex");
				if (texAttr != null)
				{
					texturePath = texAttr.Value;
				}
			}
            // Patch for floor texture. 03/08/18
            if (Resources.Load(texturePath) as Texture == null)
            {
                texturePath = ResourcesManager.Instance.GetTexturePath(ResourcesManager.GameTexture.FloorRooms_01);
            }
            if (InGameManager.Instance.MainGrid.FloorMaterial == null)
            {
                InGameManager.Instance.MainGrid.FloorMaterial = Resources.Load<Material>("Material/GridFloor");
            }
            InGameManager.Instance.MainGrid.FloorMaterial.mainTexture = Resources.Load(texturePath) as Texture;
            CurrentFloorTexture = texturePath;

			if (GridXML.Descendants("AvatarData").Count() > 0)
			{
				XElement avatarElem = GridXML.Descendants("AvatarData").ElementAt(0);
				XAttribute avatarAttr = avatarElem.Attribute("Data");
				if (avatarAttr != null)
				{
					// The visitor's avatar string stays local, so AvatarJsonString, which SaveGrid
					// writes, keeps the player's own avatar.
					string avatarJsonString = avatarAttr.Value;
					AvatarManager.Instance.LoadMainAvatarData(avatarJsonString);
				}
			}
		}
		
		// The visiting flag and visit mode are set after the layout is built.
		AccountManager.Instance.IsVisiting = true;
		InGameManager.Instance.StartVisitMode();
		NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Normal, "Visiting Casino..", 2f);
		IsLoading = false;
	}
	
	
	/// <summary>
	/// Every item's GameObject is destroyed before the lists are cleared. Fame is reset and both
	/// grids are torn down, ready for a fresh layout.
	/// </summary>
	private void ClearObjects()
	{
		// Remove loaded items
		for (int i = 0; i < m_LoadedItems.Count; i++)
		{
			if (m_LoadedItems[i] != null)
			{
				UnityEngine.Object.Destroy (m_LoadedItems[i].GameObj);
			}
		}
		
		for (int i = 0; i < PlacedItemsList.Count; i++)
		{
			if (PlacedItemsList[i] != null)
			{
				UnityEngine.Object.Destroy (PlacedItemsList[i].GameObj);
			}
		}
		m_LoadedItems.Clear();
		PlacedItemsList.Clear();
		InGameManager.Instance.GameItems.Clear();
		InGameManager.Instance.ComfortItems.Clear();
		// Remove Wall Items
		WallManager.Instance.WallList.Clear();
		
		AccountManager.Instance.Fame = 0;
		
		// The outer wall container is destroyed only when a main grid exists, together with that
		// grid.
		if(InGameManager.Instance.MainGrid != null)
		{
			InGameManager.Instance.MainGrid.DestroyGrid();
			InGameManager.Instance.MainGrid = null;
		 	UnityEngine.Object.Destroy(WallManager.Instance.OuterWallContainer);
		}
		
		if (InGameManager.Instance.GuideGrid != null)
		{
			InGameManager.Instance.GuideGrid.DestroyGrid();
			InGameManager.Instance.GuideGrid = null;
		}
	}
	
	/// <summary>
	/// The method counts Item elements in a casino XML string without building the scene. Malformed
	/// XML, or a document with no Grid element (which makes ElementAt throw), is logged along with
	/// the XML and gives 0.
	/// </summary>
	public int GetCasinoItemCount(string casinoXML)
	{
		try
		{
		XDocument gridDocument = XDocument.Parse(casinoXML);
		
		XElement grid = gridDocument.Descendants("Grid").ElementAt(0);
		
		if (grid != null)
		{
			IEnumerable<XElement> items = gridDocument.Descendants("Item");
			return items.Count();
		}
		}
		catch (System.Exception e)
		{
			Debug.Log(e + "\n\n" + casinoXML);
		}
		return 0;
	}

	/// <summary>
	/// The method returns the inner XML of the document's root element, meaning its children
	/// without the root tag itself.
	/// </summary>
	public string GetXML(XDocument parent)
	{
		System.Xml.XmlReader reader = parent.CreateReader();
		reader.MoveToContent();
		return reader.ReadInnerXml();
	}


	public string GetLastDailyQuestDate()
	{
		return m_LastDailyQuestDate;
	}

	public void SetLastDailyQuestDate(string date)
	{
		m_LastDailyQuestDate = date; 
	}

    public string GetIncomeDate()
    {
        return m_IncomeDate;
    }

    public void SetIncomeDate(string date)
    {
        m_IncomeDate = date;
    }

	#region upgrade contents
	/// <summary>
	/// The new square grid, size by size with cell size 1, copies the current main grid before that
	/// grid is destroyed. Reversing this order would copy from null. The wall container is captured
	/// first so it can be destroyed along with the old grid.
	/// </summary>
	public void UpgradeGrid(int size)
	{
		GameObject wallsPlanes = WallManager.Instance.OuterWallContainer;
		Grid tempGrid = new Grid(size,size,1, new Vector3(0,0,0), false);
		tempGrid.CopyGrid(InGameManager.Instance.MainGrid);
		
		if(InGameManager.Instance.MainGrid != null)
		{
			InGameManager.Instance.MainGrid.DestroyGrid();
			InGameManager.Instance.MainGrid = null;
		 	UnityEngine.Object.Destroy(wallsPlanes);
		}
		
		if (InGameManager.Instance.GuideGrid != null)
		{
			InGameManager.Instance.GuideGrid.DestroyGrid();
			InGameManager.Instance.GuideGrid = null;
		}

		InGameManager.Instance.MainGrid = tempGrid;
		// The guide grid and camera limit are rebuilt to the new size. For example, a size of 60
		// limits the camera to (60, 0, 57).
		InGameManager.Instance.GuideGrid = new Grid(size,size,1,new Vector3(0,0.01f,0), true);
		InGameManager.Instance.GuideGrid.IsVisible = false;
		CameraManager.Instance.RestrictionVector3 = new Vector3(size, 0, size - 3);

        InGameManager.Instance.CreateLights();
	}
	#endregion

    /// <summary>
    /// The id is split on underscores and its prefixes are tried in order as item names. When one
    /// matches, the next part is looked up among that item's AlternativeSkins to set skinId. For
    /// example, with "table_round_red", "table" is tried first, then "table_round". If that matches
    /// and AlternativeSkins[2] is "red", skinId becomes 2. When no skin matches, skinId keeps its
    /// incoming value.
    /// </summary>
    public static Item GetBackwardsItemWithColor(string id, ref int skinId)
    {
        string[] splitIds = id.Split('_');

        string temp = string.Empty;
        for (int i = 0; i < splitIds.Length; i++)
        {
            temp += splitIds[i];
			if (ItemManager.Instance.ItemDictionary.ContainsKey(temp))
            {
                Item returnItem = ItemManager.Instance.ItemDictionary[temp];
                for (int j = 0; j < returnItem.AlternativeSkins.Length; j++)
                {
					if (i + 1 < splitIds.Length && returnItem.AlternativeSkins[j] == splitIds[i + 1])
                    {
                        skinId = j;
                        break;
                    }
                }
                return returnItem;
            }
            temp += "_";
        }
        Debug.LogWarning("[SaveManagerError]: Item \"" + id + "\" was not found.");
        return null; // This will mean it will not load the item.
    }
    
	/// <summary>
	/// Saves the json as bson and returns a byte array containing the bson: used for offline saving
	/// </summary>
	/// <returns></returns>
	public byte[] SerializeToBytes(object original)
	{
		
		// The writer is disposed before ToArray, so everything it wrote is in the stream.
		using (MemoryStream memoryStream = new MemoryStream())
		{
			using (BsonWriter writer = new BsonWriter(memoryStream))
			{
				JsonSerializer serializer = new JsonSerializer();
				serializer.Serialize(writer, original);
			}
			
			return memoryStream.ToArray();
		}
	}
	/// <summary>
	/// Converts byte array containing bson data into string.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="bytes">Bytes.</param>
	public string ToString(byte[] bytes)
	{
		// The bytes are Base64-encoded, so every 3 bytes become 4 characters. This is the string
		// form of the BSON from SerializeToBytes.
		return System.Convert.ToBase64String(bytes);
	}
	/// <summary>
	/// Saves the byte array containing bson data to a local file
	/// </summary>
	/// <param name="byteArray">Byte array.</param>
	/// <param name="filename">Filename.</param>
	public void Save(byte[] byteArray, string filename)
	{
		// Any existing file at the path is overwritten, and the filename is used as given, not
		// joined to persistentDataPath.
		File.WriteAllBytes(filename, byteArray);
	}
	/// <summary>
	/// Load the specified byteArray as bson and convert it into the T json object.
	/// </summary>
	/// <param name="byteArray">Byte array.</param>
	/// <param name="isCollection">If set to <c>true</c> is collection.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public T Load<T>(byte[] byteArray, bool isCollection = false)
	{
		T json;
		using (MemoryStream memoryStream = new MemoryStream(byteArray))
		using (BsonReader reader = new BsonReader(memoryStream))
		{
			// A BSON root is always a document, so ReadRootValueAsArray must be true to read back
			// data that was serialized from a collection.
			reader.ReadRootValueAsArray = isCollection;
			JsonSerializer serializer = new JsonSerializer();
			
			json = serializer.Deserialize<T>(reader);
		}
		return json;
	}
	/// <summary>
	/// Load a file and convert it T object
	/// </summary>
	/// <returns>The file.</returns>
	/// <param name="filename">Filename.</param>
	/// <param name="isCollection">If set to <c>true</c> is collection.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public T LoadFile<T>(string filename, bool isCollection = false)
	{
		// The whole file is read into memory and decoded as BSON by Load.
		byte[] bArray = File.ReadAllBytes(filename);
		return Load<T>(bArray, isCollection);
	}

	#region Members
	/// <summary>
	/// This holds the instance created lazily by Instance.
	/// </summary>
	private static SaveManager s_Instance;
    /// <summary>
    /// This is true while LoadGrid, LoadAccount or VisitCasino is running.
    /// </summary>
    public bool IsLoading;
    /// <summary>
    /// The file names start with a slash because they are appended directly to
    /// Application.persistentDataPath.
    /// </summary>
    private const string SAVE_FILE = "/SaveFile.xml";
    private const string ACCOUNT_FILE = "/AccountFile.xml";
	private const string ROOMS_SAVE_FILE = "/RoomsFile.json";

	/// <summary>
	/// These dates are stored as strings exactly as given through their setters. SaveAccount writes
	/// null as an empty string.
	/// </summary>
	private string m_LastDailyQuestDate;
	private string m_IncomeDate;
	/// <summary>
	/// These are cached documents that SaveGrid and SaveAccount edit and rewrite. Loads replace
	/// them, and VisitCasino replaces GridXML with the visited layout.
	/// </summary>
	public XDocument GridXML;
	public XDocument AccountXML;
	public string CurrentWallTexture;
	public string CurrentFloorTexture;
	public string AvatarJsonString;

	/// <summary>
	/// PlacedItemsList is the list SaveGrid writes out. m_LoadedItems holds the items created by
	/// the last load or visit, and both lists are destroyed and cleared by ClearObjects.
	/// </summary>
	public List<PlaceableItem> PlacedItemsList = new List<PlaceableItem>();
	private List<PlaceableItem> m_LoadedItems = new List<PlaceableItem>();

	/// <summary>
	/// This is the upper bound applied to a visited casino's rows and columns.
	/// </summary>
	public const int MAX_GRID_SIZE = 500;
	#endregion

	public void DeleteAll()
	{
		// File.Delete does nothing for a missing file. Clearing all PlayerPrefs also removes the
		// one-time camera key, so the room migration runs again on the next load.
		System.IO.File.Delete(Application.persistentDataPath + ACCOUNT_FILE);
		System.IO.File.Delete(Application.persistentDataPath + SAVE_FILE);
		System.IO.File.Delete(Application.persistentDataPath + ROOMS_SAVE_FILE);
		PlayerPrefs.DeleteAll();
	}
}
