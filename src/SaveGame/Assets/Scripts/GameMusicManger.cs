/*
 * Plays the game scene's background music and sound effects through two AudioSources, and mutes
 * both by volume according to the saved music setting.
 */
using UnityEngine;

public class GameMusicManger : MonoBehaviour {
    public static GameMusicManger _instance;
    public AudioSource BGMusicObj;
    private AudioSource currentAudioSourse;
    public AudioClip cubeAudio;
    public AudioClip GameOverAudio;
    public AudioClip HurtAudio;
    public AudioClip GetLoveAudio;

    /// <summary>
    /// UserData._instance must be set before this Awake runs.
    /// </summary>
    void Awake() {
        _instance = this;
        currentAudioSourse = GetComponent<AudioSource>();
        if (UserData._instance.GetIsOpenMusic()) {
            OpenMusic();
        } else {
            CloseMusic();
        }
        BGMusicObj.Play();
    }

    /// <summary>
    /// One shared source plays every effect, so a new effect cuts off the current sound; an
    /// unlisted type replays the previous clip.
    /// </summary>
    public void PlayMusic(MusicType musicType) {
        switch (musicType) {
            case MusicType.CubeAudio:
                currentAudioSourse.clip = cubeAudio;
                break;
            case MusicType.GameOverAudio:
                currentAudioSourse.clip = GameOverAudio;
                break;
            case MusicType.Hurt:
                currentAudioSourse.clip = HurtAudio;
                break;
            case MusicType.GetLove:
                currentAudioSourse.clip = GetLoveAudio;
                break;
        }
        currentAudioSourse.Play();
    }

    public void StopBGMusic() {
        BGMusicObj.Stop();
    }

    /// <summary>
    /// Muting only zeroes the volume, so the background music keeps playing silently.
    /// </summary>
    public void CloseMusic() {
        currentAudioSourse.volume = 0;
        BGMusicObj.volume = 0;
    }

    public void OpenMusic() {
        currentAudioSourse.volume = 1;
        BGMusicObj.volume = 1;
    }
}
