/*
 * Holds the game's whole run state in one singleton component and saves it to Unity PlayerPrefs.
 * Save writes scalar values, member lists, int lists and bool lists under flat keys built from the
 * constants below, often with an element index and suffix added; Load reads the same keys back and
 * replaces each saved list with a newly built one. Single booleans are stored inverted (true as 0,
 * false as 1), so a missing key reads back as true. FirstPlay and StartTime are written by the
 * IsFirstPlay setter rather than by Save, but Load reads them. DataClear wipes PlayerPrefs and
 * reloads, and properties with no key, such as the display, training and debug values, are never
 * saved.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

////////////////////////////////////////////////////////////////////
// ゲームデータクラス
// [Singleton(シングルトン)で作成]
////////////////////////////////////////////////////////////////////
public class GameData : SingletonMonoBehaviour<GameData>
{
    /// <summary>
    /// プレイヤープリファレンスのKey
    /// </summary>
    private const string keyFirstPlay = "FirstPlay";
    /// <summary>
    /// keyStartTime is written through GameDataUtil's date helpers rather than PlayerPrefs.SetInt,
    /// and only the IsFirstPlay setter writes it. Each constant here is the exact stored key or key
    /// prefix, so changing a string makes data already saved under the old string unreachable.
    /// </summary>
    private const string keyStartTime = "StartTime";
    private const string keyTurn = "Turn";
    private const string keyPoint = "Point";
    private const string keyTicket = "Ticket";
    /// <summary>
    /// Count keys hold a list length, and the matching List key is a prefix to which Save and Load
    /// add the element index and a field suffix, for example "FielderList3_1" for the SerialId of
    /// the fourth fielder.
    /// </summary>
    private const string keyFielderCount = "FielderCount";
    private const string keyFielderList = "FielderList";
    private const string keyPitcherCount = "PitcherCount";
    private const string keyPitcherList = "PitcherList";
    private const string keySubMember1Count = "SubMember1Count";
    private const string keySubMember1List = "SubMember1List";
    private const string keySubMember2Count = "SubMember2Count";
    private const string keySubMember2List = "SubMember2List";
    private const string keyCoach = "Coach";
    private const string keyManager = "Manager";
    private const string keyChoseMemberCount = "ChoseMemberCount";
    /// <summary>
    /// The stored prefix is "ChoseMember", so entries are kept as "ChoseMember0", "ChoseMember1"
    /// and so on.
    /// </summary>
    private const string keyChoseMemberList = "ChoseMember";
    private const string keyStarMemberCount = "StarMemberCount";
    private const string keyStarMemberList = "StarMemberList";
    private const string keyCoachList = "CoachList";
    private const string keyManagerList = "ManagerList";
    private const string keyScoutCount = "ScoutCount";
    private const string keyScoutList = "ScoutList";
    private const string keyCoachScoutList = "CoachScoutList";
    private const string keyManagerScoutList = "ManagerScoutList";
    private const string keyDeleteMemberCount = "DeleteMemberCount";
    private const string keyDeleteMemberList = "DeleteMemberList";
    private const string keySubAndDeleteMemberCount = "SubAndDeleteMemberCount";
    private const string keySubAndDeleteMemberList = "SubAndDeleteMemberList";
    private const string keyFacilityLevel = "FacilityLevel";
    private const string keySponser = "Sponser";
    private const string keyEventResult = "EventResult";
    private const string keySNSShareCount = "SNSShareCount";
    private const string keyMemberCollectionList = "MemberCollectionList";
    private const string keyCoachCollectionList = "CoachCollectionList";
    private const string keyManagerCollectionList = "ManagerCollectionList";
    private const string keyTitleCollectionList = "TitleCollectionList";
    private const string keyTrainingLevelCount = "TrainingLevelCount";
    private const string keyTrainingLevelList = "TrainingLevelList";
    private const string keyConsentPolicy = "ConsentPolicy";
    private const string keyNewGame = "NewGame";
    private const string keyMyTeamFielderCount = "MyTeamFielderCount";
    private const string keyMyTeamFielderList = "MyTeamFielderList";
    private const string keyMyTeamPitcherCount = "MyTeamPitcherCount";
    private const string keyMyTeamPitcherList = "MyTeamPitcherList";
    private const string keyMyTeamSubMember1Count = "MyTeamSubMember1Count";
    private const string keyMyTeamSubMember1List = "MyTeamSubMember1List";
    private const string keyMyTeamSubMember2Count = "MyTeamSubMember2Count";
    private const string keyMyTeamSubMember2List = "MyTeamSubMember2List";
    /// <summary>
    /// The stored string is spelled "LastScoreBalseValue"; existing saves hold the value under
    /// exactly this spelling.
    /// </summary>
    private const string keyLastScoreBaseValue = "LastScoreBalseValue";
    private const string keyLastScoreAchievementCount = "LastScoreAchievementCount";
    private const string keyLastScoreAchievementList = "LastScoreAchievementList";
    private const string keyLastPoint = "LastPoint";
    private const string keyScoutEvent = "ScoutEvent";
    private const string keyScoutEventNo = "ScoutEventNo";
    private const string keyEnemyTeamId = "EnemyTeamId";
    private const string keyPlayBGM = "PlayBGM";
    private const string keyPlaySE = "PlaySE";
    /// <summary>
    /// For each Code list the count key only tells Load whether to read; the whole bool list is
    /// kept under the single List key.
    /// </summary>
    private const string keyCode0Count = "Code0Count";
    private const string keyCode0List = "Code0List";
    private const string keyCode1Count = "Code1Count";
    private const string keyCode1List = "Code1List";
    private const string keyCode2Count = "Code2Count";
    private const string keyCode2List = "Code2List";
    private const string keyCode3Count = "Code3Count";
    private const string keyCode3List = "Code3List";
    private const string keyPreviousScenesId = "PreviousScenesId";
    private const string keyCurrentScenesId = "CurrentScenesId";
    private const string keyIsSetMemberData = "IsSetMemberData";
    private const string keyIsSetDefaultMemberData = "IsSetDefaultMemberData";
    private const string keyIsEndTraining = "IsEndTraining";
    private const string keyIsEndMatch = "IsEndMatch";
    private const string keyIsMatchWin = "IsMatchWin";
    private const string keyIsEndEvent = "IsEndEvent";
    private const string keyIsMustMoveMatch = "IsMustMoveMatch";
    private const string keyIsRandomEvent = "IsRandomEvent";
    private const string keyIsSelectDraftMember = "IsSelectDraftMember";
    private const string keyDraftMemberListId = "DraftMemberListId";
    private const string keyDraftMemberIndex = "DraftMemberIndex";
    private const string keyIsFindMemberInMyTeamMember = "IsFindMemberInMyTeamMember";
    private const string keyIsShereEndingTwitter = "IsShereEndingTwitter";
    private const string keyIsShereEndingFacebook = "IsShereEndingFacebook";
    private const string keyIsShereEndingLine = "IsShereEndingLine";
    private const string keySnsBonusPoint = "SnsBonusPoint";
    private const string keyIsContinueScene = "IsContinueScene";
    private const string keyMatchGetPoint = "MatchGetPoint";
    private const string keyScoutMemberElapsedTurnCount = "ScoutMemberElapsedTurnCount";
    private const string keyScoutMemberElapsedTurnList = "ScoutMemberElapsedTurnList";
    private const string keyTapjoyPoint = "TapjoyPoint";

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GameData()
    {
        // Every list starts empty, so Save can run before Load without null lists.
        FielderList = new List<MemberData>();
        PitcherList = new List<MemberData>();
        SubMember1List = new List<MemberData>();
        SubMember2List = new List<MemberData>();
        ScoutList = new List<MemberData>();
        CoachScoutList = new List<bool>();
        ManagerScoutList = new List<bool>();
        DeleteMemberList = new List<MemberData>();
        subAndDeleteMemberList = new List<MemberData>();
        ChoseMemberList = new List<int>();
        StarMemberList = new List<int>();
        CoachList = new List<bool>();
        ManagerList = new List<bool>();
        EventResult = new List<bool>();
        MemberCollectionList = new List<bool>();
        CoachCollectionList = new List<bool>();
        ManagerCollectionList = new List<bool>();
        TitleCollectionList = new List<bool>();
        TrainingLevelList = new List<int>();
        MyTeamFielderList = new List<MemberData>();
        MyTeamPitcherList = new List<MemberData>();
        MyTeamSubMember1List = new List<MemberData>();
        MyTeamSubMember2List = new List<MemberData>();
        LastScoreAchievementList = new List<int>();
        // The two Rot lists and NewMemberAndStaffInfomationList have no keys, so they start empty
        // here and live only for the running session.
        RotInfomationList = new List<string>();
        RotInfomation2List = new List<string>();
        NewMemberAndStaffInfomationList = new List<string> ();
        Code_0List = new List<bool>();
        Code_1List = new List<bool>();
        Code_2List = new List<bool>();
        Code_3List = new List<bool>();
        ScoutMemberElapsedTurnList = new List<int>();
    }

    ////////////////////////////////////////////////////////////////////
    // プロパティ
    ////////////////////////////////////////////////////////////////////

    /// <summary>
    /// 初プレイFlag
    /// </summary>
    public bool IsFirstPlay
    {
        get { return FirstPlay; }
        set
        {
            // Only a true-to-false change clears the start time: StartTime becomes
            // default(DateTime), which is DateTime.MinValue, and is written at once through
            // GameDataUtil. A false-to-true change or setting the same value again leaves
            // StartTime untouched.
            if (FirstPlay == true && value == false)
            {
                StartTime = default(DateTime);
                GameDataUtil.SaveDateTimeData(keyStartTime, StartTime);
            }
            FirstPlay = value;
            // Uses the same inverted encoding as Load, true as 0 and false as 1. The value is
            // flushed right away because Save never writes this key, so without this write the
            // flag would be lost on restart.
            PlayerPrefs.SetInt(keyFirstPlay, value ? 0 : 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 初プレイFlag
    /// </summary>
    public bool FirstPlay { get; set; }

    /// <summary>
    /// 開始日時
    /// </summary>
    public Nullable<DateTime> StartTime { get; set; }

    /// <summary>
    /// ターン
    /// </summary>
    public int Turn { get; set; }

    /// <summary>
    /// pt
    /// </summary>
    public int Point { get; set; }

    /// <summary>
    /// チケット枚数
    /// </summary>
    public int Ticket { get; set; }

    /// <summary>
    /// Fielderリスト
    /// </summary>
    public List<MemberData> FielderList { get; set; }

    /// <summary>
    /// Pitcherリスト
    /// </summary>
    public List<MemberData> PitcherList { get; set; }

    /// <summary>
    /// SubMemberList1
    /// </summary>
    public List<MemberData> SubMember1List { get; set; }

    /// <summary>
    /// SubMemberList2
    /// </summary>
    public List<MemberData> SubMember2List { get; set; }

    /// <summary>
    /// コーチ能力
    /// </summary>
    public int Coach { get; set; }

    /// <summary>
    /// 監督能力
    /// </summary>
    public int Manager { get; set; }

    /// <summary>
    /// 選択した選手リスト
    /// </summary>
    public List<int> ChoseMemberList { get; set; }

    /// <summary>
    /// 主力選手リスト
    /// </summary>
    public List<int> StarMemberList { get; set; }

    /// <summary>
    /// コーチ取得状況リスト
    /// </summary>
    public List<bool> CoachList { get; set; }

    /// <summary>
    /// 監督取得状況リスト
    /// </summary>
    public List<bool> ManagerList { get; set; }

    /// <summary>
    /// スカウト対象リスト
    /// </summary>
    public List<MemberData> ScoutList { get; set; }

    /// <summary>
    /// コーチスカウト対象リスト(true:取得中, false:取得可)
    /// </summary>
    public List<bool> CoachScoutList { get; set; }

    /// <summary>
    /// 監督スカウト対象リスト(true:取得中, false:取得可)
    /// </summary>
    public List<bool> ManagerScoutList { get; set; }

    /// <summary>
    /// 解雇者リスト
    /// </summary>
    public List<MemberData> DeleteMemberList { get; set; }

    /// <summary>
    /// 控え・解雇者リスト
    /// </summary>
    public List<MemberData> subAndDeleteMemberList { get; set; }

    /// <summary>
    /// 施設レベル
    /// </summary>
    public int FacilityLevel { get; set; }

    /// <summary>
    /// スポンサー流出イベントを回避するか(true:回避, false:発生)
    /// </summary>
    public bool Sponser { get; set; }

    /// <summary>
    /// イベント結果リスト
    /// </summary>
    public List<bool> EventResult { get; set; }

    /// <summary>
    /// SNSシェアした回数(MAX１回)
    /// </summary>
    public int SNSShareCount { get; set; }

    /// <summary>
    /// 選手コレクションリスト
    /// </summary>
    public List<bool> MemberCollectionList { get; set; }

    /// <summary>
    /// コーチコレクションリスト
    /// </summary>
    public List<bool> CoachCollectionList { get; set; }

    /// <summary>
    /// 監督コレクションフラグ
    /// </summary>
    public List<bool> ManagerCollectionList { get; set; }

    /// <summary>
    /// 肩書コレクションフラグ
    /// </summary>
    public List<bool> TitleCollectionList { get; set; }

    /// <summary>
    /// 合同練習リスト
    /// </summary>
    public List<int> TrainingLevelList { get; set; }

    /// <summary>
    /// 同意済みプライバシーポリシー
    /// </summary>
    public bool ConsentPolicy { get; set; }

    /// <summary>
    /// ニューゲーム
    /// </summary>
    public bool NewGame { get; set; }

    /// <summary>
    /// 対戦メンバーデータ
    /// </summary>
    public List<MemberData> MyTeamFielderList { get; set; }
    /// <summary>
    /// The MyTeam lists are saved with SerialId, Position, statuses and limiter flags only; Grade
    /// and Rot are not written, so after Load these members keep whatever a new MemberData() starts
    /// with.
    /// </summary>
    public List<MemberData> MyTeamPitcherList { get; set; }
    public List<MemberData> MyTeamSubMember1List { get; set; }
    public List<MemberData> MyTeamSubMember2List { get; set; }

    /// <summary>
    /// 前回獲得したリソース(描画用)
    /// その時点の試合によるリソース＋スポンサー効果
    /// 選手基礎ステータス合計
    /// ターンボーナス
    /// 特殊効果
    /// 試合によるリソース増減合計
    /// 試合によるスポンサー効果
    /// リソース合計
    /// 試合によるポイント増減合計
    /// 試合のチケット獲得枚数
    /// 寄付したチケット枚数
    /// 対戦チームに対する勝利
    /// 最小のRBI
    /// 同じポジション選手5人で勝利
    /// 同じ育成型選手5人で勝利
    /// ４年目以上の選手で勝利
    /// 最小の被安打
    /// 最小のホームラン被弾
    /// 選出メンバー全て技巧型
    /// 付箋「花形＆勝負強さ＆俊足」
    /// ドラフト１巡目を３人以上選出
    /// 最大のRBI
    /// 最小の与四死球
    /// 全選出メンバーのゴロ型以外のバットコントロールが４０以上
                /// </summary>
    public int LastScoreBalseValue { get; set; }
    /// <summary>
    /// LastScoreAchievementList is saved as a count followed by one int per index, and
    /// LastScoreBalseValue goes under keyLastScoreBaseValue.
    /// </summary>
    public List<int> LastScoreAchievementList { get; set; }
    /// <summary>
    /// LastTicket has no key, so Save and Load skip it and it keeps its value only for the running
    /// session.
    /// </summary>
    public int LastTicket { get; set; }

    /// <summary>
    /// 前回獲得したポイント(描画用)
    /// 選手基礎ステータス合計
    /// ターンボーナス
    /// 特殊効果
    /// 直前の試合以外でのポイント増減合計
    /// 直前の試合のポイント増減
    /// ポイント合計
    /// </summary>
    public int LastPoint { get; set; }

    /// <summary>
    /// スカウトイベント判定(true:回避, false:発生)
    /// </summary>
    public bool ScoutEvent { get; set; }

    /// <summary>
    /// スカウト中イベント番号
    /// </summary>
    public int ScoutEventNo { get; set; }

    /// <summary>
    /// 対戦相手チームID
    /// </summary>
    public int EnemyTeamId { get; set; }

    /// <summary>
    /// BGM設定(true:再生, false:停止)
    /// </summary>
    public bool PlayBGM { get; set; }

    /// <summary>
    /// SE設定(true:再生, false:停止)
    /// </summary>
    public bool PlaySE { get; set; }

    /// <summary>
    /// 各祝杯の取得済みフラグ
    /// </summary>
    public List<bool> Code_0List { get; set; }
    /// <summary>
    /// Each Code list is saved whole through GameDataUtil.SaveBoolList under its own key, together
    /// with its count.
    /// </summary>
    public List<bool> Code_1List { get; set; }
    public List<bool> Code_2List { get; set; }
    public List<bool> Code_3List { get; set; }

    /// <summary>
    /// 移動先のシーンID取得・設定
    /// </summary>
    public int CurrentScenesId { get; set; }

    /// <summary>
    /// 前のシーンID取得・設定
    /// </summary>
    public int PreviousScenesId { get; set; }

    /// <summary>
    /// 初めプレイで初期選手配置を行ったかどうか取得・設定
    /// </summary>
    public bool IsSetDefaultMemberData { get; set; }

    /// <summary>
    /// 初め初期チーム選択を行ったかどうか取得・設定
    /// </summary>
    public bool IsSelectDefaultTeam { get; set; }

    /// <summary>
    /// 合同練習終了したかどうか取得・設定
    /// </summary>
    public bool IsEndTraining { get; set; }

    /// <summary>
    /// 試合終了したかどうか取得・設定
    /// </summary>
    public bool IsEndMatch { get; set; }

    /// <summary>
    /// 試合の勝敗取得・設定
    /// </summary>
    public bool IsMatchWin { get; set; }

    /// <summary>
    /// イベント終了したかどうか取得・設定
    /// </summary>
    public bool IsEndEvent { get; set; }

    /// <summary>
    /// スタミナを消費するイベントか(true:スタミナ1消費, false:スタミナ消費無し)
    /// </summary>
    public bool IsMustMoveMatch { get; set; }

    /// <summary>
    /// ランダムで行われるイベントか(true:ランダムイベントである, false:ランダムイベントではない)
    /// </summary>
    public bool IsRandomEvent { get; set; }

    /// <summary>
    /// ドラフト選択状態(true:選択済み, false：未選択)
    /// </summary>
    public bool IsSelectDraftMember { get; set; }

    /// <summary>
    /// ドラフト選択の人数(0:1人目, 1：2人目, 2:3人目, 3:4人目)
    /// </summary>
    public int DraftMemberListId{ get; set; }

    /// <summary>
    /// ドラフト選択の人数
    /// </summary>
    public int DraftMemberIndex { get; set; }

    /// <summary>
    /// IsGetLastBonus has no key and is neither saved nor loaded.
    /// </summary>
    public bool IsGetLastBonus { get; set; }

    /// <summary>
    /// SNSのシェアボーナスの取得動作(true:ボーナス実行、false:ボーナス未実行)
    /// </summary>
    public bool IsShereEndingTwitter { get; set; }

    /// <summary>
    /// SNSのシェアボーナスの取得動作(true:ボーナス実行、false:ボーナス未実行)
    /// </summary>
    public bool IsShereEndingFacebook { get; set; }

    /// <summary>
    /// SNSのシェアボーナスの取得動作(true:ボーナス実行、false:ボーナス未実行)
    /// </summary>
    public bool IsShereEndingLine { get; set; }

    /// <summary>
    /// SNSシェアボーナスポイント
    /// </summary>
    public int SnsBonusPoint { get; set; }

    /// <summary>
    /// コンティニュー機能(true:続きから再開、false:新規ゲーム)
    /// </summary>
    public bool IsContinueScene { get; set; }

    /// <summary>
    /// 試合獲得したpt
    /// </summary>
    public int MatchGetPoint { get; set; }

    /// <summary>
    /// GameCenterサーバへスコア送信済みかどうか(true:送信, false:未送信)
    /// </summary>
    public bool IsSetGameCenterScore { get; set; }

    /// <summary>
    /// スカウトの対象の選手について経過ターン数のリスト
    /// </summary>
    public List<int> ScoutMemberElapsedTurnList { get; set; }


    /// <summary>
    /// DisplayType and DisplayPattern are session values only; Save does not write them.
    /// </summary>
    public int  DisplayType {get;set;}
    public int DisplayPattern { get; set; }

    /// <summary>
    /// ターン数ボーナスの内訳用のイベント成功フラグ
    /// </summary>
    public bool TrainingSuccess { get; set; }
    /// <summary>
    /// Each Type and Index pair belongs together; none of these training values is saved, so they
    /// hold only for the running session.
    /// </summary>
    public int TrainingUpStatus1Type { get; set; }
    public int TrainingUpStatus1Index { get; set; }
    public int TrainingUpStatus2Type { get; set; }
    public int TrainingUpStatus2Index { get; set; }
    public int TrainingUpStatus3Type { get; set; }
    public int TrainingUpStatus3Index { get; set; }
    /// <summary>
    /// CanNewMemberScout has no key and is not saved.
    /// </summary>
    public bool CanNewMemberScout { get; set; }
    public List<string> RotInfomationList { get; set; }
    public List<string> RotInfomation2List { get; set; }
    public List<string> NewMemberAndStaffInfomationList { get; set; }
    public int NewScoutMemberCount { get; set; }
    /// <summary>
    /// IsBottomAdVisible is not saved, so it holds only for the running session.
    /// </summary>
    public bool IsBottomAdVisible { get; set; }
    /// <summary>
    /// The per-scene display type and pattern pairs below are session values only; Save and Load
    /// skip all of them.
    /// </summary>
    public int ScoutSceneDisplayType { get; set; }
    public int ScoutSceneDisplayPattern { get; set; }
    public int MyTeamSceneDisplayType { get; set; }
    public int MyTeamSceneDisplayPattern { get; set; }
    public int EnemyTeamSceneDisplayType { get; set; }
    public int EnemyTeamSceneDisplayPattern { get; set; }
    public int DeleteMemberSceneDisplayType { get; set; }
    public int DeleteMemberSceneDisplayPattern { get; set; }

    /// <summary>
    /// デバッグ用：全てのランダムイベント出現フラグ
    /// </summary>
    public bool Debug_EventTrigger { get; set; }
    /// <summary>
    /// The debug values are never written to PlayerPrefs, so they hold only for the running
    /// session.
    /// </summary>
    public bool Debug_LastScore { get; set; }
    public int Debug_LastScoreNum { get; set; }
    public bool Debug_LastTeamPower { get; set; }
    public int Debug_LastTeamPowerNum { get; set; }
    public bool Debug_RandomEventFielder1 { get; set; }

    /// <summary>
    /// データ保存
    /// </summary>
    public void Save()
    {
        // Save writes each saved property in a single pass and flushes once at the end; FirstPlay
        // and StartTime are not written here but by the IsFirstPlay setter.
        PlayerPrefs.SetInt(keyTurn, Turn);
        PlayerPrefs.SetInt(keyPoint, Point);
        PlayerPrefs.SetInt(keyTicket, Ticket);

        // Slots 0 to 6 map to the seven member lists. Each pass picks the count key, the key
        // prefix and the list, then writes them all with the same layout, which Load's matching
        // loop expects.
        for (int i = 0; i < 7; i++)
        {
            string keyCount = "";
            string keyList = "";
            List<MemberData> memberDataList = new List<MemberData>();
            switch (i)
            {
                case 0:
                    keyCount = keyFielderCount;
                    keyList = keyFielderList;
                    memberDataList = FielderList;
                    break;
                case 1:
                    keyCount = keyPitcherCount;
                    keyList = keyPitcherList;
                    memberDataList = PitcherList;
                    break;
                case 2:
                    keyCount = keySubMember1Count;
                    keyList = keySubMember1List;
                    memberDataList = SubMember1List;
                    break;
                case 3:
                    keyCount = keySubMember2Count;
                    keyList = keySubMember2List;
                    memberDataList = SubMember2List;
                    break;
                case 4:
                    keyCount = keyScoutCount;
                    keyList = keyScoutList;
                    memberDataList = ScoutList;
                    break;
                case 5:
                    keyCount = keyDeleteMemberCount;
                    keyList = keyDeleteMemberList;
                    memberDataList = DeleteMemberList;
                    break;
                case 6:
                    keyCount = keySubAndDeleteMemberCount;
                    keyList = keySubAndDeleteMemberList;
                    memberDataList = subAndDeleteMemberList;
                    break;

                default:
                    continue;
            }

            // The count is written first, and Load reads exactly this many members. Keys left over
            // from a longer earlier save are not deleted; once the count shrinks, Load simply
            // ignores them.
            PlayerPrefs.SetInt(keyCount, memberDataList.Count);

            for (int memberNum = 0; memberNum < memberDataList.Count; memberNum++)
            {
                // Per-member layout under prefix plus index: _1 SerialId, _2 Position, _3 Grade,
                // _4 Rot. For example, the SerialId of PitcherList element 0 is stored at
                // "PitcherList0_1".
                PlayerPrefs.SetInt(keyList + memberNum.ToString() + "_1", memberDataList[memberNum].SerialId);
                PlayerPrefs.SetInt(keyList + memberNum.ToString() + "_2", memberDataList[memberNum].Position);
                PlayerPrefs.SetInt(keyList + memberNum.ToString() + "_3", memberDataList[memberNum].Grade);
                PlayerPrefs.SetInt(keyList + memberNum.ToString() + "_4", memberDataList[memberNum].Rot);

                // The first 20 StatusList values go to suffixes _5 through _24 (statusNum + 5).
                // StatusList must hold at least 20 entries or the indexer throws and the save
                // stops partway.
                for (int statusNum = 0; statusNum < 20; statusNum++)
                {
                    PlayerPrefs.SetInt(keyList + memberNum.ToString() + "_" + (statusNum + 5).ToString(), memberDataList[memberNum].StatusList[statusNum]);
                }

                // Limiter flags are split in two: the first BoolListMax entries go under _26 and
                // the rest under _27. LimitterStatusList must hold at least BoolListMax entries
                // for this loop to succeed.
                List<bool> limitStatus_1List = new List<bool>();
                for (int limitNum = 0; limitNum < GameDataUtil.BoolListMax; limitNum++)
                {
                    limitStatus_1List.Add(memberDataList[memberNum].LimitterStatusList[limitNum]);
                }

                List<bool> limitStatus_2List = new List<bool>();
                // The second part takes everything from index BoolListMax onward. Load reads back
                // 20 flags from it, so a round trip keeps only its first 20 entries.
                for (int limitNum = GameDataUtil.BoolListMax; limitNum < memberDataList[memberNum].LimitterStatusList.Count; limitNum++)
                {
                    limitStatus_2List.Add(memberDataList[memberNum].LimitterStatusList[limitNum]);
                }

                GameDataUtil.SaveBoolList(keyList + memberNum.ToString() + "_26", limitStatus_1List);
                GameDataUtil.SaveBoolList(keyList + memberNum.ToString() + "_27", limitStatus_2List);
            }
        }

        PlayerPrefs.SetInt(keyCoach, Coach);
        PlayerPrefs.SetInt(keyManager, Manager);

        // Int lists are saved as a count key followed by one key per index; Load rebuilds them in
        // the same order.
        PlayerPrefs.SetInt(keyChoseMemberCount, ChoseMemberList.Count);
        for (int num = 0; num < ChoseMemberList.Count; num++)
        {
            PlayerPrefs.SetInt(keyChoseMemberList + num.ToString(), ChoseMemberList[num]);
        }

        PlayerPrefs.SetInt(keyStarMemberCount, StarMemberList.Count);
        for (int num = 0; num < StarMemberList.Count; num++)
        {
            PlayerPrefs.SetInt(keyStarMemberList + num.ToString(), StarMemberList[num]);
        }

        // Whole bool lists are passed to GameDataUtil.SaveBoolList, and GameDataUtil.LoadBoolList
        // reads them back under the same key.
        GameDataUtil.SaveBoolList(keyCoachList, CoachList);
        GameDataUtil.SaveBoolList(keyManagerList, ManagerList);

        // Rewrites ScoutCount with ScoutList.Count, the same value slot 4 of the member loop
        // already stored.
        PlayerPrefs.SetInt(keyScoutCount, ScoutList.Count);

        GameDataUtil.SaveBoolList(keyCoachScoutList, CoachScoutList);
        GameDataUtil.SaveBoolList(keyManagerScoutList, ManagerScoutList);

        PlayerPrefs.SetInt(keyFacilityLevel, FacilityLevel);

        // Inverted bool encoding, true as 0 and false as 1; in Load a missing key also decodes as
        // true.
        PlayerPrefs.SetInt(keySponser, Sponser ? 0 : 1);

        GameDataUtil.SaveBoolList(keyEventResult, EventResult);

        PlayerPrefs.SetInt(keySNSShareCount, SNSShareCount);

        // MemberCollectionList is split into chunks of BoolListMax flags stored as
        // "MemberCollectionList0", "MemberCollectionList1" and so on. For example, with 32-flag
        // chunks and 70 flags, chunks 0 and 1 each hold 32 and chunk 2 holds the last 6.
        List<bool> chunk = new List<bool>();
        int chunkNum = 0;
        foreach (bool collection in MemberCollectionList)
        {
            chunk.Add(collection);

            // A full chunk is written at once and a new one starts, so the chunk number rises by
            // one every BoolListMax flags.
            if (chunk.Count == GameDataUtil.BoolListMax)
            {
                GameDataUtil.SaveBoolList(keyMemberCollectionList + chunkNum.ToString(), chunk);
                chunk = new List<bool>();
                chunkNum += 1;
            }
        }

        // Writes the partial last chunk. With an exact multiple, such as 64 flags in 32-flag
        // chunks, nothing is left over and no extra key is written.
        if (0 < chunk.Count)
        {
            GameDataUtil.SaveBoolList(keyMemberCollectionList + chunkNum.ToString(), chunk);
        }

        GameDataUtil.SaveBoolList(keyCoachCollectionList, CoachCollectionList);
        GameDataUtil.SaveBoolList(keyManagerCollectionList, ManagerCollectionList);
        GameDataUtil.SaveBoolList(keyTitleCollectionList, TitleCollectionList);

        // Training levels are saved as a count plus one int per index.
        PlayerPrefs.SetInt(keyTrainingLevelCount, TrainingLevelList.Count);
        for (int num = 0; num < TrainingLevelList.Count; num++)
        {
            PlayerPrefs.SetInt(keyTrainingLevelList + num.ToString(), TrainingLevelList[num]);
        }

        // ConsentPolicy and NewGame use the inverted encoding, true as 0 and false as 1.
        PlayerPrefs.SetInt(keyConsentPolicy, ConsentPolicy ? 0 : 1);

        PlayerPrefs.SetInt(keyNewGame, NewGame ? 0 : 1);

        // Same member layout as the first loop for the four MyTeam lists, except Grade and Rot are
        // skipped and the 20 statuses move down to suffixes _3 through _22; the limiter parts keep
        // _26 and _27.
        for (int i = 0; i < 4; i++)
        {
            string keyCount = "";
            string keyList = "";
            List<MemberData> memberDataList = new List<MemberData>();
            switch (i)
            {
                case 0:
                    keyCount = keyMyTeamFielderCount;
                    keyList = keyMyTeamFielderList;
                    memberDataList = MyTeamFielderList;
                    break;
                case 1:
                    keyCount = keyMyTeamPitcherCount;
                    keyList = keyMyTeamPitcherList;
                    memberDataList = MyTeamPitcherList;
                    break;
                case 2:
                    keyCount = keyMyTeamSubMember1Count;
                    keyList = keyMyTeamSubMember1List;
                    memberDataList = MyTeamSubMember1List;
                    break;
                case 3:
                    keyCount = keyMyTeamSubMember2Count;
                    keyList = keyMyTeamSubMember2List;
                    memberDataList = MyTeamSubMember2List;
                    break;
                default:
                    continue;
            }

            PlayerPrefs.SetInt(keyCount, memberDataList.Count);

            for (int memberNum = 0; memberNum < memberDataList.Count; memberNum++)
            {
                PlayerPrefs.SetInt(keyList + memberNum.ToString() + "_1", memberDataList[memberNum].SerialId);
                PlayerPrefs.SetInt(keyList + memberNum.ToString() + "_2", memberDataList[memberNum].Position);

                for (int statusNum = 0; statusNum < 20; statusNum++)
                {
                    // The offset here is statusNum + 3, against + 5 in the first loop. Load uses
                    // each offset on the matching side, so changing one side alone would misread
                    // the statuses.
                    PlayerPrefs.SetInt(keyList + memberNum.ToString() + "_" + (statusNum + 3).ToString(), memberDataList[memberNum].StatusList[statusNum]);
                }

                List<bool> limitStatus_1List = new List<bool>();
                for (int limitNum = 0; limitNum < GameDataUtil.BoolListMax; limitNum++)
                {
                    limitStatus_1List.Add(memberDataList[memberNum].LimitterStatusList[limitNum]);
                }

                List<bool> limitStatus_2List = new List<bool>();
                for (int limitNum = GameDataUtil.BoolListMax; limitNum < memberDataList[memberNum].LimitterStatusList.Count; limitNum++)
                {
                    limitStatus_2List.Add(memberDataList[memberNum].LimitterStatusList[limitNum]);
                }

                GameDataUtil.SaveBoolList(keyList + memberNum.ToString() + "_26", limitStatus_1List);
                GameDataUtil.SaveBoolList(keyList + memberNum.ToString() + "_27", limitStatus_2List);
            }
        }

        // The base score goes under keyLastScoreBaseValue, and the achievement list follows as a
        // count plus one int per index.
        PlayerPrefs.SetInt(keyLastScoreBaseValue, LastScoreBalseValue);
        PlayerPrefs.SetInt(keyLastScoreAchievementCount, LastScoreAchievementList.Count);
        for (int num = 0; num < LastScoreAchievementList.Count; num++)
        {
            PlayerPrefs.SetInt(keyLastScoreAchievementList + num.ToString(), LastScoreAchievementList[num]);
        }

        PlayerPrefs.SetInt(keyLastPoint, LastPoint);

        // ScoutEvent, PlayBGM and PlaySE below use the inverted encoding, so on a store with no
        // saved value they read back as true.
        PlayerPrefs.SetInt(keyScoutEvent, ScoutEvent ? 0 : 1);
        PlayerPrefs.SetInt(keyScoutEventNo, ScoutEventNo);

        PlayerPrefs.SetInt(keyEnemyTeamId, EnemyTeamId);

        PlayerPrefs.SetInt(keyPlayBGM, PlayBGM ? 0 : 1);
        PlayerPrefs.SetInt(keyPlaySE, PlaySE ? 0 : 1);

        // Each pass writes one Code list's count and then the whole list under its List key; the
        // count only tells Load whether to read the list.
        for (int i = 0; i < 4; i++)
        {
            string keyCount = "";
            string keyList = "";
            List<bool> codeList = new List<bool>();
            switch (i)
            {
                case 0:
                    keyCount = keyCode0Count;
                    keyList = keyCode0List;
                    codeList = Code_0List;
                    break;
                case 1:
                    keyCount = keyCode1Count;
                    keyList = keyCode1List;
                    codeList = Code_1List;
                    break;
                case 2:
                    keyCount = keyCode2Count;
                    keyList = keyCode2List;
                    codeList = Code_2List;
                    break;
                case 3:
                    keyCount = keyCode3Count;
                    keyList = keyCode3List;
                    codeList = Code_3List;
                    break;
                default:
                    continue;
            }
            PlayerPrefs.SetInt(keyCount, codeList.Count);
            GameDataUtil.SaveBoolList(keyList, codeList);

        }

        // Scene ids are plain ints; the enums at the end of the class give some of the values they
        // take.
        PlayerPrefs.SetInt(keyPreviousScenesId, PreviousScenesId);
        PlayerPrefs.SetInt(keyCurrentScenesId, CurrentScenesId);
        // Every flag from here down uses the inverted encoding, true as 0 and false as 1.
        PlayerPrefs.SetInt(keyIsSetDefaultMemberData, IsSetDefaultMemberData ? 0 : 1);
        PlayerPrefs.SetInt(keyIsEndTraining, IsEndTraining ? 0 : 1);
        PlayerPrefs.SetInt(keyIsEndMatch, IsEndMatch ? 0 : 1);
        PlayerPrefs.SetInt(keyIsMatchWin, IsMatchWin ? 0 : 1);
        PlayerPrefs.SetInt(keyIsEndEvent, IsEndEvent ? 0 : 1);
        PlayerPrefs.SetInt(keyIsMustMoveMatch, IsMustMoveMatch ? 0 : 1);
        PlayerPrefs.SetInt(keyIsRandomEvent, IsRandomEvent ? 0 : 1);
        PlayerPrefs.SetInt(keyIsSelectDraftMember, IsSelectDraftMember ? 0 : 1);
        PlayerPrefs.SetInt(keyDraftMemberListId, DraftMemberListId);
        PlayerPrefs.SetInt(keyDraftMemberIndex, DraftMemberIndex);
        // The three SNS share flags each have their own key, so the order they are written in does
        // not matter.
        PlayerPrefs.SetInt(keyIsShereEndingTwitter, IsShereEndingTwitter ? 0 : 1);
        PlayerPrefs.SetInt(keyIsShereEndingFacebook, IsShereEndingFacebook ? 0 : 1);
        PlayerPrefs.SetInt(keyIsShereEndingLine, IsShereEndingLine ? 0 : 1);
        PlayerPrefs.SetInt(keySnsBonusPoint, SnsBonusPoint);
        PlayerPrefs.SetInt(keyIsContinueScene, IsContinueScene ? 0 : 1);
        PlayerPrefs.SetInt(keyMatchGetPoint, MatchGetPoint);

        // Elapsed-turn counts are saved as a count plus one int per index, kept separate from
        // ScoutList itself.
        PlayerPrefs.SetInt(keyScoutMemberElapsedTurnCount, ScoutMemberElapsedTurnList.Count);
        for (int num = 0; num < ScoutMemberElapsedTurnList.Count; num++)
        {
            PlayerPrefs.SetInt(keyScoutMemberElapsedTurnList + num.ToString(), ScoutMemberElapsedTurnList[num]);
        }

        // 保存
        PlayerPrefs.Save();
    }

    /// <summary>
    /// データ取得
    /// FirstPlayとStartTimeはPlayerPrefsとは別の箇所へ保存しているので注意！
    /// </summary>
    public void Load()
    {
        // A missing key or 0 means first play. FirstPlay is set directly rather than through
        // IsFirstPlay, so loading does not reset StartTime or write the key again.
        if (!PlayerPrefs.HasKey(keyFirstPlay) || PlayerPrefs.GetInt(keyFirstPlay) == 0)
        {
            FirstPlay = true;
        }
        else
        {
            FirstPlay = false;
        }

        // StartTime is read through GameDataUtil because it is not stored with SetInt; it is the
        // only value Load takes from that helper.
        StartTime = GameDataUtil.LoadDateTimeData(keyStartTime);
        // Ints fall back to 0 when their key is absent, so an empty store gives turn 0 with no
        // points or tickets.
        Turn = PlayerPrefs.GetInt(keyTurn, 0);
        Point = PlayerPrefs.GetInt(keyPoint, 0);
        Ticket = PlayerPrefs.GetInt(keyTicket, 0);

        // Each pass builds a new list and assigns it only after all its members are read, so the
        // old list object is replaced, not changed; any other code still holding the old reference
        // keeps the old contents.
        for (int i = 0; i < 7; i++)
        {
            int memberCount = 0;
            List<MemberData> memberDataList = new List<MemberData>();
            string keyCount = "";
            string keyList = "";
            switch (i)
            {
                case 0:
                    keyCount = keyFielderCount;
                    keyList = keyFielderList;
                    break;
                case 1:
                    keyCount = keyPitcherCount;
                    keyList = keyPitcherList;
                    break;
                case 2:
                    keyCount = keySubMember1Count;
                    keyList = keySubMember1List;
                    break;
                case 3:
                    keyCount = keySubMember2Count;
                    keyList = keySubMember2List;
                    break;
                case 4:
                    keyCount = keyScoutCount;
                    keyList = keyScoutList;
                    break;
                case 5:
                    keyCount = keyDeleteMemberCount;
                    keyList = keyDeleteMemberList;
                    break;
                case 6:
                    keyCount = keySubAndDeleteMemberCount;
                    keyList = keySubAndDeleteMemberList;
                    break;

                default:
                    continue;
            }

            // A missing count key gives 0, which leaves that member list empty.
            memberCount = PlayerPrefs.GetInt(keyCount, 0);
            for (int memberNum = 0; memberNum < memberCount; memberNum++)
            {
                // Statuses are added with Add, so this relies on new MemberData() providing a
                // StatusList to add to; any entries it already held would come before the loaded
                // ones.
                MemberData member = new MemberData();
                member.SerialId = PlayerPrefs.GetInt(keyList + memberNum.ToString() + "_1", 0);
                member.Position = PlayerPrefs.GetInt(keyList + memberNum.ToString() + "_2", 0);
                member.Grade = PlayerPrefs.GetInt(keyList + memberNum.ToString() + "_3", 0);
                member.Rot = PlayerPrefs.GetInt(keyList + memberNum.ToString() + "_4", 0);
                for (int statusNum = 0; statusNum < 20; statusNum++)
                {
                    // Reads suffixes _5 through _24, the same statusNum + 5 offset Save uses.
                    member.StatusList.Add(PlayerPrefs.GetInt(keyList + memberNum.ToString() + "_" + (statusNum + 5).ToString(), 0));
                }

                // The first limiter part becomes the list itself, then 20 flags from _27 are added
                // after it. The _27 list is fetched again through LoadBoolList on each of the 20
                // passes and must hold at least 20 entries or indexing throws.
                member.LimitterStatusList = GameDataUtil.LoadBoolList(keyList + memberNum.ToString() + "_26");

                for (int limitNum = 0; limitNum < 20; limitNum++)
                {
                    member.LimitterStatusList.Add(GameDataUtil.LoadBoolList(keyList + memberNum.ToString() + "_27")[limitNum]);
                }

                memberDataList.Add(member);
            }

            // Assigning after the read loop keeps the slot order the same as the key selection
            // above, slot 0 fielders through slot 6 the sub and dismissed list.
            switch (i)
            {
                case 0:
                    FielderList = memberDataList;
                    break;
                case 1:
                    PitcherList = memberDataList;
                    break;
                case 2:
                    SubMember1List = memberDataList;
                    break;
                case 3:
                    SubMember2List = memberDataList;
                    break;
                case 4:
                    ScoutList = memberDataList;
                    break;
                case 5:
                    DeleteMemberList = memberDataList;
                    break;
                case 6:
                    subAndDeleteMemberList = memberDataList;
                    break;

                default:
                    break;
            }
        }

        Coach = PlayerPrefs.GetInt(keyCoach, 0);
        Manager = PlayerPrefs.GetInt(keyManager, 0);
        // Rebuilds the int list from the saved count and the per-index keys; a missing count gives
        // an empty list.
        ChoseMemberList = new List<int>();
        for (int count = PlayerPrefs.GetInt(keyChoseMemberCount, 0), i = 0; i < count; i++)
        {
            ChoseMemberList.Add(PlayerPrefs.GetInt(keyChoseMemberList + i.ToString(), 0));
        }

        StarMemberList = new List<int>();
        for (int count = PlayerPrefs.GetInt(keyStarMemberCount, 0), i = 0; i < count; i++)
        {
            StarMemberList.Add(PlayerPrefs.GetInt(keyStarMemberList + i.ToString(), 0));
        }

        // Bool lists come back whole from GameDataUtil.LoadBoolList under the keys SaveBoolList
        // used.
        CoachList = GameDataUtil.LoadBoolList(keyCoachList);
        ManagerList = GameDataUtil.LoadBoolList(keyManagerList);

        CoachScoutList = GameDataUtil.LoadBoolList(keyCoachScoutList);
        ManagerScoutList = GameDataUtil.LoadBoolList(keyManagerScoutList);

        FacilityLevel = PlayerPrefs.GetInt(keyFacilityLevel, 0);

        // GetInt with no default returns 0 for a missing key, which decodes as true, so Sponser is
        // true on an empty store.
        if (PlayerPrefs.GetInt(keySponser) == 0)
        {
            Sponser = true;
        }
        else
        {
            Sponser = false;
        }

        EventResult = GameDataUtil.LoadBoolList(keyEventResult);

        SNSShareCount = PlayerPrefs.GetInt(keySNSShareCount, 0);

        // Reads ceil(COLLECTION_MEMBER_COUNT / 32.0) chunks from keys numbered from 0 and joins
        // them in order. For example, a count of 70 gives 3 chunks, keys 0 to 2. This matches
        // Save's layout as long as BoolListMax is 32.
        int chunkNum = 0;
        List<bool> loadedCollectionList = new List<bool>();

        for (int i = 0; i < Math.Ceiling(ConstValue.COLLECTION_MEMBER_COUNT / 32.0); i++)
        {
            List<bool> chunk = GameDataUtil.LoadBoolList(keyMemberCollectionList + chunkNum.ToString());
            foreach (bool collection in chunk)
            {
                loadedCollectionList.Add(collection);
            }

            chunkNum += 1;
        }

        // Exactly COLLECTION_MEMBER_COUNT flags are copied. Extra loaded flags are dropped, and
        // too few make the indexer throw, so LoadBoolList must return at least that many in total.
        MemberCollectionList = new List<bool>();
        for (int i = 0; i < ConstValue.COLLECTION_MEMBER_COUNT; i++)
        {
            MemberCollectionList.Add(loadedCollectionList[i]);
        }

        // The coach, manager and title collections follow the same rule: exactly their ConstValue
        // count is copied, so each stored list must be at least that long.
        CoachCollectionList = new List<bool>();
        List<bool> coachCollectionList = GameDataUtil.LoadBoolList(keyCoachCollectionList);
        for (int i=0; i<ConstValue.COLLECTION_COACH_COUNT; i++)
        {
            CoachCollectionList.Add(coachCollectionList[i]);
        }

        ManagerCollectionList = new List<bool>();
        List<bool> managerCollectionList = GameDataUtil.LoadBoolList(keyManagerCollectionList);
        for (int i = 0; i < ConstValue.COLLECTION_MANAGER_COUNT; i++)
        {
            ManagerCollectionList.Add(managerCollectionList[i]);
        }

        TitleCollectionList = new List<bool>();
        List<bool> titleCollectionList = GameDataUtil.LoadBoolList(keyTitleCollectionList);
        for (int i = 0; i < ConstValue.COLLECTION_TITLE_COUNT; i++)
        {
            TitleCollectionList.Add(titleCollectionList[i]);
        }

        TrainingLevelList = new List<int>();
        // GetInt without a default still returns 0 for a missing key, so the training list comes
        // back empty.
        for (int count = PlayerPrefs.GetInt(keyTrainingLevelCount), i = 0; i < count; i++)
        {
            TrainingLevelList.Add(PlayerPrefs.GetInt(keyTrainingLevelList + i.ToString(), 0));
        }

        // ConsentPolicy and NewGame decode 0 or a missing key as true.
        if (PlayerPrefs.GetInt(keyConsentPolicy) == 0)
        {
            ConsentPolicy = true;
        }
        else
        {
            ConsentPolicy = false;
        }

        if (PlayerPrefs.GetInt(keyNewGame) == 0)
        {
            NewGame = true;
        }
        else
        {
            NewGame = false;
        }

        // Mirrors Save's MyTeam layout. Grade and Rot are not read, and statuses come from
        // suffixes _3 through _22.
        for (int i = 0; i < 4; i++)
        {
            int memberCount = 0;
            List<MemberData> memberDataList = new List<MemberData>();
            string keyCount = "";
            string keyList = "";
            switch (i)
            {
                case 0:
                    keyCount = keyMyTeamFielderCount;
                    keyList = keyMyTeamFielderList;
                    break;
                case 1:
                    keyCount = keyMyTeamPitcherCount;
                    keyList = keyMyTeamPitcherList;
                    break;
                case 2:
                    keyCount = keyMyTeamSubMember1Count;
                    keyList = keyMyTeamSubMember1List;
                    break;
                case 3:
                    keyCount = keyMyTeamSubMember2Count;
                    keyList = keyMyTeamSubMember2List;
                    break;
                default:
                    continue;
            }

            memberCount = PlayerPrefs.GetInt(keyCount, 0);
            for (int memberNum = 0; memberNum < memberCount; memberNum++)
            {
                MemberData member = new MemberData();
                member.SerialId = PlayerPrefs.GetInt(keyList + memberNum.ToString() + "_1", 0);
                member.Position = PlayerPrefs.GetInt(keyList + memberNum.ToString() + "_2", 0);
                for (int statusNum = 0; statusNum < 20; statusNum++)
                {
                    member.StatusList.Add(PlayerPrefs.GetInt(keyList + memberNum.ToString() + "_" + (statusNum + 3).ToString(), 0));
                }
                // As with the first member loop, _26 becomes the limiter list, and 20 flags
                // fetched from _27 on each pass are added after it; _27 must hold at least 20
                // entries.
                member.LimitterStatusList = GameDataUtil.LoadBoolList(keyList + memberNum.ToString() + "_26");

                for (int limitNum = 0; limitNum < 20; limitNum++)
                {
                    member.LimitterStatusList.Add(GameDataUtil.LoadBoolList(keyList + memberNum.ToString() + "_27")[limitNum]);
                }

                memberDataList.Add(member);
            }

            switch (i)
            {
                case 0:
                    MyTeamFielderList = memberDataList;
                    break;
                case 1:
                    MyTeamPitcherList = memberDataList;
                    break;
                case 2:
                    MyTeamSubMember1List = memberDataList;
                    break;
                case 3:
                    MyTeamSubMember2List = memberDataList;
                    break;
                default:
                    break;
            }
        }

        // Reads back the base score and then the achievement list from its count and per-index
        // keys.
        LastScoreBalseValue = PlayerPrefs.GetInt(keyLastScoreBaseValue, 0);
        LastScoreAchievementList = new List<int>();
        for (int count = PlayerPrefs.GetInt(keyLastScoreAchievementCount, 0), i = 0; i < count; i++)
        {
            LastScoreAchievementList.Add(PlayerPrefs.GetInt(keyLastScoreAchievementList + i.ToString(), 0));
        }

        LastPoint = PlayerPrefs.GetInt(keyLastPoint, 0);

        // ScoutEvent, PlayBGM and PlaySE decode 0 or a missing key as true, so an empty store
        // turns on both BGM and SE.
        if (PlayerPrefs.GetInt(keyScoutEvent) == 0)
        {
            ScoutEvent = true;
        }
        else
        {
            ScoutEvent = false;
        }
        ScoutEventNo = PlayerPrefs.GetInt(keyScoutEventNo, 0);

        EnemyTeamId = PlayerPrefs.GetInt(keyEnemyTeamId, 0);

        if (PlayerPrefs.GetInt(keyPlayBGM) == 0)
        {
            PlayBGM = true;
        }
        else
        {
            PlayBGM = false;
        }

        if (PlayerPrefs.GetInt(keyPlaySE) == 0)
        {
            PlaySE = true;
        }
        else
        {
            PlaySE = false;
        }

        // Loads the four Code lists through their count and List keys, in the same order as Save.
        for (int i = 0; i < 4; i++)
        {
            int codeCount = 0;
            List<bool> codeList = new List<bool>();
            string keyCount = "";
            string keyList = "";
            switch (i)
            {
                case 0:
                    keyCount = keyCode0Count;
                    keyList = keyCode0List;
                    break;
                case 1:
                    keyCount = keyCode1Count;
                    keyList = keyCode1List;
                    break;
                case 2:
                    keyCount = keyCode2Count;
                    keyList = keyCode2List;
                    break;
                case 3:
                    keyCount = keyCode3Count;
                    keyList = keyCode3List;
                    break;
                default:
                    continue;
            }

            // The read repeats codeCount times, but each pass overwrites codeList with the same
            // full list. The result is the stored list when the count is above 0, and an empty
            // list when it is 0 or missing.
            codeCount = PlayerPrefs.GetInt(keyCount, 0);
            for (int num = 0; num < codeCount; num++)
            {
                codeList = GameDataUtil.LoadBoolList(keyList);
            }

            switch (i)
            {
                case 0:
                    Code_0List = codeList;
                    break;
                case 1:
                    Code_1List = codeList;
                    break;
                case 2:
                    Code_2List = codeList;
                    break;
                case 3:
                    Code_3List = codeList;
                    break;
                default:
                    break;
            }
        }


        // Scene ids default to 0 when absent.
        PreviousScenesId = PlayerPrefs.GetInt(keyPreviousScenesId, 0);
        CurrentScenesId = PlayerPrefs.GetInt(keyCurrentScenesId, 0);

        // Each flag from here down decodes 0 or a missing key as true, matching Save's inverted
        // encoding.
        if (PlayerPrefs.GetInt(keyIsSetDefaultMemberData) == 0)
        {
            IsSetDefaultMemberData = true;
        }
        else
        {
            IsSetDefaultMemberData = false;
        }
        if (PlayerPrefs.GetInt(keyIsEndTraining) == 0)
        {
            IsEndTraining = true;
        }
        else
        {
            IsEndTraining = false;
        }
        if (PlayerPrefs.GetInt(keyIsEndMatch) == 0)
        {
            IsEndMatch = true;
        }
        else
        {
            IsEndMatch = false;
        }
        if (PlayerPrefs.GetInt(keyIsMatchWin) == 0)
        {
            IsMatchWin = true;
        }
        else
        {
            IsMatchWin = false;
        }
        if (PlayerPrefs.GetInt(keyIsEndEvent) == 0)
        {
            IsEndEvent = true;
        }
        else
        {
            IsEndEvent = false;
        }

        if (PlayerPrefs.GetInt(keyIsMustMoveMatch) == 0)
        {
            IsMustMoveMatch = true;
        }
        else
        {
            IsMustMoveMatch = false;
        }

        if (PlayerPrefs.GetInt(keyIsRandomEvent) == 0)
        {
            IsRandomEvent = true;
        }
        else
        {
            IsRandomEvent = false;
        }

        if (PlayerPrefs.GetInt(keyIsSelectDraftMember) == 0)
        {
            IsSelectDraftMember = true;
        }
        else
        {
            IsSelectDraftMember = false;
        }

        DraftMemberListId = PlayerPrefs.GetInt(keyDraftMemberListId, 0);
        DraftMemberIndex = PlayerPrefs.GetInt(keyDraftMemberIndex, 0);

        // Each SNS flag is read from its own key, so reading Facebook before Twitter has no effect
        // on the result.
        if (PlayerPrefs.GetInt(keyIsShereEndingFacebook) == 0)
        {
            IsShereEndingFacebook = true;
        }
        else
        {
            IsShereEndingFacebook = false;
        }

        if (PlayerPrefs.GetInt(keyIsShereEndingTwitter) == 0)
        {
            IsShereEndingTwitter = true;
        }
        else
        {
            IsShereEndingTwitter = false;
        }

        if (PlayerPrefs.GetInt(keyIsShereEndingLine) == 0)
        {
            IsShereEndingLine = true;
        }
        else
        {
            IsShereEndingLine = false;
        }
        SnsBonusPoint = PlayerPrefs.GetInt(keySnsBonusPoint, 0);

        if (PlayerPrefs.GetInt(keyIsContinueScene) == 0)
        {
            IsContinueScene = true;
        }
        else
        {
            IsContinueScene = false;
        }

        MatchGetPoint = PlayerPrefs.GetInt(keyMatchGetPoint, 0);

        // Rebuilt from the saved count and per-index keys; a missing count gives an empty list.
        ScoutMemberElapsedTurnList = new List<int>();
        for (int count = PlayerPrefs.GetInt(keyScoutMemberElapsedTurnCount, 0), i = 0; i < count; i++)
        {
            ScoutMemberElapsedTurnList.Add(PlayerPrefs.GetInt(keyScoutMemberElapsedTurnList + i.ToString(), 0));
        }


    }

    /// <summary>
    /// フィールド変数をPlayerPrefsをすべて削除
    /// </summary>
    public void DataClear()
    {
        // DeleteAll removes every PlayerPrefs key the app has, FirstPlay included. Load then
        // rebuilds state from defaults: ints 0, counted lists empty, and single booleans true
        // because a missing key decodes as true. The collection lists are still indexed up to
        // their fixed counts, so this relies on LoadBoolList returning that many entries for
        // missing keys.
        PlayerPrefs.DeleteAll();

        Load();
    }

    /// <summary>
    /// Builds a new list holding one new MemberData per element, made by MemberData's copy
    /// constructor and kept in the same order; adding to or removing from the result leaves
    /// masterList unchanged. A null masterList throws at the Count access.
    /// </summary>
    public List<MemberData> MemberDataDeepCopy(List<MemberData> masterList)
    {
        List<MemberData> newList = new List<MemberData>();

        for (int i = 0; i < masterList.Count; i++)
        {
            newList.Add(new MemberData(masterList[i]));
        }

        return newList;
    }

    /// <summary>
    /// シーンID（CurrentScenesId / PreviousScenesId に入る値。SceneNumber と同じ値）
    /// </summary>
    public enum SCENES_LIST
    {
        /// <summary>
        /// Casting a member to int gives the value to store in CurrentScenesId or PreviousScenesId,
        /// since each member takes its SceneNumber constant.
        /// </summary>
        DEFAULT_MEMBER_SCENE = SceneNumber.DEFAULTMEMBER_NO,
        TUTORIAL_1_SCENE = SceneNumber.TUTORIAL_NO,
    }

    /// <summary>
    /// シーンID（イベントシーン。SceneNumber.EVENT_NO と同じ値）
    /// </summary>
    public enum ScenesName
    {
        /// <summary>
        /// Casting Event to int gives the event scene's id, the same int that SceneNumber.EVENT_NO
        /// holds.
        /// </summary>
        Event = SceneNumber.EVENT_NO,
    }
}
