/*
 * Shortly after the scene starts, ensures the playlist named by MusicName is playing, restarting
 * it if it is stopped or another playlist is active.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class BGMStayCtrl : MonoBehaviour
{
	public string MusicName = "Cover";

	void Start ()
	{
		Invoke ("PlayBGM", 0.1f);
	}

	void PlayBGM ()
	{
		if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
			MasterAudio.StartPlaylist (MusicName);
		if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName)
			MasterAudio.StartPlaylist (MusicName);

	}
}
