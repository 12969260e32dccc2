using UnityEngine;

/// <summary>
/// One square of a Grid, or, made from coordinates alone, a stand-in for the grid cell at those
/// coordinates. Two cells are equal when their coordinates are.
/// </summary>
public class Cell
{
    /// <summary>
    /// None is a room cell while its outer walls are built; Normal is free floor, where customers
    /// appear, stand and walk (Open names the same value, the walkable floor of the path search);
    /// Occupied is under an item; Wall holds an outer wall; Unused lies outside every room.
    /// </summary>
    public enum CellType
    {
        None,
        Normal,
        Open = Normal,
        Occupied,
        Wall,
        Unused
    }

    /// <summary>
    /// A customer's claim on the cell: on the way, or there.
    /// </summary>
    public enum CharacterOccupancy
    {
        None,
        ToBeOccupied,
        Occupied
    }

    public int CoordX { get; private set; }
    public int CoordZ { get; private set; }
    public CellType cellType { get; set; }
    public CharacterOccupancy Occupancy { get; set; }
    /// <summary>
    /// The world position of the cell's centre; zero for a cell made from coordinates alone.
    /// </summary>
    public Vector3 WorldPosition { get; private set; }
    /// <summary>
    /// The game item a customer chose this access cell for.
    /// </summary>
    public PlaceableItem ParentPlaceableItem { get; set; }

    public Cell(int x, int z) : this(x, z, Vector3.zero)
    {
    }

    public Cell(int x, int z, Vector3 worldPosition)
    {
        CoordX = x;
        CoordZ = z;
        WorldPosition = worldPosition;
        cellType = CellType.Normal;
        Occupancy = CharacterOccupancy.None;
    }

    public static bool operator ==(Cell a, Cell b)
    {
        if (System.Object.ReferenceEquals(a, b))
        {
            return true;
        }

        // Casting to object keeps the null test from calling this operator again.
        if ((object)a == null || (object)b == null)
        {
            return false;
        }

        return a.CoordX == b.CoordX && a.CoordZ == b.CoordZ;
    }

    public static bool operator !=(Cell a, Cell b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return this == (obj as Cell);
    }

    public override int GetHashCode()
    {
        return (CoordX * 397) ^ CoordZ;
    }
}
