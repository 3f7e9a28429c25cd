/*
 * Level-select button that shows a locked or unlocked state with a star count. When clicked while
 * unlocked, it records the level in user data, loads the game scene for the current mode, swaps to
 * the opened background and logs an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using GameDataEditor;
using milaTor.Widget;
using milaTor.CarIn;

public class LevelIcon : MonoBehaviour {
    public Text levelText;
    public Image lockimage;
    public Image[] stars;
    public Image star;
    public int level;
    public int starCount;
    public bool islock;
    public Sprite openBg;
    public GameObject starBg;
    // Use this for initialization
    void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
    public void SetLock() {
        islock = true;
        lockimage.enabled = true;
        // The star is hidden by scaling it to zero, not by disabling it.
        star.transform.localScale = Vector3.zero;
        levelText.enabled = true;
        levelText.text = "Level" + level;
    }
    public void SetUnLock() {
        islock = false;
        lockimage.enabled = false;
        star.transform.localScale = Vector3.one;
        levelText.enabled = true;
        levelText.text = "Level" + level;

        // starBg is shown only when at least one star is earned.
        if (starBg != null)
        {
            if (starCount > 0)
            {
                starBg.SetActive(true);
            }
            else {
                starBg.SetActive(false);
            }
        }
        // The first starCount stars turn white and the rest get alpha 0; e.g. starCount 2 with 3
        // stars leaves stars[2] invisible.
        for(int i = 0; i < stars.Length; i++) {
            if (i < starCount) {
                stars[i].color = Color.white;
            }
            else {
                stars[i].color = new Color(0.3f,0.3f,0.3f,0);
            }
        }

    }
    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");

        // A locked icon only plays the click sound.
        if (!islock) {
            // nowlevel is always written, plus the mode-specific level field chosen below.
            Main.Sington().GetUserData().nowlevel = level;
            if(ModeInfo.GetSington().IsInSchoolBusMode()){
                Main.Sington().GetUserData().schoolLevel = level;
            }else{
                Main.Sington().GetUserData().professionLevel = level; 
            }
            
            // Outside school-bus mode the "ingameSchool" scene is loaded; in school-bus mode it is
            // "ingame".
            if(!ModeInfo.GetSington().IsInSchoolBusMode()){
            	Loading.LoadScene("ingameSchool","Loading");	
            }else{
				Loading.LoadScene("ingame","Loading");	           
            }

            // After the load request, the icon switches to the opened sprite and hides its text,
            // but only if openBg is set.
            if (openBg != null)
            {
                gameObject.GetComponent<Image>().sprite = openBg; 
                levelText.gameObject.SetActive(false);
            }
            
            GoogleAnalyticsV4.instance.LogEvent("PlayLevel",
                     "Level" + level.ToString(),
                    "money",
                     0);
        }
    }
}
