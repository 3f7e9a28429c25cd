/*
 * Editor tool for the meshes directly under this object: GetBodyMesh collects them into bodyMesh,
 * and SetDontCast or SetCast switches shadow casting and receiving for the whole list together.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetDonCastShadow : MonoBehaviour
{
    public List<MeshRenderer> bodyMesh;
    // Use this for initialization
    void Start()
    {

    }

    [ContextMenu("GetBodyMesh")]
    public void GetBodyMesh()
    {
        Debug.Log(transform.childCount);
        // Only direct children are checked, not deeper descendants, and the list is appended to
        // without clearing, so running it twice lists each renderer twice.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<MeshRenderer>() != null)
            {
                bodyMesh.Add(transform.GetChild(i).GetComponent<MeshRenderer>());
            }
        }
    }

    [ContextMenu("SetDontCast")]
    public void SetDontCast()
    {
        for (int i = 0; i < bodyMesh.Count; i++)
        {
            bodyMesh[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            bodyMesh[i].receiveShadows = false;
        }
    }

    [ContextMenu("SetCast")]
    public void SetCast()
    {
        for (int i = 0; i < bodyMesh.Count; i++)
        {
            bodyMesh[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
            bodyMesh[i].receiveShadows = true;
        }
    }
}
