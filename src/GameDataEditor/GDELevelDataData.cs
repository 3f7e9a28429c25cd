/*
 * Holds one level record's lock state and star count. Both are loaded from a dictionary and then
 * replaced by values saved under the record key, and each setter saves a changed value under that
 * same key.
 */
#pragma warning disable 219
#pragma warning disable 162

using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// One level ("levelN" or "schoollevelN"): its lock state and the stars earned.
    /// </summary>
    [System.Serializable]
    public class GDELevelDataData : IGDEData
    {
        public GDELevelDataData()
        {
             _key = string.Empty;
        }

        public GDELevelDataData(string key)
        {
             _key = key;
        }

        [SerializeField]
        private 	bool 	_isunlcok;
        static private	string	isunlcokKey = "isunlcok";
        public 	bool 	isunlcok
        {
            get { return _isunlcok; }
            set { if(_isunlcok != value) { _isunlcok = value; GDEDataManager.SetBool( _key + "_" + isunlcokKey, _isunlcok); } }
        }

        [SerializeField]
        private 	int 	_nowStars;
        static private	string	nowStarsKey = "nowStars";
        public 	int 	nowStars
        {
            get { return _nowStars; }
            // GameConfiguration.GetNowUnLockStar sums this field over every LevelData record, so a
            // changed star count feeds the free mode total straight away; setting the same count
            // again saves nothing.
            set { if(_nowStars != value) { _nowStars = value; GDEDataManager.SetInt( _key + "_" + nowStarsKey, _nowStars); } }
        }

        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            dict.TryGetBool( isunlcokKey, out _isunlcok );
            dict.TryGetInt( nowStarsKey, out _nowStars );
            // This runs after the dictionary reads, so saved values replace the dictionary values
            // rather than the reverse.
            LoadFromSavedData( _key );
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
            _nowStars = GDEDataManager.GetInt( _key + "_" + nowStarsKey, _nowStars );
        }
    }
}
