/*
 * Shows a character's name and stamina bar in a scroller cell and binds the cell's button to the
 * item's action.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using EnhancedUI.EnhancedScroller;

public class CharacterItemUI : CellView
{
    public Text CharacterNameField;
    public Image StaminaFill;

    public Button CharacterButton;
    public override void SetData(VellerelScrollerData itemDetails)
    {
        CharacterNameField.text = ((CharacterItemData)itemDetails).CharacterName;

        // Looks up the character by CharacterIndex, and Image clamps fillAmount to the 0–1 range.
        StaminaFill.fillAmount = CharacterManager.Instance.CharacterList[((CharacterItemData)itemDetails).CharacterIndex].GetStaminaPercentage();

        SetMethod(CharacterButton, ((CharacterItemData)itemDetails).Action);
    }
}
