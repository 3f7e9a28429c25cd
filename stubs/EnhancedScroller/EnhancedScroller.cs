// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller): a looping horizontal scroller that keeps a
// window of seven cells around the current data index (activeCellViews[3] is the current one).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace EnhancedUI.EnhancedScroller
{
    public class EnhancedScrollerCellView : MonoBehaviour
    {
        /// <summary>The data index this cell shows.</summary>
        public int dataIndex;
    }

    public class EnhancedScroller : MonoBehaviour, IDragHandler, IEndDragHandler
    {
        const int Window = 7, Centre = 3;

        /// <summary>Prefab cloned for each active cell.</summary>
        public EnhancedScrollerCellView cellViewPrefab;
        /// <summary>Width of a cell; a drag of this many pixels moves one cell.</summary>
        public float cellSize = 100;
        /// <summary>Cells in the window, data indices current-3 .. current+3 (wrapping round the data).</summary>
        public List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
        /// <summary>Raised when a drag ends, with the data index it ends on.</summary>
        public event Action<int> DragEndEvent;

        int count, current;
        float drag;
        Action<EnhancedScrollerCellView, int> setup;

        /// <summary>Shows count data items: makes the window's cells under the scroller and sets each one up
        /// through setup(cell, dataIndex), keeping the current index when it is still in range.</summary>
        public void ReloadData(int count, Action<EnhancedScrollerCellView, int> setup)
        {
            this.count = count;
            this.setup = setup;
            while (activeCellViews.Count < Window)
                activeCellViews.Add(Instantiate(cellViewPrefab, transform));
            JumpToDataIndex(current < count ? current : 0);
        }

        /// <summary>Makes dataIndex the centre of the window (activeCellViews[3]).</summary>
        public void JumpToDataIndex(int dataIndex)
        {
            current = dataIndex;
            for (int k = 0; k < activeCellViews.Count; k++)
            {
                activeCellViews[k].dataIndex = count > 0 ? ((dataIndex + k - Centre) % count + count) % count : 0;
                activeCellViews[k].transform.localPosition = new Vector3((k - Centre) * cellSize, 0, 0);
            }
            RefreshActive();
        }

        /// <summary>Sets every active cell up again from its data.</summary>
        public void RefreshActive()
        {
            if (count > 0)
                foreach (var c in activeCellViews) setup(c, c.dataIndex);
        }

        public void OnDrag(PointerEventData eventData) => drag += eventData.delta.x;

        /// <summary>Dragging left by n cell widths moves n items on; the scroller lands there and reports it.</summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            int steps = Mathf.RoundToInt(-drag / cellSize);
            drag = 0;
            if (count == 0) return;
            JumpToDataIndex(((current + steps) % count + count) % count);
            DragEndEvent?.Invoke(current);
        }
    }
}
