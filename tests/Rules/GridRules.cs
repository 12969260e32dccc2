/*
 * Exercises Grid and Cell geometry and the AStar routing used for customers. Grids are built at
 * the world origin. Tests that route or spawn customers first assign their grid to
 * InGameManager.Instance.MainGrid, and each test ends with DestroyGrid.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Casino.Tests.Rules
{
    public class GridRules
    {
        [Fact]
        public void CellsExistOnlyOnTheGridAndSitAtTheirCentres()
        {
            Grid grid = new Grid(20, 10, 2f, Vector3.zero, true);

            // Coordinates run from 0 to width - 1 and from 0 to depth - 1, and anything outside
            // returns null.
            Assert.Null(grid.GetCell(-1, 0));
            Assert.Null(grid.GetCell(20, 0));
            Assert.Null(grid.GetCell(0, 10));
            Cell cell = grid.GetCell(3, 4);
            Assert.Same(cell, grid.GetCell(3, 4));
            Assert.Equal(grid.GetCellWorldPos(3, 4), cell.WorldPosition);
            // With cell size 2 the centre of cell (3,4) lies at x = 3 * 2 + 1 = 7 and z = 4 * 2 +
            // 1 = 9.
            Assert.Equal(7f, cell.WorldPosition.x, 3);
            Assert.Equal(9f, cell.WorldPosition.z, 3);
            grid.DestroyGrid();
        }

        [Fact]
        public void CellsCompareByCoordinatesAndAgainstNull()
        {
            Cell none = null;

            // Equality goes by coordinates, so (2,3) and (3,2) differ, and comparing with null
            // gives a plain true or false.
            Assert.True(new Cell(2, 3) == new Cell(2, 3));
            Assert.True(new Cell(2, 3) != new Cell(3, 2));
            Assert.True(none == null);
            Assert.False(new Cell(0, 0) == null);
        }

        [Fact]
        public void TheNearestCandidateIsTheCellUnderAWorldPoint()
        {
            Grid grid = new Grid(10, 10, 1f, Vector3.zero, true);
            Cell[] candidates = { grid.GetCell(1, 1), grid.GetCell(5, 5), grid.GetCell(8, 2) };

            // Only (8,2) lies near the point, and the result must be that same instance from the
            // candidate array.
            Assert.Same(candidates[2], grid.GetCellOnGrid(new Vector3(7.9f, 0f, 2.2f), candidates));
            grid.DestroyGrid();
        }

        [Fact]
        public void CustomersWalkAroundOccupiedCellsToTheirGoal()
        {
            Grid grid = new Grid(10, 10, 1f, Vector3.zero, true);
            InGameManager.Instance.MainGrid = grid;
            // Column x = 5 is blocked for z = 0 to 8, leaving (5,9) as the only gap, so any route
            // from (1,1) to (8,1) must pass through it.
            for (int z = 0; z < 9; z++)
                grid.GetCell(5, z).cellType = Cell.CellType.Occupied;
            bool trimmed = false;

            List<AStar.Location> path = AStar.Instance.GoToDestination(grid.GetCell(1, 1), grid.GetCell(8, 1), ref trimmed);

            Assert.NotNull(path);
            // The list starts at the destination, so routes are stored from the goal back towards
            // the start.
            Assert.Equal(grid.GetCell(8, 1), path[0].Cell);
            Assert.Contains(path, step => step.Cell == grid.GetCell(5, 9));
            Assert.DoesNotContain(path, step => step.Cell.cellType == Cell.CellType.Occupied);
            Assert.NotNull(AStar.Instance.DecideRandomDestination(grid.GetCell(1, 1)));
            grid.DestroyGrid();
        }

        [Fact]
        public void ACustomersRouteIsTheShortestOneAroundTheOccupiedCells()
        {
            Grid grid = new Grid(6, 6, 1f, Vector3.zero, true);
            InGameManager.Instance.MainGrid = grid;
            foreach (Cell cell in new[] { grid.GetCell(2, 1), grid.GetCell(2, 2), grid.GetCell(2, 3), grid.GetCell(3, 3) })
                cell.cellType = Cell.CellType.Occupied;
            bool trimmed = false;

            // Diagonal steps are allowed. The expected route goes (0,0), (1,0), (2,0), (3,1),
            // (3,2) and is listed goal first, without the start cell.
            List<AStar.Location> path = AStar.Instance.GoToDestination(grid.GetCell(0, 0), grid.GetCell(3, 2), ref trimmed);

            Assert.Equal(new[] { "3,2", "3,1", "2,0", "1,0" }, path.Select(step => step.Cell.CoordX + "," + step.Cell.CoordZ));
            grid.DestroyGrid();
        }

        [Fact]
        public void ACustomerAppearsOnTheFloorOfAGridLongerThanItIsWide()
        {
            Grid grid = new Grid(3, 40, 1f, Vector3.zero, true);
            InGameManager.Instance.MainGrid = grid;
            for (int x = 0; x < 3; x++)
                for (int z = 0; z < 40; z++)
                    grid.GetCell(x, z).cellType = x == 2 && z >= 30 && z <= 31 ? Cell.CellType.Normal : Cell.CellType.Unused;
            Character customer = new GameObject("Customer", typeof(Animator)).AddComponent<Character>();
            // Seeding Unity's random generator makes the spawn choice repeatable between runs.
            UnityEngine.Random.InitState(1);

            customer.Init();

            Assert.Contains(customer.transform.position, new[] { grid.GetCell(2, 30).WorldPosition, grid.GetCell(2, 31).WorldPosition });
            grid.DestroyGrid();
        }
    }
}
