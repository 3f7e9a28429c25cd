/*
 * Applies a car record's saved paint and wheel textures to the assigned materials. If an
 * RCCCarControllerV2 is present, it also sets steering and top speed from the car's level. It
 * registers for three notifications so the saved look can be reapplied, or the temporary wheel or
 * paint previewed.
 */
using UnityEngine;
using GameDataEditor;
using milaTor.CarIn;

public class PartyBus : MonoBehaviour {
    public Material body;
    public Material wheel;
    public string CarName = "car1";
    public GameObject[] borads;
    public GameObject[] boradHolders;
    public Transform lan;
    public GameObject nowConnetBody;

	// Use this for initialization
	void Awake () {
        FreashPartyBusSurface();
        // The notification names equal the method names below.
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Wheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface_Temp_Color");
    }
    public void FreashPartyBusSurface() {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null) {
            Texture tex;
            // Textures load from Resources under "CarTex/"; changing a Material asset affects
            // every renderer that shares it.
            tex = (Texture)Resources.Load("CarTex/" + data.nowpaint.resouce);
            body.SetTexture("_MainTex", tex);
            tex = (Texture)Resources.Load("CarTex/" + data.nowwheel.resouce);
            wheel.SetTexture("_MainTex", tex);
            if (GetComponent<RCCCarControllerV2>() != null)
            {
                // Stat = base + level * step; e.g. handl 30, nowLevel 2 and handlAdd 5 give a
                // steer angle of 40.
                GetComponent<RCCCarControllerV2>().steerAngle = data.handl + data.nowLevel * data.handlAdd;
                GetComponent<RCCCarControllerV2>().maxspeed = data.speed + data.nowLevel * data.speedAdd;
            }
        }
    }
    /// <summary>
    /// Temporary preview: swaps only the wheel texture and leaves the controller stats untouched.
    /// </summary>
    public void FreashPartyBusSurface_Temp_Wheel() {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            Texture tex;
            tex = (Texture)Resources.Load("CarTex/" + data.tempwheel.resouce);
            wheel.SetTexture("_MainTex", tex);
        }
    }
    public void FreashPartyBusSurface_Temp_Color()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        if (data != null)
        {
            Texture tex;
            tex = (Texture)Resources.Load("CarTex/" + data.temppaint.resouce);
            body.SetTexture("_MainTex", tex);
        }
    }
}
