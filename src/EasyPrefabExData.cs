using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of level pieces whose settings can be read out by name: GetExData registers each
/// setting with RegisterValue, and exData keeps the values under their names.
/// </summary>
public class EasyPrefabExData : MonoBehaviour
{
    public Dictionary<string, object> exData = new Dictionary<string, object>();

    public virtual void GetExData() {
        exData.Clear();
    }

    public void RegisterValue(object value, string valueName) {
        exData[valueName] = value;
    }
}
