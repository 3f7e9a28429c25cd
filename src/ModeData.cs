/*
 * Describes the game modes. Each ModeItem keeps its settings as serialized fields, but reads and
 * writes its unlock flag, last position, angle and first-entry flag straight to PlayerPrefs under
 * keys built from modeName. Its OilData does the same for the current oil level and purchase flag,
 * keyed by oilName. Two items sharing a name therefore share that saved state. CopyData on each
 * level copies field by field into an existing object.
 */
using UnityEngine;
using GameDataEditor;

/// <summary>
/// 模式数据
/// </summary>
public class ModeData : ScriptableObject
{
    public ModeItem[] modes;

    //复制数据
    public void CopyData(ModeData _modeData)
    {
        // Indexes _modeData.modes with the same i, so the source needs at least as many modes as
        // this one or an IndexOutOfRangeException is thrown; extra source modes are ignored.
        for (int i = 0; i < this.modes.Length; i++)
        {
            this.modes[i].CopyData(_modeData.modes[i]);
        }
    }
}

/// <summary>
/// 模式
/// </summary>
[System.Serializable]
public class ModeItem
{
    [Header("模式种类")]
    public ModeTypes ModeTye;

    [Header("是否使用油量")]
    public bool useOil;
    //模式的油量数据
    [Header("----油量数据----")]
    public OilData oilData;

    [Header("----模式名称----")]
    public string modeName = "FreeMode1";
    //是否解锁
    public bool unlock
    {
        get
        {
            // Stored as 1 or 0; a key never written reads 0, so a mode starts locked.
            return (PlayerPrefs.GetInt(modeName + "unlock", 0) == 1);
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(modeName + "unlock", 1);
            }
            else
            {
                PlayerPrefs.SetInt(modeName + "unlock", 0);
            }
        }
    }

    [Header("解锁所需的星星数量")]
    public int unlockStar = 36;

    /// <summary>
    /// 上次退出模式的位置
    /// </summary>
    public Vector3 oldPosition
    {
        get
        {
            // Each axis is its own float key, e.g. FreeMode1oldPositionX; an unsaved position
            // reads as (0,0,0).
            return new Vector3(PlayerPrefs.GetFloat(modeName + "oldPositionX", 0),
                PlayerPrefs.GetFloat(modeName + "oldPositionY", 0),
                PlayerPrefs.GetFloat(modeName + "oldPositionZ", 0));
        }
        set
        {
            PlayerPrefs.SetFloat(modeName + "oldPositionX", value.x);
            PlayerPrefs.SetFloat(modeName + "oldPositionY", value.y);
            PlayerPrefs.SetFloat(modeName + "oldPositionZ", value.z);
        }
    }

    /// <summary>
    /// 上次退出模式的角度
    /// </summary>
    public Vector3 oldAngle
    {
        get
        {
            return new Vector3(PlayerPrefs.GetFloat(modeName + "oldAngleX", 0),
                PlayerPrefs.GetFloat(modeName + "oldAngleY", 0),
                PlayerPrefs.GetFloat(modeName + "oldAngleZ", 0));
        }
        set
        {
            PlayerPrefs.SetFloat(modeName + "oldAngleX", value.x);
            PlayerPrefs.SetFloat(modeName + "oldAngleY", value.y);
            PlayerPrefs.SetFloat(modeName + "oldAngleZ", value.z);
        }
    }

    /// <summary>
    /// 是否进入过自由模式
    /// </summary>
    public bool haveEnteredFreeMode
    {
        get
        {
            return (PlayerPrefs.GetInt(modeName + "haveEnteredFreeMode", 0) == 1);
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(modeName + "haveEnteredFreeMode", 1);
            }
            else
            {
                PlayerPrefs.SetInt(modeName + "haveEnteredFreeMode", 0);
            }
        }
    }

    [Header("美金购买模式的价格")]
    public float usdPrice = 0.99f;

    [Header("美金购买模式的Key")]
    public string usdBuyKey = "FreeMode_0.99";
    //复制数据
    public void CopyData(ModeItem _ModeItem)
    {
        this.ModeTye = _ModeItem.ModeTye;
        // modeName is copied first so the PlayerPrefs-backed values below are read from the
        // source's keys and written under the new name rather than the old one.
        this.modeName = _ModeItem.modeName;
        this.unlock = _ModeItem.unlock;
        this.useOil = _ModeItem.useOil;
        // Needs oilData set on both items; the oil values are copied into the existing OilData,
        // not shared.
        this.oilData.CopyData(_ModeItem.oilData);
        this.unlockStar = _ModeItem.unlockStar;
        this.oldPosition = _ModeItem.oldPosition;
        this.oldAngle = _ModeItem.oldAngle;
        this.haveEnteredFreeMode = _ModeItem.haveEnteredFreeMode;
        this.usdPrice = _ModeItem.usdPrice;
        this.usdBuyKey = _ModeItem.usdBuyKey;
    }
}

[System.Serializable]
/// <summary>
/// 油量数据
/// </summary>
public class OilData
{
    [Header("油量名字-作为油量唯一的ID")]
    public string oilName = "Oil_1";
    //保存当前的油量
    public float nowOil
    {
        get
        {
            // Defaults to 100 when nothing has been saved, matching the default maxOil, so a fresh
            // oilName starts full.
            return PlayerPrefs.GetFloat(oilName + "_nowOil", 100);
        }
        set
        {
            PlayerPrefs.SetFloat(oilName + "_nowOil", value);
        }
    }

    [Header("最大油量")]
    public float maxOil = 100;
    [Header("自然恢复油量所需要的时间")]
    //自动恢复油量的时间
    public float waitFullOilTime = 30 * 60;
    [Header("满油可以使用的时间")]
    //满油可以使用的时间，如果可以使用药片，则装满这个值
    public float oilUseTime = 5 * 60;

    [Header("美金购买价格")]
    public float usdBuyPrice = 0.99f;
    [Header("美金购买Key")]
    public string usdBuyKey = "Oil_1";
    //美金是否购买
    public bool usdBought
    {
        get
        {
            return (PlayerPrefs.GetInt(oilName + "usdBought", 0) == 1);
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt(oilName + "usdBought", 1);
            }
            else
            {
                PlayerPrefs.SetInt(oilName + "usdBought", 0);
            }
        }
    }

    [Header("当在此场景是不自动恢复油量")]
    public string dontUpdataOilScene = "ingame";

    //复制数据
    public void CopyData(OilData _OilData)
    {
        // oilName first, for the same reason as in ModeItem.CopyData: nowOil and usdBought then
        // land under the copied name's keys.
        this.oilName = _OilData.oilName;
        this.nowOil = _OilData.nowOil;
        this.maxOil = _OilData.maxOil;
        this.waitFullOilTime = _OilData.waitFullOilTime;
        this.oilUseTime = _OilData.oilUseTime;
        this.usdBuyPrice = _OilData.usdBuyPrice;
        this.usdBuyKey = _OilData.usdBuyKey;
        this.usdBought = _OilData.usdBought;
        this.dontUpdataOilScene = _OilData.dontUpdataOilScene;
    }
}
