/// <summary>
/// A row of a leaderboard; IsHighlighted marks the player's own entry.
/// </summary>
public class LeaderboardEntryData : VellerelScrollerData
{
    public string RankText;
    public string NameText;
    public string ScoreText;
    public bool IsHighlighted;
}
