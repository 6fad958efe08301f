/*
 * Plays the menu's button sound and background music, and mutes or restores both from the saved
 * music setting.
 */
using UnityEngine;

public class MenuMusicManager : MonoBehaviour {
    public static MenuMusicManager _instance;
    private AudioSource currentAudioSourse;
    public AudioSource BgMusicObj;

    void Awake() {
        _instance = this;
    }

    void Start() {
        currentAudioSourse = GetComponent<AudioSource>();
        if (UserData._instance.GetIsOpenMusic()) {
            OnpenMusic();
        } else {
            CloseMusic();
        }
    }

	void Update () {
	
	}

    public void PlayeButtonAudio() {
        currentAudioSourse.Play();
    }

    /// <summary>
    /// Turning music off stops the background track; turning it on restarts the track at half
    /// volume, with button sounds at full volume.
    /// </summary>
    public void CloseMusic() {
        currentAudioSourse.volume = 0;
        BgMusicObj.volume = 0;
        BgMusicObj.Stop();
    }

    public void OnpenMusic() {
        currentAudioSourse.volume = 1f;
        BgMusicObj.volume = 0.5f;
        BgMusicObj.Play();
    }
}
