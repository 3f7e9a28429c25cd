/*
 * Plays the "Help" tween when enabled; its buttons change to the Cover or LevelSelect scene.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

//帮助类
public class HelpCtrl : MonoBehaviour {

	void OnEnable(){
		UITween.ShowTween ("Help");
	}

	public void OnBack(){
		ChangeScene.StartChange("Cover",2);
	}

	public void OnPlay(){
		ChangeScene.StartChange("LevelSelect",2);
	}
}
