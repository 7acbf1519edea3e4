/*
 * Moves the game on after a match ends. It adds the match points to the total, records which
 * strong opponents were beaten and which titles that unlocks, advances the schedule, saves, and
 * loads the next scene. NextScenesPocess takes one of two branches, win or loss, keyed on
 * GameData.Turn. Some turns jump straight to TURN_MAX and the draft scene. Every other turn goes
 * through GameDataUpdate.NextTurn and is routed to the event scene at turns 49 and 97, or
 * otherwise to the schedule scene. All state lives in the GameData singleton, and every route
 * saves before changing scene.
 */
using UnityEngine;

/// <summary>
/// 試合終了時の画面遷移処理
/// </summary>
public class MatchNextScenesProcess : MonoBehaviour {

    /* 進む先のシーン名 */
    public string DraftScenesName;                          // ドラフトシーン
    public string DraftScenesBgm;
    /// <summary>
    /// NextScenesPocess sends every non-draft, non-event route to MainScenesName.
    /// </summary>
    public string MainScenesName;                           // 前半の日程選択シーン
    public string Main2ScenesName;                          // 後半の日程選択シーン
    public string MainScenesBgm1;                           // BGM(前半)
    public string MainScenesBgm2;                           // BGM(中盤)
    public string MainScenesBgm3;                           // BGM(後半)
    public string EventScenesName;                          // 強化イベントシーン
    public string EventScenesBgm;                           // BGM

