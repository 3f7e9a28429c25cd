/*
 * Editor context-menu action that randomly thins a level. It drops `number` random entries from
 * `missionlist`, copies one survivor's pose to `startpoint`, drops one entry from `finallist`, and
 * then destroys every object still listed in both lists.
 */
using UnityEngine;
using System.Collections.Generic;
using milaTor.CarIn;

public class LevelCreator : MonoBehaviour {

    public List<GameObject> missionlist;
    public List<GameObject> finallist;
    public Transform startpoint;
    public int number=4;
    void Start() {
    }

    void Update() {
    }
    [ContextMenu("CreatLevel")]
    void CreartLevel() {
        for (int i=0;i< number;i++)
        {
            // An object removed from the list is the one that survives; only objects still listed
            // afterwards are destroyed.
            missionlist.RemoveAt(  Random.Range(0,missionlist.Count));
        }
        int point = Random.Range(0, missionlist.Count);
        // The start point copies the pose of a piece that is destroyed below, then is raised 2.5
        // units along its own up axis.
        startpoint.position = missionlist[point].transform.position;
        startpoint.rotation = missionlist[point].transform.rotation;
        
        finallist.RemoveAt(Random.Range(0, finallist.Count));
        startpoint.Translate(0,2.5f,0);
        foreach (GameObject o in missionlist)
        {
            DestroyImmediate(o);
        }
        foreach (GameObject o in finallist)
        {
            DestroyImmediate(o);
        }
    }
}
