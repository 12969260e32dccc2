/*
 * A header cell that shows its own TitleText field and ignores the data passed to SetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardSubDivisionEntryUI : CellView
{
    public string TitleText;
    public Text TitleField;
    public override void SetData(VellerelScrollerData itemDetails)
    {
        TitleField.text = TitleText;
    }
}
