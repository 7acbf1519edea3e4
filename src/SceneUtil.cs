using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// シーン遷移
/// The game's only way to change scenes: fade out, load the scene while the screen is covered,
/// fade in. Called from inside a FadeFilter callback (screen already covered) it loads at once.
/// </summary>
public static class SceneUtil
{
    /// <summary>
    /// Fade time when the caller gives none (the time most screens pass).
    /// </summary>
    private const float DefaultFadeTime = 0.2f;

    /// <summary>
    /// Changes to the scene with a 0.2 second black fade.
    /// </summary>
    public static void SceneChange(string sceneName)
    {
        SceneChange(sceneName, DefaultFadeTime, Color.black);
    }

    /// <summary>
    /// Changes to the scene with a black fade of fadeTime seconds each way.
    /// </summary>
    public static void SceneChange(string sceneName, float fadeTime)
    {
        SceneChange(sceneName, fadeTime, Color.black);
    }

    /// <summary>
    /// Changes to the scene with a fade of fadeTime seconds each way in the given colour.
    /// </summary>
    public static void SceneChange(string sceneName, float fadeTime, Color color)
    {
        Change(sceneName, null, fadeTime, color);
    }

    /// <summary>
    /// Changes to the scene and starts the BGM when the screen is covered.
    /// </summary>
    public static void SceneChange(string sceneName, string bgmName, float fadeTime, Color color)
    {
        Change(sceneName, bgmName, fadeTime, color);
    }

    private static void Change(string sceneName, string bgmName, float fadeTime, Color color)
    {
        FadeFilter fadeFilter = SingletonMonoBehaviour<FadeFilter>.Instance;

        // No filter, or the screen is already covered (called from a fade callback): load now.
        if (fadeFilter == null || fadeFilter.IsCovered)
        {
            Load(sceneName, bgmName);
            return;
        }

        fadeFilter.FadeOutFadeIn(color, fadeTime, fadeTime, () =>
        {
            Load(sceneName, bgmName);
        },
        null);
    }

    private static void Load(string sceneName, string bgmName)
    {
        if (bgmName != null)
        {
            SoundManager soundManager = SingletonMonoBehaviour<SoundManager>.Instance;
            if (soundManager != null)
            {
                soundManager.PlayBGM(bgmName);
            }
        }
        SceneManager.LoadScene(sceneName);
    }
}
