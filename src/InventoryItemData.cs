using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A row of the shop and storage lists: a category, a maintenance entry or an item. ItemDetails is
/// null for rows that are not items; PriceText is the price in chips, 0 for none.
/// </summary>
public class InventoryItemData : VellerelScrollerData
{
    public string ItemNameText;
    public float PriceText;
    public string FameText;
    public string ComfortText;
    public Sprite ItemSprite;
    public Item ItemDetails;
    public UnityAction Action;
}
