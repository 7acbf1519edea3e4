/*
 * Runs a splash screen that moves on after a tap or after two seconds of fixed-step time,
 * whichever comes first. Start asks GameCenterUtil to authenticate, and Update ignores taps while
 * the fade filter is busy. MoveNext runs once and starts a white fade out and in. In the fade
 * callback it loads GameData and picks the first-boot scene and BGM on first play, or the usual
 * ones otherwise.
 */
using UnityEngine;

public class LogoController : MonoBehaviour
{
    protected const float FadePeriod = 1.0f;
    protected const float DelayMoveTime = 2.0f;

    public string UsualScenesName;
    public string UsualScenesBgm;
    public string FirstBootScenesName;
    public string FirstBootScenesBgm;

    protected float elapsedTime = 0;
    /// <summary>
    /// Set by the first MoveNext call and not cleared here, so later taps and timer ticks return
    /// early instead of starting a second fade.
    /// </summary>
    protected bool guardDuplicate = false;

    public string ZucksProgramIdIOS; //iOSのプログラムIDです。
    public string ZucksSecurityKeyIOS; //iOSのセキュリティーキーです。
    public string ZucksProgramIdAndroid; //AndroidのプログラムIDです。
    public string ZucksSecurityKeyAndroid;   //Androidのセキュリティーキーです。

    public StoreController storeController;

    void Start()
    {
        GameCenterUtil.Authentication();
    }

    void Update()
    {
        if (SingletonMonoBehaviour<FadeFilter>.Instance.IsIdle == false)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            MoveNext();
        }
    }

    void FixedUpdate()
    {
        elapsedTime += Time.fixedDeltaTime;
        // With Unity's default 0.02 s fixed step, about 100 steps reach DelayMoveTime. The check
        // keeps passing on every step after that, and MoveNext's guard absorbs the repeats.
        if (DelayMoveTime <= elapsedTime)
        {
            MoveNext();
        }
    }

    protected void MoveNext()
    {
        if (guardDuplicate)
        {
            return;
        }
        guardDuplicate = true;

        SingletonMonoBehaviour<FadeFilter>.Instance.FadeOutFadeIn(Color.white, FadePeriod, 1.0f,
        () =>
        {
            string destName = UsualScenesName;
            string destBgm = UsualScenesBgm;
            // 初回起動時は初回起動用のシーンへ
            SingletonMonoBehaviour<GameData>.Instance.Load();
            if (SingletonMonoBehaviour<GameData>.Instance.IsFirstPlay)
            {
                destName = FirstBootScenesName;
                destBgm = FirstBootScenesBgm;
            }
            SceneUtil.SceneChange(destName, destBgm, FadePeriod, Color.white);
        },
        null);
    }
}
