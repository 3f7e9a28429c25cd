/*
 * Picks dancer prefabs at random, with no repeats until a pool is used up. Each pick moves the
 * prefab from the student or teacher list to its used list, and an empty list is refilled from its
 * used list. GetSington finds an instance in the scene or instantiates the peoplePrefabLoader
 * resource, and Awake destroys any extra instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class PeoplePrefabLoader : MonoBehaviour
{
    static PeoplePrefabLoader sington;
    public List<DancePeople> dancePeoplePrefabList_Student = new List<DancePeople>();
    public List<DancePeople> dancePeoplePrefabList_Mother = new List<DancePeople>();
    public List<DancePeople> dancePeoplePrefabList_Father = new List<DancePeople>();
    public List<DancePeople> dancePeoplePrefabList_Teacher = new List<DancePeople>();

    public List<DancePeople> usedDancePeoplePrefabList = new List<DancePeople>();
    public List<DancePeople> usedTeacherPrefabList = new List<DancePeople>();
    

    public static PeoplePrefabLoader GetSington()
    {
        if (sington == null)
        {
            sington = GameObject.FindObjectOfType<PeoplePrefabLoader>();
        }
        if (sington == null)
        {
            sington = ((GameObject)Instantiate(Resources.Load("peoplePrefabLoader"))).GetComponent<PeoplePrefabLoader>();
        }
        return sington;
    }

    public void Awake()
    {
        if (sington == null)
        {
            sington = this;
        }
        else if (sington != this)
        {
            // Destroys the whole duplicate GameObject, so the first instance keeps its lists and
            // their picked or unpicked state.
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// Needs at least one student prefab across this list and its used list; otherwise the modulo
    /// below has a zero count.
    /// </summary>
    public DancePeople RandomDancePeoplePrefab()
    {
        DancePeople dancePeople = null;
        if (dancePeoplePrefabList_Student.Count < 1)
        {
            dancePeoplePrefabList_Student.AddRange(usedDancePeoplePrefabList);
            usedDancePeoplePrefabList.Clear();
        }
        // Equal-weight pick. For example, 4 prefabs give a draw in 0..399, and 250 % 4 selects
        // index 2.
        dancePeople = dancePeoplePrefabList_Student[Random.Range(0, 100 * dancePeoplePrefabList_Student.Count) % dancePeoplePrefabList_Student.Count];
        usedDancePeoplePrefabList.Add(dancePeople);
        dancePeoplePrefabList_Student.Remove(dancePeople);
        return dancePeople;
    }
    /// <summary>
    /// Same cycling scheme as the student pool, applied to the teacher lists.
    /// </summary>
    public DancePeople RandomTeacherPrefab()
    {
        DancePeople dancePeople = null;
        if (dancePeoplePrefabList_Teacher.Count < 1)
        {
            dancePeoplePrefabList_Teacher.AddRange(usedTeacherPrefabList);
            usedTeacherPrefabList.Clear();
        }
        dancePeople = dancePeoplePrefabList_Teacher[Random.Range(0, 100 * dancePeoplePrefabList_Teacher.Count) % dancePeoplePrefabList_Teacher.Count];
        usedTeacherPrefabList.Add(dancePeople);
        dancePeoplePrefabList_Teacher.Remove(dancePeople);
        return dancePeople;
    }
}
