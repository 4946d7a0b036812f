using UnityEngine;

/// <summary>
/// Plays the music on one AudioSource, made when it is first needed.
/// </summary>
public class AudioController
{
    public static AudioSource music;
    static AudioClip previousMusic;

    public static void PlayTemporaryMusic(string musicName, float volume)
    {
        if (music == null)
        {
            music = new GameObject("Music").AddComponent<AudioSource>();
        }
        previousMusic = music.clip;
        music.clip = Resources.Load<AudioClip>("Music/" + musicName);
        music.volume = volume;
        music.Play();
    }

    public static void StopTemporaryMusic(bool resumePrevious)
    {
        music.Stop();
        music.clip = resumePrevious ? previousMusic : null;
        music.Play();
    }
}
