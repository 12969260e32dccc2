/*
 * Renders one friend reward in a scroller cell (item name, friend, index and sprite) and makes the
 * whole cell clickable. Everything is greyed out once the reward is taken.
 */
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class FriendRewardUI : CellView
{
    public Text ItemNameField;
    public Text FriendName;
    public Text IndexText;
    public Image SpriteImg;

    public override void SetData(VellerelScrollerData itemDetails)
    {
        FriendRewardData data = (FriendRewardData)itemDetails;
        ItemNameField.text = data.ItemNameText;
        FriendName.text = data.FriendName;
        IndexText.text = data.IndexText;
        SpriteImg.sprite = data.ItemSprite;
        SetMethod(GetComponent<Button>(), data.Action);

        // Both branches set every colour because scroller cells are reused, and a grey tint would
        // otherwise carry over to an untaken item.
        if (data.IsTaken)
        {
            ItemNameField.color = Color.gray;
            FriendName.color = Color.gray;
            IndexText.color = Color.gray;
            SpriteImg.color = Color.gray;
        }
        else
        {
            ItemNameField.color = Color.white;
            FriendName.color = Color.white;
            IndexText.color = Color.white;
            SpriteImg.color = Color.white;
        }
    }
}
