using UnityEngine;
using DG.Tweening;

/// <summary>
/// Shakes its object sideways to show that the chosen car is locked.
/// </summary>
public class UnlockAnimate : MonoBehaviour
{
    public float distance = 10f;
    Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.localPosition;
    }

    public void shake()
    {
        transform.DOKill();
        transform.localPosition = startPosition;
        transform.DOLocalMove(startPosition + new Vector3(distance, 0, 0), 0.05f).SetLoops(4, LoopType.Yoyo).SetUpdate(true);
    }
}
