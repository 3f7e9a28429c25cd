using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Fills the garage's wheel scroller with the wheels of the current car.
/// </summary>
public class WheelItemControl : MonoBehaviour
{
    /// <summary>
    /// Reloads the cells from the current car; toNowWheel also centres the wheel the car wears.
    /// </summary>
    public void FreshView(bool toNowWheel)
    {
        Garage.single.wheelScroller.ReloadData(Garage.single.GetNowCar().wheel_list.Count, SetupCell);
        if (toNowWheel)
        {
            Garage.single.wheelScroller.JumpToDataIndex(Garage.single.GetNowWheelNumber());
        }
    }

    public void JumpTo(int index)
    {
        FreshView(false);
        Garage.single.wheelScroller.JumpToDataIndex(index);
    }

    void SetupCell(EnhancedScrollerCellView cell, int dataIndex)
    {
        (cell as CarItemsView).SetData(Garage.single.GetNowCar().wheel_list[dataIndex], CarItemsView.ItemType.wheel);
    }
}
