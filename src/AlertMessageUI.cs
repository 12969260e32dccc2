/*
 * Fills one scroller cell from an alert message. It wires the cell's delete button and its own
 * click to the alert panel singleton, then shows whether the message has been seen.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AlertMessageUI : CellView
{
    public Text MessageField;

    public Button DeleteButton;

    public override void SetData(VellerelScrollerData itemDetails)
    {
        MessageField.text = ((AlertMessageData)itemDetails).MessageText;

        // Held in a local so both lambdas act on this cell's object.
        GameObject go = gameObject;
        SetMethod(DeleteButton, () => AlertPanelUI.Instance.DeleteMessage(go));
        SetMethod(GetComponent<Button>(), () => AlertPanelUI.Instance.SetMessageAsSeen(go));

        Data = (AlertMessageData)itemDetails;
        AlertPanelUI.Instance.ShowMessageState(go, ((AlertMessageData)itemDetails).Seen);
    }
}
