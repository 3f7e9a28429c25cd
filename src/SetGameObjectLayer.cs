/*
 * Moves this GameObject onto the layer named targetlayerName, either in Awake or in Start
 * depending on initInAwake, or on demand from the context menu. The ExtensityMethodLibrary
 * extension does the assignment.
 */
using ExtensityMethodLibrary;
using UnityEngine;

public class SetGameObjectLayer : MonoBehaviour {
    public string targetlayerName = "Ground";
    public bool initInAwake = true;
    public void Awake()
    {
        if (initInAwake)
        {
            SetToTargetLayer();
        }
    }
    public void Start()
    {
        if (!initInAwake)
        {
            SetToTargetLayer();
        }
    }
    [ContextMenu("SetToTargetLayer")]
    public void SetToTargetLayer()
    {
        gameObject.SetGameObjectLayer(LayerMask.NameToLayer(targetlayerName));
    }
}
