using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The item catalogue, read from the text asset "Data/Items" (Resources/Data/Items.json), and the
/// maintenance purchases of the shop.
/// </summary>
public class ItemManager
{
    /// <summary>
    /// The values of Item.Type: the three shop tabs, the room tile that only room mode places, and
    /// items not yet on sale.
    /// </summary>
    public enum ItemType
    {
        Playable,
        Comfort,
        Structures,
        Room,
        Pending
    }

    /// <summary>
    /// A purchase of the Maintenance tab; buying it runs Action. Type is the category, Name the
    /// entry, both shown translated.
    /// </summary>
    public class MaintenanceItems
    {
        public string Type;
        public string Name;
        public float Price;
        public ResourcesManager.GameTexture Sprite;
        public System.Action Action;
        public bool IsOneOff;
        public bool HasBeenBought;

        public MaintenanceItems(string type, string name, float price, ResourcesManager.GameTexture sprite, bool isOneOff, System.Action action)
        {
            Type = type;
            Name = name;
            Price = price;
            Sprite = sprite;
            IsOneOff = isOneOff;
            Action = action;
        }
    }

    /// <summary>
    /// The layout of the catalogue file.
    /// </summary>
    private class Catalogue
    {
        public List<string> SubTypes = new List<string>();
        public Dictionary<string, string> BackwardCompatibility = new Dictionary<string, string>();
        public List<Item> Items = new List<Item>();
    }

    private const string ITEMS_PATH = "Data/Items";
    private const string MAINTENANCE_TYPE = "Casino Maintenance";
    private const string WALL_PATTERNS_TYPE = "Wall Patterns";
    private const string FLOOR_PATTERNS_TYPE = "Floor Patterns";
    private const float PATTERN_PRICE = 1000;
    private const string ROOM_ITEM = "Room_01";

    private static ItemManager s_Instance;

    /// <summary>
    /// Every item by its PrefabPath.
    /// </summary>
    public Dictionary<string, Item> ItemDictionary = new Dictionary<string, Item>();
    /// <summary>
    /// Ids found in older saves, mapped to the current id.
    /// </summary>
    public Dictionary<string, string> ItemBackwardCompatibilityDic = new Dictionary<string, string>();
    /// <summary>
    /// Every item in shop order.
    /// </summary>
    public List<Item> OrderedItemList = new List<Item>();
    /// <summary>
    /// The shop groups in display order.
    /// </summary>
    public List<string> ItemSubTypes = new List<string>();
    public MaintenanceItems[] MaintenanceItemsArray;

    /// <summary>
    /// True once PrepareAndroid has read the catalogue.
    /// </summary>
    public bool IsAndroidReady { get; private set; }

    private ItemManager()
    {
        MaintenanceItemsArray = new MaintenanceItems[]
        {
            new MaintenanceItems(MAINTENANCE_TYPE, "Casino Size L2", 50000, ResourcesManager.GameTexture.GridUpgrade, true, () => SaveManager.Instance.UpgradeGrid(30)),
            new MaintenanceItems(MAINTENANCE_TYPE, "Casino Size L3", 150000, ResourcesManager.GameTexture.GridUpgrade, true, () => SaveManager.Instance.UpgradeGrid(45)),
            new MaintenanceItems(MAINTENANCE_TYPE, "Casino Size L4", 500000, ResourcesManager.GameTexture.GridUpgrade, true, () => SaveManager.Instance.UpgradeGrid(60)),
            new MaintenanceItems(MAINTENANCE_TYPE, "New Room", 25000, ResourcesManager.GameTexture.FloorRooms_01, false, () => InGameManager.Instance.StartRoomMode(ItemDictionary[ROOM_ITEM])),
            new MaintenanceItems(MAINTENANCE_TYPE, "Wall Height", 0, ResourcesManager.GameTexture.wall_Thick, false, () => WallManager.Instance.NextResizeWallStep())
        };

        // One purchase per wall and floor pattern texture.
        List<MaintenanceItems> items = new List<MaintenanceItems>(MaintenanceItemsArray);
        foreach (ResourcesManager.GameTexture texture in System.Enum.GetValues(typeof(ResourcesManager.GameTexture)))
        {
            if (texture.ToString().StartsWith("WallPatterns_"))
            {
                items.Add(new MaintenanceItems(WALL_PATTERNS_TYPE, texture.ToString(), PATTERN_PRICE, texture, false, () => SetWallPattern(texture)));
            }
            else if (texture.ToString().StartsWith("FloorRooms_"))
            {
                items.Add(new MaintenanceItems(FLOOR_PATTERNS_TYPE, texture.ToString(), PATTERN_PRICE, texture, false, () => SetFloorPattern(texture)));
            }
        }
        MaintenanceItemsArray = items.ToArray();
    }

    /// <summary>
    /// Puts the pattern on every wall; the save keeps its path.
    /// </summary>
    private static void SetWallPattern(ResourcesManager.GameTexture texture)
    {
        WallManager.Instance.UpdateWallTexture(texture);
        SaveManager.Instance.CurrentWallTexture = ResourcesManager.Instance.GetTexturePath(texture);
    }

    /// <summary>
    /// Puts the pattern on the floor of every room; the save keeps its path.
    /// </summary>
    private static void SetFloorPattern(ResourcesManager.GameTexture texture)
    {
        InGameManager.Instance.MainGrid.FloorMaterial.mainTexture = ResourcesManager.Instance.GetTexture(texture);
        SaveManager.Instance.CurrentFloorTexture = ResourcesManager.Instance.GetTexturePath(texture);
    }

    public static ItemManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new ItemManager();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Reads the catalogue; the items are ready when this returns.
    /// </summary>
    public void PrepareAndroid()
    {
        TextAsset data = Resources.Load<TextAsset>(ITEMS_PATH);
        Catalogue catalogue = JsonConvert.DeserializeObject<Catalogue>(data.text);

        ItemSubTypes = catalogue.SubTypes;
        ItemBackwardCompatibilityDic = catalogue.BackwardCompatibility;
        OrderedItemList = catalogue.Items;

        ItemDictionary = new Dictionary<string, Item>();
        for (int i = 0; i < OrderedItemList.Count; i++)
        {
            ItemDictionary.Add(OrderedItemList[i].PrefabPath, OrderedItemList[i]);
        }

        IsAndroidReady = true;
    }

    /// <summary>
    /// The items that reaching this gambler level unlocks.
    /// </summary>
    public List<Item> GetItemsUnlockedAtGambler(int level)
    {
        return OrderedItemList.Where(item => item.UnlockAtGamblerLevel == level).ToList();
    }

    /// <summary>
    /// The items that reaching this fame level unlocks.
    /// </summary>
    public List<Item> GetItemsUnlockedAtFame(int level)
    {
        return OrderedItemList.Where(item => item.UnlockAtFameLevel == level).ToList();
    }
}
