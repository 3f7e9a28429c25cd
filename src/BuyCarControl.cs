using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Fills the garage's car scroller: each cell carries a CarPreviewButton for one car of the garage.
/// </summary>
public class BuyCarControl : MonoBehaviour
{
    public void freshData()
    {
        Garage.single.buyCarScroller.ReloadData(Garage.single.cars.Count, SetupCell);
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshButtonState");
    }

    public void JumpTo(int index)
    {
        freshData();
        Garage.single.buyCarScroller.JumpToDataIndex(index);
    }

    void SetupCell(EnhancedScrollerCellView cell, int dataIndex)
    {
        CarPreviewButton button = cell.GetComponent<CarPreviewButton>();
        button.garage = Garage.single;
        button.number = dataIndex;
        button.LoadData(Garage.single.cars[dataIndex]);
    }
}
