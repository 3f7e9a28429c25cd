/*
 * Snaps this object onto the ground. A ray cast down through a window of groundDetectOffset above
 * and below the object's position finds the highest valid hit on groundLayer, and the object is
 * placed there plus upOffset. The snap can run in Awake, in Start, after a DOTween delay in play
 * mode, or from the context menu.
 */
using DG.Tweening;
using UnityEngine;

internal class SetGroundPosition : MonoBehaviour {
    public LayerMask groundLayer;
    public bool setTOGroundInAwake;
    public bool setTOGroundStart;
    public float delayTime;
    public int groundDetectOffset = 1;
    public float upOffset = 0.05f;
    public Vector3 groundPosiiton = Vector3.zero;
    void Awake()
    {
        if (setTOGroundInAwake)
        {
            SetTOGround();
        }
    }
    void Start()
    {
        if (setTOGroundStart)
        {
            SetTOGround();
        }
    }
    [ContextMenu("SetTOGround")]
    public void SetTOGround()
    {
        // The delay applies only in play mode; from the editor context menu the snap is immediate.
        if (delayTime > 0 && Application.isPlaying)
        {
            DOVirtual.DelayedCall(delayTime, () => { SetToGroundPosiiton(gameObject, upOffset); });
        }
        else
        {
            SetToGroundPosiiton(gameObject, upOffset);
        }
    }

    void SetToGroundPosiiton(GameObject targetObject, float targetUpOffset)
    {
        targetObject.SetActive(false);
        groundPosiiton = GetGroundPosition(targetObject.transform.position) + targetUpOffset * Vector3.up;
        targetObject.transform.position = groundPosiiton;
        targetObject.SetActive(true);
    }
    public Vector3 GetGroundPosition(Vector3 sourcePosition)
    {
        return GetGroundPosition(sourcePosition, groundDetectOffset, groundLayer);
    }

    public static Vector3 GetGroundPosition(Vector3 sourcePosition, float detectOffset, int layerMask)
    {
        // Fallback when nothing valid is hit: the bottom of the cast window. For example, a source
        // at y 5 with offset 1 gives y 4.
        Vector3 tempPosition = sourcePosition- Vector3.up *detectOffset;
        // The ray starts detectOffset above the source and covers twice that distance downward,
        // e.g. from y 6 to y 4.
        RaycastHit[] hits = Physics.RaycastAll(sourcePosition + Vector3.up * detectOffset,-Vector3.up,detectOffset*2, layerMask);

        for (int i = 0; i < hits.Length; i++)
        {
            // Trigger colliders are skipped unless their name contains "Ground".
            if(hits[i].collider.isTrigger && !hits[i].collider.name.Contains("Ground"))
            {
                continue;
            }
            // Keeps the highest hit, since RaycastAll does not return hits in a guaranteed order.
            if (hits[i].point.y > tempPosition.y)
            {
                tempPosition = hits[i].point;
            }
        }

        return tempPosition;
    }


}
