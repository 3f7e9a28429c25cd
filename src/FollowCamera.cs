using UnityEngine;

/// <summary>
/// The level's camera rig: its children are the named cameras, one shown at a time, and the rig
/// can shake briefly after a hard hit.
/// </summary>
public class FollowCamera : MonoBehaviour
{
    float shakeTime;
    float shakeDuration;
    float shakeStrength;
    bool shakeFadeOut;
    Vector3 restPosition;

    /// <summary>
    /// isOn shows the named child camera and hides the others; false only hides the named one.
    /// </summary>
    public void ChangeCameraByName(string cameraName, bool isOn) {
        for (int i = 0; i < transform.childCount; i++) {
            GameObject cam = transform.GetChild(i).gameObject;
            if (cam.name == cameraName) {
                cam.SetActive(isOn);
            } else if (isOn) {
                cam.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shakes the rig around its place for duration seconds, up to strength units each way; with
    /// fadeOut the shake weakens towards the end. vibrato and randomness are kept for the callers'
    /// signature; every frame takes a new random offset.
    /// </summary>
    public void ShakeCamera(float duration, int strength, int vibrato, int randomness, bool fadeOut) {
        if (shakeTime <= 0) {
            restPosition = transform.localPosition;
        }
        shakeTime = shakeDuration = duration;
        shakeStrength = strength;
        shakeFadeOut = fadeOut;
    }

    void LateUpdate() {
        if (shakeTime <= 0) {
            return;
        }
        shakeTime -= Time.deltaTime;
        if (shakeTime <= 0) {
            transform.localPosition = restPosition;
            return;
        }
        float s = shakeFadeOut ? shakeStrength * shakeTime / shakeDuration : shakeStrength;
        transform.localPosition = restPosition + new Vector3(Random.Range(-s, s), Random.Range(-s, s), Random.Range(-s, s));
    }
}
