/*
 * Pages a RectTransform by dragging. OnDrag moves it by the scaled pointer delta, derives nowPage
 * from its offset to the Awake position and can clamp it to the page range. On drag end, a fast
 * last delta steps one page, but only if the drag left the page unchanged since pointer down.
 * While not dragging, Update eases the content toward nowPage.
 */
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;



public class SelectType1 : PageSelect ,IPointerUpHandler,IDragHandler,IPointerDownHandler,IEndDragHandler{

	public float moveScale=3;
	public float moveSpeed=5;
	/// <summary>
	/// 拖动多大行程（每帧dragDalta）判定为切换页
	/// </summary>
	public float movePageByDragSpeed=50;

	public Image upImage;
	public Image downImage;

	//是否在拖拽
	public bool draging=false;

	/// <summary>
	/// 横向
	/// 如果使用纵向添加限制 y方向限制
	/// </summary>
	public bool moveX=true,moveY=false;

	//是否添加范围限制
	public bool fixLimit=false;

	/// <summary>
	/// 相邻页垂直距离
	/// </summary>
	public float pageDistance=1280;

	public RectTransform rectTransfrom;

	Vector2 oldPosition;
	/// <summary>
	/// Page 0 position captured in Awake; every page target and limit is measured from it.
	/// </summary>
	Vector2 oldAnchoredPosition;
	int oldPage;
	void Awake() {
		// On a 1600-pixel-wide screen this is 0.5, halving pointer deltas before they move the
		// content.
		screenScale=800f/Screen.width;
		oldAnchoredPosition=rectTransfrom.anchoredPosition;
	}

	/// <summary>
	/// Last frame's pointer delta, read by OnEndDrag as the flick speed.
	/// </summary>
	Vector2 vec=Vector2.zero;

	float screenScale;

	UnityEngine.UI.CanvasScaler canvasScale;

	public void OnPointerUp(PointerEventData eventData){

	}

	public bool dragable=true;

	public void OnPointerDown(PointerEventData eventData) {
		oldPage=nowPage;
	}
	#region IDragHandler implementation
	public void OnEndDrag(PointerEventData eventData)
	{
		if(!dragable){
			return;
		}
		draging=false;

		if(nowPage!=oldPage){
			return;
		}
		if(moveX){
			// A positive delta goes to the previous page; with threshold 50, a final delta of 60
			// steps back one page.
			if(vec.x>movePageByDragSpeed){
				nowPage--;
			}
			if(vec.x<-movePageByDragSpeed){
				nowPage++;
			}
		}
		if(moveY){
			if(vec.y>movePageByDragSpeed){
				nowPage--;
			}
			if(vec.y<-movePageByDragSpeed){
				nowPage++;
			}
		}
		if(nowPage<0){
			nowPage=0;
		}
		if(nowPage>maxPage-1){
			nowPage=maxPage-1;
		}
	}

	#endregion

	public void PageStep(int step){
		nowPage=nowPage+step;
		nowPage=Mathf.Clamp(nowPage,0,maxPage-1);
		// Only reaching page 0 swaps upImage to the Resources sprite and resizes it to native
		// size.
		if(nowPage==0){
			upImage.overrideSprite=Resources.Load<Sprite>("level select_up");
			upImage.SetNativeSize();
		}
	}

	Vector2 tempAnchored;
	public void OnDrag(PointerEventData eventData) {
		if(!dragable){
			return;
		}

		//当前页数 判断页数控制图标
		Vector2 dis=rectTransfrom.anchoredPosition-oldAnchoredPosition;
		// This uses the position before this frame's move: offset -1900 with pageDistance 1280
		// gives -round(-1.48) = 1.
		if(moveX){
			nowPage=-Mathf.RoundToInt((dis.x/pageDistance));
		}
		if(moveY){
			nowPage=-Mathf.RoundToInt((dis.y/pageDistance));
		}
		if(nowPage<0){
			nowPage=0;
		}
		if(nowPage>maxPage-1){
			nowPage=maxPage-1;
		}

		// Delta 10 with moveScale 3 and screenScale 0.5 moves 15 units.
		dis= eventData.delta*moveScale;
		dis*=screenScale;
		if(!moveX){
			dis.x=0;
		}
		if(!moveY){
			dis.y=0;
		}

		rectTransfrom.anchoredPosition += dis;

		//动态限制
		if(fixLimit){
			// With maxPage 5 and pageDistance 1280, the offset stays between -5120 and 0.
			if(moveX){
				//向左移动大于限制的长度  页数4 固定4*len的长度 页面左侧最大只有4*len的长度 即移动了第一页的位置
				if(rectTransfrom.anchoredPosition.x-oldAnchoredPosition.x<(-(maxPage-1)*pageDistance)){
					tempAnchored=rectTransfrom.anchoredPosition;
					tempAnchored.x=-(maxPage-1)*pageDistance+oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition=tempAnchored;
				}
				//越来越大了
				if(rectTransfrom.anchoredPosition.x-oldAnchoredPosition.x>0){
					tempAnchored=rectTransfrom.anchoredPosition;
					tempAnchored.x=0+oldAnchoredPosition.x;
					rectTransfrom.anchoredPosition=tempAnchored;
				}
			}


			if(moveY){
				//纵向相反 越来越小
				if(rectTransfrom.anchoredPosition.y-oldAnchoredPosition.y<(-(maxPage-1)*pageDistance)){
					tempAnchored=rectTransfrom.anchoredPosition;
					tempAnchored.y=-(maxPage-1)*pageDistance+oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition=tempAnchored;
				}
				//越来越大
				if(rectTransfrom.anchoredPosition.y-oldAnchoredPosition.y>0){
					tempAnchored=rectTransfrom.anchoredPosition;
					tempAnchored.y=0+oldAnchoredPosition.y;
					rectTransfrom.anchoredPosition=tempAnchored;
				}
			}
		}


		// Update only snaps the content while this is false.
		draging=eventData.dragging;
		vec=eventData.delta;
		

	}

	void Update() {
		if(!draging){
			if(moveX){
				// Each frame covers moveSpeed times deltaTime of the remaining gap, e.g. 5 x 0.016
				// = 0.08; page 2 targets the origin x minus 2560.
				rectTransfrom.anchoredPosition=Vector2.Lerp(rectTransfrom.anchoredPosition,new Vector2(-nowPage*pageDistance+oldAnchoredPosition.x,oldAnchoredPosition.y),moveSpeed*Time.deltaTime);
			}
			if(moveY){
				rectTransfrom.anchoredPosition=Vector2.Lerp(rectTransfrom.anchoredPosition,new Vector2(oldAnchoredPosition.x,-nowPage*pageDistance+oldAnchoredPosition.y),moveSpeed*Time.deltaTime);
			}
		}
	}
}
