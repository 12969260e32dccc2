/*
 * A wall is a placeable item that keeps links to up to four adjacent walls and picks its mesh and
 * rotation from how many neighbours it has and where they sit. FindNeighbouringWalls fills the
 * links from grid cells of type Wall through WallManager. UpdateNeighbouringWalls writes this
 * wall, or null when removing, into each neighbour's opposite slot and has that neighbour reshape
 * with UpdateWallType. Placing registers the wall with WallManager, adds a collider and applies
 * one shared material. Removing or moving unregisters the wall and unlinks it before the base
 * class frees the cells.
 */
using UnityEngine;

public class Wall : PlaceableItem
{
    /// <summary>
    /// Slot 0 is the cell at x+1, slot 1 at z-1, slot 2 at x-1 and slot 3 at z+1; a null slot means
    /// no wall there.
    /// </summary>
    public Wall[] NeighbouringWalls;
    /// <summary>
    /// One material instance shared by every wall, created on the first Place.
    /// </summary>
    public static Material WallMaterial;

    public Wall(Item item, Vector3 position, RotDirection rotDirection, Grid grid, bool preview = true) 
        : base(item, position, rotDirection, grid, preview)
    {
        NeighbouringWalls = new Wall[4];
        // Scales the prefab's x and z by the cell size, leaving its height unchanged.
        GameObj.transform.localScale = new Vector3(GameObj.transform.localScale.x * grid.GetCellSize(), GameObj.transform.localScale.y, GameObj.transform.localScale.z * grid.GetCellSize());
    }

    /// <summary>
    /// Unlike the base Place, this adds no fame, logs no analytics and ignores isMoved, and it
    /// marks the cells Occupied before OnPlace rather than after.
    /// </summary>
    public override void Place(Vector3 currentPos, Grid grid, bool buying = false, bool isMoved = false)
    {
        if (buying)
        {
            if (!AccountManager.Instance.CanAfford(ItemData))
            {
                NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Insufficient funds!", 2f);
                GameObject.Destroy(GameObj);
                return;
            }

            AccountManager.Instance.BuyItem(ItemData);
        }

        for (int i = 0; i < p_OccupiedSpace.Length; i++)
        {
            p_OccupiedSpace[i].cellType = Cell.CellType.Occupied;
        }

        grid.UpdateTexture();

        OnPlace(currentPos, grid);
        WallManager.Instance.WallList.Add(this);

        GameObj.AddComponent<BoxCollider>();

        if (WallMaterial == null)
        {
            // Creating the instance once and assigning it as sharedMaterial makes all walls render
            // with that single material.
            WallMaterial = new Material(Resources.Load<Material>("Material/Walls"));
        }

        Renderer.sharedMaterial = WallMaterial;
    }

    public override void Remove(Grid grid, bool selling = false)
    {
        // Unlinks the wall from WallManager and from its neighbours before the base class frees
        // the cells and destroys the object, so the neighbours reshape without this wall.
        WallManager.Instance.WallList.Remove(this);
        UpdateNeighbouringWalls(true);

        base.Remove(grid, selling);
    }

    public override void Move(Grid grid)
    {
        WallManager.Instance.WallList.Remove(this);
        UpdateNeighbouringWalls(true);

        base.Move(grid);
    }

    public override void RestoreOriginalMat()
    {
        Renderer.material = WallMaterial;
    }

    public void FindNeighbouringWalls(Vector3 currentPos, Grid grid)
    {
        // Convert currentPos to grid positions
        Vector3 referencePos = new Vector3(currentPos.x - grid.GridPosition.x, 0, currentPos.z - grid.GridPosition.z);

        Cell cell = null;

        // The array is still null until the Wall constructor body runs, yet the base constructor
        // can already have called Place.
        if (NeighbouringWalls == null) { NeighbouringWalls = new Wall[4]; }

        // A side counts only if its grid cell has type Wall; WallManager.FindWall then supplies
        // the Wall object at those coordinates.
        cell = grid.GetCell((int)referencePos.x + 1, (int)referencePos.z);
        NeighbouringWalls[0] = (cell != null && cell.cellType == Cell.CellType.Wall) ? WallManager.Instance.FindWall(cell.CoordX, cell.CoordZ) : null;

        cell = grid.GetCell((int)referencePos.x, (int)referencePos.z - 1);
        NeighbouringWalls[1] = (cell != null && cell.cellType == Cell.CellType.Wall) ? WallManager.Instance.FindWall(cell.CoordX, cell.CoordZ) : null;

        cell = grid.GetCell((int)referencePos.x - 1, (int)referencePos.z);
        NeighbouringWalls[2] = (cell != null && cell.cellType == Cell.CellType.Wall) ? WallManager.Instance.FindWall(cell.CoordX, cell.CoordZ) : null;

        cell = grid.GetCell((int)referencePos.x, (int)referencePos.z + 1);
        NeighbouringWalls[3] = (cell != null && cell.cellType == Cell.CellType.Wall) ? WallManager.Instance.FindWall(cell.CoordX, cell.CoordZ) : null;
    }

