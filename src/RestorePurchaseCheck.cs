/*
 * On Start, asks SDKManager which purchase keys can be restored and unlocks the matching game
 * data: each car whose buycarkeykey is restorable, and each scene whose paykey is. Car entries
 * come from every key of the "Car" schema and scene entries from the "SceneData" schema, both read
 * through Main's game data. The use flags choose which groups are processed.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class RestorePurchaseCheck : MonoBehaviour
{
    public bool useCarData = true;
    public bool useSceneData;
    public bool useModeData;
    public string modeBuyKey = "casual_0.99";
    bool giveGiftCar = false;
    List<GDECarData> carDatas = new List<GDECarData>();
    List<GDESceneDataData> sceneDatas = new List<GDESceneDataData>();
	// Use this for initialization
	void Start ()
    {
        RestorePurchase();
	}

    [ContextMenu("RestorePurchase")]
    public void RestorePurchase()
    {
        if (useCarData == true)
        {
            List<string> carKeys = Main.Sington().GetKeysBySchema("Car");
            foreach (var key in carKeys)
            {
                GDECarData _data;
                Main.Sington().GetGameDate().TryGetCustom(key, out _data);
                carDatas.Add(_data);
            }

            // The first pass marks restored cars and notes that a gift is due; the second pass
            // needs that flag, so a single loop would miss gift cars listed before the first
            // restored one.
            for (int i = 0; i < carDatas.Count; i++)
            {
                if (SDKManager.Instance().CheckRestoreItem(carDatas[i].buycarkeykey))
                {
                    carDatas[i].isunlcok = true;
                    // Once any car is restored, every car whose buycarneedrealmoney is "gift" is
                    // unlocked.
                    giveGiftCar = true;
                }
            }
            for (int i = 0; i < carDatas.Count; i++)
            {
                if (giveGiftCar)
                {
                    if(carDatas[i].buycarneedrealmoney == "gift")
                    {
                        carDatas[i].isunlcok = true;
                    }                    
                }
            }
        }

        if (useSceneData)
        {
            List<string> sceneKeys = Main.Sington().GetKeysBySchema("SceneData");
            foreach (var key in sceneKeys)
            {
                GDESceneDataData _data;
                Main.Sington().GetGameDate().TryGetCustom(key, out _data);
                sceneDatas.Add(_data);
            }

            // Scenes have no gift rule; only those whose own key is restorable are unlocked.
            for (int i = 0; i < sceneDatas.Count; i++)
            {
                if(SDKManager.Instance().CheckRestoreItem(sceneDatas[i].paykey) == true)
                {
                    sceneDatas[i].isunlcok = true;
                }
            }
        }

        if(useModeData == true)
        {
        }

        
    }
}
