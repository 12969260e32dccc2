/// <summary>
/// The shapes a bingo card can be played for; BingoPatternFactory makes the matching BingoPattern.
/// </summary>
public enum Pattern
{
    FourCorners,
    Line,
    TwoLines,
    FullHouse
}
