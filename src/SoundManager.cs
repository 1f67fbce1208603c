using UnityEngine;

/// <summary>
/// Holds the sound and music sources; PlaySFX plays one of the clips on the sound source.
/// </summary>
public class SoundManager : SingletonObject<SoundManager> {
    public AudioSource sound;
    public AudioSource music;
    public AudioClip[] clips;

    public void PlaySFX(int index)
    {
        sound.clip = clips[index];
        sound.Play();
    }
}
