/*
 * Holds one scene record's lock state and purchase key. LoadFromDict takes both from a dictionary,
 * then LoadFromSavedData reassigns each from the entry saved under the record key plus the field
 * name, with the dictionary value passed as the fallback.
 */
#pragma warning disable 219
#pragma warning disable 162

using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// One scene: its lock state and the purchase key that unlocks it.
    /// </summary>
    [System.Serializable]
    public class GDESceneDataData : IGDEData
    {
        public GDESceneDataData()
        {
             _key = string.Empty;
        }

        public GDESceneDataData(string key)
        {
             _key = key;
        }

        [SerializeField]
        private 	bool 	_isunlcok;
        static private	string	isunlcokKey = "isunlcok";
        public 	bool 	isunlcok
        {
            get { return _isunlcok; }
            // Unlocking writes "<key>_isunlcok" at once, and LoadFromSavedData reads that entry
            // over the dictionary default, so the scene stays unlocked on later loads.
            set { if(_isunlcok != value) { _isunlcok = value; GDEDataManager.SetBool( _key + "_" + isunlcokKey, _isunlcok); } }
        }

        [SerializeField]
        private 	string 	_paykey;
        static private	string	paykeyKey = "paykey";
        public 	string 	paykey
        {
            get { return _paykey; }
            set { if(_paykey != value) { _paykey = value; GDEDataManager.SetString( _key + "_" + paykeyKey, _paykey); } }
        }

        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            dict.TryGetBool( isunlcokKey, out _isunlcok );
            dict.TryGetString( paykeyKey, out _paykey );
            LoadFromSavedData( _key );
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
            // The purchase key can also be overridden from saved data: a string saved under this
            // name replaces the dictionary's value.
            _paykey = GDEDataManager.GetString( _key + "_" + paykeyKey, _paykey );
        }
    }
}
