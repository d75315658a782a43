/*
 * Plays clips from Resources on two sources of its own object: looped ones on the music source,
 * others on the effect source.
 */
using Global;
using UnityEngine;

public static class AudioScript
{
    public const string BGM_LOBBY = "Sound/BgmLobby";
}

/// <summary>
/// Music loops on one source, effects play once on the other.
/// </summary>
public class SoundManager : LMMonoSingleton<SoundManager>
{
    AudioSource mMusic;
    AudioSource mEffect;

    void Awake()
    {
        // Added first, so GetComponent<AudioSource> gives the music source.
        mMusic = gameObject.AddComponent<AudioSource>();
        mEffect = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBGM()
    {
        // Replays the music source's last clip.
        mMusic.Play();
    }

    public void PlaySound(string clip, bool loop = false)
    {
        AudioSource source = loop ? mMusic : mEffect;
        source.clip = Resources.Load<AudioClip>(clip);
        source.loop = loop;
        source.Play();
    }
}
