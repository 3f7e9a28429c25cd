/*
 * Persistent, lazily created singleton around GDEDataManager. Awake loads the "gde_data" set, and
 * the helpers return keys by schema, typed records, the per-mode level record and the cached user
 * record. Update opens an "ExitGame" prefab on Escape outside loading and in-game scenes, and
 * `PlaySoundEffect` wraps MasterAudio to return the playing AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class Main : MonoBehaviour {
    public int nowCoins = 0;
    static Main mainSington;
    [SerializeField]
    GDEUserDataData data;
    public int nowLevel = 1;
    void Awake()
    {
        // AddComponent runs Awake immediately, so the data manager is initialised before Sington
        // first returns the instance.
        GDEDataManager.Init("gde_data",false);
    }
    /// <summary>
    /// Returns one entry per schema key, in key order, each fetched through TryGetCustom.
    /// </summary>
    public List<T> GetAnyData<T>(string name) where T:IGDEData,new()
    {
        List<T> datas = new List<T>();
        List<string> keys = Sington().GetKeysBySchema(name);
        for (int i = 0; i < keys.Count; i++) {
            T getData;
            GDEDataManager.DataDictionary.TryGetCustom(keys[i], out getData);
            datas.Add(getData);
        }
      
        return datas;
    }
    public Dictionary<string, object> GetGameDate() {
        return GDEDataManager.DataDictionary;
    }
    //get DataKeys by schemaName
    public List<string> GetKeysBySchema(string schemaName)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(schemaName, out keys);
        return keys;
    }
    /// <summary>
    /// mainSington is assigned only here, on a new "Main" object kept across scene loads; later
    /// calls return that same component.
    /// </summary>
    public static Main Sington()
    {
        if(mainSington==null)
        {
            GameObject obj=new GameObject();
           
            obj.name = "Main";
            GameObject.DontDestroyOnLoad(obj);
            mainSington = obj.AddComponent<Main>();
            return mainSington;
        }
        else
        {
            return mainSington;
        }
    }
    public GDELevelDataData GetNowLevelData(int levelIndex) {
       
        GDELevelDataData data;
        // Outside school-bus mode the key is "schoollevel" + index; in school-bus mode it is
        // "level" + index, e.g. index 3 gives "level3".
        if(!ModeInfo.GetSington().IsInSchoolBusMode())
            Main.Sington().GetGameDate().TryGetCustom("schoollevel" + levelIndex, out data);
        else
            Main.Sington().GetGameDate().TryGetCustom("level" + levelIndex, out data);
        return data;
    }
    public GDEUserDataData GetUserData()
    {
        // The cached record is refetched only when it is null or its Key is empty; otherwise the
        // same instance is returned.
        if (data==null||string.IsNullOrEmpty(data.Key))
        {
            GDEDataManager.DataDictionary.TryGetCustom("UserData", out data);
        }
        return data;
    }
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape does nothing in the "Loading" scene or in any scene whose name contains
            // "ingame".
            if (Application.loadedLevelName == "Loading" ||
                Application.loadedLevelName.Contains("ingame"))
                return;
            // The name lookup stops a second dialog from opening; the clone is renamed so the
            // lookup finds it.
            if (GameObject.Find("ExitGame") == null) {
                GameObject exit = Instantiate(Resources.Load("ExitGame")) as GameObject;
                exit.name = "ExitGame";
            }
        }
	}
    public static AudioSource PlaySoundEffect(string soundName)
    {
        AudioSource source = null;
        if (!string.IsNullOrEmpty(soundName))
        {
            // Returns the AudioSource of the variation that played, or null when the name is empty
            // or MasterAudio reports no acting variation.
            PlaySoundResult result = MasterAudio.PlaySound(soundName);
            if (result != null && result.ActingVariation != null)
                source = result.ActingVariation.GetComponent<AudioSource>();
            else
                source = null;
        }
        else
        {
            source = null;
        }
        return source;
    }
}
