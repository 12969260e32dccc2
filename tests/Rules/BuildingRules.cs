/*
 * Tests where a Bar_01 may stand on a 20 by 20 grid of unit cells: its footprint is set from a
 * position and a turn, then checked against the cells' types. Grid placement needs every footprint
 * cell to be free floor. Room placement accepts Wall and Unused cells but refuses free floor or an
 * Occupied cell.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Casino.Tests.Rules
{
    public class BuildingRules
    {
        public BuildingRules()
        {
            // xUnit builds a new instance for each test, so the item dictionary is prepared before
            // every test.
            ItemManager.Instance.PrepareAndroid();
        }

        [Fact]
        public void AFootprintFollowsTheItemsTurnAndTakesOnlyFreeFloor()
        {
            Grid grid = new Grid(20, 20, 1f, Vector3.zero, true);
            PlaceableItem bar = new PlaceableItem(ItemManager.Instance.ItemDictionary["Bar_01"], Vector3.zero, PlaceableItem.RotDirection.Down, grid);

            bar.UpdateOccupiedSpace(new Vector3(5, 0, 5), grid, true);

            // Turned Down, the three-cell bar runs from the given cell toward lower z.
            Assert.Equal(new[] { "5,5", "5,4", "5,3" }, bar.OccupyingSpaces.Select(c => c.CoordX + "," + c.CoordZ).ToArray());
            Assert.True(bar.CheckGridAvailability());
            Assert.False(bar.CheckRoomAvailability());
            foreach (Cell.CellType blocking in new[] { Cell.CellType.Occupied, Cell.CellType.Wall, Cell.CellType.Unused })
            {
                grid.GetCell(5, 4).cellType = blocking;
                Assert.False(bar.CheckGridAvailability());
            }
            grid.DestroyGrid();
        }

        [Fact]
        public void ARoomTileGoesOnlyWhereNoFloorOrItemLies()
        {
            Grid grid = new Grid(20, 20, 1f, Vector3.zero, true);
            PlaceableItem tile = new PlaceableItem(ItemManager.Instance.ItemDictionary["Bar_01"], Vector3.zero, PlaceableItem.RotDirection.Left, grid);
            tile.UpdateOccupiedSpace(new Vector3(5, 0, 5), grid, true);
            grid.GetCell(5, 5).cellType = Cell.CellType.Wall;
            grid.GetCell(4, 5).cellType = Cell.CellType.Unused;
            grid.GetCell(3, 5).cellType = Cell.CellType.Unused;

            Assert.True(tile.CheckRoomAvailability());
            grid.GetCell(3, 5).cellType = Cell.CellType.Occupied;
            Assert.False(tile.CheckRoomAvailability());
            grid.DestroyGrid();
        }
    }
}
