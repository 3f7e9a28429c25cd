// Stand-in for MasterAudio (DarkTonic.MasterAudio): sounds are logged and played on a hidden object kept
// across scene loads (made again after it is destroyed, so nothing survives Engine.Reset); one playlist
// controller named "PlaylistController" keeps the playlist name and state.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
        static GameObject root;

        static GameObject Root
        {
            get
            {
                if (root == null)
                {
                    root = new GameObject("MasterAudio");
                    Object.DontDestroyOnLoad(root);
                    var pc = new GameObject("PlaylistController");
                    pc.transform.SetParent(root.transform);
                    pc.AddComponent<PlaylistController>();
                }
                return root;
            }
        }

        public static PlaylistController OnlyPlaylistController => Root.GetComponentInChildren<PlaylistController>();

        /// <summary>Logs "Sound: name" and plays it on that sound's variation object (made on first use).</summary>
        public static PlaySoundResult PlaySound(string soundName, float volumePercentage = 1, float? pitch = null, float delaySoundTime = 0,
            string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
        {
            Debug.Log("Sound: " + soundName);
            var v = System.Array.Find(Root.GetComponentsInChildren<SoundGroupVariation>(), x => x.name == soundName);
            if (v == null)
            {
                var go = new GameObject(soundName);
                go.transform.SetParent(Root.transform);
                go.AddComponent<AudioSource>().clip = new AudioClip { name = soundName };
                v = go.AddComponent<SoundGroupVariation>();
            }
            var source = v.GetComponent<AudioSource>();
            source.volume = volumePercentage;
            source.Play();
            return new PlaySoundResult { ActingVariation = v };
        }

        /// <summary>Starts the scene music; it is remembered as the controller's startPlaylistName.</summary>
        public static void StartPlaylist(string playlistName)
        {
            OnlyPlaylistController.startPlaylistName = playlistName;
            OnlyPlaylistController.Play(playlistName);
        }

        public static void StartPlaylist(string controllerName, string playlistName) => PlaylistController.InstanceByName(controllerName).Play(playlistName);

        public static void PauseAllPlaylists() => OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Paused;

        public static void RestartAllPlaylists() => OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Playing;
    }

    public class PlaylistController : MonoBehaviour
    {
        public enum PlaylistStates { Stopped, Playing, Paused }

        public string startPlaylistName;
        public string PlaylistName { get; private set; }
        public PlaylistStates PlaylistState { get; internal set; }

        /// <summary>The controller with that GameObject name, or null.</summary>
        public static PlaylistController InstanceByName(string controllerName)
        {
            var c = MasterAudio.OnlyPlaylistController;
            return c.name == controllerName ? c : null;
        }

        internal void Play(string playlistName)
        {
            Debug.Log("Playlist: " + playlistName);
            PlaylistName = playlistName;
            PlaylistState = PlaylistStates.Playing;
        }
    }

    /// <summary>The object that plays one sound; it carries the AudioSource.</summary>
    public class SoundGroupVariation : MonoBehaviour { }

    public class PlaySoundResult
    {
        public SoundGroupVariation ActingVariation { get; set; }
    }
}
