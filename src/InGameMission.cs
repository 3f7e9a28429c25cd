using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What happens during one level: the current targets, hits, driving statistics and the three
/// stars (0 is the main goal's, 1 and 2 belong to side goals).
/// </summary>
[System.Serializable]
public class InGameMission
{
    public List<Transform> mainTarget = new List<Transform>();
    public List<Transform> othertarget = new List<Transform>();

    public int totalHitTimes;
    public int npcHitTimes;
    public int parkFailTimes;

    public float openLeftFlashTime;
    public float openRightFlashTime;
    public float doubleFlashKeepTime;
    public float swperKeepTime;
    public float maxSpeedKeepTime;
    public float arrowCtrlKeeptime;
    public float wheelCtrlKeepTime;
    public float gravityCtrlKeepTime;
    public float totalRunDistance;
    public float nowCarspeed;

    public bool[] stars = new bool[3];
    public int starCount;

    public void AddHit() {
        totalHitTimes++;
    }

    public void AddNpcHit() {
        npcHitTimes++;
    }

    public void OpenStar(int id) {
        stars[id] = true;
    }

    public void CloseStar(int id) {
        stars[id] = false;
    }

    /// <summary>
    /// Recounts the stars currently earned.
    /// </summary>
    public void FreashStars() {
        starCount = 0;
        for (int i = 0; i < stars.Length; i++) {
            if (stars[i]) {
                starCount++;
            }
        }
    }
}
