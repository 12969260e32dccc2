/*
 * Fills a leaderboard row from LeaderboardEntryData with rank, name and score text, and shows the
 * child named "Highlight" only when the entry is flagged as highlighted.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardEntryUI : CellView
{
    public Text RankField;
    public Text NameField;
    public Text ScoreField;

    public override void SetData(VellerelScrollerData itemDetails)
    {
        RankField.text = ((LeaderboardEntryData)itemDetails).RankText;
        NameField.text = ((LeaderboardEntryData)itemDetails).NameText;
        ScoreField.text = ((LeaderboardEntryData)itemDetails).ScoreText;
        transform.Find("Highlight").gameObject.SetActive(((LeaderboardEntryData)itemDetails).IsHighlighted);
    }
}
