using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The building grid. Cell (x, z) covers world x in [x * cellSize, (x + 1) * cellSize) and the same
/// along z, measured from GridPosition. The main grid's usable floor is its rooms, walled around;
/// every other cell is Unused. A grid made without rooms is floor throughout, inside a border wall,
/// unless it is the guide grid, the overlay shown while placing, which has no walls.
/// </summary>
public class Grid
{
    private const float FLOOR_THICKNESS = 0.1f;
    private const float CELLS_OVERLAY_HEIGHT = 0.005f;
    private const string OVERLAY_SHADER = "Unlit/Transparent";

    private static readonly Color32 OCCUPIED_COLOUR = new Color32(255, 80, 0, 128);
    private static readonly Color32 WALL_COLOUR = new Color32(60, 60, 60, 128);
    private static readonly Color GUIDE_COLOUR = new Color(1f, 1f, 1f, 0.3f);

    private readonly int m_Rows;
    private readonly int m_Columns;
    private readonly float m_CellSize;
    private readonly Cell[,] m_Cells;
    private readonly List<Room> m_Rooms = new List<Room>();

    private readonly GameObject m_GridObject;
    private readonly BoxCollider m_FloorCollider;
    private readonly List<Renderer> m_FloorRenderers = new List<Renderer>();
    private readonly Mesh m_CellsMesh;
    private Material m_FloorMaterial;

    /// <summary>
    /// The main grid: the rooms are its floor, and its outer walls are built around them.
    /// </summary>
    public Grid(int width, int height, float cellSize, List<Room> rooms)
        : this(width, height, cellSize, Vector3.zero, Cell.CellType.Unused, "Grid")
    {
        m_Rooms = rooms;
        for (int i = 0; i < m_Rooms.Count; i++)
        {
            AddFloor(m_Rooms[i]);
        }

        BuildRoomWalls();
        UpdateTexture();
    }

    /// <summary>
    /// A grid that is floor throughout: the guide overlay when guide is set, else a casino floor
    /// inside a border wall.
    /// </summary>
    public Grid(int rows, int columns, float cellSize, Vector3 offset, bool guide)
        : this(rows, columns, cellSize, offset, Cell.CellType.Normal, guide ? "Guide Grid" : "Grid")
    {
        if (guide)
        {
            Renderer lines = CreateQuadObject("Lines", 0, 0, rows - 1, columns - 1, 0f);
            Material linesMaterial = new Material(Shader.Find(OVERLAY_SHADER));
            linesMaterial.color = GUIDE_COLOUR;
            // One repeat of the line texture per cell.
            linesMaterial.mainTextureScale = new Vector2(rows, columns);
            lines.sharedMaterial = linesMaterial;
        }
        else
        {
            m_FloorRenderers.Add(CreateQuadObject("Floor", 0, 0, rows - 1, columns - 1, 0f));
            WallManager.Instance.AddOuterWall(this);
        }

        UpdateTexture();
    }

