using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// ゲームデータ更新クラス
/// Changes the GameData singleton between scenes: first start, new game, turn advance, members'
/// condition (Rot), the new school year and the carry-over after the ending. Master data comes
/// from the DbData singleton.
/// </summary>
public class GameDataUpdate
{
    // 4月入部の新入生が登録されるターン(unlock_turnがこの値の選手は勧誘ではなく入部)
    private const int FIRST_APRIL_TURN = 49;
    private const int SECOND_APRIL_TURN = 97;

    // 学年の上限
    private const int MAX_GRADE = 3;

    // 合同練習の種類数と初期レベル
    private const int TRAINING_COUNT = 6;
    private const int TRAINING_DEFAULT_LEVEL = 1;

    // 画面が参照する要素数
    private const int EVENT_RESULT_COUNT = 19;
    private const int LAST_SCORE_ACHIEVEMENT_COUNT = 10;
    private const int CODE_COUNT = 32;

    // ポジション(控え1:攻守兼サブ, 控え2:ベンチ)
    private const int SUB_MEMBER1_POSITION = 10;
    private const int SUB_MEMBER2_POSITION = 11;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameDataUpdate()
    {
    }

    /// <summary>
    /// アプリ初起動時の初期データ設定
    /// A fresh or cleared save reads every inverted flag as true; this clears them, shows the terms
    /// panel (ConsentPolicy false), turns sound on, sizes the collection and code lists, marks the
    /// first play as done and saves.
    /// </summary>
    public void SetFirstTimeData()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        // 規約未同意・スポンサー未購入・サウンドON
        gameData.ConsentPolicy = false;
        gameData.Sponser = false;
        gameData.PlayBGM = true;
        gameData.PlaySE = true;

        // データなし(Continue不可、NewGameはそのままオープニングへ)
        gameData.Turn = 0;
        gameData.NewGame = true;
        ClearGameFlags();

        // コレクション・コードリストのサイズ合わせ
        SetCollectionListSize();

        // 初プレイ済み(このsetterはPlayerPrefsへ即保存する)
        gameData.IsFirstPlay = false;

