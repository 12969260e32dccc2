// Stand-in for the EnhancedScroller asset's cell view base class, written from the game's calls.
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public class EnhancedScrollerCellView : MonoBehaviour
    {
        // The row of the delegate's data that this view shows.
        public int dataIndex;

        // The position of the cell in the list.
        public int cellIndex;

        // True while the view shows a cell; false while it waits for reuse.
        public bool active;
    }
}
