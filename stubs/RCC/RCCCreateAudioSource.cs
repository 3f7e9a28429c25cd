// Stand-in for Realistic Car Controller's audio helper: adds a child object carrying a set-up AudioSource.
using UnityEngine;

public static class RCCCreateAudioSource
{
    public static AudioSource NewAudioSource(GameObject go, string audioName, float minDistance, float maxDistance, float volume,
        AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
    {
        var child = new GameObject(audioName);
        child.transform.SetParent(go.transform, false);
        var source = child.AddComponent<AudioSource>();
        source.minDistance = minDistance;
        source.maxDistance = maxDistance;
        source.volume = volume;
        source.clip = audioClip;
        source.loop = loop;
        if (playNow) source.Play();
        if (destroyAfterFinished && audioClip != null) Object.Destroy(child, audioClip.length);
        return source;
    }
}