    //!<param name="removing">If the wall is being removed set to true. Default set to false.
    public bool UpdateNeighbouringWalls(bool removing = false)
    {
        int result = 0;
        Wall wall = removing ? null : this;

        for (int i = 0; i < NeighbouringWalls.Length; i++)
        {
            if (NeighbouringWalls[i] != null)
            {
                ++result;

                switch (i)
                {
                    case 0:
                        NeighbouringWalls[i].NeighbouringWalls[2] = wall;
                        break;
                    case 1:
                        NeighbouringWalls[i].NeighbouringWalls[3] = wall;
                        break;
                    case 2:
                        NeighbouringWalls[i].NeighbouringWalls[0] = wall;
                        break;
                    case 3:
                        NeighbouringWalls[i].NeighbouringWalls[1] = wall;
                        break;
                }

                NeighbouringWalls[i].UpdateWallType();
            }
        }

        return (result != 0);
    }

    /// <summary>
    /// Chooses the mesh and rotation from how many slots are filled and the sum of their indices.
    /// </summary>
    public void UpdateWallType()
    {
        RotDirection rot = RotDirection.Right;
        Mesh mesh = null;

        // Sum the indexes of the neighbouring walls
        int neighbourCount = 0;
        int neighbourSum = 0;

        for (int i = 0; i < NeighbouringWalls.Length; i++)
        {
            if (NeighbouringWalls[i] != null)
            {
                neighbourSum += i;
                ++neighbourCount;
            }
        }

        // With no neighbour or one, a slot of 0 or 2 (or none) keeps Right and a slot of 1 or 3
        // turns Down, all using the straight mesh 0.
        if (neighbourCount <= 1)
        {
            switch (neighbourSum)
            {
                case 0:
                case 2:
                    rot = RotDirection.Right;
                    break;

                case 1:
                case 3:
                    rot = RotDirection.Down;
                    break;
            }

            mesh = WallManager.Instance.WallMeshList[0];
        }
        else if (neighbourCount == 2)
        {
            // Two neighbours: sums 2 (slots 0 and 2) and 4 (slots 1 and 3) are straight runs using
            // mesh 0. Sums 1, 3 and 5 are corners using mesh 1, and sum 3 can be slots 0+3 or 1+2,
            // which slot 0 tells apart.
            switch (neighbourSum)
            {
                case 1:
                    rot = RotDirection.Right;
                    break;
                case 5:
                    rot = RotDirection.Left;
                    break;
                case 3:
                    rot = (NeighbouringWalls[0] != null) ? RotDirection.Up : RotDirection.Down;
                    break;
                case 2:
                    rot = RotDirection.Right;
                    break;
                case 4:
                    rot = RotDirection.Down;
                    break;
            }

            if (neighbourSum == 2 || neighbourSum == 4)
            {
                mesh = WallManager.Instance.WallMeshList[0];
            }
            else
            {
                mesh = WallManager.Instance.WallMeshList[1];
            }
        } 
        else if (neighbourCount == 3)
        {
            // Three neighbours: the sum is 6 minus the empty slot, so 4 means slot 2 is empty, 3
            // slot 3, 6 slot 0 and 5 slot 1; all use mesh 2.
            switch (neighbourSum)
            {
                case 4:
                    rot = RotDirection.Right;
                    break;
                case 3:
                    rot = RotDirection.Down;
                    break;
                case 6:
                    rot = RotDirection.Left;
                    break;
                case 5:
                    rot = RotDirection.Up;
                    break;
            }

            mesh = WallManager.Instance.WallMeshList[2];
        } 
        else
        {
            // Four neighbours use mesh 3 and keep Right.
            mesh = WallManager.Instance.WallMeshList[3];
        }

        GameObj.GetComponent<MeshFilter>().mesh = mesh;
        Rotate(rot);
    }
}
