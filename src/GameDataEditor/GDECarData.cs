/*
 * Keeps one car record in step with saved data. LoadFromDict reads every field from a dictionary
 * by its bare field name, then calls LoadFromSavedData, which reassigns each scalar and item field
 * from GDEDataManager under the record key plus an underscore plus the field name, passing the
 * field's current value as the fallback. Each setter writes a new value back under that same
 * composite key, so loading and saving agree only while _key and the static field names stay the
 * same. The paint and wheel lists are filled only from the dictionary and have no setter.
 */
#pragma warning disable 219
#pragma warning disable 162

using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// One car. Each field has a default from the data dictionary, and a saved value stored under
    /// "&lt;key&gt;_&lt;field&gt;" overrides it. Paint and wheel fields refer to Item entries by key.
    /// </summary>
    [System.Serializable]
    public class GDECarData : IGDEData
    {
        /// <summary>
        /// Leaves the key empty, so until LoadFromDict or LoadFromSavedData assigns a real key, any
        /// setter called on this record saves under a key built from the empty prefix.
        /// </summary>
        public GDECarData()
        {
             _key = string.Empty;
        }

        /// <summary>
        /// Sets only the key: fields keep their type defaults until a load method runs, but setters
        /// already save under this key.
        /// </summary>
        public GDECarData(string key)
        {
             _key = key;
        }

        /// <summary>
        /// SerializeField lets Unity serialize the private backing field, while the public property
        /// is the only path here that also persists a change.
        /// </summary>
        [SerializeField]
        private 	bool 	_isunlcok;
        /// <summary>
        /// Each static name serves twice: as the entry name LoadFromDict reads from the dictionary
        /// and as the suffix of the saved key, so renaming one stops both the default and any
        /// earlier saved value from loading.
        /// </summary>
        static private	string	isunlcokKey = "isunlcok";
        public 	bool 	isunlcok
        {
            get { return _isunlcok; }
            // The inequality check means assigning the value already held saves nothing; a real
            // change on a record keyed "car1" is written under "car1_isunlcok".
            // GetFirstPurchaseReward unlocks gift cars through this setter, so each unlock is
            // saved as it happens.
            set { if(_isunlcok != value) { _isunlcok = value; GDEDataManager.SetBool( _key + "_" + isunlcokKey, _isunlcok); } }
        }

        [SerializeField]
        private 	int 	_money;
        static private	string	moneyKey = "money";
        public 	int 	money
        {
            get { return _money; }
            set { if(_money != value) { _money = value; GDEDataManager.SetInt( _key + "_" + moneyKey, _money); } }
        }

        [SerializeField]
        private 	string 	_buycarneedrealmoney;
        static private	string	buycarneedrealmoneyKey = "buycarneedrealmoney";
        /// <summary>
        /// GetFirstPurchaseReward compares this field with "gift" using string ==, which is ordinal
        /// equality, so case and spacing must match exactly for a car to be unlocked.
        /// </summary>
        public 	string 	buycarneedrealmoney
        {
            get { return _buycarneedrealmoney; }
            set { if(_buycarneedrealmoney != value) { _buycarneedrealmoney = value; GDEDataManager.SetString( _key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney); } }
        }

        [SerializeField]
        private 	string 	_buycarkeykey;
        static private	string	buycarkeykeyKey = "buycarkeykey";
        public 	string 	buycarkeykey
        {
            get { return _buycarkeykey; }
            set { if(_buycarkeykey != value) { _buycarkeykey = value; GDEDataManager.SetString( _key + "_" + buycarkeykeyKey, _buycarkeykey); } }
        }

        [SerializeField]
        private 	string 	_unlockCarType;
        static private	string	unlockCarTypeKey = "unlockCarType";
        public 	string 	unlockCarType
        {
            get { return _unlockCarType; }
            set { if(_unlockCarType != value) { _unlockCarType = value; GDEDataManager.SetString( _key + "_" + unlockCarTypeKey, _unlockCarType); } }
        }

        [SerializeField]
        private 	bool 	_isSchoolBus;
        static private	string	isSchoolBusKey = "isSchoolBus";
        public 	bool 	isSchoolBus
        {
            get { return _isSchoolBus; }
            set { if(_isSchoolBus != value) { _isSchoolBus = value; GDEDataManager.SetBool( _key + "_" + isSchoolBusKey, _isSchoolBus); } }
        }

        [SerializeField]
        private 	bool 	_showNewCarFlag;
        static private	string	showNewCarFlagKey = "showNewCarFlag";
        public 	bool 	showNewCarFlag
        {
            get { return _showNewCarFlag; }
            set { if(_showNewCarFlag != value) { _showNewCarFlag = value; GDEDataManager.SetBool( _key + "_" + showNewCarFlagKey, _showNewCarFlag); } }
        }

        [SerializeField]
        private 	string 	_toshow;
        static private	string	toshowKey = "toshow";
        public 	string 	toshow
        {
            get { return _toshow; }
            set { if(_toshow != value) { _toshow = value; GDEDataManager.SetString( _key + "_" + toshowKey, _toshow); } }
        }

        [SerializeField]
        private 	int 	_nowLevel;
        static private	string	nowLevelKey = "nowLevel";
        public 	int 	nowLevel
        {
            get { return _nowLevel; }
            set { if(_nowLevel != value) { _nowLevel = value; GDEDataManager.SetInt( _key + "_" + nowLevelKey, _nowLevel); } }
        }

        [SerializeField]
        private 	int 	_upDateMoney;
        static private	string	upDateMoneyKey = "upDateMoney";
        public 	int 	upDateMoney
        {
            get { return _upDateMoney; }
            set { if(_upDateMoney != value) { _upDateMoney = value; GDEDataManager.SetInt( _key + "_" + upDateMoneyKey, _upDateMoney); } }
        }

        [SerializeField]
        private 	string 	_fullUpdatekey;
        static private	string	fullUpdatekeyKey = "fullUpdatekey";
        public 	string 	fullUpdatekey
        {
            get { return _fullUpdatekey; }
            set { if(_fullUpdatekey != value) { _fullUpdatekey = value; GDEDataManager.SetString( _key + "_" + fullUpdatekeyKey, _fullUpdatekey); } }
        }

        [SerializeField]
        private 	int 	_speed;
        static private	string	speedKey = "speed";
        public 	int 	speed
        {
            get { return _speed; }
            set { if(_speed != value) { _speed = value; GDEDataManager.SetInt( _key + "_" + speedKey, _speed); } }
        }

        [SerializeField]
        private 	int 	_speedAdd;
        static private	string	speedAddKey = "speedAdd";
        public 	int 	speedAdd
        {
            get { return _speedAdd; }
            set { if(_speedAdd != value) { _speedAdd = value; GDEDataManager.SetInt( _key + "_" + speedAddKey, _speedAdd); } }
        }

        [SerializeField]
        private 	int 	_handl;
        static private	string	handlKey = "handl";
        public 	int 	handl
        {
            get { return _handl; }
            set { if(_handl != value) { _handl = value; GDEDataManager.SetInt( _key + "_" + handlKey, _handl); } }
        }

        [SerializeField]
        private 	int 	_handlAdd;
        static private	string	handlAddKey = "handlAdd";
        public 	int 	handlAdd
        {
            get { return _handlAdd; }
            set { if(_handlAdd != value) { _handlAdd = value; GDEDataManager.SetInt( _key + "_" + handlAddKey, _handlAdd); } }
        }

        [SerializeField]
        private 	GDEItemData 	_nowpaint;
        static private	string	nowpaintKey = "nowpaint";
        public 	GDEItemData 	nowpaint
        {
            get { return _nowpaint; }
            // Item fields hold GDEItemData records and are stored whole through SetCustom; the !=
            // check uses whatever equality GDEItemData has, which is reference comparison unless
            // that type overloads the operator.
            set { if(_nowpaint != value) { _nowpaint = value; GDEDataManager.SetCustom( _key + "_" + nowpaintKey, _nowpaint); } }
        }

        [SerializeField]
        private 	GDEItemData 	_nowwheel;
        static private	string	nowwheelKey = "nowwheel";
        public 	GDEItemData 	nowwheel
        {
            get { return _nowwheel; }
            set { if(_nowwheel != value) { _nowwheel = value; GDEDataManager.SetCustom( _key + "_" + nowwheelKey, _nowwheel); } }
        }

        [SerializeField]
        private 	GDEItemData 	_temppaint;
        static private	string	temppaintKey = "temppaint";
        public 	GDEItemData 	temppaint
        {
            get { return _temppaint; }
            set { if(_temppaint != value) { _temppaint = value; GDEDataManager.SetCustom( _key + "_" + temppaintKey, _temppaint); } }
        }

        [SerializeField]
        private 	GDEItemData 	_tempwheel;
        static private	string	tempwheelKey = "tempwheel";
        public 	GDEItemData 	tempwheel
        {
            get { return _tempwheel; }
            set { if(_tempwheel != value) { _tempwheel = value; GDEDataManager.SetCustom( _key + "_" + tempwheelKey, _tempwheel); } }
        }

        [SerializeField]
        private 	List<GDEItemData> 	_paint_list;
        static private	string	paint_listKey = "paint_list";
        /// <summary>
        /// There is no setter: callers can change the list's contents, but nothing in this class
        /// saves the list, and LoadFromSavedData does not read it back.
        /// </summary>
        public 	List<GDEItemData> 	paint_list
        {
            get { return _paint_list; }
        }

        [SerializeField]
        private 	List<GDEItemData> 	_wheel_list;
        static private	string	wheel_listKey = "wheel_list";
        public 	List<GDEItemData> 	wheel_list
        {
            get { return _wheel_list; }
        }

        /// <summary>
        /// The order is required: LoadFromSavedData uses each field's present value as its
        /// fallback, so the dictionary defaults must already be in place, or fields with nothing
        /// saved would keep type defaults.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            // The key must be set before LoadFromSavedData builds the saved keys from it;
            // LoadFromSavedData then assigns the same value again.
            _key = dataKey;
            dict.TryGetBool( isunlcokKey, out _isunlcok );
            dict.TryGetInt( moneyKey, out _money );
            dict.TryGetString( buycarneedrealmoneyKey, out _buycarneedrealmoney );
            dict.TryGetString( buycarkeykeyKey, out _buycarkeykey );
            dict.TryGetString( unlockCarTypeKey, out _unlockCarType );
            dict.TryGetBool( isSchoolBusKey, out _isSchoolBus );
            dict.TryGetBool( showNewCarFlagKey, out _showNewCarFlag );
            dict.TryGetString( toshowKey, out _toshow );
            dict.TryGetInt( nowLevelKey, out _nowLevel );
            dict.TryGetInt( upDateMoneyKey, out _upDateMoney );
            dict.TryGetString( fullUpdatekeyKey, out _fullUpdatekey );
            dict.TryGetInt( speedKey, out _speed );
            dict.TryGetInt( speedAddKey, out _speedAdd );
            dict.TryGetInt( handlKey, out _handl );
            dict.TryGetInt( handlAddKey, out _handlAdd );
            dict.TryGetCustom( nowpaintKey, out _nowpaint );
            dict.TryGetCustom( nowwheelKey, out _nowwheel );
            dict.TryGetCustom( temppaintKey, out _temppaint );
            dict.TryGetCustom( tempwheelKey, out _tempwheel );
            // The lists come only from this dictionary read; LoadFromSavedData has no saved
            // counterpart for them.
            dict.TryGetCustomList( paint_listKey, out _paint_list );
            dict.TryGetCustomList( wheel_listKey, out _wheel_list );
            LoadFromSavedData( _key );
        }

        /// <summary>
        /// This can also be called alone to refresh a record. Because each field's present value is
        /// its fallback, a field with no saved entry keeps what it already holds.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // Example: if the dictionary gave false and "car1_isunlcok" was saved as true, the
            // field ends up true; with nothing saved, it stays false.
            _isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
            _money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
            _buycarneedrealmoney = GDEDataManager.GetString( _key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney );
            _buycarkeykey = GDEDataManager.GetString( _key + "_" + buycarkeykeyKey, _buycarkeykey );
            _unlockCarType = GDEDataManager.GetString( _key + "_" + unlockCarTypeKey, _unlockCarType );
            _isSchoolBus = GDEDataManager.GetBool( _key + "_" + isSchoolBusKey, _isSchoolBus );
            _showNewCarFlag = GDEDataManager.GetBool( _key + "_" + showNewCarFlagKey, _showNewCarFlag );
            _toshow = GDEDataManager.GetString( _key + "_" + toshowKey, _toshow );
            _nowLevel = GDEDataManager.GetInt( _key + "_" + nowLevelKey, _nowLevel );
            _upDateMoney = GDEDataManager.GetInt( _key + "_" + upDateMoneyKey, _upDateMoney );
            _fullUpdatekey = GDEDataManager.GetString( _key + "_" + fullUpdatekeyKey, _fullUpdatekey );
            _speed = GDEDataManager.GetInt( _key + "_" + speedKey, _speed );
            _speedAdd = GDEDataManager.GetInt( _key + "_" + speedAddKey, _speedAdd );
            _handl = GDEDataManager.GetInt( _key + "_" + handlKey, _handl );
            _handlAdd = GDEDataManager.GetInt( _key + "_" + handlAddKey, _handlAdd );
            // Item fields are looked up the same way through GetCustom, with the item the
            // dictionary supplied as the fallback.
            _nowpaint = GDEDataManager.GetCustom( _key + "_" + nowpaintKey, _nowpaint );
            _nowwheel = GDEDataManager.GetCustom( _key + "_" + nowwheelKey, _nowwheel );
            _temppaint = GDEDataManager.GetCustom( _key + "_" + temppaintKey, _temppaint );
            _tempwheel = GDEDataManager.GetCustom( _key + "_" + tempwheelKey, _tempwheel );
        }
    }
}
