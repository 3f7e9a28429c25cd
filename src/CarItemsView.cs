using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Cell of the garage's paint or wheel scroller: shows one item and its lock; a click asks the
/// garage to put the item on the car.
/// </summary>
public class CarItemsView : EnhancedScrollerCellView
{
    public enum ItemType
    {
        paint,
        wheel
    }

    public GDEItemData _data;
    public ItemType type;
    public Image icon;
    public GameObject lockObj;

    public void SetData(GDEItemData data, ItemType itemType)
    {
        _data = data;
        type = itemType;
        // A paint shows its colour, a wheel its icon.
        if (type == ItemType.paint)
        {
            icon.color = data.paintcolor;
        }
        else
        {
            icon.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
        }
        lockObj.SetActive(!data.isunlcok);
    }

    public void OnClick()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, type == ItemType.paint ? "ChangeColor" : "ChangeWheel");
    }
}
