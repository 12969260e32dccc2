/*
 * Fills a scroller cell with a name and binds its button to the item's listener.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using EnhancedUI.EnhancedScroller;

public class FellowCasinoUI : CellView
{
    public Text NameField;

    public Button Button;

    public override void SetData(VellerelScrollerData itemDetails)
    {
        NameField.text = ((FellowCasinoData)itemDetails).NameText;

        SetMethod(Button, ((FellowCasinoData)itemDetails).Listener);
    }
}
