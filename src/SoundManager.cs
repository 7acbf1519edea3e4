using System.Collections;
using UnityEngine;

/// <summary>
/// サウンド管理
/// Plays sound effects and the background music from Resources "Sound/&lt;name&gt;" on two
/// AudioSources of its own object. The saved on/off settings (GameData.PlaySE / PlayBGM) are
/// followed when a sound starts: a switched-off sound plays at volume 0.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    /// <summary>
    /// Resources folder of the sound clips.
    /// </summary>
    private const string SoundRoot = "Sound/";

    // Keys GameData saves the on/off settings under (inverted: 0 or a missing key means on). The
    // options screen saves right after switching, so they hold before GameData.Load has run.
    private const string keyPlayBGM = "PlayBGM";
    private const string keyPlaySE = "PlaySE";

    /// <summary>
    /// SE volume (1 on, 0 off; set by the options screen).
    /// </summary>
    public float seVolume = 1f;

    // BGM volume; ChangeBGMVolume sets it.
    private float bgmVolume = 1f;

    private AudioSource bgmSource;
    private AudioSource seSource;
    private string currentBgmName;

    /// <summary>
    /// Plays a sound effect now.
    /// </summary>
    public void PlaySE(string seName)
    {
        PlaySE(seName, 0f);
    }

    /// <summary>
    /// Plays a sound effect after delay seconds (0: now).
    /// </summary>
    public void PlaySE(string seName, float delay)
    {
        if (0f < delay)
        {
            StartCoroutine(PlaySEAfter(seName, delay));
            return;
        }
        PlaySENow(seName);
    }

    /// <summary>
    /// Starts the BGM, looping. The track already playing is left running.
    /// </summary>
    public void PlayBGM(string bgmName)
    {
        if (string.IsNullOrEmpty(bgmName))
        {
            return;
        }
        PrepareSources();
        if (bgmName == currentBgmName && bgmSource.isPlaying)
        {
            return;
        }

        AudioClip clip = Resources.Load<AudioClip>(SoundRoot + bgmName);
        if (clip == null)
        {
            return;
        }
        currentBgmName = bgmName;
        bgmSource.Stop();
        bgmSource.clip = clip;
        bgmSource.loop = true;
        bgmSource.volume = IsBgmOn() ? bgmVolume : 0f;
        bgmSource.Play();
    }

    /// <summary>
    /// Stops the BGM.
    /// </summary>
    public void StopBGM()
    {
        PrepareSources();
        bgmSource.Stop();
        currentBgmName = null;
    }

    /// <summary>
    /// Sets the BGM volume, also for the track playing now.
    /// </summary>
    public void ChangeBGMVolume(float volume)
    {
        PrepareSources();
        bgmVolume = volume;
        bgmSource.volume = volume;
    }

    private IEnumerator PlaySEAfter(string seName, float delay)
    {
        yield return new WaitForSeconds(delay);
        PlaySENow(seName);
    }

    private void PlaySENow(string seName)
    {
        if (string.IsNullOrEmpty(seName))
        {
            return;
        }
        PrepareSources();
        AudioClip clip = Resources.Load<AudioClip>(SoundRoot + seName);
        if (clip == null)
        {
            return;
        }
        seSource.PlayOneShot(clip, IsSeOn() ? seVolume : 0f);
    }

    // The AudioSources are added on first use, so calls before Awake work too.
    private void PrepareSources()
    {
        if (bgmSource == null)
        {
            bgmSource = gameObject.AddComponent<AudioSource>();
            bgmSource.loop = true;
        }
        if (seSource == null)
        {
            seSource = gameObject.AddComponent<AudioSource>();
            seSource.volume = 1f;
        }
    }

    // Saved on/off settings, read from the keys GameData saves them under.
    private static bool IsSeOn()
    {
        return PlayerPrefs.GetInt(keyPlaySE, 0) == 0;
    }

    private static bool IsBgmOn()
    {
        return PlayerPrefs.GetInt(keyPlayBGM, 0) == 0;
    }
}
