/*
 * Base for EnhancedScroller cell views. Subclasses implement SetData to cast the shared data type
 * to their own and fill their widgets, while SetMethod and OnClick give them button and text-click
 * hooks.
 */
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class CellView : EnhancedScrollerCellView
{
    public VellerelScrollerData Data;
    public delegate void CellButtonTextClickedDelegate(string value);
    public CellButtonTextClickedDelegate OnClick;

    public abstract void SetData(VellerelScrollerData itemDetails);

    /// <summary>
    /// The size of the cell
    /// </summary>
    public float Size = 100;

    public void CellButtonTextOnClick(string value)
    {
        if (OnClick != null)
        {
            OnClick(value);
        }
    }
    /// <summary>
    /// A null button is ignored, and old listeners are dropped so a reused cell fires only its
    /// newest action.
    /// </summary>
    public void SetMethod(Button button, UnityAction action)
    {
        if (button == null)
        {
            return;
        }

        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }
}
