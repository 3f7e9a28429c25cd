using System.Collections.Generic;
using UnityEngine;

public static class SoundSetting
{
    static List<List<AudioSource>> soundAudios = new List<List<AudioSource>>();

    /// <summary>
    /// Keeps the handed list itself, so later changes to its contents are seen here.
    /// </summary>
    public static void AdditionSoundAudio(List<AudioSource> audios)
    {
        soundAudios.Add(audios);
    }
}
