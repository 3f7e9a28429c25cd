using UnityEngine;

/// <summary>
/// Reward popup: PlayAnim shows its object for animTime seconds.
/// </summary>
public class GetRewardAnim : MonoBehaviour
{
    public float animTime = 2f;

    public void PlayAnim()
    {
        gameObject.SetActive(true);
        CancelInvoke("Over");
        Invoke("Over", animTime);
    }

    void Over()
    {
        gameObject.SetActive(false);
    }
}
