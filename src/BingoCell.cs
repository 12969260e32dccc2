/// <summary>
/// Holds one card cell's number and daub flag; the number -1 marks the free cell, which starts
/// daubed. ToString renders the cell as two digits between pipes, or between brackets once daubed.
/// </summary>
public class BingoCell
{
    private readonly int m_CellNumber;
    private bool m_IsDaubed;
    private int m_Column, m_Row, m_GridSize;

    public BingoCell(int cellNumber, int column, int row, int gridSize)
    {
        m_CellNumber = cellNumber;
        m_Column = column;
        m_Row = row;
        m_GridSize = gridSize;
        m_IsDaubed = cellNumber == -1;
    }

    public int CellNumber
    {
        get { return m_CellNumber; }
    }

    public bool IsDaubed
    {
        get { return m_IsDaubed; }
    }

    public void Daub()
    {
        m_IsDaubed = true;
    }

    public override string ToString()
    {
        var left = m_IsDaubed ? "[" : "|";
        var right = m_IsDaubed ? "]" : "|";
        string content = string.Empty;
        // The free cell shows 00, and numbers under 10 get a leading zero, e.g. 7 becomes 07.
        if (m_CellNumber == -1)
        {
            content += "00";
        }
        if (m_CellNumber > 0 && m_CellNumber < 10)
        {
            content += "0";
        }
        if (m_CellNumber > 0)
        {
            content += m_CellNumber.ToString();
        }
        return left + content + right;
    }
}
