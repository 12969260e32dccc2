/*
 * Builds a square bingo card of random numbers, lets called numbers be daubed, and exports the
 * daub state as a bool grid for the pattern checks. Cells are stored as [row, column], and each
 * column draws its numbers from its own band of columnRange values.
 */
using System.Collections.Generic;
using UnityEngine;

public class BingoCard
{
    private readonly int m_CellGridSize;
    private readonly int m_ColumnRange;
    private readonly BingoCell[,] m_CellGridArray;

    public BingoCard(int cellGridSize = 5, int columnRange = 15)
    {
        m_CellGridSize = cellGridSize;
        m_ColumnRange = columnRange;
        m_CellGridArray = new BingoCell[m_CellGridSize, m_CellGridSize];

        // Outer index i is the column; its numbers fall in i*columnRange+1 to (i+1)*columnRange,
        // e.g. column 1 with range 15 gets 16 to 30, and duplicates within the column are redrawn.
        for (int i = 0; i < m_CellGridSize; i++)
        {
            var currList = new List<int>(m_ColumnRange);
            for (int j = 0; j < m_CellGridSize; j++)
            {
                // On a 5x5 card the centre is the free cell, numbered -1 and daubed at once.
                bool cellFree = i == 2 && j == 2 && m_CellGridSize == 5;
                int num;
                do
                {
                    num = cellFree ? -1 : UnityEngine.Random.Range(i * m_ColumnRange, (i + 1) * m_ColumnRange) + 1;
                } while (currList.Contains(num));

                currList.Add(num);
                m_CellGridArray[j, i] = new BingoCell(num, i, j, m_CellGridSize);

                if (cellFree) m_CellGridArray[j, i].Daub();
            }
        }
    }

    public bool DaubNumber(int number)
    {
        // The column is derived from the number alone, e.g. 47 with range 15 gives column 3; only
        // that column's rows are scanned, and false means the number is not on the card.
        int col = (number - 1) / m_ColumnRange;
        for (int i = 0; i < m_CellGridSize; i++)
        {
            if (m_CellGridArray[i, col].CellNumber == number)
            {
                m_CellGridArray[i, col].Daub();
                return true;
            }
        }
        return false;
    }

    public bool[,] GetPattern()
    {
        bool[,] pattern = new bool[m_CellGridSize, m_CellGridSize];
        for (int i = 0; i < m_CellGridSize; i++)
        {
            for (int j = 0; j < m_CellGridSize; j++)
            {
                pattern[i, j] = m_CellGridArray[i, j].IsDaubed;
            }
        }
        return pattern;
    }

    public override string ToString()
    {
        string output = string.Empty;
        for (int i = 0; i < m_CellGridSize; i++)
        {
            for (int j = 0; j < m_CellGridSize; j++)
            {
                output += m_CellGridArray[i, j].ToString();
            }
            output += '\n';
        }
        return output;
    }
}
