using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One step of a level. CarParkGameRule initialises every step when the level starts; a step is
/// active between MissionStart and MissionComplete, and its completion starts the next step of
/// the rule's list.
/// </summary>
public class MissionNode : EasyPrefabExData
{
    public string nodeName;
    public bool isActive;

    public virtual void MissionInit() {
    }

    public virtual void MissionStart() {
        isActive = true;
    }

    public virtual void MissionComplete() {
        isActive = false;
        List<MissionNode> steps = CarParkGameRule.single.missionList;
        int index = steps.IndexOf(this);
        if (index >= 0 && index + 1 < steps.Count) {
            steps[index + 1].MissionStart();
        }
    }
}
