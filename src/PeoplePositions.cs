/*
 * Hands out boarding and alighting spots at random, each at most once. A picked Transform moves
 * from its empty list to the matching used list, and null is returned once the empty list runs
 * out. Start hides every marker that is in an empty list at that time. None of the shown methods
 * move a position back from used to empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class PeoplePositions : MonoBehaviour
{
    public List<Transform> emptyGetInPosition = new List<Transform>();
    public List<Transform> usedGetInPositionList = new List<Transform>();

    public List<Transform> emptyGetOffPosition = new List<Transform>();
    public List<Transform> usedGetOffPositionList = new List<Transform>();

    void Start()
    {
        for (int i = 0; i < emptyGetInPosition.Count; i++)
        {
            emptyGetInPosition[i].gameObject.SetActive(false);

        }
        for (int i = 0; i < emptyGetOffPosition.Count; i++)
        {
            emptyGetOffPosition[i].gameObject.SetActive(false);

        }
    }

    void Update()
    {

    }

    public Transform RandomGetInPosition()
    {
        Transform targetInPosition = null;
        if (emptyGetInPosition.Count > 0)
        {
            targetInPosition = emptyGetInPosition[RandomEmptyIndex(emptyGetInPosition)];
            UsePosiiton(targetInPosition, ref emptyGetInPosition, ref usedGetInPositionList);
        }

        return targetInPosition;
    }

    public Transform RandomGetOffPosition()
    {
        Transform targetOffPosition = null;
        if (emptyGetOffPosition.Count > 0)
        {
            targetOffPosition = emptyGetOffPosition[RandomEmptyIndex(emptyGetOffPosition)];
            UsePosiiton(targetOffPosition, ref emptyGetOffPosition, ref usedGetOffPositionList);
        }
        return targetOffPosition;
    }

    public int RandomEmptyIndex(List<Transform> emptyPositionList)
    {
        if (emptyPositionList.Count <= 0)
        {
            return -1;
        }

        // Draws from 0 to 100×Count−1 and takes the remainder, giving every index equal weight.
        // For example, with 3 spots the range is 0..299 and 157 % 3 picks index 1. It returns -1
        // on an empty list, but both callers check Count first.
        return Random.Range(0, 100 * emptyPositionList.Count) % emptyPositionList.Count;
    }

    /// <summary>
    /// The Contains checks mean a repeated call for the same Transform changes nothing and does not
    /// add it to the used list twice.
    /// </summary>
    public Transform UsePosiiton(Transform targetTransform, ref List<Transform> emptyPositionList, ref List<Transform> usedPosition)
    {
        if (emptyPositionList.Contains(targetTransform))
        {
            emptyPositionList.Remove(targetTransform);
        }
        if (!usedPosition.Contains(targetTransform))
        {
            usedPosition.Add(targetTransform);
        }
        return targetTransform;
    }
}
