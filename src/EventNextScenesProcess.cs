/*
 * Decides where play goes after the event scene from the current turn, updating game data on the
 * way. Turns 49 and 97 promote members, add new ones, and go to member deletion when the delete
 * list is not empty. Turns 20 and 68 update condition, remove third-year members and advance the
 * turn. TURN_MAX goes to the ending, and any other turn goes to the match if one is flagged, else
 * advances to the main scene. State is saved before the scene change, and IsContinueScene makes
 * the change carry the main BGM for the turn range.
 */
using UnityEngine;

public class EventNextScenesProcess : MonoBehaviour {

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

    /**
     * 次のシーンを判定して指定されたシーンへ移動
     */
    public void NextScenesProcess() {

        // Every branch of the switch below assigns a name, so this empty value is never passed on.
        string nextScenesName = string.Empty;

        GameDataUpdate gDU = new GameDataUpdate();

        //イベント完了フラグをOFF
        SingletonMonoBehaviour<GameData>.Instance.IsEndEvent = false;

        switch (SingletonMonoBehaviour<GameData>.Instance.Turn) {
            case 49:
            case 97:
                gDU.PromotionMembers();

                //4月からのメンバー追加
                gDU.AddAprilMembers();

                //メンバーの削除が必要かチェック
                if (0 < SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count) {
                    // The turn is not advanced on this path, whichever scene is chosen.
                    nextScenesName = DeleteMemberScenesName;
                } else {
                    nextScenesName = MainScenesName;
                }
                break;
            case 20:
            case 68:
                //ターンを跨がずに強制的に3年と入れ替わり発生
                gDU.SetRot();
                //3年は削除
                gDU.LeaveGrade3Members();
                //ターンを進める
                gDU.NextTurn();
                //メイン画面へ遷移
                nextScenesName = MainScenesName;
                break;
            case CommonConstants.TURN_MAX:
                //エンディングへ遷移
                nextScenesName = EndingScenesName;
                break;
            default:
                //試合実施フラグがオンの場合
                if (SingletonMonoBehaviour<GameData>.Instance.IsMustMoveMatch) {
                    // A match flagged by the event rows goes straight to the match scene. The turn
                    // is not advanced and IsMustMoveMatch is not cleared here.
                    nextScenesName = MatchScenesName;

                } else {
                    //ポイントを消化して特殊イベントが発生する場合

                    //調子チェック
                    gDU.SetRot();

                    //前回がスカウトイベントでなければターンを回す
                    if (!SingletonMonoBehaviour<GameData>.Instance.ScoutEvent) {
                        // A set ScoutEvent flag is consumed instead of advancing, so this step
                        // does not move the turn.
                        gDU.NextTurn();
                    } else {
                        SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = false;
                    }
                    nextScenesName = MainScenesName;
                }
                break;
        }

        // The turn tested here is the value after any NextTurn above. For example, turn 20 becomes
        // 21, which is below 49, so the first BGM is used.
        if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
            SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
            SingletonMonoBehaviour<GameData>.Instance.Save();

            if (SingletonMonoBehaviour<GameData>.Instance.Turn < 49) {
                SceneUtil.SceneChange(nextScenesName, MainScenesBgm1, CommonConstants.FADE_TIME, Color.black);
            } else if (49 <= SingletonMonoBehaviour<GameData>.Instance.Turn && SingletonMonoBehaviour<GameData>.Instance.Turn < 97) {
                SceneUtil.SceneChange(nextScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);
            } else if (97 <= SingletonMonoBehaviour<GameData>.Instance.Turn) {
                SceneUtil.SceneChange(nextScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
            }
        } else {
            // Without IsContinueScene, the overload that takes no BGM name is used.
            SingletonMonoBehaviour<GameData>.Instance.Save();
            SceneUtil.SceneChange(nextScenesName, CommonConstants.FADE_TIME, Color.black);
        }
    }
}
