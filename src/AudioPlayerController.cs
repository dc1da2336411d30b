using Audio.AudioClips;
using UnityEngine;

/// <summary>
/// Plays the game's clips: looping ones (the music) on one source, every other clip on a second
/// source, so an effect never stops the music.
/// </summary>
public class AudioPlayerController : Singleton<AudioPlayerController>
{
    private AudioSource musicSource;
    private AudioSource effectSource;

    #region Constructor
    protected AudioPlayerController()
    { }
    #endregion

    #region Initalise
    public void Initalise()
    {
        if (musicSource != null)
        {
            return;
        }
        musicSource = gameObject.AddComponent<AudioSource>();
        effectSource = gameObject.AddComponent<AudioSource>();
    }
    #endregion

    /// <summary>
    /// Starts the clip after delay seconds; a looping clip replaces whatever loop was playing.
    /// </summary>
    public void PlayClip(AudioClipRef clip, float delay = 0, bool loop = false)
    {
        Initalise();
        AudioSource source = loop ? musicSource : effectSource;
        source.clip = AudioClip.Create(clip.ToString(), 1, 1, 44100, false);
        source.loop = loop;
        source.PlayDelayed(delay);
    }
}
