// Stand-in for the EnhancedScroller asset's list component, written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);

    // A vertical list that shows only the cells inside its viewport: the height of its
    // RectTransform's rect, or every cell when that is 0. The scroll position starts at the
    // first cell. For each cell that comes into view it asks its delegate for a view and raises
    // cellViewVisibilityChanged; views that leave the viewport are deactivated, raised again and
    // kept for reuse by GetCellView. Cell views live under the child "Container", made when missing.
    public class EnhancedScroller : MonoBehaviour
    {
        private const string ContainerName = "Container";

        public enum TweenType
        {
            immediate
        }

        public CellViewVisibilityChangedDelegate cellViewVisibilityChanged;

        private readonly List<float> m_CellSizes = new List<float>();
        private readonly List<EnhancedScrollerCellView> m_ActiveViews = new List<EnhancedScrollerCellView>();
        private readonly List<EnhancedScrollerCellView> m_RecycledViews = new List<EnhancedScrollerCellView>();
        private float m_ScrollPosition;

        public IEnhancedScrollerDelegate Delegate { get; set; }

        public void ReloadData()
        {
            m_CellSizes.Clear();
            int count = Delegate == null ? 0 : Delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++)
            {
                m_CellSizes.Add(Delegate.GetCellViewSize(this, i));
            }

            RecycleAll();
            ShowVisibleCells();
        }

        public void ClearAll()
        {
            RecycleAll();
        }

        // A view of the prefab's type kept for reuse, or else a new copy of the prefab.
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            m_RecycledViews.RemoveAll(view => view == null);
            EnhancedScrollerCellView cellView = m_RecycledViews.Find(view => view.GetType() == cellPrefab.GetType());
            if (cellView != null)
            {
                m_RecycledViews.Remove(cellView);
            }
            else
            {
                GameObject copy = Instantiate(cellPrefab.gameObject);
                copy.transform.SetParent(Container(), false);
                cellView = copy.GetComponent<EnhancedScrollerCellView>();
            }

            cellView.gameObject.SetActive(true);
            return cellView;
        }

        // Scrolls so that the cell at dataIndex is first. The offsets are fractions: scrollerOffset
        // of the viewport, cellOffset of the cell. The list has no spacing, so useSpacing changes
        // nothing, and every jump is immediate.
        public void JumpToDataIndex(int dataIndex, float scrollerOffset, float cellOffset, bool useSpacing, TweenType tweenType, float tweenTime = 0f, Action jumpComplete = null)
        {
            if (m_CellSizes.Count > 0)
            {
                int index = Math.Max(0, Math.Min(dataIndex, m_CellSizes.Count - 1));
                m_ScrollPosition = CellStart(index) + cellOffset * m_CellSizes[index] - scrollerOffset * ViewportSize();
            }

            ShowVisibleCells();

            if (jumpComplete != null)
            {
                jumpComplete();
            }
        }

        private void ShowVisibleCells()
        {
            float viewport = ViewportSize();
            float total = CellStart(m_CellSizes.Count);
            m_ScrollPosition = viewport > 0 ? Math.Max(0, Math.Min(m_ScrollPosition, total - viewport)) : 0;

            List<int> visible = new List<int>();
            float start = 0;
            for (int i = 0; i < m_CellSizes.Count; i++)
            {
                float end = start + m_CellSizes[i];
                if (viewport <= 0 || (end > m_ScrollPosition && start < m_ScrollPosition + viewport))
                {
                    visible.Add(i);
                }

                start = end;
            }

            m_ActiveViews.RemoveAll(view => view == null);
            foreach (EnhancedScrollerCellView view in m_ActiveViews.ToArray())
            {
                if (!visible.Contains(view.dataIndex))
                {
                    Recycle(view);
                }
            }

            List<EnhancedScrollerCellView> shown = new List<EnhancedScrollerCellView>();
            foreach (int dataIndex in visible)
            {
                if (m_ActiveViews.Exists(view => view.dataIndex == dataIndex))
                {
                    continue;
                }

                EnhancedScrollerCellView cellView = Delegate.GetCellView(this, dataIndex, dataIndex);
                cellView.dataIndex = dataIndex;
                cellView.cellIndex = dataIndex;
                cellView.active = true;
                m_ActiveViews.Add(cellView);
                shown.Add(cellView);
            }

            // The shown cells come last among the container's children, in list order.
            m_ActiveViews.Sort((a, b) => a.dataIndex.CompareTo(b.dataIndex));
            foreach (EnhancedScrollerCellView view in m_ActiveViews)
            {
                Transform parent = view.transform.parent;
                if (parent != null)
                {
                    view.transform.SetSiblingIndex(parent.childCount - 1);
                }
            }

            foreach (EnhancedScrollerCellView view in shown)
            {
                RaiseVisibilityChanged(view);
            }
        }

        private void RecycleAll()
        {
            m_ActiveViews.RemoveAll(view => view == null);
            foreach (EnhancedScrollerCellView view in m_ActiveViews.ToArray())
            {
                Recycle(view);
            }
        }

        private void Recycle(EnhancedScrollerCellView view)
        {
            m_ActiveViews.Remove(view);
            view.active = false;
            view.gameObject.SetActive(false);
            m_RecycledViews.Add(view);
            RaiseVisibilityChanged(view);
        }

        private void RaiseVisibilityChanged(EnhancedScrollerCellView view)
        {
            if (cellViewVisibilityChanged != null)
            {
                cellViewVisibilityChanged(view);
            }
        }

        // The distance from the top of the list to the start of the cell at index.
        private float CellStart(int index)
        {
            float start = 0;
            for (int i = 0; i < index; i++)
            {
                start += m_CellSizes[i];
            }

            return start;
        }

        private float ViewportSize()
        {
            RectTransform rectTransform = transform as RectTransform;
            return rectTransform == null ? 0 : rectTransform.rect.height;
        }

        private Transform Container()
        {
            Transform container = transform.Find(ContainerName);
            if (container == null)
            {
                GameObject created = new GameObject(ContainerName, typeof(RectTransform));
                created.transform.SetParent(transform, false);
                container = created.transform;
            }

            return container;
        }
    }
}
