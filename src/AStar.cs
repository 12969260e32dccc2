/*
 * Finds grid paths with A* over the cells of InGameManager.Instance.MainGrid, either to a
 * requested cell (GoToDestination) or to a randomly chosen open, unoccupied cell
 * (DecideRandomDestination). Both entry points wrap cells in Location nodes, set the shared
 * m_Forced and m_GoalCached fields that Neighbours reads during the search, and run OptimizedAstar
 * with an iteration limit that is lower on mobile. A search that passes its limit stops at its
 * most promising node and reports this through m_HasLastSearchTrimmedResult. Returned lists run
 * from the goal end back toward the start, with the start node removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AStar
{
    /// <summary>
    /// Search node for one grid cell: GScore is the path cost from the start, HScore the
    /// straight-line estimate to the goal, and FScore their sum, which decides which open node is
    /// expanded next; Parent links back toward the start so the path can be rebuilt.
    /// </summary>
    public class Location
    {
        public float GScore;
        public float HScore;
        public float FScore;

        public Location Parent;
        public Vector3 Position;
        public string Name;
        public Cell Cell;

        /// <summary>
        /// Packs the truncated world x into the high 32 bits and the truncated z into the low 32
        /// bits, so Position (3.7, 0, 5.2) gives (3 &lt;&lt; 32) | 5 = 12884901893; positions whose
        /// x and z truncate to the same values share a key and count as one node in the
        /// OptimizedAstar sets.
        /// </summary>
        public ulong Key
        {
            get
            {
                return ((ulong)(uint)Position.x << 32) | (uint)Position.z;
            }
        }

        /// <summary>
        /// Two nodes are equal when they are the same object or sit on cells with the same CoordX
        /// and CoordZ, whatever their scores or parents; a null compares equal only to null. The
        /// goal == start check and the path loop check rely on this operator.
        /// </summary>
        public static bool operator ==(Location a, Location b)
        {
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Cell.CoordX == b.Cell.CoordX && a.Cell.CoordZ == b.Cell.CoordZ;
        }

        public static bool operator !=(Location a, Location b)
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// Created lazily on first access and reused afterwards, so m_Forced, m_GoalCached and the
    /// trimmed flag are shared by every caller.
    /// </summary>
    private static AStar s_Instance;

    public static AStar Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new AStar();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// When true, Neighbours also admits m_GoalCached even if that cell is not Open, which lets
    /// GoToDestination reach a target on a blocked cell; DecideRandomDestination clears it.
    /// </summary>
    private bool m_Forced;
    private Cell m_GoalCached;
    /// <summary>
    /// Reset at the start of each search and set once the iteration limit is passed;
    /// GoToDestination reads it right after the search.
    /// </summary>
    private bool m_HasLastSearchTrimmedResult;

    /// <summary>
    /// List-based form of the same search as OptimizedAstar, with open and closed membership tested
    /// through the lists instead of by Key.
    /// </summary>
    private List<Location> Astar(Location start, Location goal, int limit)
    {
        m_HasLastSearchTrimmedResult = false;

        List<Location> closedSet = new List<Location>();
        List<Location> openSet = new List<Location>();
        List<Location> path = new List<Location>();

        start.GScore = 0;
        start.HScore = HeuristicCostEstimate(start, goal);
        openSet.Add(start);

        int iterations = 0;

        while (openSet.Count > 0)
        {
            Location curNode = openSet[0];
            for (int i = 1; i < openSet.Count; i++)
            {
                Location compNode = openSet[i];
                if (compNode.FScore < curNode.FScore)
                {
                    curNode = compNode;
                }
            }

            if (iterations > limit)
            {
                m_HasLastSearchTrimmedResult = true;
                goal = curNode;
            }

            ++iterations;

            if (curNode.Position == goal.Position)
            {
                while (curNode != null)
                {
                    path.Add(curNode);
                    curNode = curNode.Parent;
                }

                return path;
            }

            openSet.Remove(curNode);
            closedSet.Add(curNode);

            foreach(var n in Neighbours(curNode))
            {
                if (n == null)
                {
                    continue;
                }
                else if (closedSet.Contains(n))
                {
                    continue;
                }

                float tentativeGScore = curNode.GScore + HeuristicCostEstimate(curNode, n);
                bool isGScoreBetter = false;

                if (!openSet.Contains(n))
                {
                    openSet.Add(n);
                    isGScoreBetter = true;
                }
                else if (tentativeGScore < n.GScore)
                {
                    isGScoreBetter = true;
                }

                if (isGScoreBetter)
                {
                    n.Parent = curNode;
                    n.GScore = tentativeGScore;
                    n.HScore = HeuristicCostEstimate(n, goal);
                    n.FScore = n.GScore + n.HScore;
                }
            }
        }

        return null;
    }

    private List<Location> OptimizedAstar(Location start, Location goal, int limit)
    {
        m_HasLastSearchTrimmedResult = false;

        List<Location> openSet = new List<Location>();
        Dictionary<ulong, Location> closedSet = new Dictionary<ulong, Location>();
        HashSet<ulong> openSetHashed = new HashSet<ulong>();

        List<Location> path = new List<Location>();

        // Only the start needs its scores seeded; its Parent stays null, and that null ends the
        // walk back along Parent links below.
        start.GScore = 0;
        start.HScore = HeuristicCostEstimate(start, goal);
        openSet.Add(start);
        openSetHashed.Add(start.Key);

        int iterations = 0;

        while (openSet.Count > 0)
        {
            // Linear scan for the lowest FScore; on a tie the node added earliest wins, because
            // only a strictly lower score replaces the current pick.
            Location curNode = openSet[0];
            for (int i = 1; i < openSet.Count; i++)
            {
                Location compNode = openSet[i];
                if (compNode.FScore < curNode.FScore)
                {
                    curNode = compNode;
                }
            }

            // Once the limit is passed, the best open node becomes the goal, so the position test
            // just below matches at once and the partial path to that node is returned. Iterations
            // counts finished passes, so with limit 950 this happens on pass 952, when iterations
            // is 951.
            if (iterations > limit)
            {
                m_HasLastSearchTrimmedResult = true;
                goal = curNode;
            }

            ++iterations;

            // The goal is recognised by world Position, not by cell. Walking Parent links fills
            // path from the goal back to the start, so path[0] is the goal end and the last entry
            // is the start.
            if (curNode.Position == goal.Position)
            {
                while (curNode != null)
                {
                    path.Add(curNode);
                    curNode = curNode.Parent;
                }

                return path;
            }

            // Moving the node into the closed set under its Key means the neighbour loop skips
            // that cell from now on.
            openSet.Remove(curNode);
            openSetHashed.Remove(curNode.Key);
            closedSet.Add(curNode.Key, curNode);

            foreach (var neighbour in Neighbours(curNode))
            {
                if (neighbour == null || closedSet.ContainsKey(neighbour.Key))
                {
                    continue;
                }
                // Neighbours builds fresh nodes: a cell already queued keeps its node and score.
                Location n = openSetHashed.Contains(neighbour.Key) ? openSet.Find(o => o.Key == neighbour.Key) : neighbour;

                // The step cost is the straight-line distance between cell positions, so with
                // cells one unit apart an orthogonal step adds 1 and a diagonal step about 1.414
                // to GScore.
                float tentativeGScore = curNode.GScore + HeuristicCostEstimate(curNode, n);
                bool isGScoreBetter = false;

                // A newly seen cell always takes curNode as parent; one already queued is updated
                // only when this route is strictly cheaper.
                if (!openSetHashed.Contains(n.Key))
                {
                    openSet.Add(n);
                    openSetHashed.Add(n.Key);
                    isGScoreBetter = true;
                }
                else if (tentativeGScore < n.GScore)
                {
                    isGScoreBetter = true;
                }

                if (isGScoreBetter)
                {
                    n.Parent = curNode;
                    n.GScore = tentativeGScore;
                    // FScore is GScore plus the straight-line distance to the goal; GScore 4 with
                    // a remaining distance of 3 gives 7.
                    n.HScore = HeuristicCostEstimate(n, goal);
                    n.FScore = n.GScore + n.HScore;
                }
            }
        }

        // Null means the open set emptied before the goal was reached and before the limit was
        // hit.
        return null;
    }

    /// <summary>
    /// Checks the eight surrounding cells and returns a fixed array of eight slots, 0 to 3 for the
    /// straight neighbours and 4 to 7 for the diagonals. A slot holds a fresh Location when its
    /// cell exists and is Open, or is the forced goal, and stays null otherwise, so callers must
    /// skip nulls.
    /// </summary>
    private Location[] Neighbours(Location node)
    {
        Location[] neighbours = new Location[8];

        var cellLeft = InGameManager.Instance.MainGrid.GetCell(node.Cell.CoordX - 1, node.Cell.CoordZ);
        var cellRight = InGameManager.Instance.MainGrid.GetCell(node.Cell.CoordX + 1, node.Cell.CoordZ);
        var cellUp = InGameManager.Instance.MainGrid.GetCell(node.Cell.CoordX, node.Cell.CoordZ - 1);
        var cellDown = InGameManager.Instance.MainGrid.GetCell(node.Cell.CoordX, node.Cell.CoordZ + 1);
        var cellUpRight = InGameManager.Instance.MainGrid.GetCell(node.Cell.CoordX + 1, node.Cell.CoordZ + 1);
        var cellUpLeft = InGameManager.Instance.MainGrid.GetCell(node.Cell.CoordX - 1, node.Cell.CoordZ + 1);
        var cellDownRight = InGameManager.Instance.MainGrid.GetCell(node.Cell.CoordX + 1, node.Cell.CoordZ - 1);
        var cellDownLeft = InGameManager.Instance.MainGrid.GetCell(node.Cell.CoordX - 1, node.Cell.CoordZ - 1);

        if ((cellLeft != null && cellLeft.cellType == Cell.CellType.Open) || IsForcedAndFinal(cellLeft))
        {
            neighbours[0] = new Location { Cell = cellLeft, Position = cellLeft.WorldPosition };
        }

        if ((cellRight != null && cellRight.cellType == Cell.CellType.Open) || IsForcedAndFinal(cellRight))
        {
            neighbours[1] = new Location { Cell = cellRight, Position = cellRight.WorldPosition };
        }

        if ((cellUp != null && cellUp.cellType == Cell.CellType.Open) || IsForcedAndFinal(cellUp))
        {
            neighbours[2] = new Location { Cell = cellUp, Position = cellUp.WorldPosition };
        }

        if ((cellDown != null && cellDown.cellType == Cell.CellType.Open) || IsForcedAndFinal(cellDown))
        {
            neighbours[3] = new Location { Cell = cellDown, Position = cellDown.WorldPosition };
        }

        if ((cellUpRight != null && cellUpRight.cellType == Cell.CellType.Open) || IsForcedAndFinal(cellUpRight))
        {
            neighbours[4] = new Location { Cell = cellUpRight, Position = cellUpRight.WorldPosition };
        }

        if ((cellUpLeft != null && cellUpLeft.cellType == Cell.CellType.Open) || IsForcedAndFinal(cellUpLeft))
        {
            neighbours[5] = new Location { Cell = cellUpLeft, Position = cellUpLeft.WorldPosition };
        }

        if ((cellDownRight != null && cellDownRight.cellType == Cell.CellType.Open) || IsForcedAndFinal(cellDownRight))
        {
            neighbours[6] = new Location { Cell = cellDownRight, Position = cellDownRight.WorldPosition };
        }

        if ((cellDownLeft != null && cellDownLeft.cellType == Cell.CellType.Open) || IsForcedAndFinal(cellDownLeft))
        {
            neighbours[7] = new Location { Cell = cellDownLeft, Position = cellDownLeft.WorldPosition };
        }

        return neighbours;
    }

    /// <summary>
    /// Euclidean distance between world positions; it serves both as the heuristic toward the goal
    /// and as the cost of a single step.
    /// </summary>
    private float HeuristicCostEstimate(Location curNode, Location goal)
    {
        return Vector3.Distance(curNode.Position, goal.Position);
    }

    /// <summary>
    /// Plans a path from startCell to goalCell. trimmedSuccess is set true when the iteration limit
    /// cut the search short, in which case the path ends at the closest node reached instead of at
    /// goalCell. Returns null when no path was found, when a trimmed path repeats a cell, or when
    /// the path is empty.
    /// </summary>
    public List<Location> GoToDestination(Cell startCell, Cell goalCell, ref bool trimmedSuccess)
    {
        Location start = new Location { Position = InGameManager.Instance.MainGrid.GetCellWorldPos(startCell.CoordX, startCell.CoordZ), Cell = startCell };
        Location goal = new Location { Position = InGameManager.Instance.MainGrid.GetCellWorldPos(goalCell.CoordX, goalCell.CoordZ), Cell = goalCell };

        // Neighbours reads these two fields during the search, so they must be set before
        // OptimizedAstar runs.
        m_GoalCached = goal.Cell;
        m_Forced = true;

        var path = OptimizedAstar(start, goal, GameManager.IsMobile ? 950 : 3000);
        trimmedSuccess = m_HasLastSearchTrimmedResult;

        if (path == null)
        {
            Debug.LogWarning("Sorry I couldn't find a path to my goal...");
            return null;
        }


        if (trimmedSuccess)
        {
            // The case where we find the goal in the list multiple times
            bool isLoop = false;

            // Compares every pair with the Location == operator, so two entries on the same cell
            // coordinates count as a repeat; the break leaves only the inner loop, so the scan
            // stays quadratic in the path length.
            for (int i = 0; i < path.Count; ++i)
            {
                for (int j = 0; j < path.Count; ++j)
                {
                    if (path[i] == path[j])
                    {
                        if (i != j)
                        {
                            isLoop = true;
                            break;
                        }
                    }
                }
            }

            if (isLoop)
            {
                Debug.LogError("Case where path is a loop...");
                trimmedSuccess = false;
                return null;
            }
        }

        if (path.Count == 0)
        {
            Debug.LogError("I don't have anywhere to go :'(");
            return null;
        }

        // The last entry is the start node because the list runs goal first; removing it leaves
        // only the cells still to visit. A one-node path, where start and goal share a position,
        // becomes empty here.
        path.RemoveAt(path.Count - 1);
        return path;
    }

    /// <summary>
    /// Picks random open, unoccupied goals and searches until a path comes back. Each start gets
    /// limitPath + 1 searches (4 on mobile, 11 otherwise) before a new random start cell is taken;
    /// on the eleventh start change limitRetry drops below zero and null is returned.
    /// </summary>
    public List<Location> DecideRandomDestination(Cell startCell)
    {
        // FindGoal only ever returns Open cells, so the forced-goal exception in Neighbours is
        // switched off.
        m_Forced = false;

        Location start = new Location { Position = InGameManager.Instance.MainGrid.GetCellWorldPos(startCell.CoordX, startCell.CoordZ), Cell = startCell };
        Location goal;
        List<Location> path;
        int limitPath = GameManager.IsMobile ? 3 : 10;
        int limitRetry = 10;

        do
        {
            int c = 100;

            // Up to 100 draws to get a goal on a cell other than the start, compared by cell
            // coordinates; after that the last draw is used even if it matches.
            do
            {
                goal = FindGoal();
                --c;
            }
            while (goal == start && c > 0);

            // A trimmed search still returns a non-null path, which ends the outer loop; only a
            // search that empties its open set returns null and leads to another try.
            path = OptimizedAstar(start, goal, GameManager.IsMobile ? 750 : 3000);
            --limitPath;

            if (limitPath < 0)
            {
                var oldStartMarker = new GameObject("Temp 1");
                oldStartMarker.transform.position = start.Position;

                var randRow = Random.Range(0, InGameManager.Instance.MainGrid.GetRowsSize());
                var randCol = Random.Range(0, InGameManager.Instance.MainGrid.GetColumnsSize());
                startCell = InGameManager.Instance.MainGrid.GetCell(randRow, randCol);
                // The new start is a fresh Location with no parent, and limitPath is reset so this
                // start gets its own full count of searches.
                start = new Location { Position = InGameManager.Instance.MainGrid.GetCellWorldPos(startCell.CoordX, startCell.CoordZ), Cell = startCell };
                limitPath = GameManager.IsMobile ? 3 : 10;

                var newStartMarker = new GameObject("Temp 2");
                newStartMarker.transform.position = start.Position;
                // The two markers of the move go again, so none pile up.
                GameObject.Destroy(oldStartMarker, 2f);
                GameObject.Destroy(newStartMarker, 2f);

                --limitRetry;
            }

            if (limitRetry < 0)
            {
                return null;
            }
        }
        while (path == null);

        // As in GoToDestination, drops the start node from the end of the goal-first list.
        path.RemoveAt(path.Count - 1);
        return path;
    }

    /// <summary>
    /// Draws random row and column indices until the cell is Open and has no character occupancy,
    /// so it returns only if such a cell exists on the grid. Random.Range with int arguments
    /// excludes the upper bound, keeping indices within the grid sizes.
    /// </summary>
    private Location FindGoal()
    {
        Location goal = new Location();

        bool areaIsOpen;

        int limitNRows = InGameManager.Instance.MainGrid.GetRowsSize();
        int limitNCols = InGameManager.Instance.MainGrid.GetColumnsSize();

        do
        {
            var rand1 = Random.Range(0, limitNRows);
            var rand2 = Random.Range(0, limitNCols);

            goal.Cell = InGameManager.Instance.MainGrid.GetCell(rand1, rand2);
            goal.Position = goal.Cell.WorldPosition;

            areaIsOpen = goal.Cell.cellType == Cell.CellType.Open && goal.Cell.Occupancy == Cell.CharacterOccupancy.None;
        }
        while (!areaIsOpen);

        return goal;
    }

    /// <summary>
    /// True only during a forced search and only for the cached goal cell, which is then accepted
    /// as a neighbour whatever its type.
    /// </summary>
    private bool IsForcedAndFinal(Cell cell)
    {
        return m_Forced && cell == m_GoalCached;
    }
}
