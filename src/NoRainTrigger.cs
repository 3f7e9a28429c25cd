/*
 * Stops the SceneChanger's rain while a collider named ParkCube is inside this trigger, and
 * restarts it when that collider leaves.
 */
using UnityEngine;

public class NoRainTrigger : MonoBehaviour
{
    public SceneChanger sceneChanger;

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "ParkCube")
        {
            sceneChanger.StopRain();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            sceneChanger.StartRain();
        }
    }
}
