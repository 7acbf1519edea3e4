/*
 * Runs one random event on a single team member. It picks the member by grade and role, then rolls
 * a luck check adjusted by the member's base luck and by the current coach's and manager's skills.
 * That roll chooses one of two groups of database events, and a weighted roll picks one event from
 * the group. The event's points are added to the game total, each stat change is clamped to the
 * member's limits, and the display lines built along the way are returned. The member's picture
 * path is stored as a side effect for getMemeberPicturePath.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RandomEvent {

    /// <summary>
    /// Set by UpdateStatus. It stays null until randomEventStart has run.
    /// </summary>
    private string memberPicturePath;

    public RandomEvent() {

    }

    /// <summary>
    /// When this returns, the point and stat changes have already been applied. The list holds only
    /// the text to display.
    /// </summary>
    public List<string> randomEventStart() {

        //対象のメンバー選出
        MemberData targetMember = ChooseMember();

        // The debug flag replaces the pick with the first fielder after ChooseMember has already
        // used its random rolls.
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_RandomEventFielder1) {
            targetMember = SingletonMonoBehaviour<GameData>.Instance.FielderList[0];

        }

        //パラメータ変動処理
        return UpdateStatus(targetMember);
    }

    /// <summary>
    /// Picks a grade first, then a list within that grade with equal odds, then one member
    /// uniformly. Random.Range(0, 100) gives 0 to 99, so 0 to 69 (70%) picks the first grade and 70
    /// to 99 (30%) the second. If the first-substitute list is empty, the roll is forced to 0, so
    /// only the fielder and pitcher lists can be chosen.
    /// </summary>
    private MemberData ChooseMember() {

        //対象の学年を選出

        int grade = 0;

        int resultRandom = Random.Range(0, 100);
        if (SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count == 0) {
            resultRandom = 0;
        }
        if (resultRandom < 70) {
            grade = 0;
        } else {
            grade = 1;
        }

        //1年対象：野手or投手
        //2年対象：控え

        int targetKind = 0;
        List<MemberData> memberDataList = new List<MemberData>();

        switch (grade) {
            case 0:
                // Range(0, 2) returns 0 or 1, so fielders and pitchers are equally likely.
                targetKind = Random.Range(0, 2);
                switch (targetKind) {
                    case 0://野手
                        memberDataList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                        break;
                    case 1:
                        memberDataList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                        break;
                }
                break;
            case 1:

                //2年生に控え2は含む
                if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count) {
                    // With both substitute lists present, each is chosen half the time. Otherwise
                    // only the first list is used.
                    targetKind = Random.Range(0, 2);
                    switch (targetKind) {
                        case 0://控え1
                            memberDataList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                            break;
                        case 1://控え2
                            memberDataList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                            break;
                    }
                } else {
                    //控え2がいない場合
                    memberDataList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                }
                break;
        }

        //決定した対象職の中からランダムで個人を選出
        int idx = Random.Range(0, memberDataList.Count);

        return memberDataList[idx];
    }

    /// <summary>
    /// Sums one luck adjustment each for the current coach and the current manager, computed as
    /// (LuckPoint - 100) / 100f. A skill with 120 adds 0.2, one with 80 subtracts 0.2, and 100 is
    /// neutral. The loop runs twice only to visit the coach (0) and then the manager (1).
    /// </summary>
    private float GetStaffLuckCorrectValue() {

        float luckCorrectValue = 0;

        //監督とコーチを取得

        for (int idx = 0; idx < 2; idx++) {
            switch (idx) {
                case 0://コーチ
                    int coachSerialId = SingletonMonoBehaviour<GameData>.Instance.Coach;

                    // If no coach row has the stored serial id, this blank entity is used as is
                    // for the skill lookup. The manager lookup below works the same way.
                    CoachEntity coachEntity = new CoachEntity();
                    foreach (CoachEntity cEntity in SingletonMonoBehaviour<DbData>.Instance.CoachList) {
                        if (cEntity.SerialId == coachSerialId) {
                            coachEntity = cEntity;
                            break;
                        }
                    }

                    // Only the first skill row with a matching SkillId counts.
                    foreach (CoachSkillEntity cSEntity in SingletonMonoBehaviour<DbData>.Instance.CoachSkillList) {
                        if (coachEntity.SkillId == cSEntity.SkillId) {
                            luckCorrectValue = luckCorrectValue + ((cSEntity.LuckPoint - 100) / 100f);
                            break;
                        }
                    }
                    break;
                case 1://監督
                    int managerSerialId = SingletonMonoBehaviour<GameData>.Instance.Manager;

                    ManagerEntity managerEntity = new ManagerEntity();

                    foreach (ManagerEntity mEntity in SingletonMonoBehaviour<DbData>.Instance.ManagerList) {
                        if (mEntity.SerialId == managerSerialId) {
                            managerEntity = mEntity;
                            break;
                        }
                    }

                    foreach (ManagerSkillEntity mSEntity in SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList) {
                        if (managerEntity.SkillId == mSEntity.SkillId) {
                            luckCorrectValue = luckCorrectValue + ((mSEntity.LuckPoint - 100) / 100f);
                            break;
                        }
                    }
                    break;
            }
        }

        return luckCorrectValue;
    }

    /// <summary>
    /// 対象のメンバーにランダムイベント情報を反映する。
    /// </summary>
    /// <param name="targetMember">対象のメンバー</param>
    private List<string> UpdateStatus(MemberData targetMember) {

        //運のチェック
		var memberEntity = new MemberEntity();

        //メンバーマスタから基本運を取得
        foreach (MemberEntity mEntity in SingletonMonoBehaviour<DbData>.Instance.MemberList) {
            // The master row matched by serial id supplies the name, picture and base luck. If no
            // row matches, the new empty entity stays in use.
            if (mEntity.SerialId == targetMember.SerialId) {
				memberEntity = mEntity;
                break;
            }
        }

		// Read back through getMemeberPicturePath, which EventController calls after
		// randomEventStart.
		this.memberPicturePath = memberEntity.PictureId;

        int defaultLuckValue = 60;
        // Chance of the first group, in percent. It is 60 times the member's luck factor plus the
        // staff correction, truncated to int. Example: LuckPoint 100 with a coach skill of 150 and
        // a neutral manager gives 60 * (1 + 0.5) = 90, so rolls 0 to 89 pick group 1.
        int ajustLuckValue = (int)(defaultLuckValue * (memberEntity.LuckPoint / 100 + GetStaffLuckCorrectValue()));

        int resultLuck;
        int resultLuckRandom = Random.Range(0, 100);
        // A threshold of 0 or less always gives group 2, and 100 or more always gives group 1,
        // since the roll is 0 to 99.
        if (resultLuckRandom < ajustLuckValue) {
            resultLuck = 0;
        }else {
            resultLuck = 1;
        }

        //幸運orハズレの情報を取得
        List<RandomEventEntity> ajustRandomEventEntityList = new List<RandomEventEntity>();
        switch (resultLuck) {
            case 0:
                foreach (RandomEventEntity eEntity in SingletonMonoBehaviour<DbData>.Instance.RandomEventList) {
                    if (eEntity.GroupId == 1) {
                        ajustRandomEventEntityList.Add(eEntity);
                    }
                }
                break;
            case 1:
                foreach (RandomEventEntity eEntity in SingletonMonoBehaviour<DbData>.Instance.RandomEventList) {
                    if (eEntity.GroupId == 2) {
                        ajustRandomEventEntityList.Add(eEntity);
                    }
                }
                break;
        }

        //「発生率」にしたがって乱数設定(0～99)
        //要素順に発生率を足しこむ
        //設定した乱数以下になった要素番号の項目を対象とする

        RandomEventEntity resultEventEntity = new RandomEventEntity();
        // HappenPercentage values are added in list order, and the first row whose running sum
        // exceeds the roll is chosen. Example: weights 30, 50, 20 and a roll of 45 give sums 30,
        // then 80, so the second row wins. If the weights never exceed the roll, the blank entity
        // from the line above is used.
        int resultEventRandom = Random.Range(0, 100);
        int happenPercentageSum = 0;
        for (int idx = 0; idx < ajustRandomEventEntityList.Count; idx++) {

            happenPercentageSum = happenPercentageSum + ajustRandomEventEntityList[idx].HappenPercentage;
            if (resultEventRandom < happenPercentageSum) {
                resultEventEntity = ajustRandomEventEntityList[idx];
                break;
            }
        }

        List<string> randomEventWord = new List<string>();
        //デバッグ中フラグがオンの場合はランダムイベント36番を発生させる
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_EventTrigger) {
            // Index 36 is a list position, and it ignores the luck group chosen above.
            resultEventEntity = SingletonMonoBehaviour<DbData>.Instance.RandomEventList[36];
        }

        //「文章」に対象のメンバーの名前を代入し
        //","で分割する
        string word = resultEventEntity.Comment.Replace("NAME", memberEntity.Name);
        string[] words = word.Split(',');

        //配列に代入
        foreach (string str in words) {
            randomEventWord.Add(str);
        }

        //ポイントを配布
        randomEventWord.Add(resultEventEntity.Point + "ポイント獲得。" + "\r\n");
        // The event's Point is added as is, whether positive, zero or negative.
        SingletonMonoBehaviour<GameData>.Instance.Point = SingletonMonoBehaviour<GameData>.Instance.Point + resultEventEntity.Point;

        //能力値反映
        int upCnt = 0;
        // Walks the 13 stats in StatusList order. idx is also cast to MemberEntity.StatusType for
        // the limit lookup, so this order must match that enum.
        for (int idx = 0; idx < 13; idx++) {
            
            int currentStatus = 0;
            int ajustStatus = 0;
            string statusName = string.Empty;

            switch (idx) {
                case 0://ミート
                    currentStatus = targetMember.StatusList[0];
                    ajustStatus = resultEventEntity.Meet;
                    statusName = "ミート";
                    break;
                case 1://パワー
                    currentStatus = targetMember.StatusList[1];
                    ajustStatus = resultEventEntity.Power;
                    statusName = "パワー";
                    break;
                case 2://走力
                    currentStatus = targetMember.StatusList[2];
                    ajustStatus = resultEventEntity.Run;
                    statusName = "走力";
                    break;
                case 3://肩力
                    currentStatus = targetMember.StatusList[3];
                    ajustStatus = resultEventEntity.Throw;
                    statusName = "肩力";
                    break;
                case 4://守備力
                    currentStatus = targetMember.StatusList[4];
                    ajustStatus = resultEventEntity.Defensive;
                    statusName = "守備力";
                    break;
                case 5://球速
                    currentStatus = targetMember.StatusList[5];
                    ajustStatus = resultEventEntity.Speed;
                    statusName = "球速";
                    break;
                case 6://コントロール
                    currentStatus = targetMember.StatusList[6];
                    ajustStatus = resultEventEntity.Control;
                    statusName = "コントロール";
                    break;
                case 7://スタミナ
                    currentStatus = targetMember.StatusList[7];
                    ajustStatus = resultEventEntity.Stamina;
                    statusName = "スタミナ";
                    break;
                case 8://スライダー
                    currentStatus = targetMember.StatusList[8];
                    ajustStatus = resultEventEntity.Slider;
                    statusName = "スライダー";
                    break;
                case 9://カーブ
                    currentStatus = targetMember.StatusList[9];
                    ajustStatus = resultEventEntity.Curve;
                    statusName = "カーブ";
                    break;
                case 10://フォーク
                    currentStatus = targetMember.StatusList[10];
                    ajustStatus = resultEventEntity.Fork;
                    statusName = "フォーク";
                    break;
                case 11://シンカー
                    currentStatus = targetMember.StatusList[11];
                    ajustStatus = resultEventEntity.Sinker;
                    statusName = "シンカー";
                    break;
                case 12://シュート
                    currentStatus = targetMember.StatusList[12];
                    ajustStatus = resultEventEntity.Shoot;
                    statusName = "シュート";
                    break;
            }
            
            int limitStatus = 0;
            // A zero change is skipped entirely: no message and no write.
            if (ajustStatus != 0) {
               
                if (0 < ajustStatus) {

                    // Rises are skipped when Rot is 2, while falls are applied whatever Rot is.
                    // Argument 1 asks for the upper cap used for rises.
                    if (targetMember.Rot != 2) {
                        limitStatus = targetMember.GetLimitStatusValue((MemberEntity.StatusType)idx, 1);

                        // At or above the cap, nothing changes. If the full rise fits, it is
                        // applied whole; otherwise it is cut to the distance to the cap. Example:
                        // current 45, rise 10, cap 50 reports and applies 5.
                        if (limitStatus <= currentStatus) {
                            continue;
                        } else if ((currentStatus + ajustStatus) <= limitStatus) {
                            // The check comes before the increment, so the entry holding the point
                            // line takes the first 8 messages. After 8, 16 and so on, an empty
                            // entry is added and later messages go there.
                            if (0 != upCnt && upCnt % 8 == 0) {
                                randomEventWord.Add(string.Empty);
                            }
                            randomEventWord[randomEventWord.Count - 1] = randomEventWord[randomEventWord.Count - 1] + memberEntity.Name + "の" + statusName + "が" + ajustStatus + "上がった。" + "\r\n";
                            upCnt++;
                        } else {
                            if (0 != upCnt && upCnt % 8 == 0) {
                                randomEventWord.Add(string.Empty);
                            }
                            randomEventWord[randomEventWord.Count - 1] = randomEventWord[randomEventWord.Count - 1] + memberEntity.Name + "の" + statusName + "が" + (limitStatus - currentStatus) + "上がった。" + "\r\n";
                            ajustStatus = limitStatus - currentStatus;
                            upCnt++;
                        }
                    } else {
                        continue;
                    }
                } else {

                    // Falls mirror rises against the floor from argument 0. Example: current 12,
                    // change -5, floor 10 reports 2 lost and applies -2. At or below the floor,
                    // nothing changes.
                    limitStatus = targetMember.GetLimitStatusValue((MemberEntity.StatusType)idx, 0);

                    if (currentStatus <= limitStatus) {
                        continue;
                    } else if (limitStatus <= (currentStatus + ajustStatus)) {
                        if (0 != upCnt && upCnt % 8 == 0) {
                            randomEventWord.Add(string.Empty);
                        }
                        randomEventWord[randomEventWord.Count - 1] = randomEventWord[randomEventWord.Count - 1] + memberEntity.Name + "の" + statusName + "が" + Mathf.Abs(ajustStatus) + "下がった。" + "\r\n";
                        upCnt++;
                    } else {
                        if (0 != upCnt && upCnt % 8 == 0) {
                            randomEventWord.Add(string.Empty);
                        }
                        randomEventWord[randomEventWord.Count - 1] = randomEventWord[randomEventWord.Count - 1] + memberEntity.Name + "の" + statusName + "が" + (currentStatus - limitStatus) + "下がった。" + "\r\n";
                        ajustStatus = (currentStatus - limitStatus) * -1;
                        upCnt++;
                    }
                }

                // Writes the possibly clamped change back to the same StatusList index it was read
                // from.
                switch (idx) {
                    case 0://ミート
                        targetMember.StatusList[0] = targetMember.StatusList[0] + ajustStatus;
                        break;
                    case 1:
                        targetMember.StatusList[1] = targetMember.StatusList[1] + ajustStatus;
                        break;
                    case 2:
                        targetMember.StatusList[2] = targetMember.StatusList[2] + ajustStatus;
                        break;
                    case 3:
                        targetMember.StatusList[3] = targetMember.StatusList[3] + ajustStatus;
                        break;
                    case 4:
                        targetMember.StatusList[4] = targetMember.StatusList[4] + ajustStatus;
                        break;
                    case 5:
                        targetMember.StatusList[5] = targetMember.StatusList[5] + ajustStatus;
                        break;
                    case 6:
                        targetMember.StatusList[6] = targetMember.StatusList[6] + ajustStatus;
                        break;
                    case 7:
                        targetMember.StatusList[7] = targetMember.StatusList[7] + ajustStatus;
                        break;
                    case 8:
                        targetMember.StatusList[8] = targetMember.StatusList[8] + ajustStatus;
                        break;
                    case 9:
                        targetMember.StatusList[9] = targetMember.StatusList[9] + ajustStatus;
                        break;
                    case 10:
                        targetMember.StatusList[10] = targetMember.StatusList[10] + ajustStatus;
                        break;
                    case 11:
                        targetMember.StatusList[11] = targetMember.StatusList[11] + ajustStatus;
                        break;
                    case 12:
                        targetMember.StatusList[12] = targetMember.StatusList[12] + ajustStatus;
                        break;
                }
            }
        }
        
        // Holds the event lines, then the point line, with stat messages split into entries of at
        // most 8.
        return randomEventWord;
    }

    /// <summary>
    /// Returns the path from the last UpdateStatus call, or null if randomEventStart has not run.
    /// </summary>
    public string getMemeberPicturePath() {
        return memberPicturePath;
    }
}
