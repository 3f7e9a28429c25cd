using UnityEngine;

/// <summary>
/// Counts overlapping colliders named ParkCube; target holds the most recent one and is cleared
/// once the last one leaves.
/// </summary>
public class ParkTriger : MonoBehaviour
{
    public Transform target;
    public int hitCount = 0;
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
            target = other.transform;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            if (hitCount == 0) target = null;
            // Leaving the center trigger counts as one failed park attempt.
            if (name == "center")
            {
                CarParkGameRule.single.ingameMission.parkFailTimes++;
            }
        }
    }
}