        gameData.Save();
    }

    /// <summary>
    /// ニューゲーム用のデフォルトデータ設定
    /// Resets everything a playthrough uses. Point and Ticket are left as TakeOverData left them;
    /// collections, codes, My Team, Sponser, ConsentPolicy and sound settings span games.
    /// </summary>
    public void SetDefaultGameData()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;
        DbData dbData = SingletonMonoBehaviour<DbData>.Instance;

        // オープニングのターン
        gameData.Turn = 0;

        // 自チーム(DefaultMemberElectionで作成する)
        gameData.FielderList = new List<MemberData>();
        gameData.PitcherList = new List<MemberData>();
        gameData.SubMember1List = new List<MemberData>();
        gameData.SubMember2List = new List<MemberData>();
        gameData.DeleteMemberList = new List<MemberData>();
        gameData.subAndDeleteMemberList = new List<MemberData>();
        gameData.ChoseMemberList = new List<int>();
        gameData.StarMemberList = new List<int>();

        // スカウト
        gameData.ScoutList = new List<MemberData>();
        gameData.ScoutMemberElapsedTurnList = new List<int>();
        gameData.NewScoutMemberCount = 0;
        gameData.CanNewMemberScout = false;

        // お知らせ
        gameData.RotInfomationList = new List<string>();
        gameData.RotInfomation2List = new List<string>();
        gameData.NewMemberAndStaffInfomationList = new List<string>();

        // コレクションのサイズ合わせ(デフォルトのコーチ・監督を登録するため先に行う)
        SetCollectionListSize();

        // コーチ：先頭のコーチを取得済み・選択中にする
        gameData.CoachList = new List<bool>();
        gameData.CoachScoutList = new List<bool>();
        for (int i = 0; i < dbData.CoachList.Count; i++)
        {
            gameData.CoachList.Add(i == 0);
            gameData.CoachScoutList.Add(i == 0 || dbData.CoachList[i].UnlockTurn <= gameData.Turn);
        }
        gameData.Coach = 0;
        if (0 < dbData.CoachList.Count)
        {
            gameData.Coach = dbData.CoachList[0].SerialId;
            gameData.CoachCollectionList[0] = true;
        }

        // 監督：先頭の監督を取得済み・選択中にする
        gameData.ManagerList = new List<bool>();
        gameData.ManagerScoutList = new List<bool>();
        for (int i = 0; i < dbData.ManagerList.Count; i++)
        {
            gameData.ManagerList.Add(i == 0);
            gameData.ManagerScoutList.Add(i == 0 || dbData.ManagerList[i].UnlockTurn <= gameData.Turn);
        }
        gameData.Manager = 0;
        if (0 < dbData.ManagerList.Count)
        {
            gameData.Manager = dbData.ManagerList[0].SerialId;
            gameData.ManagerCollectionList[0] = true;
        }

        // 合同練習レベル(打撃, 守備, 走りこみ, 座学, 遠投, ピッチング)
        gameData.TrainingLevelList = new List<int>();
        for (int i = 0; i < TRAINING_COUNT; i++)
        {
            gameData.TrainingLevelList.Add(TRAINING_DEFAULT_LEVEL);
        }

        // 大会結果
        gameData.EventResult = new List<bool>();
        for (int i = 0; i < EVENT_RESULT_COUNT; i++)
        {
            gameData.EventResult.Add(false);
        }

        // 最終スコア
        gameData.LastScoreBalseValue = 0;
        gameData.LastScoreAchievementList = new List<int>();
        for (int i = 0; i < LAST_SCORE_ACHIEVEMENT_COUNT; i++)
        {
            gameData.LastScoreAchievementList.Add(0);
        }
        gameData.MatchGetPoint = 0;
        gameData.EnemyTeamId = 0;
        gameData.ScoutEventNo = 0;

        // ドラフト・エンディング
        gameData.DraftMemberListId = 0;
        gameData.DraftMemberIndex = 0;
        gameData.SnsBonusPoint = 0;
        gameData.IsGetLastBonus = false;
        gameData.IsSetGameCenterScore = false;
        gameData.IsSelectDefaultTeam = false;
        gameData.TrainingSuccess = false;

        ClearGameFlags();

        // ゲーム開始済み(再起動後はContinueで再開できる)
        gameData.NewGame = false;

        gameData.Save();
    }

    /// <summary>
    /// ターンを進める
    /// Advances the turn; members of ChoseMemberList whose unlock turn has come become scout
    /// candidates (new ones first in ScoutList, elapsed turns counted), coaches and managers whose
    /// unlock turn has come become recruitable, and Main's notices and New flag are set.
    /// </summary>
    public void NextTurn()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;
        DbData dbData = SingletonMonoBehaviour<DbData>.Instance;

        gameData.Turn++;

        // 新学期のスカウトイベントの日付表示用(0:2年目, 1:3年目)
        if (gameData.Turn == FIRST_APRIL_TURN)
        {
            gameData.ScoutEventNo = 0;
        }
        else if (gameData.Turn == SECOND_APRIL_TURN)
        {
            gameData.ScoutEventNo = 1;
        }

        // 勧誘対象の経過ターンを加算
        for (int i = 0; i < gameData.ScoutMemberElapsedTurnList.Count; i++)
        {
            gameData.ScoutMemberElapsedTurnList[i]++;
        }

        // 解放ターンを迎えた選手を勧誘対象の先頭へ追加(4月入部の新入生は除く)
        int newMemberCount = 0;
        for (int i = 0; i < gameData.ChoseMemberList.Count; )
        {
            MemberEntity memberEntity = dbData.getMember(gameData.ChoseMemberList[i]);
            if (memberEntity.UnlockTurn <= gameData.Turn && !IsAprilMember(memberEntity))
            {
                MemberData memberData = new MemberData(memberEntity, 0);
                memberData.Grade = 1;
                gameData.ScoutList.Insert(newMemberCount, memberData);
                gameData.ScoutMemberElapsedTurnList.Insert(newMemberCount, 0);
                gameData.NewMemberAndStaffInfomationList.Add(memberEntity.Name + "を勧誘できるようになりました。");
                gameData.ChoseMemberList.RemoveAt(i);
                newMemberCount++;
            }
            else
            {
                i++;
            }
        }
        // 先頭からこの人数にNewを表示する
        gameData.NewScoutMemberCount = newMemberCount;
        if (0 < newMemberCount)
        {
            gameData.CanNewMemberScout = true;
        }

        // コーチの解放
        for (int i = 0; i < dbData.CoachList.Count && i < gameData.CoachScoutList.Count; i++)
        {
            if (!gameData.CoachScoutList[i] && dbData.CoachList[i].UnlockTurn <= gameData.Turn)
            {
                gameData.CoachScoutList[i] = true;
                if (i < gameData.CoachList.Count && !gameData.CoachList[i])
                {
                    gameData.NewMemberAndStaffInfomationList.Add(dbData.CoachList[i].Name + "を勧誘できるようになりました。");
                }
            }
        }

        // 監督の解放
        for (int i = 0; i < dbData.ManagerList.Count && i < gameData.ManagerScoutList.Count; i++)
        {
            if (!gameData.ManagerScoutList[i] && dbData.ManagerList[i].UnlockTurn <= gameData.Turn)
            {
                gameData.ManagerScoutList[i] = true;
                if (i < gameData.ManagerList.Count && !gameData.ManagerList[i])
                {
                    gameData.NewMemberAndStaffInfomationList.Add(dbData.ManagerList[i].Name + "を勧誘できるようになりました。");
                }
            }
        }
    }

    /// <summary>
    /// 調子調整
    /// A half-rotten member (Rot 1, which a match's "errors" outcome causes) rots (Rot 2) with the
    /// member's rot_rate in percent; every change is added to RotInfomationList for Main. Fresh
    /// members stay fresh here, so rot stays rare enough for training to keep the team growing.
    /// </summary>
    public void SetRot()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        SetRot(gameData.FielderList);
        SetRot(gameData.PitcherList);
        SetRot(gameData.SubMember1List);
        SetRot(gameData.SubMember2List);
    }

    /// <summary>
    /// 進級
    /// At the new school year every member of the team and every scout candidate goes up one grade
    /// (at most 3). No member is added, so no cut is queued here.
    /// </summary>
    public void PromotionMembers()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        PromotionMembers(gameData.FielderList);
        PromotionMembers(gameData.PitcherList);
        PromotionMembers(gameData.SubMember1List);
        PromotionMembers(gameData.SubMember2List);
        PromotionMembers(gameData.ScoutList);
    }

    /// <summary>
    /// 4月からのメンバー追加
    /// Members of ChoseMemberList whose unlock turn is a new-school-year turn (49, 97) and has come
    /// join as first-years: to the subs while there is room (5), then the bench (10), else to
    /// DeleteMemberList for the cut screen, as a scouted member does.
    /// </summary>
    public void AddAprilMembers()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;
        DbData dbData = SingletonMonoBehaviour<DbData>.Instance;

        for (int i = 0; i < gameData.ChoseMemberList.Count; )
        {
            MemberEntity memberEntity = dbData.getMember(gameData.ChoseMemberList[i]);
            if (IsAprilMember(memberEntity) && memberEntity.UnlockTurn <= gameData.Turn)
            {
                MemberData memberData = new MemberData(memberEntity, 0);
                memberData.Grade = 1;

                if (gameData.SubMember1List.Count < ConstValue.SUB_COUNT)
                {
                    memberData.Position = SUB_MEMBER1_POSITION;
                    gameData.SubMember1List.Add(memberData);
                    gameData.NewMemberAndStaffInfomationList.Add(memberEntity.Name + "が入部しました。");
                }
                else if (gameData.SubMember2List.Count < ConstValue.BENCH_COUNT)
                {
                    memberData.Position = SUB_MEMBER2_POSITION;
                    gameData.SubMember2List.Add(memberData);
                    gameData.NewMemberAndStaffInfomationList.Add(memberEntity.Name + "が入部しました。");
                }
                else
                {
                    // 削除リストに移動(DeleteMemberで入れ替えを選ぶ)
                    memberData.Position = SUB_MEMBER2_POSITION;
                    gameData.DeleteMemberList.Add(memberData);
                }

                // 選手コレクションの更新
                if (0 < memberEntity.MemberId && memberEntity.MemberId <= gameData.MemberCollectionList.Count)
                {
                    gameData.MemberCollectionList[memberEntity.MemberId - 1] = true;
                }

                gameData.ChoseMemberList.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
    }

    /// <summary>
    /// 3年生の引退
    /// Third-years leave the team and the scout list. A starter or pitcher who leaves is replaced in
    /// place (same batting slot and Position) from the subs, else the bench: a pitcher (Position 0)
    /// by the best pitcher there, any other by the first; the subs are then filled up from the bench.
    /// </summary>
    public void LeaveGrade3Members()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        // 勧誘対象から削除(経過ターンも同じ位置を削除)
        for (int i = gameData.ScoutList.Count - 1; 0 <= i; i--)
        {
            if (MAX_GRADE <= gameData.ScoutList[i].Grade)
            {
                gameData.ScoutList.RemoveAt(i);
                if (i < gameData.ScoutMemberElapsedTurnList.Count)
                {
                    gameData.ScoutMemberElapsedTurnList.RemoveAt(i);
                }
                if (i < gameData.NewScoutMemberCount)
                {
                    gameData.NewScoutMemberCount--;
                }
            }
        }

        // 控え・ベンチから削除
        RemoveGrade3Members(gameData.SubMember1List);
        RemoveGrade3Members(gameData.SubMember2List);

        // 野手・投手は控えから補充
        ReplaceGrade3Members(gameData.FielderList);
        ReplaceGrade3Members(gameData.PitcherList);

        // 控えをベンチから補充
        while (gameData.SubMember1List.Count < ConstValue.SUB_COUNT && 0 < gameData.SubMember2List.Count)
        {
            MemberData memberData = gameData.SubMember2List[0];
            gameData.SubMember2List.RemoveAt(0);
            memberData.Position = SUB_MEMBER1_POSITION;
            gameData.SubMember1List.Add(memberData);
        }
    }

    /// <summary>
    /// 引き継ぎデータ
    /// Leaves the save ready for the next game: turn 0 and NewGame, so Title's New Game starts
    /// without the overwrite question and Continue is off. Ticket always carries over. Argument 0
    /// (after the ending) keeps Point, to which the ending has just added the bonus; any other
    /// argument (a running game given up from Title) drops the game's points.
    /// </summary>
    public void TakeOverData(int type)
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        if (type != 0)
        {
            // 途中のゲームのポイントは引き継がない
            gameData.Point = 0;
        }

        gameData.Turn = 0;
        gameData.NewGame = true;

        gameData.Save();
    }

    /// <summary>
    /// ゲーム進行フラグを全てOFF(保存時は反転して記録されるため、未保存ではtrueになる)
    /// </summary>
    private void ClearGameFlags()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        gameData.IsSetDefaultMemberData = false;
        gameData.IsEndTraining = false;
        gameData.IsEndMatch = false;
        gameData.IsMatchWin = false;
        gameData.IsEndEvent = false;
        gameData.IsMustMoveMatch = false;
        gameData.IsRandomEvent = false;
        gameData.IsSelectDraftMember = false;
        gameData.IsShereEndingTwitter = false;
        gameData.IsShereEndingFacebook = false;
        gameData.IsShereEndingLine = false;
        gameData.IsContinueScene = false;
        gameData.ScoutEvent = false;
    }

    /// <summary>
    /// コレクション・コードリストを画面が参照する要素数まで埋める(既存の値は残す)
    /// </summary>
    private void SetCollectionListSize()
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        gameData.MemberCollectionList = FillBoolList(gameData.MemberCollectionList, ConstValue.COLLECTION_MEMBER_COUNT);
        gameData.CoachCollectionList = FillBoolList(gameData.CoachCollectionList, ConstValue.COLLECTION_COACH_COUNT);
        gameData.ManagerCollectionList = FillBoolList(gameData.ManagerCollectionList, ConstValue.COLLECTION_MANAGER_COUNT);
        gameData.TitleCollectionList = FillBoolList(gameData.TitleCollectionList, ConstValue.COLLECTION_TITLE_COUNT);
        gameData.Code_0List = FillBoolList(gameData.Code_0List, CODE_COUNT);
        gameData.Code_1List = FillBoolList(gameData.Code_1List, CODE_COUNT);
        gameData.Code_2List = FillBoolList(gameData.Code_2List, CODE_COUNT);
        gameData.Code_3List = FillBoolList(gameData.Code_3List, CODE_COUNT);
    }

    /// <summary>
    /// リストをfalseで指定数まで埋める(nullなら作成)
    /// </summary>
    private List<bool> FillBoolList(List<bool> list, int count)
    {
        if (list == null)
        {
            list = new List<bool>();
        }
        while (list.Count < count)
        {
            list.Add(false);
        }
        return list;
    }

    /// <summary>
    /// 4月入部の新入生か(解放ターンが新学期のターン)
    /// </summary>
    private bool IsAprilMember(MemberEntity memberEntity)
    {
        return memberEntity.UnlockTurn == FIRST_APRIL_TURN || memberEntity.UnlockTurn == SECOND_APRIL_TURN;
    }

    /// <summary>
    /// 1チーム分の調子調整
    /// </summary>
    private void SetRot(List<MemberData> memberList)
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        foreach (MemberData memberData in memberList)
        {
            // くさりかけの選手だけが進む
            if (memberData.Rot != 1)
            {
                continue;
            }

            MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMember(memberData.SerialId);
            if (Random.Range(0, 100) < memberEntity.RotRate)
            {
                memberData.Rot = 2;
                gameData.RotInfomationList.Add(memberEntity.Name + "がくさってしまいました。");
            }
        }
    }

    /// <summary>
    /// 1チーム分の進級
    /// </summary>
    private void PromotionMembers(List<MemberData> memberList)
    {
        foreach (MemberData memberData in memberList)
        {
            if (memberData.Grade < MAX_GRADE)
            {
                memberData.Grade++;
            }
        }
    }

    /// <summary>
    /// 3年生をリストから削除
    /// </summary>
    private void RemoveGrade3Members(List<MemberData> memberList)
    {
        for (int i = memberList.Count - 1; 0 <= i; i--)
        {
            if (MAX_GRADE <= memberList[i].Grade)
            {
                memberList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 3年生の枠を控え→ベンチの順に補充し(投手の枠は投手能力の最も高い選手)、補充できない枠は削除
    /// (控え・ベンチの3年生は先に削除しておくこと)
    /// </summary>
    private void ReplaceGrade3Members(List<MemberData> memberList)
    {
        GameData gameData = SingletonMonoBehaviour<GameData>.Instance;

        for (int i = 0; i < memberList.Count; )
        {
            if (memberList[i].Grade < MAX_GRADE)
            {
                i++;
                continue;
            }

            List<MemberData> subList = null;
            if (0 < gameData.SubMember1List.Count)
            {
                subList = gameData.SubMember1List;
            }
            else if (0 < gameData.SubMember2List.Count)
            {
                subList = gameData.SubMember2List;
            }

            if (subList == null)
            {
                memberList.RemoveAt(i);
            }
            else
            {
                // 投手の枠(ポジション0)は投手能力の最も高い選手、他は先頭の選手
                MemberData memberData = subList[0];
                if (memberList[i].Position == 0)
                {
                    memberData = subList.OrderByDescending(m => new GameDataCalculate().getPitcherTotalPower(m)).First();
                }
                // 打順・守備位置を引き継ぐ
                subList.Remove(memberData);
                memberData.Position = memberList[i].Position;
                memberList[i] = memberData;
                i++;
            }
        }
    }
}