    /// <summary>
    /// 試合終了時の画面遷移処理
    /// </summary>
    public void NextScenesPocess() {

        // This destination is set once and used by both the win and loss routes.
        string nextScenesName = MainScenesName;

        // 獲得ポイントの更新(このシーンで更新する)
        if (SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint != 0) {
            // Match points are added to the total only when nonzero, and the header is then
            // redrawn to show the new total.
            SingletonMonoBehaviour<GameData>.Instance.Point += SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint;

            GameDataDisplay display = new GameDataDisplay();
            display.SetTurnAndPoint();

            // Setting the pending points to 0 means a second call does not add them again.
            SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = 0;
        }

        /*** 試合終了フラグを戻す ***/
        GameData.Instance.IsEndMatch = false;

        // On a win, the turn being played identifies which opponent was beaten, and that
        // opponent's EventResult slot is set.
        if (SingletonMonoBehaviour<GameData>.Instance.IsMatchWin) {
            /*** 達成タイトルチェック ***/
            switch(SingletonMonoBehaviour<GameData>.Instance.Turn) {

                /*** 強豪校達成タイトル ***/
                case 14:
                    // 金鷲に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[0] = true;
                    break;

                case 15:
                    // 太陽に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[1] = true;
                    break;

                case 17:
                    // 毛利に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[2] = true;
                    break;

                case 18:
                    // 灘信に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[3] = true;
                    break;

                case 19:
                    // 峰城学園に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[4] = true;

                    // Title flags are only ever set to true here and are never cleared.
                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[8] == false) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[8] = true;
                    }
                    break;

                case 47:
                    // 私立同和第一に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[5] = true;
                    break;

                case 48:
                    // 菊高に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[6] = true;

                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[11] == false) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[11] = true;
                    }

                    // Title 13 needs wins at both turn 19 and turn 48. This check covers the case
                    // where turn 48 is the later of the two wins.
                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[13] == false && SingletonMonoBehaviour<GameData>.Instance.EventResult[4] == true) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[13] = true;
                    }
                    break;

                case 62:
                    // ヤンキーズ学園に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[7] = true;
                    break;

                case 63:
                    // 千葉泰明工業に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[8] = true;
                    break;

                case 65:
                    // 龍岡に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[9] = true;
                    break;

                case 66:
                    // 神洋高校に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[10] = true;
                    break;

                case 67:
                    // 千羽舞雲学院に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[11] = true;

                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[9] == false) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[9] = true;
                    }

                    // Title 14 is granted here when turn 19 was already won. The checks at turns
                    // 96 and 115 offer other ways to earn it.
                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] == false && SingletonMonoBehaviour<GameData>.Instance.EventResult[4] == true) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] = true;
                    }
                    break;

                case 95:
                    // 菊葉女子高に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[12] = true;
                    break;

                case 96:
                    // 橘高に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[13] = true;

                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[12] == false) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[12] = true;
                    }

                    // Title 13 can also come from winning turn 96 after already winning turn 67.
                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[13] == false && SingletonMonoBehaviour<GameData>.Instance.EventResult[11] == true) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[13] = true;
                    }

                    // Title 14 is granted here only if both turn 19 and turn 67 were won before.
                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] == false && SingletonMonoBehaviour<GameData>.Instance.EventResult[4] == true && SingletonMonoBehaviour<GameData>.Instance.EventResult[11] == true) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] = true;
                    }

                    break;

                case 110:
                    // 白墨シニアに勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[14] = true;
                    break;

                case 111:
                    // 黒墨シニアに勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[15] = true;
                    break;

                case 113:
                    // 渡辺高校に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[16] = true;
                    break;

                case 114:
                    // 明光義塾高校に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[17] = true;
                    break;

                case 115:
                    // グランドスラム大阪に勝った時
                    SingletonMonoBehaviour<GameData>.Instance.EventResult[18] = true;

                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[10] == false) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[10] = true;
                    }

                    // Winning turn 115 grants title 14 if turn 67 was won, and title 15 if turn 48
                    // was won.
                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] == false && SingletonMonoBehaviour<GameData>.Instance.EventResult[11] == true) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] = true;
                    }

                    if (SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[15] == false && SingletonMonoBehaviour<GameData>.Instance.EventResult[6] == true) {
                        SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[15] = true;
                    }
                    break;

                // Any other turn records no result and no title.
                default:
                    break;
            }

            /*** 日程の更新 ***/
            int turn = GameData.Instance.Turn;

            // 試合に勝った時は、以下の日程へ進む
            switch (turn) {
                // 予選決勝
                case 115:
                    // Winning turn 115 skips the rest of the schedule by jumping straight to
                    // TURN_MAX, then goes to the draft scene.
                    SingletonMonoBehaviour<GameData>.Instance.Turn = CommonConstants.TURN_MAX;              // 全国大会(1回戦)

                    // ロード画面へ
                    if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
                        GameData.Instance.IsContinueScene = false;          // 前半・後半操作で日程消化後、次の日付に行く場合は記録用フラグはfalseに戻しておく
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        // When IsContinueScene is set, the flag is cleared and the scene change is
                        // given BGM 3. Otherwise the overload without BGM is used.
                        SceneUtil.SceneChange(DraftScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                    }
                    else {
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        SceneUtil.SceneChange(DraftScenesName, CommonConstants.FADE_TIME, Color.black);
                    }

                    break;

                default:

                    // ターンを１加算
                    GameDataUpdate gdu = new GameDataUpdate();
                    // Advances the turn. The checks below then read the new value, not the turn
                    // just played.
                    gdu.NextTurn();


                    // 強化イベント発生フラグをひとまずfalseにしておく
                    if (SingletonMonoBehaviour<GameData>.Instance.ScoutEvent == true) {
                        GameData.Instance.ScoutEvent = false;
                    }

                    // This save keeps the advanced turn. The branches below save again before
                    // changing scene.
                    SingletonMonoBehaviour<GameData>.Instance.Save();

                    /*** 次のターンチェック ***/
                    switch (GameData.Instance.Turn) {

                        // New turns 49 and 97 go to the event scene with the event flag set, using
                        // BGM 2 and BGM 3 respectively.
                        case 49:
                            // 強化ウィーク後半開始時

                            SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = true;        // 強化イベント発生フラグ
                            GameData.Instance.Save();

                            // 強化イベントシーンへ
                            SceneUtil.SceneChange(EventScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);

                            break;

                        case 97:
                            // 強化ウィーク後半ラスト開始時

                            SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = true;        // 強化イベント発生フラグ
                            GameData.Instance.Save();

                            // 強化イベントシーンへ
                            SceneUtil.SceneChange(EventScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                            break;

                        default:
                            // ロード画面へ
                            if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
                                GameData.Instance.IsContinueScene = false;          // 前半・後半操作で日程消化後、次の日付に行く場合は記録用フラグはfalseに戻しておく
                                SingletonMonoBehaviour<GameData>.Instance.Save();

                                // Picks the BGM by the new turn: below 49 uses BGM 1, 49 to 96
                                // uses BGM 2, and 97 or above uses BGM 3. For example, a new turn
                                // of 60 plays BGM 2.
                                if (SingletonMonoBehaviour<GameData>.Instance.Turn < 49) {
                                    // 前半
                                    SceneUtil.SceneChange(nextScenesName, MainScenesBgm1, CommonConstants.FADE_TIME, Color.black);
                                }
                                else if (49 <= SingletonMonoBehaviour<GameData>.Instance.Turn && SingletonMonoBehaviour<GameData>.Instance.Turn < 97) {
                                    // 中盤
                                    SceneUtil.SceneChange(nextScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);
                                }
                                else if (97 <= SingletonMonoBehaviour<GameData>.Instance.Turn) {
                                    // 後半
                                    SceneUtil.SceneChange(nextScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                                }
                            }
                            else {
                                SingletonMonoBehaviour<GameData>.Instance.Save();

                                // Without IsContinueScene the schedule scene loads with no BGM
                                // argument.
                                SceneUtil.SceneChange(nextScenesName, CommonConstants.FADE_TIME, Color.black);
                            }
                            break;
                    }
                    break;
            }
        }
        else {
            // 試合に負けた時は、以下の日程へ進む
            switch (GameData.Instance.Turn) {
                // 強敵１
                case 110:
                    // 強敵２
                case 111:
                    // 強敵３
                case 113:
                    // 強敵４
                case 114:
                    // 予選決勝
                case 115:

                    // A loss at any of turns 110, 111, 113, 114 or 115 also jumps to TURN_MAX and
                    // the draft scene, so the same turns 110 to 115 end in the draft whether won
                    // or lost.
                    SingletonMonoBehaviour<GameData>.Instance.Turn = CommonConstants.TURN_MAX;              // 全国大会(1回戦)

                    // ロード画面へ
                    if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
                        GameData.Instance.IsContinueScene = false;          // 前半・後半操作で日程消化後、次の日付に行く場合は記録用フラグはfalseに戻しておく
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        SceneUtil.SceneChange(DraftScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                    }
                    else {
                        SingletonMonoBehaviour<GameData>.Instance.Save();
                        SceneUtil.SceneChange(DraftScenesName, CommonConstants.FADE_TIME, Color.black);
                    }

                    break;

                default:

                    // ターンを１加算
                    GameDataUpdate gdu = new GameDataUpdate();
                    // A loss on any other turn advances the schedule just like a win does, but
                    // records no results or titles.
                    gdu.NextTurn();
                    
                    
                    // 強化イベント発生フラグをひとまずfalseにしておく
                    if (SingletonMonoBehaviour<GameData>.Instance.ScoutEvent == true) {
                        GameData.Instance.ScoutEvent = false;
                    }

                    /*** 次のターンチェック ***/
                    switch (GameData.Instance.Turn) {

                        // Each of these branches saves after setting the event flag, which also
                        // keeps the turn advanced above.
                        case 49:
                            // 強化ウィーク後半開始時

                            SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = true;        // 強化イベント発生フラグ
                            GameData.Instance.Save();

                            // 強化イベントシーンへ
                            SceneUtil.SceneChange(EventScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);            
                            break;

                        case 97:
                            // 強化ウィーク後半ラスト開始時

                            SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = true;        // 強化イベント発生フラグ
                            GameData.Instance.Save();

                            // 強化イベントシーンへ
                            SceneUtil.SceneChange(EventScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);       
                            break;

                        default:
                            // ロード画面へ
                            if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
                                GameData.Instance.IsContinueScene = false;          // 前半・後半操作で日程消化後、次の日付に行く場合は記録用フラグはfalseに戻しておく
                                SingletonMonoBehaviour<GameData>.Instance.Save();

                                // Uses the same turn ranges as the win route to choose the BGM for
                                // the schedule scene.
                                if (SingletonMonoBehaviour<GameData>.Instance.Turn < 49) {
                                    // 前半
                                    SceneUtil.SceneChange(nextScenesName, MainScenesBgm1, CommonConstants.FADE_TIME, Color.black);
                                }
                                else if (49 <= SingletonMonoBehaviour<GameData>.Instance.Turn && SingletonMonoBehaviour<GameData>.Instance.Turn < 97) {
                                    // 中盤
                                    SceneUtil.SceneChange(nextScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);
                                }
                                else if (97 <= SingletonMonoBehaviour<GameData>.Instance.Turn) {
                                    // 後半
                                    SceneUtil.SceneChange(nextScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                                }
                            }
                            else {
                                // Saving here keeps the advanced turn and the cleared event flag
                                // before the scene changes.
                                SingletonMonoBehaviour<GameData>.Instance.Save();

                                SceneUtil.SceneChange(nextScenesName, CommonConstants.FADE_TIME, Color.black);
                            }
                            break;
                    }
                    break;
            }
        }
    }
    
}
