/*
 * Clones the copyLevel template into a paged grid under its parent, adding a page background clone
 * per page when pagebg is set, then destroys both prototypes. FreashPosition places entries page
 * by page and row by row, offset from the template's starting position, and Update reapplies it
 * each frame while freashPosition is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelListMaker : MonoBehaviour {
	public GameObject copyLevel;
	/// <summary>
	/// 关卡选择页的背景
	/// </summary>
	public GameObject pagebg;
	public int tileX=5,tileY=2;
	public float tileXDistance=10,tileYDistance=10;
	public float pageDistance=1280;

	public int makeNumber=30;

	public bool useYDir=false;

	[HideInInspector]
	public Vector2 positionOffset;

	List<GameObject> list=new List<GameObject>();

	public bool autoMaker=false;

	public bool freashPosition=false;
	void Awake() {
		// Read before MakeList, so with autoMaker the first layout already uses the offset.
		positionOffset=copyLevel.GetComponent<RectTransform>().anchoredPosition;
		if(autoMaker){
			MakeList(makeNumber);
		}
	}

	public int GetPageCountPer(){
		return tileX*tileY;
	}

	/// <summary>
	/// The division is integer, so pages count from 0: with 10 entries per page, level 10 gives
	/// 9/10 = 0 and level 11 gives 10/10 = 1.
	/// </summary>
	public int GetLevelPage(int nowlevel){
		return Mathf.CeilToInt((nowlevel-1)/GetPageCountPer());
	}

	public List<GameObject> MakeList(int number){
		list.Clear();
		int level=0;
		int pageCount=0;
		for (int i = 0; i < 1000000; i++) {
			GameObject item= GameObject.Instantiate(copyLevel);
			item.transform.SetParent(copyLevel.transform.parent);
			item.transform.localScale=copyLevel.transform.localScale;
			item.name=copyLevel.name+"_"+level;
			list.Add(item);
			level++;
			// The clone is added before this check, so a number of zero or less still yields one
			// entry.
			if(number<=level){
				FreashPosition();
				Destroy(copyLevel);
				Destroy(pagebg);
				return list;
			}

			// With 10 per page, i = 0 creates background 0 and i = 9 creates background 1.
			if(pagebg!=null&&(i+1)/(tileX*tileY)==pageCount){
				GameObject pageBackground= GameObject.Instantiate(pagebg);
				pageBackground.transform.parent=pagebg.transform.parent;
				pageBackground.transform.localScale=pagebg.transform.localScale;
				pageBackground.name=pagebg.name+"_"+pageCount;
				if(useYDir){
					pageBackground.GetComponent<RectTransform>().anchoredPosition=new Vector2(0,pageCount*pageDistance);
				}else{
					pageBackground.GetComponent<RectTransform>().anchoredPosition=new Vector2(pageCount*pageDistance,0);
				}
				
				// Sibling index 0 draws the background behind the entries.
				pageBackground.GetComponent<RectTransform>().SetSiblingIndex(0);

				pageCount++;
			}
		}
		return list;
	}

	void FreashPosition(){
		int index=0;
		for (int j=0; j < 1000000; j++) {
			// Index 12 in a 5 by 2 grid lands on page j = 1, row i = 0, column k = 2.
			for (int i = 0; i < tileY; i++) {
				for (int k = 0; k < tileX; k++) {
					if(useYDir){
						list[index].GetComponent<RectTransform>().anchoredPosition=new Vector2(tileXDistance*k,pageDistance*j+tileYDistance*i)+positionOffset;
					}else{
						list[index].GetComponent<RectTransform>().anchoredPosition=new Vector2((pageDistance*j)+tileXDistance*k,tileYDistance*i)+positionOffset;
					}
					index++;
					if(index>=list.Count){
						return;
					}
				}
			}
		}
	}

	void Update() {
		if(list.Count==0){
			return;
		}
		if(freashPosition){
			FreashPosition();
		}
	}
}
