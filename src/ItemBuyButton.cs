/*
 * One entry in a wheel, paint or car list. LoadData draws the item as locked or unlocked. OnClick
 * either moves the selection in the parent ItemListCtrl or offers a coin or ad purchase through
 * buyUnlcokButton. Both purchase paths end in WatchBuyOk, which marks the data unlocked and
 * redraws the item.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

//轮播项
public class ItemBuyButton : MonoBehaviour {
	//轮播父
	public ItemListCtrl datalist;
	//当前序号
	public int nowIndex;
	//选择框
	public Image SelectImage;
	//颜色框
	public Image paintColor;
	//底板
	public Image button;
	//锁图片
	public Image carlock;
	//需要的金币
	public Text needmoney;
	//数据
	public GDEItemData data;
	//项目类型
	public enum ItemType{
		wheel,
		paint,
		car
	}
	//项目类型
	public ItemType type;
	//购买按钮
	public NewUnlockItem buyUnlcokButton;
	// Use this for initialization
	void Start () {
		
	}
		
	//加载
	public void LoadData(GDEItemData ndata){
		data = ndata;
		if (data.isunlcok) {
			SetUnLock ();
		} else {
			SetLock ();
		}
	}
	//按钮事件
	public void OnClick(bool isSound = true){
		// CheckSelect runs on every click. Clicking a locked car that is already selected matches
		// none of the branches and does nothing.
		datalist.CheckSelect (this);
		//已经解锁
		if (data.isunlcok) {
			//是车辆并且不是当前项
			if (type == ItemType.car && datalist.NowItemIndex != nowIndex) {
				//切换选项
				datalist.NowItemIndex = nowIndex;
			} else {
				//交换数据
				ChangeData (this, isSound);
			}
			buyUnlcokButton.HideButton ();
		} else if (type == ItemType.car && datalist.NowItemIndex != nowIndex) {
			//切换选项
			datalist.NowItemIndex = nowIndex;
		}else if (type != ItemType.car) {
			//解锁项目需要购买
			buyUnlcokButton.SetMoneyButton(data.money.ToString(), BuyYes,WatchBuyOk);
		}
	}
	//看到广告
	private void WatchBuyOk(){
		// The ad callback and BuyYes both arrive here, so unlocking, redrawing and hiding the buy
		// button happen in one place.
		data.isunlcok = true;
		SetUnLock ();
		ChangeData (this,true);
		buyUnlcokButton.HideButton ();
		MasterAudio.PlaySound ("Buy");
	}
	//交换数据
	private void ChangeData(ItemBuyButton item,bool isSound){
	}
	//花钱买的方法
	private void BuyYes(){
		// Deducts the item's coin price before unlocking; with too few coins it shows the
		// not-enough-money info instead.
		if (Main.Sington().GetUserData().money >= data.money) {
			Main.Sington().GetUserData().money = Main.Sington().GetUserData().money - data.money;
			WatchBuyOk ();
		} else {
			InfoWindowsCtrl.AddInfo (this.gameObject, InfoWindowsCtrl.notEnoughtMoney, "GoShop", false,string.Empty,string.Empty);
		}
	}

	private void GoShop(){
		GameWindowInterface.OpenWindow (GameWindow.Shop,false);
	}
	//设置锁着的项的数据
	private void SetLock(){
		// Paint items take paintcolor at full alpha, and wheel and car items load "Icon/" + icon
		// as the sprite. Color.white*0.5f is (0.5,0.5,0.5,0.5), so alpha is reset to 1 to dim the
		// base without making it transparent.
		Color col = data.paintcolor;
		if (type == ItemType.paint) {
			col.a = 1f;
			paintColor.color = col;
		}
		if (type == ItemType.wheel) {
			col = Color.white*0.5f;
			col.a = 1f;
			paintColor.sprite = Resources.Load<Sprite> ("Icon/"+data.icon);
		}
		if (type == ItemType.car) {
			col = Color.white*0.5f;
			col.a = 1f;
			paintColor.sprite = Resources.Load<Sprite> ("Icon/"+data.icon);
		}
		col = Color.white*0.5f;
		col.a = 1f;
		button.color = col;
		carlock.gameObject.SetActive (true);
		needmoney.text = string.Empty+data.money;
	}
	//设置解锁的数据
	private void SetUnLock(){
		// Wheel and car icons are then tinted white so their sprites show unchanged colors.
		paintColor.color = data.paintcolor;
		if (type == ItemType.wheel) {
			paintColor.sprite = Resources.Load<Sprite> ("Icon/"+data.icon);
			paintColor.color = Color.white;
		}
		if (type == ItemType.car) {
			paintColor.sprite = Resources.Load<Sprite> ("Icon/"+data.icon);
			paintColor.color = Color.white;
		}
		button.color = Color.white;
		carlock.gameObject.SetActive (false);
	}
}
