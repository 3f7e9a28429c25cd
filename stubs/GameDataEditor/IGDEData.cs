// Stand-in for the Game Data Editor runtime: base class of the generated data classes.
using System.Collections.Generic;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;
        public string Key { get { return _key; } }

        // Fills the fields from the data dictionary entry, then applies saved values.
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        // Replaces each field with its value saved under "<key>_<field>", if any.
        public abstract void LoadFromSavedData(string dataKey);
    }
}
