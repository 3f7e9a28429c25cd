/*
 * Keeps one data record's five values (a flag, a whole number, two strings and a Color) and
 * mirrors every change into GDEDataManager. Each saved entry is named from the record key, an
 * underscore and the field name. LoadFromDict takes starting values from a dictionary and then
 * lets any saved entries override them. The Reset methods restore entries to their defaults in
 * GDEDataManager and read the fields back from that record's dictionary. A load or the key
 * constructor must set _key before the setters save under the right names.
 */
#pragma warning disable 219
#pragma warning disable 162

using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    [System.Serializable]
    public class GDEItemData : IGDEData
    {	
        /// <summary>
        /// _key starts empty here, and LoadFromDict or LoadFromSavedData assigns the real one.
        /// </summary>
        public GDEItemData()
        {
             _key = string.Empty;
        }

        /// <summary>
        /// The key becomes the prefix of every saved entry. For example, key "car1_Paint1" makes
        /// the money setter save under "car1_Paint1_money".
        /// </summary>
        public GDEItemData(string key)
        {
             _key = key;
        }
        
        [SerializeField]
        private 	bool 	_isunlcok;
        static private	string	isunlcokKey = "isunlcok";
        public 	bool 	isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                // The comparison skips the store call when the value is unchanged, so assigning
                // the same value again writes nothing.
                if(_isunlcok != value)
                {
                    _isunlcok = value;					
                    GDEDataManager.SetBool( _key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }

        [SerializeField]
        private 	int 	_money;
        static private	string	moneyKey = "money";
        public 	int 	money
        {
            get
            {
                return _money;
            }
            set
            {
                if(_money != value)
                {
                    _money = value;					
                    GDEDataManager.SetInt( _key + "_" + moneyKey, _money);
                }
            }
        }

        [SerializeField]
        private 	string 	_resouce;
        static private	string	resouceKey = "resouce";
        public 	string 	resouce
        {
            get
            {
                return _resouce;
            }
            set
            {
                // String != compares contents, so an equal string with different identity is not
                // saved again, while null and any non-null value count as different.
                if(_resouce != value)
                {
                    _resouce = value;					
                    GDEDataManager.SetString( _key + "_" + resouceKey, _resouce);
                }
            }
        }

        [SerializeField]
        private 	string 	_icon;
        static private	string	iconKey = "icon";
        public 	string 	icon
        {
            get
            {
                return _icon;
            }
            set
            {
                if(_icon != value)
                {
                    _icon = value;					
                    GDEDataManager.SetString( _key + "_" + iconKey, _icon);
                }
            }
        }

        [SerializeField]
        private 	Color 	_paintcolor;
        static private	string	paintcolorKey = "paintcolor";
        public 	Color 	paintcolor
        {
            get
            {
                return _paintcolor;
            }
            set
            {
                if(_paintcolor != value)
                {
                    _paintcolor = value;					
                    GDEDataManager.SetColor( _key + "_" + paintcolorKey, _paintcolor);
                }
            }
        }

        /// <summary>
        /// The dictionary supplies starting values and saved data then overrides them. With a null
        /// dictionary only the saved data is read, and the current field values act as its
        /// fallbacks.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {		
            _key = dataKey;
            if(dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }
            dict.TryGetBool( isunlcokKey, out _isunlcok );
            dict.TryGetInt( moneyKey, out _money );
            dict.TryGetString( resouceKey, out _resouce );
            dict.TryGetString( iconKey, out _icon );
            dict.TryGetColor( paintcolorKey, out _paintcolor );
            
            // This runs after the dictionary reads, so a saved entry always wins over the
            // dictionary value for the same field.
            LoadFromSavedData( _key );
        }

        public override void LoadFromSavedData(string dataKey)
        {		
            _key = dataKey;
            // Each getter receives the current field as its fallback, so a field with no saved
            // entry keeps whatever value it already held.
            _isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
            _money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
            _resouce = GDEDataManager.GetString( _key + "_" + resouceKey, _resouce );
            _icon = GDEDataManager.GetString( _key + "_" + iconKey, _icon );
            _paintcolor = GDEDataManager.GetColor( _key + "_" + paintcolorKey, _paintcolor );
            
        }
    
        /// <summary>
        /// This writes through GDEDataManager instead of the setter and then re-reads only this
        /// field from the record's dictionary. The other four fields are left as they are.
        /// </summary>
        public void Reset_isunlcok()
        {
            GDEDataManager.ResetToDefault( _key, isunlcokKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict);
            dict.TryGetBool( isunlcokKey, out _isunlcok );
        }
        
        public void Reset_money()
        {
            GDEDataManager.ResetToDefault( _key, moneyKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict);
            dict.TryGetInt( moneyKey, out _money );
        }
        
        public void Reset_resouce()
        {
            GDEDataManager.ResetToDefault( _key, resouceKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict);
            dict.TryGetString( resouceKey, out _resouce );
        }
        
        public void Reset_icon()
        {
            GDEDataManager.ResetToDefault( _key, iconKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict);
            dict.TryGetString( iconKey, out _icon );
        }
        
        public void Reset_paintcolor()
        {
            GDEDataManager.ResetToDefault( _key, paintcolorKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict);
            dict.TryGetColor( paintcolorKey, out _paintcolor );
        }
    
        /// <summary>
        /// After all five defaults are restored, LoadFromDict runs, and it also calls
        /// LoadFromSavedData. Any saved entry still present after the reset therefore overrides the
        /// dictionary value.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, isunlcokKey );
            GDEDataManager.ResetToDefault( _key, moneyKey );
            GDEDataManager.ResetToDefault( _key, resouceKey );
            GDEDataManager.ResetToDefault( _key, iconKey );
            GDEDataManager.ResetToDefault( _key, paintcolorKey );
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict);
            LoadFromDict( _key, dict);
        }
    }
}
