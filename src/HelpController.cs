/*
 * Sets up a help screen and its three exits. Start looks up the header and two back buttons by
 * hierarchy path, shows the current turn and score through GameDataDisplay, and hides buttons
 * depending on the previous scene ID held in the shared GameData singleton. Each click handler
 * plays the same cancel sound, then starts a black fade on the FadeFilter singleton and passes the
 * scene change to one of three serialized scene names as a callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpController : MonoBehaviour
{
  // 戻先のシーン名
  [SerializeField]
  string othersScenesName;

  // 戻先のBGM名
  [SerializeField]
  string otherScenensBgm;

  // 戻先のシーン名
  [SerializeField]
  string mainScenesName;

  // 戻先のBGM名
  [SerializeField]
  string mainScenesBgm;

  // 戻先のシーン名
  [SerializeField]
  string titleScenesName;

  // 戻先のBGM名
  [SerializeField]
  string titleScenesBgm;

  #region 会員証

  GameObject head;
  #endregion

  #region ボタン系

  // Backボタン
  GameObject backToMainButton;

  // Backボタン
  GameObject backToTitleButton;

  #endregion

  /// <summary>
  /// All three lookups run before anything is hidden below, because GameObject.Find does not return
  /// inactive objects.
  /// </summary>
  void Start ()
  {
    // 会員証
    head = GameObject.Find("Canvas/Head");

    // Backボタン
    backToMainButton = GameObject.Find("Canvas/BottomBackAndMainButtons/Main");
    backToTitleButton = GameObject.Find("Canvas/BottomBackAndMainButtons/Title");

    // 取得したゲームデータからターンやスコアを表示させる
    GameDataDisplay gameDataDisplay = new GameDataDisplay();
    gameDataDisplay.SetTurnAndPoint();
    
    // オープニング再生時は会員証とメインボタン非表示
    if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.TITLE_NO)
    {
      // When the previous scene is the title, the header and the main-screen button are hidden, so
      // only the plain back and title exits stay visible.
      head.SetActive(false);
      backToMainButton.SetActive(false);
    }

    // エンディング再生時はタイトルボタン非表示
    if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.MAIN_NO)
    {
      backToTitleButton.SetActive(false);
    }
  }

  public void OnClick_BackButton()
  {
    // The scene change is not made here but inside the lambda given to FadeOutFadeIn, so the fade
    // object decides when it runs; the three handlers differ only in the target scene name.
    SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
    
    // シーン遷移
    SingletonMonoBehaviour<FadeFilter>.Instance.FadeOutFadeIn(
      Color.black,
      CommonConstants.FADE_TIME,
      1.0f,
      () =>
      {
        // シーン移行先をセット
        SceneUtil.SceneChange(othersScenesName);
      },
      null
      );
  }

  // オープニング再生中でなければ、メインボタンを押したら、メインシーンに戻る
  public void OnClick_BackToMainButton()
  {
    SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

    // シーン遷移
    SingletonMonoBehaviour<FadeFilter>.Instance.FadeOutFadeIn(
      Color.black,
      CommonConstants.FADE_TIME,
      1.0f,
      () =>
      {
        // シーン移行先をセット
        SceneUtil.SceneChange(mainScenesName);
      },
      null
      );
  }

  // エンディング再生中でなければ、タイトルボタンを押したら、タイトルシーンに戻る
  public void OnClick_BackToTitleButton()
  {
    SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

    // シーン遷移
    SingletonMonoBehaviour<FadeFilter>.Instance.FadeOutFadeIn(
      Color.black,
      CommonConstants.FADE_TIME,
      1.0f,
      () =>
      {
        // シーン移行先をセット
        SceneUtil.SceneChange(titleScenesName);
      },
      null
      );
  }
}
