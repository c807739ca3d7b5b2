using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sound effects. Everything plays on one AudioSource and only while the player's sound switch
/// (UserModel.IsSound) is on. Clips given by name are loaded from Resources under "Sound/".
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    private const string SoundPath = "Sound/";

    private AudioSource audioSource;
    private readonly Dictionary<string, AudioClip> namedClips = new Dictionary<string, AudioClip>();

    private void Awake()
    {
        Instance = this;
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    public static void PlayOnShoot(AudioClip clip)
    {
        PlayOnShoot(clip, 1f);
    }

    /// <summary>
    /// Plays the clip once over whatever is playing; volume scales the clip (1 = full).
    /// </summary>
    public static void PlayOnShoot(AudioClip clip, float volume)
    {
        if (Instance == null || clip == null || !UserModel.Instance.IsSound)
        {
            return;
        }
        Instance.audioSource.PlayOneShot(clip, volume);
    }

    public static void PlayOnShoot(string clipName)
    {
        PlayOnShoot(clipName, 1f);
    }

    public static void PlayOnShoot(string clipName, float volume)
    {
        if (Instance == null)
        {
            return;
        }
        PlayOnShoot(Instance.GetClip(clipName), volume);
    }

    /// <summary>
    /// Plays the clip as the source's own clip, so Stop can cut it off.
    /// </summary>
    public static void Play(AudioClip clip)
    {
        if (Instance == null || clip == null || !UserModel.Instance.IsSound)
        {
            return;
        }
        Instance.audioSource.clip = clip;
        Instance.audioSource.loop = false;
        Instance.audioSource.Play();
    }

    /// <summary>
    /// Stops every sound effect that is playing, one-shots included.
    /// </summary>
    public static void Stop()
    {
        if (Instance == null)
        {
            return;
        }
        Instance.audioSource.Stop();
    }

    /// <summary>
    /// Plays the clip times times, one start every interval seconds, and returns how long that
    /// takes (interval * times).
    /// </summary>
    public float PlayMultiTimes(AudioClip clip, float interval, int times)
    {
        StartCoroutine(PlayMultiTimesProcess(clip, interval, times));
        return interval * times;
    }

    private IEnumerator PlayMultiTimesProcess(AudioClip clip, float interval, int times)
    {
        for (int i = 0; i < times; i++)
        {
            if (i > 0)
            {
                yield return new WaitForSeconds(interval);
            }
            PlayOnShoot(clip);
        }
    }

    public void DelayTimePlayOnShoot(float delay, AudioClip clip)
    {
        StartCoroutine(DelayTimePlayOnShootProcess(delay, clip));
    }

    private IEnumerator DelayTimePlayOnShootProcess(float delay, AudioClip clip)
    {
        yield return new WaitForSeconds(delay);
        PlayOnShoot(clip);
    }

    private AudioClip GetClip(string clipName)
    {
        AudioClip clip;
        if (!namedClips.TryGetValue(clipName, out clip))
        {
            clip = Resources.Load<AudioClip>(SoundPath + clipName);
            namedClips[clipName] = clip;
        }
        return clip;
    }
}