    private Grid(int rows, int columns, float cellSize, Vector3 offset, Cell.CellType cellType, string name)
    {
        m_Rows = rows;
        m_Columns = columns;
        m_CellSize = cellSize;
        GridPosition = offset;

        m_Cells = new Cell[rows, columns];
        for (int x = 0; x < rows; x++)
        {
            for (int z = 0; z < columns; z++)
            {
                m_Cells[x, z] = new Cell(x, z, GetCellWorldPos(x, z));
                m_Cells[x, z].cellType = cellType;
            }
        }

        m_GridObject = new GameObject(name);
        m_GridObject.transform.position = offset;

        // The floor's top face is the grid plane, so a ray that hits it gives the cell under it.
        m_FloorCollider = m_GridObject.AddComponent<BoxCollider>();
        m_FloorCollider.center = new Vector3(rows * cellSize * 0.5f, -FLOOR_THICKNESS * 0.5f, columns * cellSize * 0.5f);
        m_FloorCollider.size = new Vector3(rows * cellSize, FLOOR_THICKNESS, columns * cellSize);

        m_CellsMesh = new Mesh();
        m_CellsMesh.name = "Cells";
        GameObject cellsObject = new GameObject("Cells");
        cellsObject.transform.SetParent(m_GridObject.transform, false);
        cellsObject.AddComponent<MeshFilter>().sharedMesh = m_CellsMesh;
        cellsObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find(OVERLAY_SHADER));
    }

    /// <summary>
    /// The grid's offset in the world; only its height is ever set.
    /// </summary>
    public Vector3 GridPosition { get; private set; }

    /// <summary>
    /// The main grid's rooms; empty for a grid made without rooms.
    /// </summary>
    public List<Room> Rooms
    {
        get { return m_Rooms; }
    }

    /// <summary>
    /// The material of the floor, null until set; setting it puts it on every floor renderer.
    /// </summary>
    public Material FloorMaterial
    {
        get { return m_FloorMaterial; }
        set
        {
            m_FloorMaterial = value;
            for (int i = 0; i < m_FloorRenderers.Count; i++)
            {
                m_FloorRenderers[i].sharedMaterial = value;
            }
        }
    }

    /// <summary>
    /// Shows or hides the grid's scene objects.
    /// </summary>
    public bool IsVisible
    {
        get { return m_GridObject.activeSelf; }
        set { m_GridObject.SetActive(value); }
    }

    public int GetRowsSize()
    {
        return m_Rows;
    }

    public int GetColumnsSize()
    {
        return m_Columns;
    }

    public float GetCellSize()
    {
        return m_CellSize;
    }

    /// <summary>
    /// The grid's own cell at (x, z), or null off the grid.
    /// </summary>
    public Cell GetCell(int x, int z)
    {
        if (x < 0 || z < 0 || x >= m_Rows || z >= m_Columns)
        {
            return null;
        }
        return m_Cells[x, z];
    }

    /// <summary>
    /// The world position of the centre of cell (x, z); the same as that cell's WorldPosition.
    /// </summary>
    public Vector3 GetCellWorldPos(int x, int z)
    {
        return GridPosition + new Vector3((x + 0.5f) * m_CellSize, 0f, (z + 0.5f) * m_CellSize);
    }

    /// <summary>
    /// The candidate whose cell centre lies nearest to the world position on the floor plane. The
    /// candidates may be cells made from coordinates alone, off the grid too.
    /// </summary>
    public Cell GetCellOnGrid(Vector3 worldPos, Cell[] candidates)
    {
        Cell nearest = null;
        float nearestDistance = float.MaxValue;
        for (int i = 0; i < candidates.Length; i++)
        {
            Vector3 centre = GetCellWorldPos(candidates[i].CoordX, candidates[i].CoordZ);
            float dx = centre.x - worldPos.x;
            float dz = centre.z - worldPos.z;
            float distance = dx * dx + dz * dz;
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                nearest = candidates[i];
            }
        }
        return nearest;
    }

    /// <summary>
    /// Casts the ray against the grid's floor; the hit point lies on the grid plane.
    /// </summary>
    public bool Raycast(Ray ray, out RaycastHit hit)
    {
        return m_FloorCollider.Raycast(ray, out hit, Mathf.Infinity);
    }

    /// <summary>
    /// Redraws the cell overlay from the cell types: one tinted square per occupied or walled cell.
    /// </summary>
    public void UpdateTexture()
    {
        List<Vector3> vertices = new List<Vector3>();
        List<int> triangles = new List<int>();
        List<Color32> colours = new List<Color32>();

        for (int x = 0; x < m_Rows; x++)
        {
            for (int z = 0; z < m_Columns; z++)
            {
                Cell.CellType cellType = m_Cells[x, z].cellType;
                if (cellType != Cell.CellType.Occupied && cellType != Cell.CellType.Wall)
                {
                    continue;
                }

                AddQuad(vertices, triangles, x, z, x, z, CELLS_OVERLAY_HEIGHT);
                Color32 colour = cellType == Cell.CellType.Occupied ? OCCUPIED_COLOUR : WALL_COLOUR;
                for (int i = 0; i < 4; i++)
                {
                    colours.Add(colour);
                }
            }
        }

        // Triangles go first so they never index past the new vertices.
        m_CellsMesh.triangles = new int[0];
        m_CellsMesh.vertices = vertices.ToArray();
        m_CellsMesh.colors32 = colours.ToArray();
        m_CellsMesh.triangles = triangles.ToArray();
        m_CellsMesh.RecalculateBounds();
    }

    /// <summary>
    /// Makes the inclusive cell rectangle a new room: floor, with the outer walls rebuilt around
    /// all rooms. The rooms are saved at once and the casino lights rebuilt.
    /// </summary>
    public void AddRoom(int minX, int minZ, int maxX, int maxZ)
    {
        Room room = new Room(minX, minZ, maxX, maxZ);
        m_Rooms.Add(room);
        AddFloor(room);

        BuildRoomWalls();
        WallManager.Instance.UpdateWallTexture(SaveManager.Instance.CurrentWallTexture);
        UpdateTexture();

        RoomsContainer container = new RoomsContainer();
        container.Width = m_Rows;
        container.Height = m_Columns;
        container.Rooms = m_Rooms;
        SaveManager.Instance.SaveRooms(container);

        InGameManager.Instance.CreateLights();
    }

    /// <summary>
    /// Removes the grid's scene objects; the outer walls belong to WallManager.
    /// </summary>
    public void DestroyGrid()
    {
        GameObject.Destroy(m_GridObject);
    }

    /// <summary>
    /// Takes over the items placed on the old grid: each takes its footprint from this grid's cells
    /// at the same position and marks them occupied. An item that no longer fits is removed.
    /// </summary>
    public void CopyGrid(Grid old)
    {
        List<PlaceableItem> placedItems = new List<PlaceableItem>(SaveManager.Instance.PlacedItemsList);
        for (int i = 0; i < placedItems.Count; i++)
        {
            PlaceableItem item = placedItems[i];
            if (!old.Holds(item))
            {
                continue;
            }

            if (item.UpdateOccupiedSpace(item.OnGridPosition, this, true))
            {
                for (int j = 0; j < item.OccupyingSpaces.Length; j++)
                {
                    item.OccupyingSpaces[j].cellType = Cell.CellType.Occupied;
                }
            }
        }

        UpdateTexture();
    }

    /// <summary>
    /// True when the item's footprint is made of this grid's cells.
    /// </summary>
    private bool Holds(PlaceableItem item)
    {
        Cell[] cells = item.OccupyingSpaces;
        return cells.Length > 0 && System.Object.ReferenceEquals(GetCell(cells[0].CoordX, cells[0].CoordZ), cells[0]);
    }

    /// <summary>
    /// Rebuilds the outer walls around the rooms. Old wall cells go back to Unused and the free room
    /// cells are set to None, which WallManager leaves unwalled, so only the cells bordering the
    /// rooms from outside get walls; the free room cells then become Normal floor.
    /// </summary>
    private void BuildRoomWalls()
    {
        for (int x = 0; x < m_Rows; x++)
        {
            for (int z = 0; z < m_Columns; z++)
            {
                if (m_Cells[x, z].cellType == Cell.CellType.Wall)
                {
                    m_Cells[x, z].cellType = Cell.CellType.Unused;
                }
            }
        }

        foreach (Cell cell in RoomCells())
        {
            if (cell.cellType != Cell.CellType.Occupied)
            {
                cell.cellType = Cell.CellType.None;
            }
        }

        WallManager.Instance.AddOuterRoomWall(m_Rooms, this);

        foreach (Cell cell in RoomCells())
        {
            if (cell.cellType == Cell.CellType.None)
            {
                cell.cellType = Cell.CellType.Normal;
            }
        }
    }

    /// <summary>
    /// Every cell of every room that lies on the grid.
    /// </summary>
    private IEnumerable<Cell> RoomCells()
    {
        for (int i = 0; i < m_Rooms.Count; i++)
        {
            Room room = m_Rooms[i];
            for (int x = Mathf.Max(0, room.StartX); x <= Mathf.Min(m_Rows - 1, room.EndX); x++)
            {
                for (int z = Mathf.Max(0, room.StartY); z <= Mathf.Min(m_Columns - 1, room.EndY); z++)
                {
                    yield return m_Cells[x, z];
                }
            }
        }
    }

    private void AddFloor(Room room)
    {
        Renderer floor = CreateQuadObject("Floor", room.StartX, room.StartY, room.EndX, room.EndY, 0f);
        floor.sharedMaterial = m_FloorMaterial;
        m_FloorRenderers.Add(floor);
    }

    /// <summary>
    /// A child object showing one flat square over the inclusive cell rectangle.
    /// </summary>
    private Renderer CreateQuadObject(string name, int startX, int startZ, int endX, int endZ, float height)
    {
        List<Vector3> vertices = new List<Vector3>();
        List<int> triangles = new List<int>();
        AddQuad(vertices, triangles, startX, startZ, endX, endZ, height);

        Mesh mesh = new Mesh();
        mesh.name = name;
        mesh.vertices = vertices.ToArray();
        mesh.uv = new Vector2[] { new Vector2(0f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f), new Vector2(1f, 0f) };
        mesh.triangles = triangles.ToArray();
        mesh.RecalculateBounds();

        GameObject quad = new GameObject(name);
        quad.transform.SetParent(m_GridObject.transform, false);
        quad.AddComponent<MeshFilter>().sharedMesh = mesh;
        return quad.AddComponent<MeshRenderer>();
    }

    /// <summary>
    /// Adds an upward-facing square over the inclusive cell rectangle, in grid-local coordinates.
    /// </summary>
    private void AddQuad(List<Vector3> vertices, List<int> triangles, int startX, int startZ, int endX, int endZ, float height)
    {
        float minX = startX * m_CellSize;
        float minZ = startZ * m_CellSize;
        float maxX = (endX + 1) * m_CellSize;
        float maxZ = (endZ + 1) * m_CellSize;

        int first = vertices.Count;
        vertices.Add(new Vector3(minX, height, minZ));
        vertices.Add(new Vector3(minX, height, maxZ));
        vertices.Add(new Vector3(maxX, height, maxZ));
        vertices.Add(new Vector3(maxX, height, minZ));

        triangles.Add(first);
        triangles.Add(first + 1);
        triangles.Add(first + 2);
        triangles.Add(first);
        triangles.Add(first + 2);
        triangles.Add(first + 3);
    }
}
