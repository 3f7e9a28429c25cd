/*
 * Lists the cars for the garage screen and shows a 3D model for the selected one. It handles
 * unlocking, upgrades, paint and wheel choices across four tabs. Awake fills cars from the data
 * store, keeping only school buses in school-bus mode unless isShowAllOnBusMode is set, and
 * creates one model per car, so cars and carShows share indices and nowCar indexes both. Scroller
 * drag-end handlers and tab clicks change nowCar or the selected paint or wheel, then call
 * FreashPage to redraw sliders, prices, lock panels and the visible model. Coin purchases, reward
 * ads and billing callbacks inherited from SDKComponent all end in FreashPage.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using DarkTonic.MasterAudio;
using DG.Tweening;

//商店类，控制车位和涂装位
public class Garage : SDKComponent
{
	/// <summary>
	/// The tab being shown; FreashPage reads it only to choose how the OilPanel tween behaves.
	/// </summary>
	public enum GarageState{
		Vehicle,
		Upgrade,
		Paint,
		Wheel
	}

	/// <summary>
	/// Set by the four tab click methods before they refresh anything.
	/// </summary>
	public GarageState currentState;

	//生成的车模的跟对象
	public Transform busSpace;
	//当前的车的列表
	public List<GDECarData> cars = new List<GDECarData>();
	//生成的车模的列表
	public List<GameObject> carShows = new List<GameObject>();

	//所有相机的对象
	public Transform ccamera;
	//当前车辆需要的金币
	public Text carNeedMoney;

	//速度等级条
	public Slider speedLevel;
	//速度改装等级条
	public Slider speedMaxLevel;
	//手感等级条
	public Slider handlLevel;
	//手感改装等级条
	public Slider handlMaxLevel;

	//当前等级条
	public Slider NowLevel;
	//最大等级条
	public Slider MaxLevel;

	//速度等级条
	public Slider speedLevel2;
	//速度改装等级条
	public Slider speedMaxLevel2;
	//手感等级条
	public Slider handlLevel2;
	//手感改装等级条
	public Slider handlMaxLevel2;

	//当前车升级需要的金币数
	public Text upDateNeedMoney;
	//当前车一次性升级的金币数
	public Text fullDateNeedMoney;

	//当前车辆页面是否锁着的
	private bool isnowPageLock = false;

	//购买页的轮播列表
	public EnhancedScroller buyCarScroller;
	//涂装页的轮播列表
	public EnhancedScroller paintScroller;
	//轮胎页的轮播列表
	public EnhancedScroller wheelScroller;

	//涂装页按钮
	public ThreeStateButton paintButton;
	//轮胎页按钮
	public ThreeStateButton wheelButton;
	//升级页按钮
	public ThreeStateButton upgredeButton;
	//购买页按钮
	public ThreeStateButton buyCarButton;

	//当前选择的车辆序号
	public int nowCar = 9;

	//购买页控制
	public BuyCarControl CarControl;
	//涂装页控制
	public PaintItemControl paintItemControl;
	//轮胎页控制
	public WheelItemControl wheelControl;

	/// <summary>
	/// Only one or two of these three roots are active at a time; FreashPage picks them from
	/// unlockCarType, the game mode and isSchoolBus.
	/// </summary>
	public GameObject availableUnlockRoot;
	public GameObject unAvailableUnlockRoot;
	public GameObject unlockModeRoot;

	/// <summary>
	/// When true, settling the buy-car scroller on a car clears that car's showNewCarFlag.
	/// </summary>
	public bool clearNewCarFlagInClick = true;

	/// <summary>
	/// FreashPage turns these on or off according to the locked car's unlockCarType.
	/// </summary>
	public Button cashBuyCarButton;
	public Button removeAdUnlock;
	public Image watchAdToUnlockCar;
	public Button claimCarButton;
	public Button realMoneyButton;
	public Text CarNeedRealMoneyText;


	/// <summary>
	/// Set in Awake to the most recently awakened Garage.
	/// </summary>
	public static Garage single;
	/// <summary>
	/// Enabled on the paint, wheel and vehicle tabs and disabled on the upgrade tab.
	/// </summary>
	public Image ShuLine;

	// Use this for initialization
	public void Awake () {
		single = this;
		var allCar = Main.Sington().GetKeysBySchema("Car");
		for (int i = 0; i < allCar.Count; i++) {
			GDECarData data;
			// Looks up each "Car" schema key in the GDE dictionary to get its data object.
			GDEDataManager.DataDictionary.TryGetCustom(allCar[i],out data);
			// In school-bus mode only cars flagged isSchoolBus are kept, unless isShowAllOnBusMode
			// is set; all other modes keep every car.
			if (ModeInfo.GetSington().IsInSchoolBusMode()) {
				//如果只在巴士中展示
				if (!isShowAllOnBusMode) {
					if (data.isSchoolBus) {
						cars.Add (data);
					}
				}else{
					cars.Add (data);
				}
			} else {
				cars.Add (data);
			}
		}
		for (int i = 0; i < cars.Count; i++) {
			// Loads the prefab "ShowBus/" + toshow; SetParent with false keeps the prefab's local
			// transform under busSpace.
			GameObject sample = Instantiate(Resources.Load("ShowBus/"+cars[i].toshow)) as GameObject;
			sample.transform.SetParent(busSpace,false);
			carShows.Add (sample);
			// The saved car key picks the starting index; if no car matches, nowCar keeps its
			// serialized value.
			if (cars[i].Key == Main.Sington().GetUserData().nowcar) {
				nowCar = i;
			}
		}
	}

	//注册通知并初始化界面
	private void Start () {

		// Opens the vehicle tab first, so currentState is Vehicle before the page is drawn.
		BuyCarClick ();
		// Registers by notification name; ChangeColor and ChangeWheel are handled by the private
		// methods below.
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");

		// Each drag-end event passes the index of the cell the scroller settled on.
		buyCarScroller.DragEndEvent += BuyCarDragEnd;
		paintScroller.DragEndEvent += PaintDragEnd;
		wheelScroller.DragEndEvent += WheelDragEnd;

		paintButton._button.onClick.AddListener(PaintClick);
		wheelButton._button.onClick.AddListener(WheelClick);
		upgredeButton._button.onClick.AddListener(UpgradeClick);
		buyCarButton._button.onClick.AddListener(BuyCarClick);
		FreashPage ();
		// Two seconds after start, opens the daily bonus through TopBarW if this is the first
		// entry today.
		DOVirtual.DelayedCall(2,()=>{
			if(DailyBonusControl.TodayIsFirstEnterGame()){
				FindObjectOfType<TopBarW>().OnDailyClick();
			}
		});
		// The buy-car list jumps to the saved car one second after Start.
		DOVirtual.DelayedCall(1f, () => {
			CarControl.JumpTo(nowCar);
		});
		// MaxLevel stays full; FreashPage only moves NowLevel.
		MaxLevel.value = 1f;
		CheckCarSurface ();
	}

	[ContextMenu("Garege_CarTip1")]
	public void ShowGarege_CarTip1(){
		// The tip is shown only when no widget is on the stack, and each showing increments the
		// "GuardTip" count in PlayerPrefs; ContextMenu also exposes it in the inspector.
		if (milaTor.Widget.WidgetManager.Instance.nowStackSize == 0) {
			Instantiate(Resources.Load("Garege_CarTip1"));
			PlayerPrefs.SetInt("GuardTip", PlayerPrefs.GetInt("GuardTip", 0) + 1);
		}
	}

	[ContextMenu("Garege_CarTip2")]
	public void ShowGarege_CarTip2(){
		// Unlike Tip1, this shows unconditionally and records nothing.
		Instantiate(Resources.Load("Garege_CarTip2"));
	}

	[ContextMenu("Garege_CarTip3")]
	public void ShowGarege_CarTip3(){
		Instantiate(Resources.Load("Garege_CarTip3"));
	}

	[ContextMenu("Garege_PaintTip1")]
	public void ShowGarege_PaintTip1(){
		if (milaTor.Widget.WidgetManager.Instance.nowStackSize == 0) {
			Instantiate(Resources.Load("Garege_PaintTip1"));
			PlayerPrefs.SetInt("GuardPaintTip", PlayerPrefs.GetInt("GuardPaintTip", 0) + 1);
		}
	}

	[ContextMenu("Garege_PaintTip2")]
	public void ShowGarege_PaintTip2(){
		Instantiate(Resources.Load("Garege_PaintTip2"));
	}

	[ContextMenu("Garege_PaintTip3")]
	public void ShowGarege_PaintTip3(){
		Instantiate(Resources.Load("Garege_PaintTip3"));
	}

	[ContextMenu("Garege_PaintTip4")]
	public void ShowGarege_PaintTip4(){
		Instantiate(Resources.Load("Garege_PaintTip4"));
	}

	[ContextMenu("ShowGarageTip1")]
	public void ShowGarageTip1(){
		if (milaTor.Widget.WidgetManager.Instance.nowStackSize == 0) {
			Instantiate(Resources.Load("Garege_Tip1"));
			PlayerPrefs.SetInt("ShowGarageTip1", PlayerPrefs.GetInt("ShowGarageTip1", 0) + 1);
		}
	}


	/// <summary>
	/// The index i is a position in cars, so it becomes the selected car directly.
	/// </summary>
	public void BuyCarDragEnd(int i){
		//选择车辆之后，将当前页面设置为当前车辆
		nowCar = i;
		if (clearNewCarFlagInClick) {
			GetNowCar ().showNewCarFlag = false;
		}
		FreashPage ();
		// Unlike FreashPage's FreshView(false) calls, these pass true after a car change.
		paintItemControl.FreshView (true);
		wheelControl.FreshView (true);
	}


	/// <summary>
	/// The scroller gives i, an index into the current car's paint_list. Cell views 3 and then 2
	/// are checked for the item with that key, and the first match is marked as paint and clicked.
	/// If neither matches, nothing is clicked, but the page is still refreshed.
	/// </summary>
	public void PaintDragEnd(int i){
		//在车上展示当前选择的涂装
		GDEItemData data = cars [nowCar].paint_list [i];
		//获得3中2的那个位置的项，将该项设置为选中
		CarItemsView view2 = paintScroller.activeCellViews [3] as CarItemsView;
		if (view2._data.Key == data.Key) {
			view2.type = CarItemsView.ItemType.paint;
			view2.OnClick ();
		} else {
			//获得3中1的那个位置的项，将该项设置为选中
			CarItemsView view1 = paintScroller.activeCellViews [2] as CarItemsView;
			if (view1._data.Key == data.Key) {
				view1.type = CarItemsView.ItemType.paint;
				view1.OnClick ();
			}
		}
		//刷新界面
		FreashPage ();
	}

	public void WheelDragEnd(int i){
		//和Paint的说明相同
		GDEItemData data = cars [nowCar].wheel_list [i];
		CarItemsView view = wheelScroller.activeCellViews [3] as CarItemsView;
		if (view._data.Key == data.Key) {
			view.type = CarItemsView.ItemType.wheel;
			view.OnClick ();
		} else {
			CarItemsView view1 = wheelScroller.activeCellViews [2] as CarItemsView;
			if (view1._data.Key == data.Key) {
				view1.type = CarItemsView.ItemType.wheel;
				view1.OnClick ();
			}
		}
		FreashPage ();
	}

	//获得当前车辆涂装序号
	public int GetNowPaintNumber(){
		// Linear search by key; returns 0 when nothing matches or the list is empty, e.g. a
		// nowpaint key equal to paint_list[2]'s key gives 2.
		for (int i = 0; i < cars [nowCar].paint_list.Count; i++) {
			if (cars [nowCar].paint_list [i].Key == cars [nowCar].nowpaint.Key) {
				return i;
			}
		}
		return 0;
	}
	//获得当前车辆轮胎序号
	public int GetNowWheelNumber(){
		for (int i = 0; i < cars [nowCar].wheel_list.Count; i++) {
			if (cars [nowCar].wheel_list [i].Key == cars [nowCar].nowwheel.Key) {
				return i;
			}
		}
		return 0;
	}
	#region SDK

	/// <summary>
	/// Passes this component as the receiver, so a successful purchase comes back through
	/// BuySucceeded.
	/// </summary>
	public void OnRealMoneyBuy(){
		SDKManager.Instance().BillItem(this,GetNowCar().buycarkeykey);
	}

	/// <summary>
	/// One billing callback serves two purchases: it unlocks a locked car, or raises an unlocked
	/// car straight to level 5.
	/// </summary>
	public override void BuySucceeded(){
		if (!GetNowCar ().isunlcok) {
			UnlockCarProcess ();
		} else {
			cars [nowCar].nowLevel = 5;
			FreashPage ();
			MasterAudio.PlaySound ("upgrade");
		}
	}
		
	/// <summary>
	/// Shared by the billing and ad unlock paths; it does not touch the coin balance.
	/// </summary>
	void UnlockCarProcess(){
		GetNowCar ().isunlcok = true;
		FreashPage ();
		MasterAudio.PlaySound ("Buy");
	}

	#endregion
	//开始游戏
	public void Play(){
		// Both branches first revert locked paint or wheel and save the car key. Free mode then
		// loads the "ingame" scene directly, and other modes open the level panel.
		if (ModeInfo.GetSington().IsInFreeMode()) {
			CheckCarSurface ();
			Main.Sington().GetUserData().nowcar = GetNowCar().Key;
			Loading.LoadScene("ingame", "Loading");
		} else {
			CheckCarSurface ();
			Main.Sington().GetUserData().nowcar = GetNowCar().Key;
			LevelAndScenePanelControl.instance.Show ();
		}
	}
	/// <summary>
	/// 检查当前车辆的涂装和轮胎是否已解锁
	/// </summary>
	public void CheckCarSurface(){
		// If either the paint or the wheel is locked, both revert to temppaint and tempwheel, the
		// last unlocked choices recorded by ChangeColor and ChangeWheel. The surface refresh
		// notification is posted either way.
		if (!cars [nowCar].nowpaint.isunlcok || !cars [nowCar].nowwheel.isunlcok) {
			cars [nowCar].nowpaint = cars[nowCar].temppaint;
			cars [nowCar].nowwheel = cars [nowCar].tempwheel;
		}
		NotificationCenter.DefaultCenter.PostNotification (this, "FreashPartyBusSurface");
	}

	//轮播通知接收事件
	#region Notification Method
	private void ChangeColor(NotificationCenter.Notification note)
	{
		// Compares by reference. A locked item can still be previewed as nowpaint, but only
		// unlocked items become temppaint, the fallback that CheckCarSurface restores.
		if (GetNowCar ().nowpaint != (note.sender as CarItemsView)._data) {
			MasterAudio.PlaySound ("Paint");
			if ((note.sender as CarItemsView)._data.isunlcok) {
				//修改车辆的涂装
				GetNowCar ().temppaint = (note.sender as CarItemsView)._data;
			}
			GetNowCar ().nowpaint = (note.sender as CarItemsView)._data;
			NotificationCenter.DefaultCenter.PostNotification (this, "FreashPartyBusSurface");
		}
	}

	/// <summary>
	/// Same preview rule as ChangeColor: a locked wheel is shown, but tempwheel only takes unlocked
	/// ones.
	/// </summary>
	private void ChangeWheel(NotificationCenter.Notification note)
	{
		if (GetNowCar ().nowwheel != (note.sender as CarItemsView)._data) {
			MasterAudio.PlaySound ("WheelUpdate");
			if ((note.sender as CarItemsView)._data.isunlcok) {
				//修改车辆的轮胎
				GetNowCar ().tempwheel = (note.sender as CarItemsView)._data;
			}
			GetNowCar ().nowwheel = (note.sender as CarItemsView)._data;
			NotificationCenter.DefaultCenter.PostNotification (this, "FreashPartyBusSurface");
		}
	}
	#endregion
	//获得当前页选择的车辆
	public GDECarData GetNowCar(){
		return cars [nowCar];
	}
	//首次购买
	public void OnGiftCarClaim(){
		// Opens the first-purchase offer through the TopBarW found in the scene.
		FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
	}
	//刷新界面
	public void FreashPage(){
		// Refreshes the three list controllers without the true flag used after a car change.
		CarControl.freshData ();
		paintItemControl.FreshView (false);
		wheelControl.FreshView (false);
		// Hides every model, then shows only the one at nowCar.
		for (int i = 0; i < carShows.Count; i++) {
			carShows [i].gameObject.SetActive (false);
		}
		carShows [nowCar].gameObject.SetActive (true);
		// On the vehicle tab, OilPanel is shown for an unlocked car and given its target tween for
		// a locked one; every other tab hides it.
		if (currentState == GarageState.Vehicle) {
			if (cars[nowCar].isunlcok) {
				UITween.SetTweenShow ("OilPanel");
			}else{
				UITween.SetTweenTarget ("OilPanel");
			}
		}else{
			UITween.SetTweenHide ("OilPanel");
		}
		// isnowPageLock makes the CarLock tween fire only when the page switches between locked
		// and unlocked, not on every refresh.
		if (cars[nowCar].isunlcok) {
			if (isnowPageLock) {
				UITween.SetTweenHide ("CarLock");
				isnowPageLock = false;
			}
		} else {
			// Cancels any pending three-second close from ClaimClicked and puts the claim button
			// back.
			DOTween.Kill ("claimbuttonclose");
			claimTips.SetActive (false);
			claimButton.gameObject.SetActive (true);
			// Chooses the unlock panel. For "remove" cars only availableUnlockRoot shows.
			// Otherwise, for example, a non-school-bus in bus mode with the third mode still
			// locked gets unlockModeRoot.
			if (cars [nowCar].unlockCarType != "remove") {
				// In free mode availableUnlockRoot is off. A school bus, or any car once the third
				// mode is unlocked, shows unAvailableUnlockRoot; the rest show unlockModeRoot.
				if (ModeInfo.GetSington ().IsInFreeMode ()) {
					availableUnlockRoot.SetActive (false);
					if (Main.Sington ().GetUserData ().ThirdModeIsUlock) {
						unAvailableUnlockRoot.SetActive (true);
						unlockModeRoot.SetActive (false);
						if (cars [nowCar].isSchoolBus) {
							modeInfoText.text = "School Bus Mode";
							modeInfoText2.text = "Only when you unlock the school bus in ";
						} else {
							modeInfoText.text = "Bus Mode";
							modeInfoText2.text = "Only when you unlock the bus in ";
						}
					}else if (cars [nowCar].isSchoolBus) {
						modeInfoText.text = "School Bus Mode";
						modeInfoText2.text = "Only when you unlock the school bus in ";
						unAvailableUnlockRoot.SetActive (true);
						unlockModeRoot.SetActive (false);
					} else {
						modeInfoText.text = "Bus Mode";
						modeInfoText2.text = "Only when you unlock the bus in ";
						unAvailableUnlockRoot.SetActive (false);
						unlockModeRoot.SetActive (true);
					}
				} else {
					// In school-bus mode, school buses show unAvailableUnlockRoot and other cars
					// availableUnlockRoot; unlockModeRoot stays off.
					if (ModeInfo.GetSington ().IsInSchoolBusMode ()) {
						unlockModeRoot.SetActive (false);
						if (cars [nowCar].isSchoolBus) {
							modeInfoText.text = "School Bus Mode";
							modeInfoText2.text = "Only when you unlock the school bus in ";
							availableUnlockRoot.SetActive (false);
							unAvailableUnlockRoot.SetActive (true);
							unlockModeRoot.SetActive (false);
						} else {
							availableUnlockRoot.SetActive (true);
							unAvailableUnlockRoot.SetActive (false);
							unlockModeRoot.SetActive (false);
						}
					} else {
						// In other modes, school buses always show availableUnlockRoot. Other cars
						// show unAvailableUnlockRoot once the third mode is unlocked, and
						// unlockModeRoot before that.
						if (Main.Sington ().GetUserData ().ThirdModeIsUlock) {
							if (cars [nowCar].isSchoolBus) {
								modeInfoText.text = "School Bus Mode";
								modeInfoText2.text = "Only when you unlock the school bus in ";
								availableUnlockRoot.SetActive (true);
								unAvailableUnlockRoot.SetActive (false);
								unlockModeRoot.SetActive (false);
							} else {
								modeInfoText.text = "Bus Mode";
								modeInfoText2.text = "Only when you unlock the bus in ";
								availableUnlockRoot.SetActive (false);
								unAvailableUnlockRoot.SetActive (true);
								unlockModeRoot.SetActive (false);
							}
						} else {
							unAvailableUnlockRoot.SetActive (false);
							if (cars [nowCar].isSchoolBus) {
								availableUnlockRoot.SetActive (true);
								unlockModeRoot.SetActive (false);
							} else {
								availableUnlockRoot.SetActive (false);
								unlockModeRoot.SetActive (true);
							}
						}
					}
				}
			} else {
				availableUnlockRoot.SetActive (true);
				unAvailableUnlockRoot.SetActive (false);
				unlockModeRoot.SetActive (false);
			}

			// Buttons are chosen by unlockCarType. An unknown type changes none of them.
			if (cars [nowCar].unlockCarType == "ad") {
				watchAdToUnlockCar.gameObject.SetActive (true);
				cashBuyCarButton.gameObject.SetActive (false);
				removeAdUnlock.gameObject.SetActive (false);
				realMoneyButton.gameObject.SetActive (false);
			} else if (cars [nowCar].unlockCarType == "both") {
				cashBuyCarButton.gameObject.SetActive (true);
				watchAdToUnlockCar.gameObject.SetActive (true);
				removeAdUnlock.gameObject.SetActive (false);
				realMoneyButton.gameObject.SetActive (false);
			} else if (cars [nowCar].unlockCarType == "remove") {
				cashBuyCarButton.gameObject.SetActive (false);
				watchAdToUnlockCar.gameObject.SetActive (false);
				removeAdUnlock.gameObject.SetActive (true);
				realMoneyButton.gameObject.SetActive (false);
			} else if (cars [nowCar].unlockCarType == "coinandmoney") {
				cashBuyCarButton.gameObject.SetActive (true);
				watchAdToUnlockCar.gameObject.SetActive (false);
				removeAdUnlock.gameObject.SetActive (false);
				realMoneyButton.gameObject.SetActive (true);
			}
			// Mirrors the unlocked branch: CarLock is targeted only on the first refresh of a
			// locked car.
			if (!isnowPageLock) {
				UITween.SetTweenTarget ("CarLock");
				isnowPageLock = true;
			}
			// Posted on every refresh while the selected car is locked.
			NotificationCenter.DefaultCenter.PostNotification (this, "ResetCamera");
		}
		upDateNeedMoney.text = string.Empty + cars [nowCar].upDateMoney;
		// Below level 5, the upgrade button and the update UI are shown.
		if (cars[nowCar].nowLevel < 5) {
			UITween.ShowTween ("UpgradeButton");
			UITween.ShowTween ("UIUpdate");
		} else {
			UITween.HideTween ("UpgradeButton");
			UITween.HideTween ("UIUpdate");
		}
		// Current stats add nowLevel steps to the base, and the maximum uses 5 steps. For example,
		// speed 30, speedAdd 4 and level 2 give 38/70 ≈ 0.54 current and 50/70 ≈ 0.71 max.
		float speed = cars [nowCar].speed + cars [nowCar].nowLevel * cars [nowCar].speedAdd;
		float maxSpeed = cars [nowCar].speed + 5 * cars [nowCar].speedAdd;
		float handl = cars [nowCar].handl + cars [nowCar].nowLevel * cars [nowCar].handlAdd;
		float maxHandl = cars [nowCar].handl + 5 * cars [nowCar].handlAdd;
		speedLevel.value = speed / 70f;
		speedMaxLevel.value = maxSpeed / 70f;
		handlLevel.value = handl / 60f;
		handlMaxLevel.value = maxHandl / 60f;

		speedLevel2.value = speed / 70f;
		speedMaxLevel2.value = maxSpeed / 70f;
		handlLevel2.value = handl / 60f;
		handlMaxLevel2.value = maxHandl / 60f;
		// Each level adds 0.2, so level 5 fills the bar to 1, matching MaxLevel.
		NowLevel.value = cars [nowCar].nowLevel * 0.2f;
		carNeedMoney.text = string.Empty + cars [nowCar].money;
		CarNeedRealMoneyText.text = "$" + GetNowCar().buycarneedrealmoney;
		// A car with coin price 0 shows the OnlyMoney tween instead of hiding it.
		if (cars [nowCar].money == 0) {
			UITween.ShowTween ("OnlyMoney");
		} else {
			UITween.HideTween ("OnlyMoney");
		}
	}

	public Button claimButton;
	public GameObject claimTips;
	/// <summary>
	/// Shows the tips for three seconds. Killing the "claimbuttonclose" id first leaves only one
	/// pending close, and FreashPage can cancel it by the same id.
	/// </summary>
	public void ClaimClicked(){
		claimTips.SetActive (true);
		claimButton.gameObject.SetActive (false);
		UITween.ShowTween ("sprite");
		DOTween.Kill ("claimbuttonclose");
		DOVirtual.DelayedCall (3f, () => {
			claimTips.SetActive (false);
			claimButton.gameObject.SetActive (true);
		}).SetId("claimbuttonclose");
	}

	/// <summary>
	/// Logs the car's fullUpdatekey and requests a reward ad; completion arrives through
	/// OnRewardAdCompleted.
	/// </summary>
	public void OnFullUpdate(){
		Debug.Log (GetNowCar ().fullUpdatekey);
		SDKManager.Instance ().WatchRewardAd (this);
	}

	/// <summary>
	/// Overrides the empty SDKComponent hook and applies the full upgrade to whichever car is
	/// selected when it runs.
	/// </summary>
	public override void OnRewardAdCompleted(){
		// The full-upgrade reward ad sets the level straight to the maximum of 5.
		cars [nowCar].nowLevel = 5;
		FreashPage ();
		MasterAudio.PlaySound ("upgrade");
	}

	public void OnClickUpdate(){
		UpgradeYes();
	}

	/// <summary>
	/// With enough coins, deducts upDateMoney and adds one level, e.g. 500 coins and cost 200 leave
	/// 300 and take level 3 to 4. Otherwise it shows the not-enough-money info with "GoShop", the
	/// name of the method below.
	/// </summary>
	private void UpgradeYes(){
		if (Main.Sington ().GetUserData ().money >= cars [nowCar].upDateMoney) {
			Main.Sington ().GetUserData ().money = Main.Sington ().GetUserData ().money - cars [nowCar].upDateMoney;
			cars [nowCar].nowLevel = cars [nowCar].nowLevel + 1;
			FreashPage ();
			MasterAudio.PlaySound ("upgrade");
		}else {
			InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notEnoughtMoney, "GoShop", false,string.Empty,string.Empty);
		}
	}
	public void BuyCar(){
		BuyCarYes ();
	}

	/// <summary>
	/// Same coin check as upgrading, but it deducts the car price and unlocks the car.
	/// </summary>
	private void BuyCarYes(){
		if (Main.Sington().GetUserData().money >= cars [nowCar].money) {
			Main.Sington().GetUserData().money = Main.Sington().GetUserData().money - cars [nowCar].money;
			cars [nowCar].isunlcok = true;
			FreashPage ();
			MasterAudio.PlaySound ("Buy");
		}else {
			InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notEnoughtMoney, "GoShop", false,string.Empty,string.Empty);
		}
	}

	public void BuyCarWithAD(){
		BuyCarWithAdYes ();
	}

	/// <summary>
	/// Unlocks through the shared path with no coin check.
	/// </summary>
	private void BuyCarWithAdYes(){
		UnlockCarProcess ();
	}


	/// <summary>
	/// Pushes the shop panel onto the widget stack.
	/// </summary>
	private void GoShop(){
		milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.ShopPanle,true,false);
	}

	//四个按钮的方法===================
	public void PaintClick(){
		currentState = GarageState.Paint;
		UITween.ShowTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		//案板按钮的状态表示
		paintButton.SetChoosed(true);
		wheelButton.SetChoosed(false);
		upgredeButton.SetChoosed(false);
		buyCarButton.SetChoosed(false);

		int index = GetNowPaintNumber ();
		paintItemControl.JumpTo (index);
		//刷新前中后的表现
		paintScroller.RefreshActive ();
		PaintDragEnd (index);

		if (!ShuLine.enabled){
			ShuLine.enabled = true;
		}
		UITween.SetTweenHide ("OilPanel");
	}

	/// <summary>
	/// Same sequence as PaintClick, but over the wheel list.
	/// </summary>
	public void WheelClick(){
		currentState = GarageState.Wheel;
		UITween.HideTween ("PaintBanner");
		UITween.ShowTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		//案板按钮的状态表示
		paintButton.SetChoosed(false);
		wheelButton.SetChoosed(true);
		upgredeButton.SetChoosed(false);
		buyCarButton.SetChoosed(false);
		int index = GetNowWheelNumber ();
		wheelControl.JumpTo (index);
		//刷新前中后的表现
		wheelScroller.RefreshActive ();
		WheelDragEnd (index);

		if (!ShuLine.enabled){
			ShuLine.enabled = true;
		}
		UITween.SetTweenHide ("OilPanel");
	}

	/// <summary>
	/// Unlike the other tabs, this one neither calls FreashPage nor touches a scroller.
	/// </summary>
	public void UpgradeClick(){
		currentState = GarageState.Upgrade;
		UITween.HideTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.ShowTween ("UpgardeBanner");
		UITween.SetTweenHide ("OilPanel");
		//案板按钮的状态表示
		paintButton.SetChoosed(false);
		wheelButton.SetChoosed(false);
		upgredeButton.SetChoosed(true);
		buyCarButton.SetChoosed(false);
		WatchAdToUnlockItem.CloseInfo ();

		if (ShuLine.enabled){
			ShuLine.enabled = false;
		}
	}

	/// <summary>
	/// currentState is set before FreashPage so that its OilPanel check sees the vehicle tab.
	/// </summary>
	public void BuyCarClick(){
		currentState = GarageState.Vehicle;
		UITween.HideTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.ShowTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		//案板按钮的状态表示
		paintButton.SetChoosed(false);
		wheelButton.SetChoosed(false);
		upgredeButton.SetChoosed(false);
		buyCarButton.SetChoosed(true);

		if (!ShuLine.enabled){
			ShuLine.enabled = true;
		}
		FreashPage ();
		WatchAdToUnlockItem.CloseInfo ();
	}

	//首次充值礼物
	public void firstPurchaseReward(){
		cars [7].isunlcok = true;
		cars [15].isunlcok = true;
	}

	/// <summary>
	/// Read only in Awake, so changing it later does not rebuild the list.
	/// </summary>
	public bool isShowAllOnBusMode = false;
	/// <summary>
	/// FreashPage fills both texts with the mode name and unlock hint for a locked car.
	/// </summary>
	public Text modeInfoText;
	public Text modeInfoText2;
}
