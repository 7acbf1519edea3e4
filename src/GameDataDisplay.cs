/*
 * Fills a Unity UI scene with state from the GameData singleton: the in-game date and points,
 * animated team ability bars, a four-section roster table, coach and manager portraits, and
 * ability header images. Every widget is found by name or hierarchy path with GameObject.Find, so
 * the scene must hold objects under those exact paths. SetMember drives the roster. It picks
 * source lists by team type, writes names and positions, fills each row's Data cells through
 * SetMemberData and blanks the rest. When DisplayPattern is 0, ChangeValueToSg then rewrites the
 * finished numbers as letter grades. The grade helpers, position labels and bar rules are shared
 * by these paths.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps no scene references between calls. The only state kept is the last display type and the
/// base x of the team ability bars, so one instance must be reused if the bars are to keep the same
/// origin across refreshes.
/// </summary>
public class GameDataDisplay {

    /// <summary>
    /// Last display type passed to SetMember or SetMemberData. SetMemberData overwrites it with its
    /// argument, then branches on it.
    /// </summary>
    private int displayType;
    /// <summary>
    /// Becomes true after the first SetTeamPower call, so the bar origin is captured only once per
    /// instance.
    /// </summary>
    private bool setTeamBarPosition = false;
    /// <summary>
    /// Local position of the KnockCover bar at the first SetTeamPower call. All four bars tween
    /// relative to its x, so later calls do not build on a position an earlier tween has already
    /// moved.
    /// </summary>
    private Vector3 currentBarPosition;

    /// <summary>
    /// ターンと特典表示
    /// </summary>
    public void SetTurnAndPoint(){
        // ConvertTurnToDate returns year, month and week in that order, which the lookups below
        // read as indexes 0, 1 and 2.
        List<int> turnDate = ConvertTurnToDate ();
        // Each label is optional: a scene without one of these objects skips it instead of
        // throwing.
        GameObject year = GameObject.Find ("Year");
        if (year != null) {
            year.GetComponent<Text> ().text = turnDate [0].ToString();
        }
        GameObject month = GameObject.Find ("Month");
        if (month != null) {
            month.GetComponent<Text> ().text = turnDate [1].ToString();
        }
        GameObject week = GameObject.Find ("Week");
        if (week != null) {
            week.GetComponent<Text> ().text = turnDate [2].ToString();
        }
        GameObject point = GameObject.Find ("PointValue");
        if (point != null) {
            point.GetComponent<Text> ().text = SingletonMonoBehaviour<GameData>.Instance.Point.ToString();
        }
    }

    /// <summary>
    /// 取得したターン数を日付に変換する
    /// </summary>
    /// <returns>The turn to date.</returns>
    List<int> ConvertTurnToDate(){
        // Starts at year 1, month 1, week 0. The loop below adds one week per turn, so turn 0
        // leaves the week at 0.
        List<int> turnDate = new List<int> (){ 1, 1, 0};
        int turn = SingletonMonoBehaviour<GameData>.Instance.Turn;
        //クリア後のスカウトイベントは特別処理
        if (SingletonMonoBehaviour<GameData>.Instance.ScoutEvent) {
            switch (SingletonMonoBehaviour<GameData>.Instance.ScoutEventNo) {
            case 0:
                turnDate [0] = 2;
                turnDate [1] = 4;
                turnDate [2] = 1;
                break;
            case 1:
                turnDate [0] = 3;
                turnDate [1] = 4;
                turnDate [2] = 1;
                break;
            }
            return turnDate;
        }

        switch (turn) {
        // Turns 116 and 117 are pinned to year 3, month 10, week 4. The loop would otherwise give
        // year 3, month 8, week 4 for turn 116 and year 3, month 9, week 1 for turn 117.
        case 116:
        case 117:
            turnDate [0] = 3;
            turnDate [1] = 10;
            turnDate [2] = 4;
            break;
        default:
            // Counts weeks 1 to 4 per month and months 1 to 12 per year. For example, turn 5 ends
            // at week 1 of month 2, and turn 49 ends at week 1 of month 1, year 2.
            for (; 0 < turn; turn--) {
                turnDate [2] ++;
                if (4 < turnDate [2]) {
                    turnDate [2] = 1;
                    turnDate [1]++;
                }
                if (12 < turnDate [1]) {
                    turnDate [1] = 1;
                    turnDate [0]++;
                }
            }
            // Shifts the counted month so the year starts in month 4: counted months 1-9 show as
            // 4-12, and 10-12 show as 1-3. The year number is not shifted, so turn 1 shows year 1,
            // month 4, week 1 and turn 48 shows year 1, month 3, week 4.
            if (turnDate [1] < 10) {
                turnDate [1] += 3;
            //10月の日付
            } else if (turnDate [1] == 10) {
                turnDate [1] = 1;
            //11月の日付
            } else if (turnDate [1] == 11) {
                turnDate [1] = 2;
            //12月の日付
            } else if (turnDate [1] == 12) {
                turnDate [1] = 3;
            }
            break;
        }

        return turnDate;
    }

    /// <summary>
    /// チーム能力値を表示
    /// </summary>
    public void SetTeamPower(int teamType){
        GameDataCalculate calculate = new GameDataCalculate ();

        //チームの強さ表示
        GameObject teamPower = GameObject.Find ("TeamPowerImage");
        // The team total chooses the strength icon on SetTotalPower's hundreds scale. The four
        // ability values read next drive the bar covers.
        int totalPower = calculate.GetTeamPower (teamType);
        // The 0 selects the scale with thresholds from 300 to 800, which matches the size of the
        // team total computed here.
        SetTotalPower (teamPower, totalPower, 0);

        //チーム能力値
        float knockPower = calculate.GetKnockPower ();
        float mobilityPower = calculate.GetMobilityPower ();
        float defencePower = calculate.GetDefencePower ();
        float pitcherPower = calculate.GetPitcherPower ();

        //読込完了後基準位置を記録する
        GameObject knockPowerCover = GameObject.Find ("KnockCover");
        // The four cover objects are found by name and used without null checks, so each must
        // exist in the scene.
        RectTransform knockRectTrans = knockPowerCover.GetComponent<RectTransform>();
        GameObject mobilityPowerCover = GameObject.Find ("MobilityCover");
        RectTransform mobilityRectTrans = mobilityPowerCover.GetComponent<RectTransform>();
        GameObject defencePowerCover = GameObject.Find ("DefenseCover");
        RectTransform defenceRectTrans = defencePowerCover.GetComponent<RectTransform>();
        GameObject pitcherPowerCover = GameObject.Find ("PitchingCover");
        RectTransform pitcherRectTrans = pitcherPowerCover.GetComponent<RectTransform>();

        // Only the knock bar's position is stored, so all four covers are expected to share the
        // same starting x.
        if (!setTeamBarPosition) {
            currentBarPosition = knockRectTrans.localPosition;
            setTeamBarPosition = true;
        }

        // Each cover slides right by its own width scaled by power out of 1000. A 200-pixel-wide
        // cover with power 500 moves 100 pixels, power 1000 moves the full width, and power 0
        // sends it back to the origin.
        float knockPixel = knockRectTrans.rect.width;
        float knockPlus = knockPixel * (knockPower / 1000f);

        float mobilityPixel = mobilityRectTrans.rect.width;
        float mobilityPlus = mobilityPixel * (mobilityPower / 1000f);

        float defencePixel = defenceRectTrans.rect.width;
        float defencePlus = defencePixel * (defencePower / 1000f);

        float pitcherPixel = pitcherRectTrans.rect.width;
        float pitcherPlus = pitcherPixel * (pitcherPower / 1000f);

        // Each cover tweens to an absolute local x over 2 seconds, so repeated calls retarget from
        // the stored origin rather than stacking offsets.
        iTween.MoveTo (knockPowerCover, iTween.Hash ("x", currentBarPosition.x + knockPlus, "time", 2f, "islocal", true));
        iTween.MoveTo (mobilityPowerCover, iTween.Hash ("x", currentBarPosition.x + mobilityPlus, "time", 2f, "islocal", true));
        iTween.MoveTo (defencePowerCover, iTween.Hash ("x", currentBarPosition.x + defencePlus, "time", 2f, "islocal", true));
        iTween.MoveTo (pitcherPowerCover, iTween.Hash ("x", currentBarPosition.x + pitcherPlus, "time", 2f, "islocal", true));
    }

	/// <summary>
	/// 野手，投手，守備，打順表示
	/// </summary>
	public void SetMember(int displayType, int teamType){
        // Stored so that SetMemberData, called below with this field, uses the same type that
        // chose each row's column count.
        this.displayType = displayType;
		// Section index i selects fielders, pitchers, subs and bench in that order. Each section
		// has its own row count, with 11 rows for the bench.
		for (int i = 0, maxCount = 4; i < maxCount; i ++) {
			int displayCount = 0;
			switch (i) {
			case 0:
				displayCount = ConstValue.FIELDER_COUNT;
				break;
			case 1:
				displayCount = ConstValue.PITCHER_COUNT;
				break;
			case 2:
				displayCount = ConstValue.SUB_COUNT;
				break;
			case 3:
				displayCount = 11;
				break;
			}
			// Counts and lists are rebuilt for every section, so for team type 2 the enemy roster
			// is fetched and split again on each of the four passes.
			int fMenberCount = 0, pMenberCount = 0, sMenberCount = 0, bMenberCount = 0;
			List<MemberData> fielderMemberList = new List<MemberData> ();
			List<MemberData> pitcherMemberList = new List<MemberData> ();
			List<MemberData> subMemberList = new List<MemberData> ();
			List<MemberData> benchMemberList = new List<MemberData> ();
			// Enemy entities are kept in lists parallel to the MemberData lists, so the same row
			// index j reads name and position straight from the entity.
			List<EnemyEntity> fEnemyList = new List<EnemyEntity> ();
			List<EnemyEntity> pEnemyList = new List<EnemyEntity> ();
			List<EnemyEntity> sEnemyList = new List<EnemyEntity> ();
			//自分チーム
			switch (teamType) {
			case 0:
				fMenberCount = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
				pMenberCount = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
				sMenberCount = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
				bMenberCount = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
				// For team types 0, 1 and 3, the lists are the GameData lists themselves, which
				// this method only reads.
				fielderMemberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
				pitcherMemberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
				subMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
				benchMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
				break;
			//他チーム（自チーム編成画面）
			case 1:
				fMenberCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count;
				pMenberCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count;
				sMenberCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count;
				bMenberCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count;
				fielderMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
				pitcherMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
				subMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
				benchMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
				break;
			//他チーム（船橋編成画面）
			case 2:
				// Team type 2 builds its roster from the enemy team whose id is stored in
				// GameData.
				List<EnemyEntity> enemyList = SingletonMonoBehaviour<DbData>.Instance.getEnemyTeamList (SingletonMonoBehaviour<GameData>.Instance.EnemyTeamId);

				int count = 0;
				// Orders the roster by BattingOrder: pass j looks for the entity numbered j+1 and
				// takes only the first match. The first nine found become fielders, the next three
				// pitchers and the rest subs, so 15 entities numbered 1-15 give 9, 3 and 3. A
				// number with no matching entity uses no slot.
				for (int j = 0; j < enemyList.Count; j ++) {
					foreach (EnemyEntity entity in enemyList) {
						if (entity.BattingOrder == (j + 1)) {
							//先発（野手）
							if (count < 9) {
								fielderMemberList.Add (new MemberData (entity));
								fEnemyList.Add (entity);
							//中継ぎ（投手）
							} else if (9 <= count && count < 12) {
								pitcherMemberList.Add (new MemberData (entity));
								pEnemyList.Add (entity);
							//控え（野手）
							} else if (12 <= count) {
								subMemberList.Add (new MemberData (entity));
								sEnemyList.Add (entity);
							}
							count++;
							break;
						}
					}
				}
				fMenberCount = fielderMemberList.Count;
				pMenberCount = pitcherMemberList.Count;
				sMenberCount = subMemberList.Count;
				// Enemy teams have no bench section, so every bench row is blanked.
				bMenberCount = 0;
				break;
			//控えと加入
			case 3:
				// Outside the draft scene the current team lists are used; in the draft scene the
				// MyTeam lists are used. Both take the bench rows from subAndDeleteMemberList.
				if (SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId != SceneNumber.DRAFT_NO) {
					fMenberCount = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
					pMenberCount = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
					sMenberCount = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
					bMenberCount = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count;
					fielderMemberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
					pitcherMemberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
					subMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
					benchMemberList = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList;
				} else {
					fMenberCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count;
					pMenberCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count;
					sMenberCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count;
					bMenberCount = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count;
					fielderMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
					pitcherMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
					subMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
					benchMemberList = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList;
				}
				break;
			}

			GameObject nameObj = null;
			GameObject posObj = null;
			Text nameObjText = null, posObjText = null;
			// Hierarchy rows are numbered from 1, so list index j fills row object j+1.
			for (int j = 0; j < displayCount; j ++) {
				//名前と位置表示
				switch (i) {
				case 0:
					// Only rows within the member count look up objects. Other rows set nameObj to
					// null, which later marks the row for blanking.
					if (j < fMenberCount) {
						// A row within the count must have Name and Position objects in the scene,
						// because their Text components are read without null checks.
						nameObj = GameObject.Find ("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Name");
						nameObjText = nameObj.GetComponent<Text> ();
						posObj = GameObject.Find ("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Position");
						posObjText = posObj.GetComponent<Text> ();
						switch (teamType) {
						//自チーム，他チーム（自チーム編成），他チーム（控えと加入）
						case 0:
						case 1:
						case 3:
							// For own-team lists, the name is looked up in DbData by SerialId,
							// while the position comes from the MemberData itself.
							nameObjText.text = SingletonMonoBehaviour<DbData>.Instance.getMember (fielderMemberList [j].SerialId).Name;
							posObjText.text = PositionValueToString (fielderMemberList [j].Position);
							break;
						//他チーム（船橋編成）
						case 2:
							nameObjText.text = fEnemyList [j].Name;
							posObjText.text = PositionValueToString (fEnemyList [j].Position);
							break;
						}
					} else {
						nameObj = null;
						posObj = null;
					}
					break;
				case 1:
					if (j < pMenberCount) {
						nameObj = GameObject.Find ("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Name");
						nameObjText = nameObj.GetComponent<Text> ();
						posObj = GameObject.Find ("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Position");
						posObjText = posObj.GetComponent<Text> ();
						switch (teamType) {
						case 0:
						case 1:
						case 3:
							nameObjText.text = SingletonMonoBehaviour<DbData>.Instance.getMember (pitcherMemberList [j].SerialId).Name;
							posObjText.text = PositionValueToString (pitcherMemberList [j].Position);
							break;
						//他チーム（船橋編成）
						case 2:
							nameObjText.text = pEnemyList [j].Name;
							posObjText.text = PositionValueToString (pEnemyList [j].Position);
							break;
						}
					} else {
						nameObj = null;
						posObj = null;
					}
					break;
				case 2:
					if (j < sMenberCount) {
						nameObj = GameObject.Find ("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Name");
						nameObjText = nameObj.GetComponent<Text> ();
						posObj = GameObject.Find ("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Position");
						posObjText = posObj.GetComponent<Text> ();
						switch (teamType) {
						case 0:
						case 1:
						case 3:
							nameObjText.text = SingletonMonoBehaviour<DbData>.Instance.getMember (subMemberList [j].SerialId).Name;
							posObjText.text = PositionValueToString (subMemberList [j].Position);
							break;
						//他チーム（船橋編成）
						case 2:
							nameObjText.text = sEnemyList [j].Name;
							posObjText.text = PositionValueToString (sEnemyList [j].Position);
							break;
						}
					} else {
						nameObj = null;
						posObj = null;
					}
					break;
				case 3:
					if (j < bMenberCount) {
						nameObj = GameObject.Find ("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1) + "/Name");
						nameObjText = nameObj.GetComponent<Text> ();
						posObj = GameObject.Find ("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1) + "/Position");
						posObjText = posObj.GetComponent<Text> ();
						switch (teamType) {
						case 0:
						case 1:
						case 3:
							nameObjText.text = SingletonMonoBehaviour<DbData>.Instance.getMember (benchMemberList [j].SerialId).Name;
							posObjText.text = PositionValueToString (benchMemberList [j].Position);
							break;
						//他チーム（船橋編成）
						case 2:
							// Never reached, because team type 2 sets the bench count to 0 and no
							// bench row passes the count check.
							break;
						}
					} else {
						nameObj = null;
						posObj = null;
					}
					break;
				}

				// A row past the member count gets its name and position blanked too, so no text of
				// an earlier, longer list stays on it.
				if (nameObj == null) {
					// The four paths are in the same order as the section index i, so
					// statusPaths[i] names the section being filled.
					string[] statusPaths = { "Fielder/FielderStatus/", "Pitcher/PitcherStatus/", "Sub/SubStatus/", "Bench/BenchStatus/" };
					foreach (string column in new string[] { "/Name", "/Position" }) {
						GameObject emptyObj = GameObject.Find ("Canvas/MemberField/Member/" + statusPaths [i] + (j + 1) + column);
						if (emptyObj != null) {
							emptyObj.GetComponent<Text> ().text = string.Empty;
						}
					}
				}

                // Number of Data cells a row uses for each display type: 6 for fielder, 9 for
                // pitcher, 7 for defence and 3 for batting order. Any other type fills none.
                int displayDataCount = 0;
                switch (displayType) {
                    case (int)DisplayTipe.Fielder:
                        displayDataCount = 6;
                        break;
                    case (int)DisplayTipe.Pitcher:
                        displayDataCount = 9;
                        break;
                    case (int)DisplayTipe.Defence:
                        displayDataCount = 7;
                        break;
                    case (int)DisplayTipe.BattingOrder:
                        displayDataCount = 3;
                        break;
                }

                // Stays 0 for blanked rows, so the clearing loop below empties Data1 to Data9 for
                // them.
                int lastDataIndex = 0;
                GameObject dataObj = null;

                //空白箇所は空欄を表示
                if (nameObj != null) {
                    // Data cells are numbered from 1. SetMemberData maps each number to one
                    // StatusList entry, a computed total or a DbData group value.
                    for (int k = 1; k < displayDataCount + 1; k++) {
                        lastDataIndex = k;
                        switch (i) {
                            case 0:
                                dataObj = GameObject.Find ("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Data" + k);
                                // The row's MemberData is passed so SetMemberData can read its
                                // StatusList or SerialId for column k.
                                SetMemberData (this.displayType, teamType, k, dataObj, fielderMemberList [j]);
                                break;
                            case 1:
                                dataObj = GameObject.Find ("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Data" + k);
                                SetMemberData (this.displayType, teamType, k, dataObj, pitcherMemberList [j]);
                                break;
                            case 2:
                                dataObj = GameObject.Find ("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Data" + k);
                                SetMemberData (this.displayType, teamType, k, dataObj, subMemberList [j]);
                                break;
                            case 3:
                                dataObj = GameObject.Find ("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1) + "/Data" + k);
                                SetMemberData (this.displayType, teamType, k, dataObj, benchMemberList [j]);
                                break;
                        }
                    }
                }

                // Clears every cell after the last one filled, up to Data9, the widest layout. In
                // the defence layout, for example, Data8 and Data9 are emptied so values from an
                // earlier pitcher view do not remain.
                for (int k = lastDataIndex + 1; k < (9 + 1); k++) {
                    switch (i) {
                        case 0:
                            dataObj = GameObject.Find ("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Data" + k);
                            break;
                        case 1:
                            dataObj = GameObject.Find ("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Data" + k);
                            break;
                        case 2:
                            dataObj = GameObject.Find ("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Data" + k);
                            break;
                        case 3:
                            dataObj = GameObject.Find ("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1) + "/Data" + k);
                            break;
                    }
                    if (dataObj != null) {
                        Text dataObjText = dataObj.GetComponent<Text> ();
                        dataObjText.text = string.Empty;
                    }
                }
			}
		}

		//sgに変更
		if (SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0) {
			// Runs only after all four sections are written, because the conversion parses the
			// numbers already in the Data cells.
			ChangeValueToSg ("Canvas/MemberField/Member/", teamType);
		}
	}

	/// <summary>
	/// 選手能力値表示
	/// </summary>
	public void SetMemberData(int displayType, int teamType, int index, GameObject obj, MemberData member){
		// Overwrites the shared field, so a direct call also changes the type that SetMember
		// stored.
		this.displayType = displayType;
        Text objText;
		GameDataCalculate calculate = new GameDataCalculate ();

		// An index outside a layout's range writes nothing and leaves the cell as it was.
		switch (this.displayType) {
		//野手
		case (int)DisplayTipe.Fielder:
			switch (index) {
			case 1:
				objText = obj.GetComponent<Text> ();
				// Fielder layout: Data1 shows the computed fielder total, and Data2 to Data6 show
				// StatusList entries 0 to 4.
				objText.text = calculate.getFielderTotalPower (member).ToString ();
				break;
			case 2:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [0].ToString ();
				break;
			case 3:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [1].ToString ();
				break;
			case 4:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [2].ToString ();
				break;
			case 5:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [3].ToString ();
				break;
			case 6:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [4].ToString ();
				break;
			}
			break;

		//投手
		case (int)DisplayTipe.Pitcher:
			switch (index) {
			case 1:
				objText = obj.GetComponent<Text> ();
				// Pitcher layout: Data1 is the computed pitcher total, and Data2 to Data9 show
				// StatusList entries 5 to 12.
				objText.text = calculate.getPitcherTotalPower (member).ToString ();
				break;
			case 2:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [5].ToString ();
				break;
			case 3:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [6].ToString ();
				break;
			case 4:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [7].ToString ();
				break;
			case 5:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [8].ToString ();
				break;
			case 6:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [9].ToString ();
				break;
			case 7:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [10].ToString ();
				break;
			case 8:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [11].ToString ();
				break;
			case 9:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [12].ToString ();
				break;
			}
			break;

		//守備
		case (int)DisplayTipe.Defence:
			switch (index) {
			case 1:
				objText = obj.GetComponent<Text> ();
				// Defence layout reads StatusList entries 13 to 19 into Data1 to Data7 and has no
				// total column, so StatusList must hold at least 20 entries.
				objText.text = member.StatusList [13].ToString ();
				break;
			case 2:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [14].ToString ();
				break;
			case 3:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [15].ToString ();
				break;
			case 4:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [16].ToString ();
				break;
			case 5:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [17].ToString ();
				break;
			case 6:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [18].ToString ();
				break;
			case 7:
				objText = obj.GetComponent<Text> ();
				objText.text = member.StatusList [19].ToString ();
				break;
			}
			break;

		//打順
		case (int)DisplayTipe.BattingOrder:
			switch (index) {
			case 1:
				objText = obj.GetComponent<Text> ();
				// Batting order values come from the DbData record rather than MemberData: enemy
				// data by SerialId for team type 2, and the member table for all other types.
				// Data1 to Data3 show the top, middle and last group values.
				switch (teamType) {
				//他チーム（船橋編成）の場合
				case 2:
					objText.text = SingletonMonoBehaviour<DbData>.Instance.getEnemyData (member.SerialId).TopGroup.ToString ();
					break;
				default:
					objText.text = SingletonMonoBehaviour<DbData>.Instance.getMember (member.SerialId).TopGroup.ToString ();
					break;
				}
				break;
			case 2:
				objText = obj.GetComponent<Text> ();
				switch (teamType) {
				//他チーム（船橋編成）の場合
				case 2:
					objText.text = SingletonMonoBehaviour<DbData>.Instance.getEnemyData (member.SerialId).MiddleGroup.ToString ();
					break;
				default:
					objText.text = SingletonMonoBehaviour<DbData>.Instance.getMember (member.SerialId).MiddleGroup.ToString ();
					break;
				}
				break;
			case 3:
				objText = obj.GetComponent<Text> ();
				switch (teamType) {
				//他チーム（船橋編成）の場合
				case 2:
					objText.text = SingletonMonoBehaviour<DbData>.Instance.getEnemyData (member.SerialId).LastGroup.ToString ();
					break;
				default:
					objText.text = SingletonMonoBehaviour<DbData>.Instance.getMember (member.SerialId).LastGroup.ToString ();
					break;
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// 監督とコーチ情報を表示
	/// </summary>
	public void SetStaffData () {
		// Both portrait objects are found and their Image components read without null checks, so
		// they must exist in the scene.
		GameObject obj = GameObject.Find ("Canvas/RightInfoField/Staff/Coach/CoachImage");
        Image image = obj.GetComponent<Image> ();
		int coachId = SingletonMonoBehaviour<GameData> .Instance.Coach;
		// Scans the whole coach list and applies each entity whose SerialId matches the stored id.
		// With no match, the image keeps its sprite and color.
		foreach (CoachEntity entity in SingletonMonoBehaviour <DbData> .Instance.CoachList) {
			if (entity.SerialId == coachId) {
				image.sprite = Resources.Load<Sprite> ("Sprites/Common/Coach/" + entity.PictureId);
				// Keeps the RGB values and raises alpha so the loaded portrait is drawn opaque.
				image.color = new Color (image.color.r, image.color.g, image.color.b, 255);
			}
		}

		GameObject managerObj = GameObject.Find ("Canvas/RightInfoField/Staff/Manager/ManagerImage");
        Image managerImage = managerObj.GetComponent<Image> ();
		int managerId = SingletonMonoBehaviour<GameData> .Instance.Manager;
		// The manager portrait uses the same match-and-load steps, from the Manager sprite folder.
		foreach (ManagerEntity entity in SingletonMonoBehaviour <DbData> .Instance.ManagerList) {
			if (entity.SerialId == managerId) {
				managerImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Manager/" + entity.PictureId);
				managerImage.color = new Color (managerImage.color.r, managerImage.color.g, managerImage.color.b, 255);
			}
		}
	}

	/// <summary>
	/// 守備位置数値表現
	/// </summary>
	public string PositionValueToString(int value){
		// Any value outside 0-10, and 11 itself, returns the empty string.
		string returnString = string.Empty;
		// 0 is pitcher, 1-3 are first to third base, 4 is catcher, 5 is shortstop, 6-8 are left,
		// center and right field, 9 is outfield and 10 is reserve.
		switch (value) {
		case 0:
			returnString = "投";
			break;
		case 1:
			returnString = "一";
			break;
		case 2:
			returnString = "二";
			break;
		case 3:
			returnString = "三";
			break;
		case 4:
			returnString = "捕";
			break;
		case 5:
			returnString = "遊";
			break;
		case 6:
			returnString = "左";
			break;
		case 7:
			returnString = "中";
			break;
		case 8:
			returnString = "右";
			break;
		case 9:
			returnString = "外";
			break;
		case 10:
			returnString = "控";
			break;
		case 11:
			returnString = string.Empty;
			break;
		}
		return returnString;
	}

	/// <summary>
	/// 能力値sg変換
	/// </summary>
	public void ChangeValueToSg(string dataPath, int teamType){
		// Visits every possible cell: rows 1 to 11 and Data1 to Data9 in all four sections. Cells
		// not found in the scene come back null and are skipped.
		for (int j = 1; j < 12; j++) {
			for (int k = 1; k < 10; k++) {
				for (int i = 0; i < 4; i ++) {
					GameObject obj = null;
					switch (i) {
					case 0:
						obj = GameObject.Find (dataPath + "/Fielder/FielderStatus/" + j + "/Data" + k);
						break;
					case 1:
						obj = GameObject.Find (dataPath + "/Pitcher/PitcherStatus/" + j + "/Data" + k);
						break;
					case 2:
						obj = GameObject.Find (dataPath + "/Sub/SubStatus/" + j + "/Data" + k);
						break;
					case 3:
						obj = GameObject.Find (dataPath + "/Bench/BenchStatus/" + j + "/Data" + k);
						break;
					}
					if (obj != null) {
                        Text objText = obj.GetComponent<Text>();
						// Empty cells are left alone. This keeps blanked rows blank and stops an
						// empty string from reaching Convert.ToInt32.
						if (objText.text != string.Empty) {
							int displayType = 0;
							// The grading mode comes from the GameData display type stored for the
							// screen that teamType names, not from the displayType field. Team
							// type 3 and any other value use the delete-member setting.
							switch (teamType) {
							case 0:
								displayType = SingletonMonoBehaviour<GameData> .Instance.DisplayType;
								break;
							case 1:
								displayType = SingletonMonoBehaviour<GameData> .Instance.MyTeamSceneDisplayType;
								break;
							case 2:
								displayType = SingletonMonoBehaviour<GameData> .Instance.EnemyTeamSceneDisplayType;
								break;
							default:
								displayType = SingletonMonoBehaviour<GameData> .Instance.DeleteMemberSceneDisplayType;
								break;
							}

							// Layout 0 grades Data1 with totalValueToSg and the other cells with
							// valueToSg. Layout 1 grades Data1 the same way, but first shifts
							// Data2 down by 70, so 150 becomes 80 and shows A. Any other layout
							// grades every cell, including Data1, with valueToSg.
							if (displayType == 0) {
								if (k == 1) {
									objText.text = totalValueToSg (System.Convert.ToInt32 (objText.text));
								} else {
									objText.text = valueToSg (System.Convert.ToInt32 (objText.text));
								}
							} else if (displayType == 1) {
								if (k == 1) {
									objText.text = totalValueToSg (System.Convert.ToInt32 (objText.text));
								} else if (k == 2) {
									objText.text = valueToSg (SpeedToSgValue (System.Convert.ToInt32 (objText.text)));
								} else {
									objText.text = valueToSg (System.Convert.ToInt32 (objText.text));
								}
							} else {
								objText.text = valueToSg (System.Convert.ToInt32 (objText.text));
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 能力合計値をsgに変換する
	/// </summary>
	public string totalValueToSg(int value){
		// Bands are ten wide from 40 upward, with G below 20 and F for 20-39. 90 or more is S, so
		// 95 gives S here but A in valueToSg. Negative values fall into G.
		string returnValue = string.Empty;
		if (value < 20) {
			returnValue = "G";
		} else if (20 <= value && value < 40) {
			returnValue = "F";
		} else if (40 <= value && value < 50) {
			returnValue = "E";
		} else if (50 <= value && value < 60) {
			returnValue = "D";
		} else if (60 <= value && value < 70) {
			returnValue = "C";
		} else if (70 <= value && value < 80) {
			returnValue = "B";
		} else if (80 <= value && value < 90) {
			returnValue = "A";
		} else if (90 <= value) {
			returnValue = "S";
		}
		return returnValue;
	}

	/// <summary>
	/// 能力値をsgに変換
	/// </summary>
	/// <returns>The sg.</returns>
	/// <param name="value">Value.</param>
	public string valueToSg(int value){
		// Same bands as totalValueToSg up to 79, but A spans 80-99 and S starts at 100. Every int
		// lands in exactly one branch, so the result is never empty.
		string returnValue = string.Empty;
		if (value <= 19) {
			returnValue = "G";
		} else if (20 <= value && value <= 39) {
			returnValue = "F";
		} else if (40 <= value && value <= 49) {
			returnValue = "E";
		} else if (50 <= value && value <= 59) {
			returnValue = "D";
		} else if (60 <= value && value <= 69) {
			returnValue = "C";
		} else if (70 <= value && value <= 79) {
			returnValue = "B";
		} else if (80 <= value && value <= 99) {
			returnValue = "A";
		} else if (100 <= value) {
			returnValue = "S";
		}
		return returnValue;
	}

	/// <summary>
	/// 足の速さのsgValue
	/// </summary>
	public int SpeedToSgValue(int value){
		// Shift applied before grading: 85 becomes 15 and grades G, while 120 becomes 50 and
		// grades D.
		return value - 70;
	}

	/// <summary>
	/// 強さ枠を変更する
	/// </summary>
	public void SetTotalPower(GameObject obj, int totalPower, int dispType){
        // dispType 0 grades a team total on a scale of hundreds. dispType 1 grades a single value
        // on the same bands as totalValueToSg. Any other dispType leaves the sprite unchanged.
        Image objImage = obj.GetComponent<Image> ();
		switch (dispType) {
		//sg表記
		case 0:
			// For example, a team total of 620 falls in 600-649 and loads Icon_B, while 800 or
			// more loads Icon_S.
			if (totalPower < 300) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_G");
			} else if (300 <= totalPower && totalPower < 400) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_F");
			} else if (400 <= totalPower && totalPower < 500) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_E");
			} else if (500 <= totalPower && totalPower < 550) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_D");
			} else if (550 <= totalPower && totalPower < 600) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_C");;
			} else if (600 <= totalPower && totalPower < 650) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_B");
			} else if (650 <= totalPower && totalPower < 800) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_A");
			} else if (800 <= totalPower) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_S");
			}
			break;
		//数値表記
		case 1:
			if (totalPower < 20) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_G");
			} else if (20 <= totalPower && totalPower < 40) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_F");
			} else if (40 <= totalPower && totalPower < 50) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_E");
			} else if (50 <= totalPower && totalPower < 60) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_D");
			} else if (60 <= totalPower && totalPower < 70) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_C");;
			} else if (70 <= totalPower && totalPower < 80) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_B");
			} else if (80 <= totalPower && totalPower < 90) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_A");
			} else if (90 <= totalPower) {
				objImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/Icon_S");
			}
			break;
		}
	}

	/// <summary>
	/// デフォルトの能力値の見出し画像を表示
	/// </summary>
	public void SetDefaultAbilityImage(Image fielderImage, Image pitcherImage, Image subImage, Image benchImage){
		// Header sprite and width follow GameData.DisplayType. Each width is 30 pixels per Data
		// column: 6 fielder columns give 180, 9 pitcher columns 270, 7 defence columns 210 and 3
		// batting order columns 90, all 30 high. Null images are skipped, and an unknown type
		// changes nothing.
		switch (SingletonMonoBehaviour<GameData>.Instance.DisplayType) {
			case (int)DisplayTipe.Fielder:
				if (fielderImage != null) {
					fielderImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_fielderAbilityList");
					fielderImage.rectTransform.sizeDelta = new Vector2 (180, 30);
				}
				if (pitcherImage != null) {
					pitcherImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_fielderAbilityList");
					pitcherImage.rectTransform.sizeDelta = new Vector2 (180, 30);
				}
				if (subImage != null) {
					subImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_fielderAbilityList");
					subImage.rectTransform.sizeDelta = new Vector2 (180, 30);
				}
				if (benchImage != null) {
					benchImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_fielderAbilityList");
					benchImage.rectTransform.sizeDelta = new Vector2 (180, 30);
				}
				break;
			case (int)DisplayTipe.Pitcher:
				if (fielderImage != null) {
					fielderImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_pitcherAbilityList");
					fielderImage.rectTransform.sizeDelta = new Vector2 (270, 30);
				}
				if (pitcherImage != null) {
					pitcherImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_pitcherAbilityList");
					pitcherImage.rectTransform.sizeDelta = new Vector2 (270, 30);
				}
				if (subImage != null) {
					subImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_pitcherAbilityList");
					subImage.rectTransform.sizeDelta = new Vector2 (270, 30);
				}
				if (benchImage != null) {
					benchImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_pitcherAbilityList");
					benchImage.rectTransform.sizeDelta = new Vector2 (270, 30);
				}
				break;
			case (int)DisplayTipe.Defence:
				if (fielderImage != null) {
					fielderImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_defenseAbilityList");
					fielderImage.rectTransform.sizeDelta = new Vector2 (210, 30);
				}
				if (pitcherImage != null) {
					pitcherImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_defenseAbilityList");
					pitcherImage.rectTransform.sizeDelta = new Vector2 (210, 30);
				}
				if (subImage != null) {
					subImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_defenseAbilityList");
					subImage.rectTransform.sizeDelta = new Vector2 (210, 30);
				}
				if (benchImage != null) {
					benchImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_defenseAbilityList");
					benchImage.rectTransform.sizeDelta = new Vector2 (210, 30);
				}
				break;
			case (int)DisplayTipe.BattingOrder:
				if (fielderImage != null) {
					fielderImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_battingOrderAbilityList");
					fielderImage.rectTransform.sizeDelta = new Vector2 (90, 30);
				}
				if (pitcherImage != null) {
					pitcherImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_battingOrderAbilityList");
					pitcherImage.rectTransform.sizeDelta = new Vector2 (90, 30);
				}
				if (subImage != null) {
					subImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_battingOrderAbilityList");
					subImage.rectTransform.sizeDelta = new Vector2 (90, 30);
				}
				if (benchImage != null) {
					benchImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Image/img_battingOrderAbilityList");
					benchImage.rectTransform.sizeDelta = new Vector2 (90, 30);
				}
				break;
		}
	}

	//能力値表示タイプ
	public enum DisplayTipe{
		/// <summary>
		/// Declaration order gives Fielder 0, Pitcher 1, Defence 2 and BattingOrder 3. The int
		/// casts in the switches above compare GameData and parameter values against these numbers.
		/// </summary>
		Fielder,Pitcher,Defence,BattingOrder
	}

	//表示モード（DisplayTypeの値。Member は Fielder と同じ 0）
	public enum DisplayMode{
		Member = 0
	}

}
