/*
 * Adapts a list of VellerelScrollerData to an EnhancedScroller. The constructor makes this object
 * the scroller's delegate and visibility handler. The scroller then asks it for the cell count,
 * each cell's size and a recycled cell view, and each cell that becomes active gets its data item.
 * Items change in m_Data, and the view shows the change only after Reload.
 */
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class VellerelScroller : IEnhancedScrollerDelegate
{
	private readonly EnhancedScroller m_Scroller;
	/// <summary>
	/// An item's position in this list is its data index in every delegate call.
	/// </summary>
	private readonly List<VellerelScrollerData> m_Data = new List<VellerelScrollerData>();

	public VellerelScroller(EnhancedScroller enhancedScroller)
	{
		m_Scroller = enhancedScroller;

		m_Scroller.Delegate            = this;
		m_Scroller.cellViewVisibilityChanged = CellViewVisibilityChanged;
	}

	public void GoToIndex(int index)
	{
		// Jumps without animation, with zero offsets on both the scroller and the cell.
		m_Scroller.JumpToDataIndex(index, 0, 0, true, EnhancedScroller.TweenType.immediate);
	}

	public void AddItem(VellerelScrollerData item, bool reload = false)
	{
		m_Data.Add(item);

		if(reload)
		{
			Reload();
		}
	}

	public void RemoveItem(VellerelScrollerData item)
	{
		// Removal does not reload, so the scroller keeps showing the old cells until Reload is
		// called.
		m_Data.Remove(item);
	}

	public void RemoveAllItems()
	{
		m_Data.Clear();
		Reload();
	}

	public void Clear()
	{
		// Clears only the scroller's cells; m_Data is kept, while RemoveAllItems empties it.
		m_Scroller.ClearAll();
	}

	public void Reload()
	{
		m_Scroller.ReloadData();
	}

	public int GetDataCount()
	{
		return m_Data.Count;
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return m_Data.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return m_Data[dataIndex].Size;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		CellView cellView = null;
		// The prefab in the item decides which cell view type is recycled; the checks compare
		// exact runtime types, so a subclass of one of these types matches none of them.
		if (m_Data[dataIndex].CellView.GetType() == typeof(FellowCasinoUI))
		{
			cellView = (FellowCasinoUI) scroller.GetCellView(m_Data[dataIndex].CellView);
		}

		if (m_Data[dataIndex].CellView.GetType() == typeof(LeaderboardEntryUI))
		{
			cellView = (LeaderboardEntryUI) scroller.GetCellView(m_Data[dataIndex].CellView);
		}

		if (m_Data[dataIndex].CellView.GetType() == typeof(LeaderboardSubDivisionEntryUI))
		{
			cellView = (LeaderboardSubDivisionEntryUI) scroller.GetCellView(m_Data[dataIndex].CellView);
		}

		if (m_Data[dataIndex].CellView.GetType() == typeof(InventoryItemUI))
		{
			cellView = (InventoryItemUI) scroller.GetCellView(m_Data[dataIndex].CellView);
		}

		if (m_Data[dataIndex].CellView.GetType() == typeof(AlertMessageUI))
		{
			cellView = (AlertMessageUI) scroller.GetCellView(m_Data[dataIndex].CellView);
		}

		if (m_Data[dataIndex].CellView.GetType() == typeof(CharacterItemUI))
		{
			cellView = (CharacterItemUI) scroller.GetCellView(m_Data[dataIndex].CellView);
		}

		if (m_Data[dataIndex].CellView.GetType() == typeof(InventoryTypeUI))
		{
			cellView = (InventoryTypeUI) scroller.GetCellView(m_Data[dataIndex].CellView);
		}

		if (m_Data[dataIndex].CellView.GetType() == typeof(FriendRewardUI))
		{
			cellView = (FriendRewardUI) scroller.GetCellView(m_Data[dataIndex].CellView);
		}

		// Cells are named by cell index, so a recycled cell's name follows its current slot.
		cellView.name = "Cell " + cellIndex;

		return cellView;
	}

	private void CellViewVisibilityChanged(EnhancedScrollerCellView cellView)
	{
		// With no data there is nothing to index, so visibility changes after RemoveAllItems are
		// ignored.
		if(m_Data.Count <= 0)
		{
			return;
		}

		// Only cells becoming visible get data: each known type receives the item at its data
		// index through SetData.
		if(cellView.active)
		{
			if (cellView.GetType() == typeof(FellowCasinoUI))
			{
				((FellowCasinoUI) cellView).SetData(m_Data[cellView.dataIndex]);
			}

			if (cellView.GetType() == typeof(LeaderboardEntryUI))
			{
				((LeaderboardEntryUI) cellView).SetData(m_Data[cellView.dataIndex]);
			}

			if (cellView.GetType() == typeof(LeaderboardSubDivisionEntryUI))
			{
				((LeaderboardSubDivisionEntryUI) cellView).SetData(m_Data[cellView.dataIndex]);
			}

			if (cellView.GetType() == typeof(InventoryItemUI))
			{
				((InventoryItemUI) cellView).SetData(m_Data[cellView.dataIndex]);
			}

			if (cellView.GetType() == typeof(AlertMessageUI))
			{
				((AlertMessageUI) cellView).SetData(m_Data[cellView.dataIndex]);
			}

			if (cellView.GetType() == typeof(CharacterItemUI))
			{
				((CharacterItemUI) cellView).SetData(m_Data[cellView.dataIndex]);
			}

			if (cellView.GetType() == typeof(InventoryTypeUI))
			{
				((InventoryTypeUI) cellView).SetData(m_Data[cellView.dataIndex]);
			}

			if (cellView.GetType() == typeof(FriendRewardUI))
			{
				((FriendRewardUI) cellView).SetData(m_Data[cellView.dataIndex]);
			}
		}
	}
}

public class VellerelScrollerData
{
	public CellView CellView;
	/// <summary>
	/// Cell size along the scroll axis, used by GetCellViewSize when the item sets no other value.
	/// </summary>
	public float    Size = 100;
}
