/*
 * Holds the player's progress record: coins, the current car, three level counters, two flags and
 * a free mode reward count. LoadFromDict takes the defaults from a dictionary and then calls
 * LoadFromSavedData to reassign each field from its saved entry, and every setter saves a change
 * at once under the record key joined to the field name. Saved progress is found again only if the
 * record is loaded with the same key each time.
 */
#pragma warning disable 219
#pragma warning disable 162

using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// The player's progress. Each field has a default from the data dictionary, and a saved value
    /// stored under "UserData_&lt;field&gt;" overrides it.
    /// </summary>
    [System.Serializable]
    public class GDEUserDataData : IGDEData
    {
        public GDEUserDataData()
        {
             _key = string.Empty;
        }

        /// <summary>
        /// A record built with a key saves through its setters immediately, even before any load
        /// method runs; until then its fields hold type defaults.
        /// </summary>
        public GDEUserDataData(string key)
        {
             _key = key;
        }

        [SerializeField]
        private 	int 	_money;
        static private	string	moneyKey = "money";
        public 	int 	money
        {
            get { return _money; }
            // Example: with key "UserData" and money at 100, setting 150 writes 150 under
            // "UserData_money". Setting 100 afterwards writes again because the value changed,
            // while setting 150 twice in a row writes only once.
            set { if(_money != value) { _money = value; GDEDataManager.SetInt( _key + "_" + moneyKey, _money); } }
        }

        [SerializeField]
        private 	string 	_nowcar;
        static private	string	nowcarKey = "nowcar";
        public 	string 	nowcar
        {
            get { return _nowcar; }
            set { if(_nowcar != value) { _nowcar = value; GDEDataManager.SetString( _key + "_" + nowcarKey, _nowcar); } }
        }

        [SerializeField]
        private 	int 	_nowlevel;
        static private	string	nowlevelKey = "nowlevel";
        public 	int 	nowlevel
        {
            get { return _nowlevel; }
            set { if(_nowlevel != value) { _nowlevel = value; GDEDataManager.SetInt( _key + "_" + nowlevelKey, _nowlevel); } }
        }

        [SerializeField]
        private 	int 	_professionLevel;
        static private	string	professionLevelKey = "professionLevel";
        public 	int 	professionLevel
        {
            get { return _professionLevel; }
            set { if(_professionLevel != value) { _professionLevel = value; GDEDataManager.SetInt( _key + "_" + professionLevelKey, _professionLevel); } }
        }

        [SerializeField]
        private 	int 	_schoolLevel;
        static private	string	schoolLevelKey = "schoolLevel";
        public 	int 	schoolLevel
        {
            get { return _schoolLevel; }
            set { if(_schoolLevel != value) { _schoolLevel = value; GDEDataManager.SetInt( _key + "_" + schoolLevelKey, _schoolLevel); } }
        }

        [SerializeField]
        private 	bool 	_ThirdModeIsUlock;
        static private	string	ThirdModeIsUlockKey = "ThirdModeIsUlock";
        public 	bool 	ThirdModeIsUlock
        {
            get { return _ThirdModeIsUlock; }
            set { if(_ThirdModeIsUlock != value) { _ThirdModeIsUlock = value; GDEDataManager.SetBool( _key + "_" + ThirdModeIsUlockKey, _ThirdModeIsUlock); } }
        }

        [SerializeField]
        private 	bool 	_IsSubscribe;
        static private	string	IsSubscribeKey = "IsSubscribe";
        public 	bool 	IsSubscribe
        {
            get { return _IsSubscribe; }
            set { if(_IsSubscribe != value) { _IsSubscribe = value; GDEDataManager.SetBool( _key + "_" + IsSubscribeKey, _IsSubscribe); } }
        }

        [SerializeField]
        private 	int 	_freeModeCheckPointReward;
        static private	string	freeModeCheckPointRewardKey = "freeModeCheckPointReward";
        public 	int 	freeModeCheckPointReward
        {
            get { return _freeModeCheckPointReward; }
            // As with every int field, the value is saved as given; no range is enforced here, so
            // negative counts are stored too.
            set { if(_freeModeCheckPointReward != value) { _freeModeCheckPointReward = value; GDEDataManager.SetInt( _key + "_" + freeModeCheckPointRewardKey, _freeModeCheckPointReward); } }
        }

        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            dict.TryGetInt( moneyKey, out _money );
            dict.TryGetString( nowcarKey, out _nowcar );
            dict.TryGetInt( nowlevelKey, out _nowlevel );
            dict.TryGetInt( professionLevelKey, out _professionLevel );
            dict.TryGetInt( schoolLevelKey, out _schoolLevel );
            dict.TryGetBool( ThirdModeIsUlockKey, out _ThirdModeIsUlock );
            dict.TryGetBool( IsSubscribeKey, out _IsSubscribe );
            dict.TryGetInt( freeModeCheckPointRewardKey, out _freeModeCheckPointReward );
            // Reading the dictionary first and saved data second is what lets progress survive a
            // reload; the dictionary only matters for fields that were never saved.
            LoadFromSavedData( _key );
        }

        /// <summary>
        /// Every field is reassigned from GDEDataManager with its current value as the fallback, so
        /// calling this alone refreshes the record without losing fields that have no saved entry.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // Example: on a fresh save where the dictionary gives money 0, this yields 0; once the
            // money setter has stored 250, this line yields 250 on the next load.
            _money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
            _nowcar = GDEDataManager.GetString( _key + "_" + nowcarKey, _nowcar );
            _nowlevel = GDEDataManager.GetInt( _key + "_" + nowlevelKey, _nowlevel );
            _professionLevel = GDEDataManager.GetInt( _key + "_" + professionLevelKey, _professionLevel );
            _schoolLevel = GDEDataManager.GetInt( _key + "_" + schoolLevelKey, _schoolLevel );
            _ThirdModeIsUlock = GDEDataManager.GetBool( _key + "_" + ThirdModeIsUlockKey, _ThirdModeIsUlock );
            _IsSubscribe = GDEDataManager.GetBool( _key + "_" + IsSubscribeKey, _IsSubscribe );
            _freeModeCheckPointReward = GDEDataManager.GetInt( _key + "_" + freeModeCheckPointRewardKey, _freeModeCheckPointReward );
        }
    }
}
