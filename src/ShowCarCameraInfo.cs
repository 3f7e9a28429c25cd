/*
 * Each time this object is enabled, the main camera glides over half a second to a stored local
 * position, which the ReadTarget context menu captures from the camera.
 */
using UnityEngine;
using DG.Tweening;

public class ShowCarCameraInfo : MonoBehaviour {
    public Vector3 targetPosition;
    void Start () {
	}

    void OnEnable()
    {
        Camera.main.transform.DOLocalMove(targetPosition,0.5f);
    }

    [ContextMenu("ReadTarget")]
    void ReadTargetCamera()
    {
        targetPosition=Camera.main.transform.localPosition;
    }

}
