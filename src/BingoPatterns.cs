/// <summary>
/// Defines win patterns that test a 5x5 grid of daubed flags, as exported by a card, plus a factory
/// that maps a Pattern value to an instance. Four corners, one or more full lines, and full house
/// each override CheckBingo. MinNumbersToWin is a stored count per pattern that CheckBingo itself
/// does not read.
/// </summary>
public abstract class BingoPattern
{
    protected int m_MinNumbersToWin;
    public abstract bool CheckBingo(bool[,] daubPattern);

    public int MinNumbersToWin
    {
        get { return m_MinNumbersToWin; }
    }
}

public class FourCornersPattern : BingoPattern
{
    public FourCornersPattern()
    {
        m_MinNumbersToWin = 4;
    }

    public override bool CheckBingo(bool[,] daubPattern)
    {
        return daubPattern[0, 0] && daubPattern[0, 4] && daubPattern[4, 0] && daubPattern[4, 4];
    }
}

public class LinePattern : BingoPattern
{
    private int m_LinesToMatch;

    public LinePattern(int linesToMatch = 1)
    {
        m_MinNumbersToWin = 4 * linesToMatch;
        m_LinesToMatch = linesToMatch;
    }

    /// <summary>
    /// Each full row, full column and full diagonal adds one match.
    /// </summary>
    public override bool CheckBingo(bool[,] daubPattern)
    {
        // Rows (daubPattern[i, j]) and columns ([j, i]) are checked together in one pass, and the
        // inner loop stops early once both have a gap. Diagonal flags are gathered over the same
        // pass and counted only after it, so with two lines required, one row plus one diagonal
        // returns true only at the end.
        bool xCrossCheck = true;
        bool yCrossCheck = true;
        int matchCount = 0;
        for (int i = 0; i < 5; i++)
        {
            bool xCheck = true;
            bool yCheck = true;
            for (int j = 0; j < 5 && (xCheck || yCheck); j++)
            {
                if (!daubPattern[i, j]) xCheck = false;
                if (!daubPattern[j, i]) yCheck = false;
            }
            if (xCheck || yCheck)
            {
                matchCount += (xCheck ? 1 : 0) + (yCheck ? 1 : 0);
                if (matchCount >= m_LinesToMatch) return true;
            }

            if (!daubPattern[i, i]) xCrossCheck = false;
            if (!daubPattern[i, 4 - i]) yCrossCheck = false;
        }
        if (xCrossCheck || yCrossCheck)
        {
            matchCount += (xCrossCheck ? 1 : 0) + (yCrossCheck ? 1 : 0);
            if (matchCount >= m_LinesToMatch) return true;
        }
        return false;
    }
}

public class FullHousePattern : BingoPattern
{
    public FullHousePattern()
    {
        m_MinNumbersToWin = 24;
    }

    public override bool CheckBingo(bool[,] daubPattern)
    {
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // Returns false at the first undaubed cell.
                if (!daubPattern[i, j]) return false;
            }
        }
        return true;
    }
}

internal static class BingoPatternFactory
{
    /// <summary>
    /// Unknown values fall through the switch to a single-line pattern, the same as the default
    /// argument.
    /// </summary>
    public static BingoPattern get(Pattern pattern = Pattern.Line)
    {
        switch (pattern)
        {
            case Pattern.FourCorners:
                return new FourCornersPattern();
            case Pattern.Line:
                return new LinePattern();
            case Pattern.TwoLines:
                return new LinePattern(2);
            case Pattern.FullHouse:
                return new FullHousePattern();
        }
        return new LinePattern();
    }
}
