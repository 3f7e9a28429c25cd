using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Fills the garage's paint scroller with the paints of the current car.
/// </summary>
public class PaintItemControl : MonoBehaviour
{
    /// <summary>
    /// Reloads the cells from the current car; toNowPaint also centres the paint the car wears.
    /// </summary>
    public void FreshView(bool toNowPaint)
    {
        Garage.single.paintScroller.ReloadData(Garage.single.GetNowCar().paint_list.Count, SetupCell);
        if (toNowPaint)
        {
            Garage.single.paintScroller.JumpToDataIndex(Garage.single.GetNowPaintNumber());
        }
    }

    public void JumpTo(int index)
    {
        FreshView(false);
        Garage.single.paintScroller.JumpToDataIndex(index);
    }

    void SetupCell(EnhancedScrollerCellView cell, int dataIndex)
    {
        (cell as CarItemsView).SetData(Garage.single.GetNowCar().paint_list[dataIndex], CarItemsView.ItemType.paint);
    }
}
