using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using UnityEngine;

/// <summary>
/// One entry of the item catalogue (Resources/Data/Items.json): what an item costs, what it gives
/// and how it sits on the grid. Each item exists once, in ItemManager.ItemDictionary under its
/// PrefabPath, and is compared by reference.
/// </summary>
public class Item
{
    /// <summary>
    /// Where customers stand or sit to use the item: on its first cell, on the cell in front of it,
    /// on every cell around it, on the four cells beside its first cell, or on the cells of its
    /// child transforms named "Access Point".
    /// </summary>
    public enum AccessPoints
    {
        None,
        OnTop,
        InFront,
        Surround,
        Cross,
        Custom
    }

    /// <summary>
    /// Display text and translation key; the upgraded tiers of a machine end in " 2" and " 3".
    /// </summary>
    public string Name;
    /// <summary>
    /// The item's id: its prefab is "Prefabs/" + PrefabPath and its shop icon
    /// "Textures/Shop Icons/" + PrefabPath, each with "_" + skin for a skinned item.
    /// </summary>
    public string PrefabPath;
    /// <summary>
    /// Skin suffixes; more than one gives the player a choice of skin.
    /// </summary>
    public string[] AlternativeSkins = new string[0];
    /// <summary>
    /// Footprint in cells.
    /// </summary>
    public int CellWidth = 1;
    public int CellHeight = 1;
    public float Price;
    public int Fame;
    /// <summary>
    /// Above zero, customers rest at the item and regain Comfort / 10 stamina per rest tick.
    /// </summary>
    public int Comfort;
    /// <summary>
    /// Customers gamble at the item.
    /// </summary>
    public bool IsGame;
    /// <summary>
    /// The player can play the item's game and upgrade the item.
    /// </summary>
    public bool IsRunnable;
    /// <summary>
    /// Machine tier from 0; it picks the game's details when played.
    /// </summary>
    public int Level;
    [JsonConverter(typeof(StringEnumConverter))]
    public AccessPoints AccessPoint;
    /// <summary>
    /// The shop tab, one of the ItemManager.ItemType names.
    /// </summary>
    public string Type;
    /// <summary>
    /// The shop group inside the tab, one of ItemManager.ItemSubTypes.
    /// </summary>
    public string SubType;
    public int UnlockAtFameLevel = 1;
    public int UnlockAtGamblerLevel = 1;

    /// <summary>
    /// The key of the item's game in InGameManager.GameDictionary.
    /// </summary>
    [JsonProperty("Game")]
    private string m_GameName;
    /// <summary>
    /// The PrefabPath of the next tier.
    /// </summary>
    [JsonProperty("UpgradeTo")]
    private string m_UpgradeTo;

    private Game m_Game;
    private GameObject m_Prefab;

    /// <summary>
    /// The game played at the item, or null for an item with no game.
    /// </summary>
    [JsonIgnore]
    public Game Game
    {
        get
        {
            if (m_Game == null && !string.IsNullOrEmpty(m_GameName))
            {
                m_Game = InGameManager.GameDictionary[m_GameName];
            }
            return m_Game;
        }
    }

    /// <summary>
    /// The item's default prefab, loaded on first use.
    /// </summary>
    [JsonIgnore]
    public GameObject Prefab
    {
        get
        {
            if (m_Prefab == null)
            {
                m_Prefab = Resources.Load<GameObject>("Prefabs/" + PrefabPath);
            }
            return m_Prefab;
        }
    }

    /// <summary>
    /// The next tier of this machine, or null when there is none.
    /// </summary>
    public Item GetUpgradeItemRef()
    {
        if (string.IsNullOrEmpty(m_UpgradeTo))
        {
            return null;
        }

        Item upgrade;
        ItemManager.Instance.ItemDictionary.TryGetValue(m_UpgradeTo, out upgrade);
        return upgrade;
    }

    /// <summary>
    /// What the upgrade costs: the next tier's price minus this one's, 0 when there is no upgrade.
    /// </summary>
    public int GetUpgradePrice()
    {
        Item upgrade = GetUpgradeItemRef();
        return upgrade == null ? 0 : (int)(upgrade.Price - Price);
    }
}
