/*
 * Registers this point with MiniMap.single when started or enabled and removes it when disabled,
 * skipping both while no instance exists. On first activation OnEnable and Start both call
 * AddPoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapPoint : MonoBehaviour {

	public enum MiniPointType{
		Player,
		Other,
	}

	public Sprite pointSptite;
	public Image inMiniMapUI;
	public MiniPointType type=MiniPointType.Other;

	public Color uiColor=Color.white;

	//在小地图上时总是显示
	public bool alwaysShow=true;
	
	public float width=32;
	public float height=32;


	void Start() {
		if(MiniMap.single!=null){
			MiniMap.single.AddPoint(this);
		}
	}
	void OnEnable() {
		if(MiniMap.single!=null){
			MiniMap.single.AddPoint(this);
		}
	}
	void OnDisable() {
		if(MiniMap.single!=null){
			MiniMap.single.RemovePoint(this);
		}
	}
}
