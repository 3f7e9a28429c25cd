/*
 * Builds a scrolling list of buy buttons by cloning the inactive template `copyobj` once per
 * `GDEItemData`, parenting each clone under `plane` and offsetting it by `offectDistance` per
 * index. The clones' GameObjects go into `list` and their `ItemBuyButton` components into
 * `itemlist`, which the click and selection helpers index into. The first `CreatList` call sets
 * `isFreash`, so every later call only reloads data into the existing buttons instead of creating
 * new ones. `CreateCarList` converts car records into item records before building, then clicks
 * the requested entry. `CheckSelect` keeps the selection image on for just one button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameDataEditor;
public class ItemListCtrl : MonoBehaviour {
    public enum ItemType {
        paint,
        wheel,
        car
    }
    public RectTransform plane;
    public GameObject copyobj;
    private Vector2 startpos;
    public Vector2 offectDistance;
    //当前显示的物体
    public List<GameObject> list=new List<GameObject>();
    public int NowItemIndex=-1;
    public List<ItemBuyButton> itemlist=new List<ItemBuyButton>();
    public bool isScroll;
    //是否刷新列表而不是创建列表
    public bool isFreash;
    public ItemType itemType;
    void Start() {
        // The template stays hidden; each clone is switched on individually in CreatList.
        copyobj.SetActive(false);
    }
    public void DefaultOnCilic(int index) {
        itemlist[index].OnClick(false);
    }
    /// <summary>
    /// Linear search by Key; if no button matches, i stays 0 and the first button is clicked.
    /// </summary>
    public void DefaultOnCilic(GDEItemData item) {
        int i = 0;
        for (int j = 0; j < itemlist.Count; j++) {
            if (itemlist[j].data.Key == item.Key) {
                i = j;
                break;
            }
        }
        Debug.Log("当前选择道具"+ itemType + "-" + i);
        itemlist[i].OnClick(false);
    }
    public void CreatList(List<GDEItemData> datas)
    {
        // After the first build, every call is routed to FreashData, so the list is never rebuilt.
        if (isFreash)
        {
            FreashData(datas);
            return;
        }
        Debug.Log(transform.name+"创建列表:"+ itemType);
        list = new List<GameObject>();
        // Clone i is placed at startpos + i * offectDistance; e.g. with startpos (0,0) and offset
        // (0,-120), the third clone (i=2) lands at (0,-240).
        startpos = copyobj.GetComponent<RectTransform>().anchoredPosition;
        if (isScroll) {
           // Content height is count times the absolute vertical step, e.g. 5 items with offset.y
           // -120 give 600; width is fixed at 140.
           plane.sizeDelta = new Vector2(140,datas.Count * Mathf.Abs(offectDistance.y));
           plane.GetComponent<Image>().enabled = false;
        }

        for (int i = 0; i < datas.Count; i++) {
            GameObject meInfo = Instantiate(copyobj);
            // SetParent keeps the world transform, so scale is reset here and the anchored
            // position is set afterwards.
            meInfo.transform.SetParent(plane);
            meInfo.transform.localScale = Vector3.one;
            meInfo.SetActive(true);
            meInfo.name = "ItemListInfo_[" + i + "]";
            meInfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(
                startpos.x + i * offectDistance.x,
                startpos.y + i * offectDistance.y);

            ItemBuyButton itembutton = meInfo.GetComponent<ItemBuyButton>();
            itembutton.nowIndex = i;
            list.Add(meInfo);
            itemlist.Add(itembutton);
            itembutton.LoadData(datas[i]);

        }
        isFreash = true;
    }
    /// <summary>
    /// Reloads by index into existing buttons, so itemlist must hold at least datas.Count entries;
    /// any surplus buttons keep their previous data.
    /// </summary>
    public void FreashData(List<GDEItemData> datas) {
        isFreash = true;
        for (int i = 0; i < datas.Count; i++)
        {
            itemlist[i].LoadData(datas[i]);

        }

    }
    //创建车列表,把车的数据格式转换成物品数据格式
    public void CreateCarList(List<GDECarData> datas, int index=0) {
        // Once the list exists, the call goes to FreashCarData, whose body is empty, and index is
        // not applied.
        if (isFreash) {
            FreashCarData();
            return;
        }
        List<GDEItemData> datasItem = new List<GDEItemData>();
        for (int i = 0; i < datas.Count; i++) {
            datasItem.Add(CreateItemData(datas[i]));
        }
        CreatList(datasItem);
        // Must come after CreatList, because itemlist is filled there.
        DefaultOnCilic(index);
    }
    public void FreashCarData() {

    }
    /// <summary>
    /// Copies the unlock state and price, uses the car key as the icon name and sets white as the
    /// paint colour.
    /// </summary>
    public GDEItemData CreateItemData(GDECarData data) {
        GDEItemData item = new GDEItemData(data.Key);
        item.isunlcok = data.isunlcok;
        item.money = data.money;
        Debug.Log(data.Key + ":" + data.money);
        item.paintcolor = Color.white;
        item.icon = data.Key;
        return item;
    }
    public void CheckSelectItem() {

    }
    /// <summary>
    /// Compares by reference: only the matching button shows its select image, and if item is not
    /// in the list every image is turned off.
    /// </summary>
    public void CheckSelect(ItemBuyButton item) {
        for (int i = 0; i < itemlist.Count; i++) {
            if (item == itemlist[i]) {
                itemlist[i].SelectImage.enabled = true;
            }
            else {
                itemlist[i].SelectImage.enabled = false;
            }
        }
    }
}
