/*
 * Holds the PlayerPrefs key names for the game modes, their unlocks and a saved car pose, and
 * wraps reads and writes of those prefs. GetSington lazily creates one instance on a new
 * GameObject that persists across scene loads, so callers in any scene share the same key strings.
 * Flags are stored as ints, where 1 means set and any other value reads as false.
 */
using UnityEngine;

public class ModeInfo : MonoBehaviour {

	static ModeInfo sington;
	public string IsFreeMode = "IsFreeMode";
	public string IsSchoolBusMode="IsSchoolBusMode";
    public string IsCityBusMode = "IsCitylBusMode";

    public string FreeModeIsUnLock="FreeModeIsUnLock";
	public string SchoolBusModeIsUnlock="SchoolBusModeIsUnlock";
	public string CityBusModeIsUnlock="CityBusModeIsUnlock";

	public string HaveEnteredFreeMode="HaveEnteredFreeMode";
    public string HasShowFreeModeUnlockDialogPrefsKey="HasShowFreeModeUnlockDialog";

	public string carPosition_X="carPosition_X";
	public string carPosition_Y="carPosition_Y";
	public string carPosition_Z="carPosition_Z";
	public string carAngle_X="carAngle_X";
	public string carAngle_Y="carAngle_Y";
	public string carAngle_Z="carAngle_Z";

	/// <summary>
	/// Only the static field is checked; an existing ModeInfo placed in a scene is not searched
	/// for.
	/// </summary>
	public static ModeInfo GetSington()
	{
		if(sington==null)
		{
			GameObject obj=new GameObject();
			obj.name="ModeInfoSington";
			GameObject.DontDestroyOnLoad(obj);
			sington=obj.AddComponent<ModeInfo>();
		}
		return sington;
	}
	/// <summary>
	/// Saves the position and Euler angles as six separate float prefs. oldCarPosition and
	/// oldCarAngle read them back, returning zeros for keys that were never stored.
	/// </summary>
	public void StoreCarPosition(Vector3 position,Vector3 angle)
	{
		PlayerPrefs.SetFloat(carPosition_X,position.x);
		PlayerPrefs.SetFloat(carPosition_Y,position.y);
		PlayerPrefs.SetFloat(carPosition_Z,position.z);
		
		PlayerPrefs.SetFloat(carAngle_X,angle.x);
		PlayerPrefs.SetFloat(carAngle_Y,angle.y);
		PlayerPrefs.SetFloat(carAngle_Z,angle.z);
	}
	public Vector3 oldCarPosition()
	{
		return new Vector3(PlayerPrefs.GetFloat(carPosition_X),PlayerPrefs.GetFloat(carPosition_Y),PlayerPrefs.GetFloat(carPosition_Z));
	}
	public Vector3 oldCarAngle()
	{
		return new Vector3(PlayerPrefs.GetFloat(carAngle_X),PlayerPrefs.GetFloat(carAngle_Y),PlayerPrefs.GetFloat(carAngle_Z));
	}


    void Start()
    {
        // Repeating the call here does nothing after the first launch because of the FristTime_Set
        // guard.
        GameStartSet();
    }
	public void GameStartSet()
	{
        // Runs only on the very first launch: it sets the free-mode flags to 0 and sets
        // FristTime_Set so this block never runs again.
        if (PlayerPrefs.GetInt("FristTime_Set", 0) == 0)
        {
            PlayerPrefs.SetInt(IsFreeMode, 0);
            PlayerPrefs.SetInt(FreeModeIsUnLock, 0);
            PlayerPrefs.SetInt(HaveEnteredFreeMode, 0);

            PlayerPrefs.SetInt("FristTime_Set", 1);
        }
        
	}
	
	public bool IsInFreeMode()
	{
		if(PlayerPrefs.GetInt(IsFreeMode)==1)
			return true;
		return false;
	}
	public bool IsInSchoolBusMode()
	{
		if(PlayerPrefs.GetInt(IsSchoolBusMode)==1)
			return true;
		return false;
	}

	public bool IsInCityBusMode()
	{
		if (PlayerPrefs.GetInt(IsCityBusMode) == 1)
			return true;
		return false;
	}
	
	/// <summary>
	/// Not a pure check. When collected stars reach NeedUnlockStar, it also writes FreeModeIsUnLock
	/// = 1, so the unlock persists even if the star count later reads lower. Otherwise it falls
	/// back to the stored flag, which purchases or ads may have set.
	/// </summary>
	public bool UnlockFreeMode()
	{
		if(GameConfiguration.GetNowUnLockStar()>=GameConfiguration.NeedUnlockStar)
		{
			PlayerPrefs.SetInt(FreeModeIsUnLock,1);
			return true;
		}
        if (PlayerPrefs.GetInt (FreeModeIsUnLock) == 1) {
			return true ;
		}
		
		return false;
	}
	public bool UnlockSchoolBusMode()
	{
		if(PlayerPrefs.GetInt(SchoolBusModeIsUnlock,0)==1)
		{
			return true;
		}
		return false;
	}

	public bool UnlockCityBusMode()
	{
		if (PlayerPrefs.GetInt(CityBusModeIsUnlock, 0) == 1)
		{
			return true;
		}
		return false;

	}
	
	public bool HasEnterFreeMode()
	{
		return PlayerPrefs.GetInt(HaveEnteredFreeMode,0)==1;
	}

    public bool HasShowFreeModeUnlockDialog
    {
        get { return PlayerPrefs.GetInt(HasShowFreeModeUnlockDialogPrefsKey,0) == 1; }
        set { PlayerPrefs.SetInt(HasShowFreeModeUnlockDialogPrefsKey, value ? 1 : 0); }
    }

    /// <summary>
    /// Unlike UnlockFreeMode, this only compares stars and neither reads nor writes the stored
    /// flag.
    /// </summary>
    public bool CanAutoMaticUnlockFreeMode()
    {
        return NowStarNumber() >= GameConfiguration.NeedUnlockStar;
    }

    public int NowStarNumber()
    {
        return GameConfiguration.GetNowUnLockStar();
    }
}
