using UnityEngine;

/// <summary>
/// Background music on its own looping AudioSource. Music sounds only while the player's music
/// switch (UserModel.IsMusic) is on; the current clip is kept when it is off, so Play resumes it.
/// </summary>
public class MusicManager : MonoBehaviour
{
    public static MusicManager Instance;

    /// <summary>
    /// The lobby music, played again on login and on the way back to the lobby.
    /// </summary>
    public AudioClip DefaultMusic;

    public float NormalVolume = 1f;
    /// <summary>
    /// Volume while a win or bonus effect plays over the music.
    /// </summary>
    public float LowVolume = 0.3f;

    private AudioSource audioSource;

    private void Awake()
    {
        Instance = this;
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.loop = true;
        audioSource.volume = NormalVolume;
    }

    /// <summary>
    /// Switches to the clip and plays it from the start; the clip already playing goes on
    /// undisturbed.
    /// </summary>
    public void ChangeMusic(AudioClip clip)
    {
        if (clip == null)
        {
            return;
        }
        if (audioSource.clip == clip && audioSource.isPlaying)
        {
            return;
        }
        audioSource.Stop();
        audioSource.clip = clip;
        Play();
    }

    public void ChangeMusicDefault()
    {
        ChangeMusic(DefaultMusic);
    }

    public void Play()
    {
        if (audioSource.clip == null || !UserModel.Instance.IsMusic)
        {
            return;
        }
        audioSource.Play();
    }

    public void Stop()
    {
        audioSource.Stop();
    }

    public void MusicVolumeDown()
    {
        audioSource.volume = LowVolume;
    }

    public void MusicVolumeUp()
    {
        audioSource.volume = NormalVolume;
    }
}
