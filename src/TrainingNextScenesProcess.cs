/*
 * Chooses the scene that follows training and updates game data to match. If the turn has event
 * rows, some turns first check a stored branch result. When allowed, a row with enemy id 0 leads
 * to the event scene and otherwise to the match scene, without advancing the turn. When the branch
 * result is false, or there are no rows and a 1 to 100 roll is above 40, condition is updated and
 * the turn advances. Otherwise the random-event flag is set and the event scene loads. Every path
 * saves before changing scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrainingNextScenesProcess : MonoBehaviour {

    public string MainScenesName;
    public string Main2ScenesName;
    public string MainScenesBgm1;
    public string MainScenesBgm2;
    public string MainScenesBgm3;
    public string EventScenesName;
    public string EventScenesBgm;
    public string MatchScenesName;
    public string MatchScenesBgm;

    /// <summary>
    /// Static, so it is shared by all instances and scene loads. Only the unload check at the end
    /// resets it.
    /// </summary>
    private static int CallCount = 0;

    /*
     * 次シーンへの遷移処理
     */
    public void NextScenesProcess() {

        CallCount++;
        GameDataUpdate gDU = new GameDataUpdate();

        //1つ前にスカウトイベントを行ったかどうか
        if (SingletonMonoBehaviour<GameData>.Instance.ScoutEvent) {
            //スカウトイベント後の場合、ターンを進める
            gDU.NextTurn();
        }

        //DBから現在のターンが持つイベント情報一覧を取得
        List<EventEntity> eventList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);

        // When rows exist, they decide the whole path. With none, a random roll decides instead.
        if (0 < eventList.Count) {
            //対象のターンにイベントがあった場合

            bool proceedToEvent = false;
            // Listed turns have branching events, and their rows are used only when
            // CheckEventResult finds the stored result true. Other turns with rows always proceed.
            switch (SingletonMonoBehaviour<GameData>.Instance.Turn) {
			case 15:
            case 17:
            case 18:
            case 19:
            case 63:
            case 65:
            case 66:
            case 67:
			case 111:
			case 113:
			case 114:
			case 115:
			case 47:
			case 48:
			case 95:
			case 96:
                proceedToEvent = CheckEventResult(SingletonMonoBehaviour<GameData>.Instance.Turn);
                
                break;
            default:
                //対象のイベントに分岐が無い場合はイベントパートへ
                proceedToEvent = true;
                break;
            }

            if (proceedToEvent) {

                //対象のターンの敵情報からイベントか試合かを区別

                List<int> enemyIdList = new List<int>();
                foreach (EventEntity eEntity in eventList) {
                    // A single 0 among the enemy ids picks the event scene, even when other rows
                    // name enemies. EventController then flags a match for those rows, and
                    // EventNextScenesProcess goes to the match from there.
                    enemyIdList.Add((int)eEntity.EnemyTeamId);
                }

                if (enemyIdList.Contains(0)) {
                    //イベントシーンへ移動

                    if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
                        //スカウトポイント配布イベント中だった批脱出の場合は大本に戻る

                        SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        // With IsContinueScene set, the flag is cleared and saved first. The scene
                        // change then carries the main BGM for the turn range: below 49, 49 to 96,
                        // or 97 and above. The same pattern repeats in the branches below.
                        if (SingletonMonoBehaviour<GameData>.Instance.Turn < 49) {
                            SceneUtil.SceneChange(this.EventScenesName, MainScenesBgm1, CommonConstants.FADE_TIME, Color.black);
                        }
                        else if (49 <= SingletonMonoBehaviour<GameData>.Instance.Turn && SingletonMonoBehaviour<GameData>.Instance.Turn < 97) {
                            SceneUtil.SceneChange(this.EventScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);
                        }
                        else if (97 <= SingletonMonoBehaviour<GameData>.Instance.Turn) {
                            SceneUtil.SceneChange(this.EventScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                        }

                    }
                    else {
                        //通常遷移
                        SingletonMonoBehaviour<GameData>.Instance.Save();
                        // Without IsContinueScene, the overload that takes no BGM name is used.
                        SceneUtil.SceneChange(this.EventScenesName, CommonConstants.FADE_TIME, Color.black);
                    }
                }
                else {
                    //試合シーンへ移動

                    if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
                        //スカウトポイント配布イベント中だった批脱出の場合は大本に戻る

                        SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        if(SingletonMonoBehaviour<GameData>.Instance.Turn < 49) {
                            SceneUtil.SceneChange(this.MatchScenesName, MainScenesBgm1, CommonConstants.FADE_TIME, Color.black);
                        }
                        else if (49 <= SingletonMonoBehaviour<GameData>.Instance.Turn && SingletonMonoBehaviour<GameData>.Instance.Turn < 97) {
                            SceneUtil.SceneChange(this.MatchScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);
                        }
                        else if(97 <= SingletonMonoBehaviour<GameData>.Instance.Turn){
                            SceneUtil.SceneChange(this.MatchScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                        }

                    }
                    else {
                        //通常遷移
                        SingletonMonoBehaviour<GameData>.Instance.Save();
                        SceneUtil.SceneChange(this.MatchScenesName, CommonConstants.FADE_TIME, Color.black);
                    }
                }

			} else {
                // The branch result was false, so the turn's rows are skipped and the turn ends
                // like a normal one.
                gDU.SetRot();		//調子調整

                //前回がスカウトイベントでなければターンを回す
                if(!SingletonMonoBehaviour<GameData>.Instance.ScoutEvent){
                    gDU.NextTurn();
				}else{
					SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = false;
				}


                // Turns 49 and 97 reached here set ScoutEvent and go to the event scene. The next
                // call to this method then advances the turn at its top.
                switch (SingletonMonoBehaviour<GameData>.Instance.Turn) {
                    case 49:
                        
                        SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = true;
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        SceneUtil.SceneChange(this.EventScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);
                        break;
                    case 97:

                        SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = true;
                        SingletonMonoBehaviour<GameData>.Instance.Save();
                        
                        SceneUtil.SceneChange(this.EventScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                        break;
                    default:
                        if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene){
                            //継続登場フラグがONに場合 
                            SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
                            
                            if (SingletonMonoBehaviour<GameData>.Instance.Turn < 49){
                                SingletonMonoBehaviour<GameData>.Instance.Save();
                                SceneUtil.SceneChange(this.MainScenesName, MainScenesBgm1, CommonConstants.FADE_TIME, Color.black);

                            }else if(49 <= SingletonMonoBehaviour<GameData>.Instance.Turn && SingletonMonoBehaviour<GameData>.Instance.Turn < 97) {
                                
                                SingletonMonoBehaviour<GameData>.Instance.Save();
                                SceneUtil.SceneChange(this.MainScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);
                            
                            }
                            else if (97 <= SingletonMonoBehaviour<GameData>.Instance.Turn) {

                                SingletonMonoBehaviour<GameData>.Instance.Save();
                                SceneUtil.SceneChange(this.MainScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                            }
                        }
                        else {
                            //ターンを継続する場合
                            SingletonMonoBehaviour<GameData>.Instance.Save();
                            SceneUtil.SceneChange(this.MainScenesName, CommonConstants.FADE_TIME, Color.black);
                        }
                        
                        break;
                }
            }
        }
        else {
            //対象のターンにイベントがなかった場合

            int randomValue = Random.Range(1, 101);
            // Random.Range with int arguments excludes the upper bound, so the value is 1 to 100:
            // 41 to 100 (60%) is a normal turn and 1 to 40 (40%) is a random event.
            if (40 < randomValue) {

                // A normal turn advances as in the skipped-branch path. Turns 49 and 97 go to the
                // main scene with their BGM instead of the event scene, and ScoutEvent is not set.
                gDU.SetRot();

                //前回がスカウトイベントでなければターンを回す
                if (!SingletonMonoBehaviour<GameData>.Instance.ScoutEvent) {
                    gDU.NextTurn();
                }
                else {
                    SingletonMonoBehaviour<GameData>.Instance.ScoutEvent = false;
                }

                if (SingletonMonoBehaviour<GameData>.Instance.Turn == 49) {
                    SingletonMonoBehaviour<GameData>.Instance.Save();
                    SceneUtil.SceneChange(this.MainScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);
                }
                else if (SingletonMonoBehaviour<GameData>.Instance.Turn == 97) {
                    SingletonMonoBehaviour<GameData>.Instance.Save();
                    SceneUtil.SceneChange(this.MainScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                }
                else {
                    if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
                        //継続登場フラグがONに場合 
                        SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;

                        if (SingletonMonoBehaviour<GameData>.Instance.Turn < 49) {
                            SingletonMonoBehaviour<GameData>.Instance.Save();
                            SceneUtil.SceneChange(this.MainScenesName, MainScenesBgm1, CommonConstants.FADE_TIME, Color.black);

                        }
                        else if (49 <= SingletonMonoBehaviour<GameData>.Instance.Turn && SingletonMonoBehaviour<GameData>.Instance.Turn < 97) {

                            SingletonMonoBehaviour<GameData>.Instance.Save();
                            SceneUtil.SceneChange(this.MainScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);

                        }
                        else if (97 <= SingletonMonoBehaviour<GameData>.Instance.Turn) {

                            SingletonMonoBehaviour<GameData>.Instance.Save();
                            SceneUtil.SceneChange(this.MainScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                        }
                    }
                    else {
                        //ターンを継続する場合
                        SingletonMonoBehaviour<GameData>.Instance.Save();
                        SceneUtil.SceneChange(this.MainScenesName, CommonConstants.FADE_TIME, Color.black);
                    }
                }
            }
            else {
                //ランダムイベント実施
                SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent = true;

                if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene) {
                    //継続登場フラグがONに場合 
                    SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;

                    if (SingletonMonoBehaviour<GameData>.Instance.Turn < 49) {
                        SingletonMonoBehaviour<GameData>.Instance.Save();
                        SceneUtil.SceneChange(this.EventScenesName, MainScenesBgm1, CommonConstants.FADE_TIME, Color.black);

                    }
                    else if (49 <= SingletonMonoBehaviour<GameData>.Instance.Turn && SingletonMonoBehaviour<GameData>.Instance.Turn < 97) {

                        SingletonMonoBehaviour<GameData>.Instance.Save();
                        SceneUtil.SceneChange(this.EventScenesName, MainScenesBgm2, CommonConstants.FADE_TIME, Color.black);

                    }
                    else if (97 <= SingletonMonoBehaviour<GameData>.Instance.Turn) {

                        SingletonMonoBehaviour<GameData>.Instance.Save();
                        SceneUtil.SceneChange(this.EventScenesName, MainScenesBgm3, CommonConstants.FADE_TIME, Color.black);
                    }

                }
                else {
                    //ターンを継続する場合
                    SingletonMonoBehaviour<GameData>.Instance.Save();
                    SceneUtil.SceneChange(this.EventScenesName, CommonConstants.FADE_TIME, Color.black);
                }
            }
        }

        // リソースを解放する
        if(10 < CallCount) {
            Resources.UnloadUnusedAssets();

            CallCount = 0;
        }
    }

    /**
     * 特殊イベントの分岐結果を調べる
     */
    private bool CheckEventResult(int turn)
    {
        // Maps each branching turn to one EventResult slot in turn order, from turn 15 at slot 0
        // to turn 115 at slot 17. The event goes ahead only when that slot is true, and any
        // unlisted turn returns false.
        bool proceedToEvent = false;

        switch (turn)
        {
            case 15:
                if (SingletonMonoBehaviour<GameData>.Instance.EventResult[0])
                {
                    proceedToEvent = true;
                }
                break;
            case 17:
                if (SingletonMonoBehaviour<GameData>.Instance.EventResult[1])
                {
                    proceedToEvent = true;
                }
                break;
            case 18:
                if (SingletonMonoBehaviour<GameData>.Instance.EventResult[2])
                {
                    proceedToEvent = true;
                }
                break;
            case 19:
                if (SingletonMonoBehaviour<GameData>.Instance.EventResult[3])
                {
                    proceedToEvent = true;
                }
                break;
			case 47:
				// Reads the turn-19 win (index 4), as each turn reads the match before it.
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[4])
				{
					proceedToEvent = true;
				}
				break;
			case 48:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[5])
              {
					proceedToEvent = true;
				}
				break;
			case 62:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[6])
				{
					proceedToEvent = true;
				}
                break;
            case 63:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[7])
				{
					proceedToEvent = true;
				}
				break;
			case 65:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[8])
				{
					proceedToEvent = true;
				}
				break;
			case 66:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[9])
				{
					proceedToEvent = true;
				}
				break;
			case 67:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[10])
				{
					proceedToEvent = true;
				}
				break;
			case 95:
				// Reads the turn-67 win (index 11), as each turn reads the match before it.
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[11])
				{
					proceedToEvent = true;
				}
				break;
			case 96:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[12])
				{
					proceedToEvent = true;
				}
                break;
            case 110:
                if (SingletonMonoBehaviour<GameData>.Instance.EventResult[13])
                {
                    proceedToEvent = true;
                }
                break;
            case 111:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[14])
				{
					proceedToEvent = true;
				}
				break;
			case 113:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[15])
				{
					proceedToEvent = true;
				}
				break;
			case 114:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[16])
				{
					proceedToEvent = true;
				}
				break;
			case 115:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[17])
				{
					proceedToEvent = true;
				}
				break;

        }

        return proceedToEvent;

    }
}
