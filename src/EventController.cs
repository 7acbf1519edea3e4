/*
 * Runs the event scene. On start it marks the current scene as the event scene and saves. It then
 * builds the text to show: either from a random event, which also changes one member's stats and
 * the point total, or from the database rows for the current turn. Rows that name an enemy team
 * only set the must-play-match flag, and rows without one supply the message and picture. Once all
 * text is shown, the first left click hands control to EventNextScenesProcess on the same object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventController : MonoBehaviour {

    public string MainScenesName;
    public string Main2ScenesName;
    public string MainScenesBgm1;
    public string MainScenesBgm2;
    public string MainScenesBgm3;
    public string MatchScenesName;
    public string MatchScenesBgm;
    public string DeleteMemberScenesName;
    public string DeleteMemberScenesBgm;
    public string EndingScenesName;
    public string EndingScenesBgm;

    public GameObject MemberImageObj;
    public Image MemberImage;
    public GameObject EventTextObj;

    /// <summary>
    /// Taken in Start from a component on this same object, and read by Update every frame.
    /// </summary>
    private TextController textController;

    /// <summary>
    /// Rows for the current turn. Filled only when no random event runs.
    /// </summary>
    private List<EventEntity> eventList;

    /*
     * ここから特殊イベントフラグ以外
     */
    //クリック待ちロック
    private bool lockFlg;

    /// <summary>
    /// IsEndEvent is cleared and saved before the content is built and set and saved again at the
    /// end. A save stored in between records the event as unfinished.
    /// </summary>
    private void Start() {

        //現在登場シーンをイベント中に設定
        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)GameData.ScenesName.Event;

        //イベント終了済み判定をオフに
        SingletonMonoBehaviour<GameData>.Instance.IsEndEvent = false;
        SingletonMonoBehaviour<GameData>.Instance.Save();

        //画面上部にターンと保有ポイントを表示
        GameDataDisplay gDD = new GameDataDisplay();
        gDD.SetTurnAndPoint();

        //ランダムイベントフラグがONだった場合ランダムイベントを実施
        if (SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent) {

            // randomEventStart picks the member and applies the point and stat changes.
            // getMemeberPicturePath returns only what that call stored, so the two calls must stay
            // in this order.
            RandomEvent randomEvent = new RandomEvent();
            //ランダムイベントを処理
            List<string> randomEventWord = randomEvent.randomEventStart();
            //ランダムイベントの対象になったメンバーの立ち絵を取得
            string targetMemberPicturePath = randomEvent.getMemeberPicturePath();

            //リソースから立ち絵を読み込み
            this.MemberImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + targetMemberPicturePath);
            
            //通常テキスト表示コンポーネント
            textController = this.gameObject.GetComponent<TextController>();
            textController.SetScenarios(randomEventWord);

        } else {

            // Reads every event row for the current turn. If there are none, no text or pictures
            // are handed to the text controller.
            eventList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);

            if (0 < eventList.Count){
                List<string> worEvent = new List<string>();
                List<string> picturePathList = new List<string>();

                //対象ターンのイベント情報をDBから取得

                foreach (EventEntity eEntity in eventList) {
                    // A null EnemyTeamId is treated the same as 0, meaning no enemy.
                    if (eEntity.EnemyTeamId == 0 || eEntity.EnemyTeamId == null) {
                        //敵IDが0(敵なし)ならイベント用テキスト表示
                        worEvent.Add(eEntity.Message);
                        // Message and picture are appended together, so entry i of each list comes
                        // from the same row.
                        picturePathList.Add(eEntity.PictureId);

                    } else {

                        //敵IDが0以外なら試合実施フラグON(テキスト等は無視)
                        SingletonMonoBehaviour<GameData>.Instance.IsMustMoveMatch = true;
                    }
                }

                //リソースから画像を読み込んでコンポーネントにセット
                textController = this.gameObject.GetComponent<TextController>();
                textController.SetPicturePathList(picturePathList);

                //テキスト表示コンポーネントに表示用テキストをセット
                textController.SetScenarios(worEvent);
            }
        }

        //イベント終了済み判定をオンに
        SingletonMonoBehaviour<GameData>.Instance.IsEndEvent = true;
        // Set only after the content is prepared. EventNextScenesProcess clears it again when the
        // player moves on.
        SingletonMonoBehaviour<GameData>.Instance.Save();
		
		//最下部バナー広告を表示
        if(!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible){
            // The banner is requested only when it is not already visible. The interstitial is
            // requested on every start of this scene.
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
		
		//フルスクリーン広告を表示
        SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(AdGenerationManager.InterstitialScenesType.Event);

    }

    /// <summary>
    /// lockFlg is never reset here, so only the first click after all text is shown acts in this
    /// scene. The random-event flag is cleared after the transition call, so the next start of this
    /// scene reads turn events instead.
    /// </summary>
    private void Update() {

        //クリック待ちのターンはテキストクリックを受け付ける
        if (textController.IsCompleteDisplayAllTexts && Input.GetMouseButtonDown((int)MouseButton.LEFT_CLICK)) {

            if (!this.lockFlg) {

                this.lockFlg = true;

                //画面遷移
                this.gameObject.GetComponent<EventNextScenesProcess>().NextScenesProcess();

                //ランダムイベントフラグをオフ
                if (SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent) {
                    SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent = false;
                }
            }
        }
    }
}
