using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup listing the items a level-up has just unlocked, one row each with the item's icon and
/// name. The panel is open while its object is active; the close button deactivates it.
/// </summary>
public class UnlocksPanel : MonoBehaviour
{
    private const string SHOP_ICONS_PATH = "Textures/Shop Icons/";

    public Transform List;
    /// <summary>
    /// The inactive row copied for each item: an Image for the icon and a child "Name" text.
    /// </summary>
    public GameObject RowTemplate;
    public Button CloseButton;

    private void Awake()
    {
        CloseButton.onClick.RemoveAllListeners();
        CloseButton.onClick.AddListener(() => Show(false));
    }

    /// <summary>
    /// Replaces the rows with one for each item.
    /// </summary>
    public void SetList(List<Item> items)
    {
        for (int i = List.childCount - 1; i >= 0; i--)
        {
            GameObject oldRow = List.GetChild(i).gameObject;
            if (oldRow != RowTemplate)
            {
                Destroy(oldRow);
            }
        }

        for (int i = 0; i < items.Count; i++)
        {
            GameObject row = Instantiate(RowTemplate, List);
            row.SetActive(true);
            row.transform.Find("Name").GetComponent<TextMeshProUGUI>().text = LanguageLoader.Instance.GetString(items[i].Name, false);
            ResourcesManager.Instance.GetSpriteAsync(row.GetComponent<Image>(), GetIconPath(items[i]));
        }
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }

    /// <summary>
    /// An item with several skins has no plain icon, so its first skin's icon stands for it, as in
    /// the shop.
    /// </summary>
    private static string GetIconPath(Item item)
    {
        if (item.AlternativeSkins.Length > 1)
        {
            return SHOP_ICONS_PATH + item.PrefabPath + "_" + item.AlternativeSkins[0];
        }

        return SHOP_ICONS_PATH + item.PrefabPath;
    }
}
