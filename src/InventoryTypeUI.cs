/*
 * Fills a scroller cell for an inventory category with its name and sprite, and rebinds the Button
 * to the entry's action after clearing the earlier listeners added from script.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InventoryTypeUI : CellView
{
    public TextMeshProUGUI ItemNameField;
    public Image SpriteImg;
    public override void SetData(VellerelScrollerData itemDetails)
    {
        ItemNameField.text = ((InventoryItemData)itemDetails).ItemNameText;
        SpriteImg.sprite = ((InventoryItemData)itemDetails).ItemSprite;
        var buttonObj = GetComponent<Button>();
        buttonObj.onClick.RemoveAllListeners();
        SetMethod(buttonObj, ((InventoryItemData)itemDetails).Action);
    }
}
