/*
 * Wraps one item on the grid. It spawns the prefab, works out which grid cells the item covers for
 * its rotation, and registers or unregisters the item with the save, game, comfort, account and
 * fame systems as it is placed, moved or removed. Rotate sets the footprint size and step
 * direction, UpdateOccupiedSpace turns a position into covered cells, and Place with OnPlace marks
 * those cells, snaps the object and derives access points. CorrectPositionOnGrid and
 * UpdateOccupiedSpace share a cache of the last grid-relative spot and rotation. Only
 * CorrectPositionOnGrid refreshes that cache, so the cells must be updated before the position is
 * snapped for the same spot, as the constructor does.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaceableItem
{
    /// <summary>
    /// Four facings, each a 90-degree yaw step applied in Rotate: Right 0, Down 90, Left 180, Up
    /// 270.
    /// </summary>
    public enum RotDirection
    {
        Right,
        Down,
        Left,
        Up
    }

    public delegate void ChangedEvent(bool sold);

    /// <summary>
    /// Current facing. Rotate sets it, and the position cache compares against it, so changing it
    /// forces a recompute.
    /// </summary>
    public RotDirection Direction;

    // Item stats
    public Vector3 ItemPosition;
    /// <summary>
    /// The raw position last passed to OnPlace, before snapping; ItemPosition holds the snapped
    /// world position.
    /// </summary>
    public Vector3 OnGridPosition;
    /// <summary>
    /// Euler angles applied in Rotate, which changes only the y component.
    /// </summary>
    public Vector3 ItemRotation;

    /// <summary>
    /// Cells covered by the item, stored row by row (z rows of m_HorizontalSpace cells). The array
    /// is sized CellWidth × CellHeight, which fits every rotation because Rotate only swaps the
    /// two. UpdateOccupiedSpace empties it when a cell is off the grid.
    /// </summary>
    protected Cell[] p_OccupiedSpace;

    /// <summary>
    /// Materials captured at construction and put back by OnPlace and RestoreOriginalMat;
    /// SetOriginalMat replaces them.
    /// </summary>
    public Material[] OriginalMats;

    /// <summary>
    /// Invoked with false from OnPlace and with true from Remove; Move does not invoke it.
    /// </summary>
    public ChangedEvent ChangedListener;
    /// <summary>
    /// Cells from which the item can be reached, rebuilt by CreateAccessPoints on each placement.
    /// For InFront, Surround and Cross these are new Cell objects holding only coordinates, not the
    /// grid's own cells.
    /// </summary>
    public List<Cell> AccessPoints = new List<Cell>();
    /// <summary>
    /// Child transforms named Access Point on custom comfort items, added in step with their cells
    /// in AccessPoints.
    /// </summary>
    public List<Transform> SpecialAccessPoint = new List<Transform>();

    public GameObject GameObj
    {
        get;
        private set;
    }

    public Renderer Renderer
    {
        get;
        private set;
    }

    public Item ItemData
    {
        get;
        private set;
    }

    /// <summary>
    /// Index into ItemData.AlternativeSkins used to pick the prefab, or -1 for the default prefab.
    /// </summary>
    public int AltSkinID
    {
        get;
        private set;
    }

    /// <summary>
    /// Set only by the constructor when not previewing. It suppresses the placement cloud in
    /// OnPlace, and since nothing here clears it, it stays set for later placements of this item.
    /// </summary>
    bool m_FirstTimeLoad;

    /// <summary>
    /// Last grid-relative x and z and rotation seen by CorrectPositionOnGrid. The -1 start forces
    /// the first computation unless the spot is -1 on both axes with rotation Right.
    /// </summary>
    float m_OldX = -1;
    float m_OldZ = -1;
    RotDirection m_OldRot;

    /// <summary>
    /// Footprint length along x and z for the current rotation, and the sign (+1 or -1) of each
    /// step from the anchor cell along each axis, all set by Rotate.
    /// </summary>
    int m_HorizontalSpace;
    int m_HorizontalDirMod;
    int m_VerticalSpace;
    int m_VerticalDirMod;

    /// <summary>
    /// Marker objects spawned by ShowAccessPoints and destroyed by ClearAccessPoints.
    /// </summary>
    readonly List<GameObject> m_AccessPointMarkers = new List<GameObject>();

    public Cell[] OccupyingSpaces
    {
        get { return p_OccupiedSpace; }
    }

    /// <summary>
    /// Spawns the prefab and applies the rotation; with preview false it also fills the cells and
    /// places the item without charging. index selects an alternative skin, for example index 2
    /// loads "Prefabs/" + PrefabPath + "_" + AlternativeSkins[2].
    /// </summary>
    public PlaceableItem(Item item, Vector3 position, RotDirection rotDirection, Grid grid, bool preview = true, int index = -1)
    {
        ItemData = item;
        ItemPosition = position;
        p_OccupiedSpace = new Cell[item.CellWidth * item.CellHeight];

        string prefabPath = "Prefabs/" + item.PrefabPath;
        AltSkinID = index;

        if (index != -1)
        {
            prefabPath = prefabPath + "_" + item.AlternativeSkins[index];
        }

        GameObject prefab = Resources.Load<GameObject>(prefabPath);

        // Without a prefab the constructor stops here, leaving GameObj and Renderer unset.
        if (prefab == null)
        {
            Debug.LogError("[Item]: " + ItemData.Name + " with path [ " + prefabPath + " ] has no prefab.");
            return;
        }

        GameObj = GameObject.Instantiate<GameObject>(prefab);
        GameObj.name = ItemData.Name;

        // The spawned object carries an ItemPointer whose Pointer refers back to this wrapper.
        ItemPointer pointer = GameObj.AddComponent<ItemPointer>();
        pointer.Pointer = this;

        Renderer = GameObj.GetComponent<Renderer>();
        // Renderer.materials returns the renderer's own material instances. Keeping them lets
        // OnPlace and RestoreOriginalMat undo later material changes.
        OriginalMats = new Material[Renderer.materials.Length];
        OriginalMats = GameObj.GetComponent<Renderer>().materials;

        // Rotate must run before UpdateOccupiedSpace, because it sets the footprint size and step
        // signs that the cell walk uses.
        Rotate(rotDirection);

        if (!preview)
        {
            m_FirstTimeLoad = true;

            // If any cell is off the grid, UpdateOccupiedSpace has already removed the item and
            // destroyed its object, so placing stops.
            if (!UpdateOccupiedSpace(position, grid, false))
            {
                return;
            }

            Place(position, grid, false);
        }
    }

    /// <summary>
    /// Marks the item as placed at currentPos. With buying true it first charges the account and
    /// logs a Bought Item analytics event; with isMoved false it adds the item's fame. It needs
    /// p_OccupiedSpace filled by UpdateOccupiedSpace for this spot, because each slot is
    /// dereferenced.
    /// </summary>
    public virtual void Place(Vector3 currentPos, Grid grid, bool buying = false, bool isMoved = false)
    {
        if (buying)
        {
            // An unaffordable purchase destroys the object and returns before anything is
            // registered or any cell is marked.
            if (!AccountManager.Instance.CanAfford(ItemData))
            {
                NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Insufficient funds!", 2f);
                GameObject.Destroy(GameObj);
                return;
            }

            AccountManager.Instance.BuyItem(ItemData);

            string eventname = "Bought Item";
            Dictionary<string, object> analyticsitemdata = new Dictionary<string, object>();
            analyticsitemdata.Add("Item Name", ItemData.Name);
            analyticsitemdata.Add("Item Path", ItemData.PrefabPath);

            AnalyticsFacade.CreateEvent(eventname, analyticsitemdata);
        }

        OnPlace(currentPos, grid);

        if (!isMoved)
        {
            // Fame is added only for new placements. Move keeps the fame, so re-placing a moved
            // item with isMoved true avoids adding it twice.
            AccountManager.Instance.ChangeFame(ItemData.Fame);

            // While a save is loading, the XP display refresh is skipped.
            if (!SaveManager.Instance.IsLoading)
            {
                InGameManager.Instance.UpdateFameXP();
            }
        }

        // Occupied cells are what CheckGridAvailability rejects when another item tests the same
        // spot.
        for (int i = 0; i < p_OccupiedSpace.Length; i++)
        {
            p_OccupiedSpace[i].cellType = Cell.CellType.Occupied;
        }

        grid.UpdateTexture();
    }

    /// <summary>
    /// Placement steps shared by Place and Wall.Place. It notifies the listener, restores
    /// materials, snaps and parents the object, and adds the item to the saved list and, depending
    /// on its data, to the game and comfort lists.
    /// </summary>
    protected void OnPlace(Vector3 currentPos, Grid grid)
    {
        if (ChangedListener != null)
        {
            ChangedListener(false);
        }

        GameObj.GetComponent<Renderer>().materials = OriginalMats;
        OnGridPosition = currentPos;
        // CorrectPositionOnGrid may return the cached position when neither the spot nor the
        // rotation has changed.
        GameObj.transform.position = CorrectPositionOnGrid(currentPos, grid);

        ItemPosition = GameObj.transform.position;
        GameObj.transform.SetParent(InGameManager.Instance.PlaceableObjectContainer);
        SaveManager.Instance.PlacedItemsList.Add(this);

        if (ItemData.IsGame)
        {
            InGameManager.Instance.GameItems.Add(this);
        }

        if (ItemData.Comfort > 0)
        {
            InGameManager.Instance.ComfortItems.Add(this);
        }

        if (GameObj.GetComponent<PulsatingMaterial>() != null)
        {
            GameObj.GetComponent<PulsatingMaterial>().enabled = true;
        }

        if (!m_FirstTimeLoad)
        {
            GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Particles/CloudPlacement_1x1"));
            obj.transform.position = GameObj.transform.position;
            GameObject.Destroy(obj, 1f);
        }

        // Runs last because the Custom case reads child transform world positions, which are only
        // correct once the object has been moved and rotated above.
        CreateAccessPoints();
    }

    /// <summary>
    /// Undoes placement: frees the cells, unregisters the item, notifies the listener with true and
    /// destroys the object. Selling also credits the account and logs a Sold Item event. It also
    /// runs from UpdateOccupiedSpace when a cell is off the grid, after that method has emptied
    /// p_OccupiedSpace.
    /// </summary>
    public virtual void Remove(Grid grid, bool selling = false)
    {
        for (int i = 0; i < p_OccupiedSpace.Length; i++)
        {
            p_OccupiedSpace[i].cellType = Cell.CellType.Normal;
        }

        grid.UpdateTexture();
        SaveManager.Instance.PlacedItemsList.Remove(this);

        if (ItemData.IsGame)
        {
            InGameManager.Instance.GameItems.Remove(this);
        }

        if (ItemData.Comfort > 0)
        {
            InGameManager.Instance.ComfortItems.Remove(this);
        }

        if (ChangedListener != null)
        {
            ChangedListener(true);
        }

        GameObject.Destroy(GameObj);

        if (selling)
        {
            AccountManager.Instance.SellItem(ItemData);

            string eventname = "Sold Item";
            Dictionary<string, object> analyticsitemdata = new Dictionary<string, object>();
            analyticsitemdata.Add("Item Name", ItemData.Name);
            analyticsitemdata.Add("Item Path", ItemData.PrefabPath);

            AnalyticsFacade.CreateEvent(eventname, analyticsitemdata);
        }

        // An emptied footprint, as UpdateOccupiedSpace leaves it, skips the fame deduction and the
        // XP refresh.
        if (p_OccupiedSpace.Length != 0)
        {
            AccountManager.Instance.ChangeFame(-ItemData.Fame);
            InGameManager.Instance.UpdateFameXP();
        }

        // The grid is saved after each removal except while visiting.
        if (!AccountManager.Instance.IsVisiting)
        {
            SaveManager.Instance.SaveGrid();
        }
    }

    /// <summary>
    /// Frees the cells and drops the item from the saved, game and comfort lists but keeps the
    /// object, so it can be placed again with isMoved true.
    /// </summary>
    public virtual void Move(Grid grid)
    {
        // Unlike Remove, this leaves fame, the listener and the save untouched. Calling Place with
        // isMoved false afterwards would add the fame a second time.
        for (int i = 0; i < p_OccupiedSpace.Length; i++)
        {
            p_OccupiedSpace[i].cellType = Cell.CellType.Normal;
        }

        grid.UpdateTexture();
        SaveManager.Instance.PlacedItemsList.Remove(this);
        InGameManager.Instance.GameItems.Remove(this);
        InGameManager.Instance.ComfortItems.Remove(this);
    }

    /// <summary>
    /// Sets the yaw and the footprint layout for a facing. Down and Up swap CellWidth and
    /// CellHeight, so a 3×1 item facing Down covers 1 cell along x and 3 along z. Left steps x
    /// negatively and Down steps z negatively from the anchor cell, while Right and Up step both
    /// positively. GameObj must exist.
    /// </summary>
    public void Rotate(RotDirection direction)
    {
        Direction = direction;

        switch (direction)
        {
            case RotDirection.Right:
                ItemRotation = new Vector3(ItemRotation.x, 0, ItemRotation.z);
                m_HorizontalSpace = ItemData.CellWidth;
                m_VerticalSpace = ItemData.CellHeight;
                m_HorizontalDirMod = 1;
                m_VerticalDirMod = 1;
                break;

            case RotDirection.Down:
                ItemRotation = new Vector3(ItemRotation.x, 90, ItemRotation.z);
                m_HorizontalSpace = ItemData.CellHeight;
                m_VerticalSpace = ItemData.CellWidth;
                m_HorizontalDirMod = 1;
                m_VerticalDirMod = -1;
                break;

            case RotDirection.Left:
                ItemRotation = new Vector3(ItemRotation.x, 180, ItemRotation.z);
                m_HorizontalSpace = ItemData.CellWidth;
                m_VerticalSpace = ItemData.CellHeight;
                m_HorizontalDirMod = -1;
                m_VerticalDirMod = 1;
                break;

            case RotDirection.Up:
                ItemRotation = new Vector3(ItemRotation.x, 270, ItemRotation.z);
                m_HorizontalSpace = ItemData.CellHeight;
                m_VerticalSpace = ItemData.CellWidth;
                m_HorizontalDirMod = 1;
                m_VerticalDirMod = 1;
                break;
        }

        GameObj.transform.rotation = Quaternion.Euler(ItemRotation);
    }

    /// <summary>
    /// Returns the world position of the footprint centre. It takes half the footprint in cells
    /// times the cell size, signed by the step direction, adds currentPos scaled by the cell size,
    /// and adds one cell on any axis that steps negatively. Example: cell size 1, CellWidth 2,
    /// CellHeight 1, facing Right at (3,0,5) gives x = 1 + 3 = 4 and z = 0.5 + 5 = 5.5; facing Down
    /// gives x = 0.5 + 3 = 3.5 and z = -1 + 5 + 1 = 5.
    /// </summary>
    public Vector3 CorrectPositionOnGrid(Vector3 currentPos, Grid grid)
    {
        Vector3 referencePos = new Vector3(currentPos.x - grid.GridPosition.x, 0, currentPos.z - grid.GridPosition.z);
        // The result is recomputed only when the grid-relative spot or the rotation differs from
        // the cached one; otherwise the last ItemPosition is returned.
        if (m_OldX != referencePos.x || m_OldZ != referencePos.z || m_OldRot != Direction)
        {
            m_OldX = referencePos.x;
            m_OldZ = referencePos.z;
            m_OldRot = Direction;

            float posX = 0, posZ = 0;
            posX = m_HorizontalSpace * grid.GetCellSize() * 0.5f * m_HorizontalDirMod + currentPos.x * grid.GetCellSize();
            posZ = m_VerticalSpace * grid.GetCellSize() * 0.5f * m_VerticalDirMod + currentPos.z * grid.GetCellSize();
            posX = (m_HorizontalDirMod > 0) ? posX : posX + grid.GetCellSize();
            posZ = (m_VerticalDirMod > 0) ? posZ : posZ + grid.GetCellSize();

            ItemPosition = new Vector3(posX, 0, posZ);
        }

        return ItemPosition;
    }

    /// <summary>
    /// Walks the footprint from the grid-relative anchor cell, stepping by the direction signs, and
    /// stores each grid cell row by row. Example: facing Left with CellWidth 3 at x 5, row 0 takes
    /// x 5, 4 and 3. Because only CorrectPositionOnGrid refreshes the shared cache, calling this
    /// after it for the same spot does nothing unless force is true. Returns false if any cell is
    /// off the grid.
    /// </summary>
    public bool UpdateOccupiedSpace(Vector3 currentPos, Grid grid, bool force = false)
    {
        Vector3 referencePos = new Vector3(currentPos.x - grid.GridPosition.x, 0, currentPos.z - grid.GridPosition.z);
        if (m_OldX != referencePos.x || m_OldZ != referencePos.z || m_OldRot != Direction || force)
        {
            for (int z = 0; z < m_VerticalSpace; z++)
            {
                for (int x = 0; x < m_HorizontalSpace; x++)
                {
                    int i = z * m_HorizontalSpace + x;
                    p_OccupiedSpace[i] = grid.GetCell((int)referencePos.x + (x * m_HorizontalDirMod), (int)referencePos.z + (z * m_VerticalDirMod));
                    if (p_OccupiedSpace[i] == null)
                    {
                        // Emptied before Remove, so Remove frees none of the cells gathered so far
                        // and deducts no fame.
                        p_OccupiedSpace = new Cell[0];
                        Remove(grid);
                        Debug.LogError("It's out of bounds!!");
                        return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Rebuilds AccessPoints from ItemData.AccessPoint, Direction and the footprint. OnTop uses the
    /// first footprint cell, InFront one neighbour of that cell chosen by facing, and Cross its
    /// four side neighbours. Surround uses the ring of eight around each footprint cell, and Custom
    /// the cells under child transforms named Access Point.
    /// </summary>
    private void CreateAccessPoints()
    {
        AccessPoints.Clear();
        SpecialAccessPoint.Clear();
        if (ItemData.AccessPoint != Item.AccessPoints.None)
        {
            switch (ItemData.AccessPoint)
            {
                case Item.AccessPoints.OnTop:
                    AccessPoints.Add(p_OccupiedSpace[0]);
                    break;
                case Item.AccessPoints.InFront:
                    // Right faces +z, Down +x, Left -z and Up -x from the first footprint cell.
                    switch (Direction)
                    {
                        case RotDirection.Right:
                            AccessPoints.Add(new Cell(p_OccupiedSpace[0].CoordX, p_OccupiedSpace[0].CoordZ + 1));
                            break;
                        case RotDirection.Down:
                            AccessPoints.Add(new Cell(p_OccupiedSpace[0].CoordX + 1, p_OccupiedSpace[0].CoordZ));
                            break;
                        case RotDirection.Left:
                            AccessPoints.Add(new Cell(p_OccupiedSpace[0].CoordX, p_OccupiedSpace[0].CoordZ - 1));
                            break;
                        case RotDirection.Up:
                            AccessPoints.Add(new Cell(p_OccupiedSpace[0].CoordX - 1, p_OccupiedSpace[0].CoordZ));
                            break;
                    }
                    break;
                case Item.AccessPoints.Surround:
                    // Each ring candidate is kept only if Cell's == finds it unequal to every
                    // footprint cell and to every point already added.
                    for (int i = 0; i < p_OccupiedSpace.Length; i++)
                    {
                        if (p_OccupiedSpace[i] == null) { continue; }

                        Cell[] newPoints = new Cell[] {
                            new Cell(p_OccupiedSpace[i].CoordX + 1, p_OccupiedSpace[i].CoordZ - 1),
                            new Cell(p_OccupiedSpace[i].CoordX + 1, p_OccupiedSpace[i].CoordZ),
                            new Cell(p_OccupiedSpace[i].CoordX + 1, p_OccupiedSpace[i].CoordZ + 1),
                            new Cell(p_OccupiedSpace[i].CoordX,     p_OccupiedSpace[i].CoordZ + 1),
                            new Cell(p_OccupiedSpace[i].CoordX - 1, p_OccupiedSpace[i].CoordZ + 1),
                            new Cell(p_OccupiedSpace[i].CoordX - 1, p_OccupiedSpace[i].CoordZ),
                            new Cell(p_OccupiedSpace[i].CoordX - 1, p_OccupiedSpace[i].CoordZ - 1),
                            new Cell(p_OccupiedSpace[i].CoordX,     p_OccupiedSpace[i].CoordZ - 1)
                        };

                        for (int j = 0; j < newPoints.Length; j++)
                        {
                            bool okay = true;
                            for (int k = 0; k < p_OccupiedSpace.Length; k++)
                            {
                                if (p_OccupiedSpace[k] == newPoints[j])
                                {
                                    okay = false;
                                    break;
                                }
                            }

                            if (okay)
                            {
                                for (int k = 0; k < AccessPoints.Count; k++)
                                {
                                    if (AccessPoints[k] == newPoints[j])
                                    {
                                        okay = false;
                                        break;
                                    }
                                }

                                if (okay)
                                {
                                    AccessPoints.Add(newPoints[j]);
                                }
                            }
                        }
                    }
                    break;
                case Item.AccessPoints.Cross:
                    AccessPoints.Add(new Cell(p_OccupiedSpace[0].CoordX + 1, p_OccupiedSpace[0].CoordZ));
                    AccessPoints.Add(new Cell(p_OccupiedSpace[0].CoordX - 1, p_OccupiedSpace[0].CoordZ));
                    AccessPoints.Add(new Cell(p_OccupiedSpace[0].CoordX, p_OccupiedSpace[0].CoordZ + 1));
                    AccessPoints.Add(new Cell(p_OccupiedSpace[0].CoordX, p_OccupiedSpace[0].CoordZ - 1));
                    break;
                case Item.AccessPoints.Custom:
                    Transform[] points = GameObj.GetComponentsInChildren<Transform>();
                    List<Transform> actualPoints = new List<Transform>();
                    for (int i = 0; i < points.Length; i++)
                    {
                        if (points[i].name == "Access Point")
                        {
                            actualPoints.Add(points[i]);
                        }
                    }

                    // Comfort is checked first, so an item that is both a game and a comfort item
                    // takes this branch; an item that is neither gets no Custom points.
                    if (ItemData.Comfort > 0)
                    {
                        for (int i = 0; i < actualPoints.Count; i++)
                        {
                            // GetCellOnGrid is given the footprint cells as candidates. The
                            // transform goes into SpecialAccessPoint at the same index as its cell
                            // in AccessPoints.
                            Cell newPoint = InGameManager.Instance.MainGrid.GetCellOnGrid(actualPoints[i].position, p_OccupiedSpace);

                            AccessPoints.Add(newPoint);
                            SpecialAccessPoint.Add(actualPoints[i]);
                        }
                    }
                    else if (ItemData.IsGame)
                    {
                        for (int i = 0; i < actualPoints.Count; i++)
                        {
                            // For a game item, the point's cell is found among the footprint
                            // cells, and GetCellOnGrid then picks among that cell's eight
                            // neighbours for the same world position.
                            Cell target = InGameManager.Instance.MainGrid.GetCellOnGrid(actualPoints[i].position, p_OccupiedSpace);

                            Cell[] targetNeighbours = new Cell[] {
                            new Cell(target.CoordX + 1, target.CoordZ - 1),
                            new Cell(target.CoordX + 1, target.CoordZ),
                            new Cell(target.CoordX + 1, target.CoordZ + 1),
                            new Cell(target.CoordX,     target.CoordZ + 1),
                            new Cell(target.CoordX - 1, target.CoordZ + 1),
                            new Cell(target.CoordX - 1, target.CoordZ),
                            new Cell(target.CoordX - 1, target.CoordZ - 1),
                            new Cell(target.CoordX,     target.CoordZ - 1)
                        };
                            Cell closestCell = InGameManager.Instance.MainGrid.GetCellOnGrid(actualPoints[i].position, targetNeighbours);

                            AccessPoints.Add(closestCell);
                        }
                    }
                    break;
            }

            // Evaluate whether or not they are in bounds/is unavailable.
            bool checkCells = (ItemData.AccessPoint != Item.AccessPoints.Custom && ItemData.AccessPoint != Item.AccessPoints.OnTop);
            // Only InFront, Surround and Cross points are filtered: a point whose grid cell exists
            // but is not Normal is dropped, while an off-grid point stays. OnTop's point is the
            // item's own footprint cell, which Place marks Occupied.
            if (checkCells)
            {
                for (int i = 0; i < AccessPoints.Count; i++)
                {
                    Cell targetCell = InGameManager.Instance.MainGrid.GetCell(AccessPoints[i].CoordX, AccessPoints[i].CoordZ);

                    // It's out of bounds
                    if (targetCell == null) { continue; }

                    if (targetCell.cellType != Cell.CellType.Normal)
                    {
                        AccessPoints.RemoveAt(i);
                        // Steps back so the element that RemoveAt shifted into slot i is checked
                        // too.
                        i -= 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns one marker per access point at its cell's world position, raised to y 0.5, and tints
    /// blocked ones red. It reads AccessPoints as last built, so a cell that became non-Normal
    /// since placement shows red without being removed.
    /// </summary>
    public void ShowAccessPoints()
    {
        // Clearing first keeps repeated calls from stacking markers.
        ClearAccessPoints();

        for (int i = 0; i < AccessPoints.Count; i++)
        {
            GameObject ap = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/Particles/AccessPoint"));
            Vector3 pos = InGameManager.Instance.MainGrid.GetCellWorldPos(AccessPoints[i].CoordX, AccessPoints[i].CoordZ);
            ap.transform.position = new Vector3(pos.x, 0.5f, pos.z);

            bool checkCells = (ItemData.AccessPoint != Item.AccessPoints.Custom && ItemData.AccessPoint != Item.AccessPoints.OnTop);
            // An out-of-bounds point, kept in AccessPoints, has no cell and shows as blocked.
            Cell cell = InGameManager.Instance.MainGrid.GetCell(AccessPoints[i].CoordX, AccessPoints[i].CoordZ);
            if ((cell == null || cell.cellType != Cell.CellType.Normal) && checkCells)
            {
                ap.GetComponent<ParticleSystem>().startColor = Color.red;
            }

            m_AccessPointMarkers.Add(ap);
        }
    }

    public void ClearAccessPoints()
    {
        for (int i = 0; i < m_AccessPointMarkers.Count; i++)
        {
            GameObject.Destroy(m_AccessPointMarkers[i]);
        }

        m_AccessPointMarkers.Clear();
    }

    /// <summary>
    /// True only if every footprint cell exists and is not Occupied, Wall or Unused; an empty
    /// footprint gives true.
    /// </summary>
    public bool CheckGridAvailability()
    {
        bool result = true;
        for (int i = 0; i < p_OccupiedSpace.Length; i++)
        {
            if (p_OccupiedSpace[i] == null || p_OccupiedSpace[i].cellType == Cell.CellType.Occupied || p_OccupiedSpace[i].cellType == Cell.CellType.Wall || p_OccupiedSpace[i].cellType == Cell.CellType.Unused)
            {
                result = false;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// True only if every footprint cell exists and is neither Occupied nor Normal, so Wall, Unused
    /// and any other type pass; an empty footprint gives true.
    /// </summary>
    public bool CheckRoomAvailability()
    {
        bool result = true;
        for (int i = 0; i < p_OccupiedSpace.Length; i++)
        {
            if (p_OccupiedSpace[i] == null || p_OccupiedSpace[i].cellType == Cell.CellType.Occupied || p_OccupiedSpace[i].cellType == Cell.CellType.Normal)
            {
                result = false;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Wall overrides this to apply its shared wall material instead.
    /// </summary>
    public virtual void RestoreOriginalMat()
    {
        GameObj.GetComponent<Renderer>().materials = OriginalMats;
    }

    /// <summary>
    /// Replaces the materials that OnPlace and RestoreOriginalMat apply.
    /// </summary>
    public void SetOriginalMat(Material[] mats)
    {
        OriginalMats = mats;
    }
}
