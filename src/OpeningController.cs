/*
 * Plays the opening story and then moves to the default-member scene. Start records that scene as
 * the current one and saves, resets GameData to defaults, and passes the event messages and
 * picture IDs for the current turn to the TextController on the same object. Update and the skip
 * button both end in the same scene change, and a shared lock flag stops either one from starting
 * it more than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class OpeningController : MonoBehaviour
{
  // 戻先のシーン名
  public string DefaultMemberScenesName;

  // 戻先のBGM名
  public string DefaultMemberScenesBgm;

  public Button SkipButton;

  // タップした瞬間に次画面へ移行するのを抑止するためのフラグ
  private bool lockFlg;

  // テキスト表示を制御するスクリプト
  private TextController textController;

  void Start()
  {
    // 最初の遷移先をセーブデータへ格納
    SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = SceneNumber.DEFAULTMEMBER_NO;
    SingletonMonoBehaviour<GameData>.Instance.Save();

    // ゲームデータの初期化
    GameDataUpdate gameDataUpdate = new GameDataUpdate();
    // デフォルトデータをセットする
    gameDataUpdate.SetDefaultGameData();

    // ターンに合わせたシナリオを取得する
    List<EventEntity> eventList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);

    if (0 < eventList.Count)
    {
      // ローカル変数
      List<string> scenarios = new List<string>();
      // Both lists are filled in the same loop, so scenario n and picture n come from the same
      // event.
      List<string> pictures = new List<string>();
      foreach (EventEntity eventEntity in eventList)
      {
        scenarios.Add(eventEntity.Message);
        pictures.Add(eventEntity.PictureId);
      }

      textController = gameObject.GetComponent<TextController>();

      // イベント画像をセットする
      textController.SetPicturePathList(pictures);

      // ローカル変数をスクリーン用のフィールドへ代入する
      textController.SetScenarios(scenarios);
    }
  }

  void Update()
  {
    // テキストの表示が全部終わって、かつ画面がタップされた場合、次の画面へ
    if (textController.IsCompleteDisplayAllTexts && Input.GetMouseButtonDown(0) && !lockFlg)
    {
      // Set before the scene change, so taps on later frames do not start another transition.
      lockFlg = true;
      SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
      

      // シーン移行
      SceneUtil.SceneChange(DefaultMemberScenesName, CommonConstants.FADE_TIME, Color.black);
    }
  }

  // skipボタンが押された場合、会員証フォルダシーンへ飛ぶ
  public void OnClick_SkipButton()
  {
    // ボタンを押せなくする
    SkipButton.interactable = false;
    // 画面タップでのシーン移行も抑止する
    lockFlg = true;

    // シーン移行
    SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
    // The button is disabled and the tap locked first, so repeated presses or a tap start only
    // one transition.
    SceneUtil.SceneChange(DefaultMemberScenesName, CommonConstants.FADE_TIME, Color.black);
  }
}
