/*
 * Turns every AudioSource under this object off or back on in response to the CloseAudioSource and
 * OpenAudioSource notifications. At Start it collects those sources and hands the list to
 * SoundSetting.AdditionSoundAudio.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundOpenClose : MonoBehaviour
{
    /// <summary>
    /// 存储所有的音效
    /// </summary>
    public List<AudioSource> audioSource;
    /// <summary>
    /// 存储默认的值
    /// </summary>
    public List<float> audioSourceValue;

    // Use this for initialization
    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "CloseAudioSource");
        NotificationCenter.DefaultCenter.AddObserver(this, "OpenAudioSource");
        SearchAudioSources();
        SoundSetting.AdditionSoundAudio(audioSource);
    }

    /// <summary>
    /// 查找音源
    /// </summary>
    public void SearchAudioSources()
    {
        AudioSource[] sources = transform.GetComponentsInChildren<AudioSource>();
        audioSource.Clear();
        audioSource.AddRange(sources);
    }

    [ContextMenu("CloseAudioSource")]
    public void CloseAudioSource()
    {
        // Searched again first so sources added since Start are disabled too.
        SearchAudioSources();
        for (int i = 0; i < audioSource.Count; i++)
        {
            audioSource[i].enabled = false;
        }
    }

    [ContextMenu("OpenAudioSource")]
    public void OpenAudioSource()
    {
        for (int i = 0; i < audioSource.Count; i++)
        {
            // Uses the list from the last search, skipping entries whose objects were destroyed
            // since.
            if (audioSource[i] != null)
                audioSource[i].enabled = true;
        }
    }
}
