using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the bus's "ParkCube" (the parent is the bus) and moves passengers in and out: boarding
/// passengers walk through doorPoints to the next free seat, leaving ones walk from their seat
/// back through the door to the stop's get-off spots. Passengers on board ride with the bus.
/// </summary>
public class BusRoadInfo : MonoBehaviour
{
    /// <summary>
    /// From outside the door to the aisle, in walking order.
    /// </summary>
    public Transform[] doorPoints;
    public Transform[] seatPoints;
    /// <summary>
    /// Seconds between two passengers starting to walk.
    /// </summary>
    public float walkInterval = 1f;

    /// <summary>
    /// Passengers on board; passenger i has seat i.
    /// </summary>
    public List<DancePeople> passengers = new List<DancePeople>();

    public string PeopleInfoStr {
        get { return passengers.Count.ToString(); }
    }

    public void StartWalk(GetOnBusNode node) {
        List<DancePeople> walkers = new List<DancePeople>(node.getInList);
        for (int i = 0; i < walkers.Count; i++) {
            List<Transform> path = new List<Transform>(doorPoints);
            path.Add(seatPoints[passengers.Count]);
            walkers[i].transform.SetParent(transform.parent, true);
            walkers[i].WalkToTarget(path, DancePeople.WalkingState.GetOn, i * walkInterval);
            passengers.Add(walkers[i]);
        }
        StartCoroutine(WaitForWalkers(walkers, node));
    }

    /// <summary>
    /// The last passengers to board are the first to leave.
    /// </summary>
    public void StartWalk(GetOffBusNode node) {
        List<DancePeople> walkers = new List<DancePeople>();
        for (int i = 0; i < node.peopleNumber && passengers.Count > 0; i++) {
            DancePeople people = passengers[passengers.Count - 1];
            passengers.RemoveAt(passengers.Count - 1);
            List<Transform> path = new List<Transform>(doorPoints);
            path.Reverse();
            path.Add(node.peoplePositions.RandomGetOffPosition());
            people.transform.SetParent(null, true);
            people.WalkToTarget(path, DancePeople.WalkingState.GetOff, i * walkInterval);
            walkers.Add(people);
        }
        node.getOutList = walkers;
        StartCoroutine(WaitForWalkers(walkers, node));
    }

    IEnumerator WaitForWalkers(List<DancePeople> walkers, MissionNode node) {
        while (walkers.Exists(p => p.InActionState())) {
            yield return null;
        }
        node.MissionComplete();
    }

    public void PlayVechileHit() {
        for (int i = 0; i < passengers.Count; i++) {
            if (!passengers[i].InActionState()) {
                passengers[i].PlayVechileHit(0.1f);
            }
        }
    }

    // A passenger crossing the bus's box is inside or outside the bus (greeting and farewell).
    void OnTriggerEnter(Collider other) {
        SetInBus(other, true);
    }

    void OnTriggerExit(Collider other) {
        SetInBus(other, false);
    }

    void SetInBus(Collider other, bool inBus) {
        DancePeople people = other.GetComponent<DancePeople>();
        if (people != null) {
            people.inBusSpace = inBus;
        }
    }
}
