using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The turn loop: training, events, matches, the new school year, roster cuts, draft and ending,
/// and the turn rules of GameDataUpdate they rest on.
/// </summary>
public class SeasonTests : GameTest
{
    private static DbData Db { get { return SingletonMonoBehaviour<DbData>.Instance; } }

    [Fact]
    public void TrainingShowsDrillsThenTheStoppedBarGivesPointsAndGains()
    {
        NewGameToMain();
        // Back leaves without spending the turn.
        Do("tap OnClick_TrainingButton", "tap OnClick_BackButton");
        Assert.Equal("Main", Engine.SceneName);
        Assert.Equal(1, GD.Turn);

        // A strong coach and manager, and the batting drill at its top level.
        GD.Coach = 7;
        GD.Manager = 3;
        GD.TrainingLevelList[0] = 6;
        Do("tap OnClick_TrainingButton");
        // The stop button is hidden until a drill starts.
        Assert.Contains("Canvas/Training/TapButton is hidden", Do("tap OnClick_TapButton"));
        Assert.Contains("trainingInfoText: 守備 レベル1", Do("tap Onclick_TrainingB1Button", "show"));
        Assert.Contains("trainingInfoText: 打撃 レベル6", Do("tap OnClick_TrainingA1Button", "show"));
        Do("tap OnClick_TrainingA2Button");

        MemberData member = new MemberData(GD.FielderList[0]);
        int before = TotalStats();
        int point = GD.Point;
        StopBarInZone1();
        // A second tap on the stop button (a double tap) judges nothing more.
        Do("tap OnClick_TapButton");

        Assert.Contains("超成功！", Do("wait 0.5", "show"));
        Assert.Equal(point + 50, GD.Point);
        Assert.Equal(TotalStats() - before, GD.LastScoreBalseValue);
        // level-6 batting gives 8 meet; 超成功 1.3, coach 猛練習 1.2, manager 差し入れ 1.1
        int meet = member.StatusList[0];
        int gain = Mathf.Min(Mathf.FloorToInt(8 * 1.3f * (Db.getMember(member.SerialId).GrowthSpeed / 100f) * PowerBand(member) * 1.2f * 1.1f),
            member.GetLimitStatusValue(MemberEntity.StatusType.Meet, 1) - meet);
        Assert.True(0 < gain);
        Assert.Equal(meet + gain, GD.FielderList[0].StatusList[0]);

        // The result is saved before the click: a restart continues after the training.
        Restart();
        Do("wait 3");
        Assert.Equal(meet + gain, GD.FielderList[0].StatusList[0]);
        Do("tap OnClick_ContinueButton");
        ClickUntilMain();
        Assert.Equal(2, GD.Turn);
    }

    [Fact]
    public void TurnTwentyEventShowsItsTextThenTheThirdYearsLeave()
    {
        NewGameToMain();
        GD.FielderList.First(m => m.Position == 0).Grade = 3;
        ContinueAt(20);
        List<int> positions = GD.FielderList.Select(m => m.Position).ToList();
        int thirdYears = AllMembers().Count(m => m.Grade == 3);
        int members = AllMembers().Count();
        Assert.True(0 < thirdYears);

        Train();
        Assert.Equal("Event", Engine.SceneName);
        string screens = ClickUntilMain();
        Assert.Contains("夏の大会が終わった。", screens);
        Assert.Contains("3年生が引退し、新しいチームが始まる。", screens);

        Assert.Equal(21, GD.Turn);
        Assert.DoesNotContain(AllMembers(), m => m.Grade == 3);
        Assert.Equal(members - thirdYears, AllMembers().Count());
        // Leavers' slots are filled from the subs in place: the order of positions stays.
        Assert.Equal(positions, GD.FielderList.Select(m => m.Position).ToList());
        Assert.Equal(3, GD.PitcherList.Count);
        // The leaving starting pitcher's slot goes to the best pitcher of the reserves.
        GameDataCalculate calculate = new GameDataCalculate();
        int starter = calculate.getPitcherTotalPower(GD.FielderList.First(m => m.Position == 0));
        Assert.All(GD.SubMember1List.Concat(GD.SubMember2List), m => Assert.True(calculate.getPitcherTotalPower(m) <= starter));
    }

    [Fact]
    public void RandomEventChangesPointsOrStatsThenTheTurnAdvances()
    {
        NewGameToMain();
        Do("tap OnClick_TrainingButton", "tap OnClick_TrainingA1Button", "tap OnClick_TrainingA2Button");
        StopBarOutside();
        int point = GD.Point;
        int stats = TotalStats();
        // The roll after a turn without scheduled rows: 1..40 is a random event.
        Random.InitState(3);
        Do("wait 1", "click");
        Assert.Equal("Event", Engine.SceneName);
        Assert.True(GD.IsRandomEvent);

        int got = GD.Point - point;
        Assert.True(0 < got || stats != TotalStats());
        string screens = ClickUntilMain();
        Assert.Contains(got + "ポイント獲得。", screens);
        Assert.Contains("Canvas/MemberImageObj: Sprites/Common/Member/", screens);
        Assert.Equal(2, GD.Turn);
        Assert.False(GD.IsRandomEvent);

        // A roll of 41..60 is a normal turn.
        Do("tap OnClick_TrainingButton", "tap OnClick_TrainingA1Button", "tap OnClick_TrainingA2Button");
        StopBarOutside();
        Random.InitState(1);
        Do("wait 1", "click");
        Assert.Equal("Main", Engine.SceneName);
        Assert.Equal(3, GD.Turn);
        Assert.False(GD.IsRandomEvent);
    }

    [Fact]
    public void AutumnFinalIsPlayedThenTheNewSchoolYearEventFollows()
    {
        NewGameToMain();
        // The autumn semi-finals follow the summer finals: turn 47 reads the turn-19 win, 95 the turn-67 win.
        GD.EventResult[4] = true;
        ContinueAt(47);
        Train();
        Assert.Equal("Match", Engine.SceneName);
        GD.EventResult[11] = true;
        ContinueAt(95);
        Train();
        Assert.Equal("Match", Engine.SceneName);

        // Won the autumn semi-final (turn 47), so the turn-48 final is played.
        GD.EventResult[5] = true;
        ContinueAt(48);
        Train();
        Assert.Equal("Match", Engine.SceneName);
        string screen = Do("show");
        Assert.Contains("EnemyTeamNameObj: 若葉高校", screen);
        Assert.Contains("若葉高校の主将「秋の大会決勝だ。", screen);

        // The opponent's roster, one of its members, an empty bench row (ignored), and back; the
        // buttons wake one second after the screen starts.
        Assert.Contains("EnemyTeamButton is disabled", Do("tap OnClick_EnemyTeamButton"));
        WaitOneRealSecond();
        screen = Do("tap OnClick_EnemyTeamButton", "tap OnClick_FieldMemberRow 2", "tap OnClick_BenchMemberRow 1", "show");
        Assert.Equal("EnemyTeam", Engine.SceneName);
        Assert.Contains("Canvas/RightInfoField/Member/Name: 若葉02", screen);
        // The opponent's fifth sub, while the own team has one sub fewer.
        MemberData sub = GD.SubMember1List[4];
        GD.SubMember1List.RemoveAt(4);
        Assert.Contains("Canvas/RightInfoField/Member/Name: 若葉17", Do("tap OnClick_SubMemberRow 5", "show"));
        GD.SubMember1List.Add(sub);
        Do("tap EnemyTeamController.OnClick_BackButton");
        // Order setting opens Main without its menu; Back returns to the match.
        WaitOneRealSecond();
        screen = Do("tap OnClick_OrderSettingButton", "show");
        Assert.Equal("Main", Engine.SceneName);
        Assert.DoesNotContain("Canvas/BottomMenu/TrainingButton", screen);
        Do("tap MainController.OnClick_BackButton");
        Assert.Equal("Match", Engine.SceneName);

        int point = GD.Point;
        WaitOneRealSecond();
        screen = Do("tap OnClick_MatchButton", "wait 20", "show");
        Assert.Contains("Canvas/ScoreBoards/ScoreBoard1/Score/Score18: ", screen);
        Assert.True(GD.IsEndMatch);
        int got = GD.MatchGetPoint;
        // The final's tier: 1000 a win, 2000 by ten or more; 50 a loss, 10 by ten or more.
        Assert.Contains(got, GD.IsMatchWin ? new[] { 1000, 2000 } : new[] { 10, 50 });
        screen = Do("tap OnCilck_NextButton", "wait 2", "show");
        Assert.Equal(point + got, GD.Point);
        Assert.Contains("ResultImageObj: " + (GD.IsMatchWin ? "WinImage" : "LoseImage"), screen);
        Assert.Contains(got + "ポイントを獲得。", screen);
        Assert.Contains("Canvas/SNS/TwitterButton", screen);
        Assert.Contains("[sns] Twitter: ", Do("tap OnClick_TwitterButton"));
        Assert.True(GD.TitleCollectionList[6]);
        // Shared once: the button is switched off, so no second post and no second 50 points.
        Assert.Contains("TwitterButton is disabled", Do("tap OnClick_TwitterButton"));
        Assert.Equal(point + got + 50, GD.Point);

        bool won = GD.IsMatchWin;
        Do("tap OnClick_CloseSNSButton", "tap OnClick_NextSceneButton");
        Assert.Equal("Event", Engine.SceneName);
        Assert.Equal(49, GD.Turn);
        Assert.True(GD.ScoutEvent);
        Assert.Equal(won, GD.EventResult[6]);
        Assert.Equal(won, GD.TitleCollectionList[11]);
        screen = Do("wait 3", "show");
        Assert.Contains("4月になった。新しい年度の始まりだ。", screen);
        Assert.Contains("Year: 2\nMonth: 4\nWeek: 1\n", screen.Replace("\r", ""));
    }

    [Fact]
    public void DeleteMemberCutsOneMemberPerOverflowEntry()
    {
        NewGameToMain();
        // A full bench and two more members waiting for a place.
        List<MemberData> extra = GD.ChoseMemberList.Take(12).Select(id => new MemberData(Db.getMember(id), 0)).ToList();
        GD.SubMember2List = extra.Take(10).ToList();
        GD.DeleteMemberList = extra.Skip(10).ToList();
        MemberData fielder = GD.FielderList[0];
        ContinueAt(1);
        Assert.Equal("DeleteMember", Engine.SceneName);
        string name11 = Db.getMember(extra[10].SerialId).Name;
        Assert.Contains("BenchStatus/11/Name: " + name11, Do("show"));
        // Yes waits for a chosen row.
        Assert.Contains("ConfirmYesButton is hidden", Do("tap OnClick_YesButton"));

        // The batting tab shows three columns, the defence tab seven.
        string row = "Canvas/MemberField/Member/Fielder/FielderStatus/1/Data";
        string screen = Do("tap OnClick_BattingAbilityButton 3", "show");
        Assert.DoesNotContain(row + "3: \n", screen);
        Assert.Contains(row + "4: \n", screen);
        screen = Do("tap OnClick_DefensceAbilityButton 3", "show");
        Assert.DoesNotContain(row + "7: \n", screen);
        Assert.Contains(row + "8: \n", screen);

        // Thought better of it once, then release the third bench member.
        Do("tap OnClick_BenchMemberRow 3", "tap OnClick_NoButton");
        Assert.Equal(10, GD.SubMember2List.Count);
        // A second Yes (the button disabled by the first) releases no one more.
        Assert.Contains("ConfirmYesButton is hidden", Do("tap OnClick_BenchMemberRow 3", "tap OnClick_YesButton", "tap OnClick_YesButton"));
        Assert.Equal("DeleteMember", Engine.SceneName);
        Assert.DoesNotContain(GD.SubMember2List, m => m.SerialId == extra[2].SerialId);
        Assert.Equal(extra[10].SerialId, GD.SubMember2List[9].SerialId);

        // The second newcomer takes the first fielder's place and position.
        Do("tap OnClick_FieldMemberRow 1", "tap OnClick_YesButton");
        Assert.Equal("Main", Engine.SceneName);
        Restart();
        Do("wait 3");
        Assert.Empty(GD.DeleteMemberList);
        Assert.Equal(10, GD.SubMember2List.Count);
        Assert.Equal(extra[11].SerialId, GD.FielderList[0].SerialId);
        Assert.Equal(fielder.Position, GD.FielderList[0].Position);

        // With five on the bench, the newcomer appended after them takes the chosen pitcher's place.
        GD.SubMember2List.RemoveRange(5, 5);
        MemberData newcomer = new MemberData(Db.getMember(GD.ChoseMemberList[12]), 0);
        GD.DeleteMemberList.Add(newcomer);
        ContinueAt(1);
        Do("tap OnClick_PitcherMemberRow 1", "tap OnClick_YesButton");
        Assert.Equal("Main", Engine.SceneName);
        Assert.Equal(newcomer.SerialId, GD.PitcherList[0].SerialId);
        Assert.Equal(5, GD.SubMember2List.Count);
    }

    [Fact]
    public void NewSchoolYearPromotesAddsAprilMembersAndOpensScouting()
    {
        NewGameToMain();
        // The autumn final is not played (semi-final lost); nine on the bench; no candidates yet.
        GD.ScoutList.Clear();
        GD.ScoutMemberElapsedTurnList.Clear();
        GD.SubMember2List = GD.ChoseMemberList.Where(id => Db.getMember(id).UnlockTurn > 60).Take(9)
            .Select(id => new MemberData(Db.getMember(id), 0)).ToList();
        List<int> april = GD.ChoseMemberList.Where(id => Db.getMember(id).UnlockTurn == 49).ToList();
        List<int> scoutable = GD.ChoseMemberList.Where(id => Db.getMember(id).UnlockTurn <= 49).Except(april).ToList();
        ContinueAt(48);
        Dictionary<int, int> grades = AllMembers().ToDictionary(m => m.SerialId, m => m.Grade);
        Assert.Equal(3, april.Count);

        Train();
        // Turn 49: the new-year event, then promotion and the April members; two do not fit.
        Assert.Equal("Event", Engine.SceneName);
        Assert.Equal(49, GD.Turn);
        Assert.Equal(scoutable.Count, GD.ScoutList.Count);
        Assert.Equal(scoutable.Count, GD.NewScoutMemberCount);
        Assert.All(GD.ScoutMemberElapsedTurnList, n => Assert.Equal(0, n));
        Assert.Equal(new[] { true, true, true, true, true, false }, GD.CoachScoutList.Take(6));
        ReadUntilSceneChanges();
        Assert.Equal("DeleteMember", Engine.SceneName);
        Assert.Single(GD.DeleteMemberList);
        Assert.Equal(april.Skip(1), GD.subAndDeleteMemberList.Skip(10).Select(m => m.SerialId).Concat(GD.DeleteMemberList.Select(m => m.SerialId)));
        Assert.All(grades, g => Assert.Equal(Mathf.Min(g.Value + 1, 3), AllMembers().First(m => m.SerialId == g.Key).Grade));
        Assert.Equal(1, GD.SubMember2List.Single(m => m.SerialId == april[0]).Grade);
        Do("tap OnClick_BenchMemberRow 11", "tap OnClick_YesButton", "tap OnClick_BenchMemberRow 11", "tap OnClick_YesButton");

        Assert.Equal("Main", Engine.SceneName);
        string screen = Do("show");
        Assert.Contains(Db.getMember(april[0]).Name + "が入部しました。", screen);
        Assert.Contains("Canvas/NewMember", screen);
        Assert.Empty(GD.ChoseMemberList.Intersect(april.Concat(scoutable)));

        // The next training first moves on from the new-year turn.
        Train();
        ClickUntilMain();
        Assert.Equal(50, GD.Turn);
        Assert.False(GD.ScoutEvent);
        int fresh = GD.NewScoutMemberCount;
        Assert.Equal(GD.ScoutList.Count, fresh + scoutable.Count);
        Assert.Equal(Enumerable.Repeat(0, fresh).Concat(Enumerable.Repeat(1, scoutable.Count)), GD.ScoutMemberElapsedTurnList);
    }

    [Fact]
    public void DraftSendsAThirdYearToMyTeamThenTheEnding()
    {
        NewGameToMain();
        ContinueAt(116, 14);
        Assert.Equal("Draft", Engine.SceneName);
        // Nothing chosen, an empty bench slot or a greyed (not third-year) row is not a pick; No
        // closes the question.
        Assert.Contains("Canvas/Confirm/YesButton is hidden", Do("tap DraftController.OnClick_YesButton"));
        Assert.DoesNotContain("Canvas/Confirm", Do("tap OnClick_BenchMemberRow 1", "show"));
        Assert.Contains("is disabled", Do("tap OnClick_FieldMemberRow " + (GD.FielderList.FindIndex(m => m.Grade != 3) + 1)));
        MemberData pick = PickThirdYear();
        Do("tap OnClick_NoButton");
        pick = PickThirdYear();
        string name = Db.getMember(pick.SerialId).Name;
        Do("tap DraftController.OnClick_YesButton");

        string screens = ReadUntilSceneChanges();
        Assert.Contains(name + "がドラフト", screens);
        Assert.DoesNotContain("RANK", screens);
        Assert.Equal("Ending", Engine.SceneName);
        MemberData drafted = Assert.Single(GD.MyTeamSubMember2List);
        Assert.Equal(pick.SerialId, drafted.SerialId);
        Assert.Equal(11, drafted.Position);
    }

    [Fact]
    public void DraftOverwritesADuplicateOrCutsWhenMyTeamBenchIsFull()
    {
        NewGameToMain();
        MemberData third = AllMembers().First(m => m.Grade == 3);
        MemberEntity entity = Db.getMember(third.SerialId);
        // The same player (another of its rows) already in My Team at short.
        MemberData same = new MemberData(Db.MemberList.First(e => e.MemberId == entity.MemberId && e.SerialId != entity.SerialId), 0);
        same.Position = 5;
        GD.MyTeamFielderList = new List<MemberData> { same };
        ContinueAt(116, 14);
        PickThirdYear();
        Do("tap DraftController.OnClick_YesButton");
        ReadUntil("Canvas/ConfirmUpdateMemberObj/ConfirmUpdateMemberText: " + entity.Name + "はすでに登録されています。");
        Do("tap OnClick_UpdateMemberButtonYes");
        Assert.Equal(third.SerialId, GD.MyTeamFielderList[0].SerialId);
        Assert.Equal(5, GD.MyTeamFielderList[0].Position);
        Do("tap OnClick_ResultInfomationYes");
        Assert.Equal("Ending", Engine.SceneName);

        // Again with a full My Team bench: the pick waits in DeleteMember, where one is let go.
        GD.IsSelectDraftMember = false;
        GD.MyTeamFielderList = new List<MemberData>();
        GD.MyTeamSubMember2List = GD.ChoseMemberList.Take(10).Select(id => new MemberData(Db.getMember(id), 0)).ToList();
        int released = GD.MyTeamSubMember2List[0].SerialId;
        ContinueAt(116, 14);
        PickThirdYear();
        Do("tap DraftController.OnClick_YesButton");
        ReadUntilSceneChanges();
        Assert.Equal("DeleteMember", Engine.SceneName);
        Do("tap OnClick_BenchMemberRow 1", "tap OnClick_YesButton");
        Assert.Equal("Ending", Engine.SceneName);
        Assert.Equal(10, GD.MyTeamSubMember2List.Count);
        Assert.DoesNotContain(GD.MyTeamSubMember2List, m => m.SerialId == released);
        Assert.Equal(third.SerialId, GD.MyTeamSubMember2List[9].SerialId);

        // A restart after the pick still knows the player, now on the My Team bench.
        GD.IsSelectDraftMember = false;
        ContinueAt(116, 14);
        PickThirdYear();
        Do("tap DraftController.OnClick_YesButton");
        Restart();
        Do("wait 3", "tap OnClick_ContinueButton");
        ReadUntil("Canvas/ConfirmUpdateMemberObj/ConfirmUpdateMemberText: " + entity.Name + "はすでに登録されています。");
    }

    [Fact]
    public void EndingScoresGradesRewardsAndCarriesOverToTitle()
    {
        NewGameToMain();
        // A strong team (power 800+: titles 4-6 and +0.2), two practice wins (+0.2), base 10000.
        SetAllStats(999);
        GD.LastScoreBalseValue = 10000;
        GD.LastScoreAchievementList[0] = 2;
        // The points held are kept; the bonus is added to them.
        GD.Point = 100;
        int ticket = GD.Ticket;
        StringWriter startUp = new StringWriter();
        TextWriter console = Debug.Out;
        Debug.Out = startUp;
        string printed;
        try
        {
            printed = ContinueAt(117, 21);
        }
        finally
        {
            Debug.Out = console;
        }
        // Signed in at start-up; the final score is sent when the ending computes it.
        Assert.Contains("[social] sign-in: no user", startUp.ToString());
        Assert.Contains("[social] report score 14000 to mynine", printed);
        Assert.True(GD.TitleCollectionList[3] && GD.TitleCollectionList[4] && GD.TitleCollectionList[5]);

        string screens = ReadUntil("Canvas/Sns/LineButton: [button] interactable");
        Assert.Contains("最終スコアは14000点でした。", screens);
        Assert.Contains("チーム評価はAです。", screens);
        Assert.Contains("ボーナスとして200ポイントとチケット3枚を獲得しました。", screens);
        Assert.Contains("[sns] Line: ", Do("tap OnClick_LineButton"));
        // A click with the share panel still open does not leave.
        Do("click");
        Assert.Equal("Ending", Engine.SceneName);
        Do("tap OnClick_CloseSNSButton", "click");

        Assert.Equal("Title", Engine.SceneName);
        Restart();
        Assert.Contains("Canvas/ContinueButton: [button] disabled", Do("wait 3", "show"));
        Assert.Equal(100 + 250, GD.Point);
        Assert.Equal(ticket + 3, GD.Ticket);
        Assert.Equal(0, GD.Turn);
        Assert.True(GD.IsShereEndingLine);
    }

    [Fact]
    public void TournamentWinOpensTheNextRoundAndALossInTheLastSummerEndsTheSeason()
    {
        NewGameToMain();
        SetAllStats(999);
        ContinueAt(14);
        Train();
        PlayMatch();
        Assert.True(GD.IsMatchWin);
        Assert.True(GD.EventResult[0]);
        Assert.Equal(15, GD.Turn);
        // The second round is played after the first-round win.
        Train();
        Assert.Equal("Match", Engine.SceneName);

        // Turn 110: the event before the first round leads to the match; losing it ends the season.
        SetAllStats(10);
        ContinueAt(110);
        Train();
        Assert.Equal("Event", Engine.SceneName);
        Assert.Contains("最後の夏の大会が始まる。", ReadUntilSceneChanges());
        Assert.Equal("Match", Engine.SceneName);
        Assert.Contains("EnemyTeamNameObj: 星野高校", Do("show"));
        Assert.False(GD.IsMustMoveMatch);
        PlayMatch();
        Assert.False(GD.IsMatchWin);
        Assert.False(GD.EventResult[14]);
        Assert.Equal(116, GD.Turn);
        Assert.Equal("Draft", Engine.SceneName);
    }

    [Fact]
    public void MatchStaminaCorrectionComesFromTheStaffsStamina()
    {
        NewGameToMain();
        ContinueAt(9);
        Train();
        Assert.Equal("Match", Engine.SceneName);
        // Staff whose skills raise meet and power (+20 % together) but leave stamina as it is.
        int[] plain = TeamPowers(1);
        int[] hitting = TeamPowers(2);
        Assert.True(plain[0] < hitting[0]);
        Assert.Equal(plain[1], hitting[1]);

        // 黄金バッテリー needs member 12, here a pitcher, before member 16, here a fielder.
        GD.PitcherList[0] = new MemberData(Db.MemberList.First(e => e.MemberId == 12), 0) { Position = GD.PitcherList[0].Position };
        GD.FielderList[1] = new MemberData(Db.MemberList.First(e => e.MemberId == 16), 0) { Position = GD.FielderList[1].Position };
        Random.InitState(2);
        Do("scene Match");
        WaitOneRealSecond();
        Assert.Contains("黄金バッテリーを発動！", Do("tap OnClick_MatchButton", "show"));
    }

    [Fact]
    public void AStrongTeamCanScoreNineRunsInAnInning()
    {
        NewGameToMain();
        SetAllStats(999);
        ContinueAt(9);
        Train();
        Random.InitState(5);
        int matches = 0;
        string printed = "";
        while (!printed.Contains("score = 9") && matches++ < 40)
        {
            Do("scene Match");
            WaitOneRealSecond();
            printed = Do("tap OnClick_MatchButton");
        }
        Assert.Contains("score = 9", printed);
    }

    [Fact]
    public void ConditionOnlyWorsensForTheHalfRottenAndRottenMembersStopGrowing()
    {
        NewGameToMain();
        GD.FielderList[0].Rot = 2;
        for (int i = 1; i < 5; i++)
        {
            GD.FielderList[i].Rot = 1;
        }
        List<int> rotten = new List<int>(GD.FielderList[0].StatusList);
        // Random events fall on the rotten first fielder.
        GD.Debug_RandomEventFielder1 = true;
        Random.InitState(2);
        for (int turn = 1; turn < 7; turn++)
        {
            Train();
            ClickUntilMain();
        }

        Assert.Equal(7, GD.Turn);
        Assert.All(AllMembers().Skip(5), m => Assert.Equal(0, m.Rot));
        List<MemberData> worse = GD.FielderList.Skip(1).Take(4).Where(m => m.Rot == 2).ToList();
        Assert.NotEmpty(worse);
        string notice = Do("show");
        Assert.All(worse, m => Assert.Contains(Db.getMember(m.SerialId).Name + "がくさってしまいました。", notice));
        Assert.All(rotten.Zip(GD.FielderList[0].StatusList, (a, b) => b <= a), Assert.True);
    }

    // ------------------------------------------------------------------------------------------

    /// <summary>Saves the game as it stands in memory at the given turn and scene, restarts and continues.</summary>
    private string ContinueAt(int turn, int sceneId = 4)
    {
        GD.Turn = turn;
        GD.CurrentScenesId = sceneId;
        GD.Save();
        Restart();
        return Do("wait 3", "tap OnClick_ContinueButton");
    }

    /// <summary>Stops the training bar in the centre zone (a tap at just the right moment).</summary>
    private void StopBarInZone1()
    {
        GameObject.Find("Canvas/Training/target").transform.localPosition = GameObject.Find("Canvas/Training/stopZone1").transform.localPosition;
        Do("tap OnClick_TapButton");
    }

    /// <summary>Plays the match, reads the result, shares nothing, goes on.</summary>
    private void PlayMatch()
    {
        Assert.Equal("Match", Engine.SceneName);
        WaitOneRealSecond();
        Do("tap OnClick_MatchButton", "wait 20", "tap OnCilck_NextButton", "wait 2", "tap OnClick_CloseSNSButton", "tap OnClick_NextSceneButton");
    }

    /// <summary>Match: the own team's attack and defence power with the given coach and manager, on a seeded roll.</summary>
    private int[] TeamPowers(int staff)
    {
        GD.Coach = staff;
        GD.Manager = staff;
        Random.InitState(11);
        WaitOneRealSecond();
        string printed = Do("tap OnClick_EnemyTeamButton", "tap EnemyTeamController.OnClick_BackButton");
        return new[] { "myTeamAttackPower = ", "myTeamDefencePower = " }
            .Select(key => int.Parse(printed.Split('\n').Last(l => l.StartsWith(key)).Substring(key.Length).Trim())).ToArray();
    }

    private static void SetAllStats(int value)
    {
        foreach (MemberData m in AllMembers())
        {
            for (int i = 0; i < 20; i++)
            {
                m.StatusList[i] = value;
            }
        }
    }

    /// <summary>Draft: taps the row of the first third-year, which opens the question.</summary>
    private MemberData PickThirdYear()
    {
        string[] rows = { "OnClick_FieldMemberRow", "OnClick_PitcherMemberRow", "OnClick_SubMemberRow", "OnClick_BenchMemberRow" };
        List<MemberData>[] lists = { GD.FielderList, GD.PitcherList, GD.SubMember1List, GD.SubMember2List };
        for (int i = 0; i < lists.Length; i++)
        {
            int index = lists[i].FindIndex(m => m.Grade == 3);
            if (0 <= index)
            {
                Assert.Contains("Canvas/Confirm", Do("tap DraftController." + rows[i] + " " + (index + 1), "show"));
                return lists[i][index];
            }
        }
        throw new Xunit.Sdk.XunitException("no third-year");
    }

    /// <summary>
    /// Reads text scenes line by line (each line shown whole, then a click) until done holds for
    /// the screens read so far; returns them with all that was printed.
    /// </summary>
    private string ReadUntil(System.Func<string, bool> done)
    {
        string screens = "";
        for (int i = 0; i < 60 && !done(screens); i++)
        {
            screens += Do("wait 3", "show", "click");
        }
        Assert.True(done(screens));
        return screens;
    }

    private string ReadUntil(string text)
    {
        return ReadUntil(screens => screens.Contains(text));
    }

    private string ReadUntilSceneChanges()
    {
        string scene = Engine.SceneName;
        return ReadUntil(screens => Engine.SceneName != scene);
    }

    private string ClickUntilMain()
    {
        return ReadUntil(screens => Engine.SceneName == "Main");
    }

    /// <summary>Main → Training → the batting drill, the bar stopped in the centre zone.</summary>
    private void Train()
    {
        Do("tap OnClick_TrainingButton", "tap OnClick_TrainingA1Button", "tap OnClick_TrainingA2Button");
        StopBarInZone1();
        ReadUntilSceneChanges();
    }

    /// <summary>Stops the training bar away from every zone (a miss).</summary>
    private void StopBarOutside()
    {
        GameObject.Find("Canvas/Training/target").transform.localPosition = new Vector3(-1000, 0, 0);
        Do("tap OnClick_TapButton");
    }

    /// <summary>TrainingController's growth factor for a member's higher total power.</summary>
    private static float PowerBand(MemberData member)
    {
        GameDataCalculate calc = new GameDataCalculate();
        int power = Mathf.Max(calc.getFielderTotalPower(member), calc.getPitcherTotalPower(member));
        return power < 20 ? 1.5f : power < 40 ? 1.3f : power < 60 ? 1.0f : power < 70 ? 0.8f : power < 80 ? 0.4f : power < 100 ? 0.3f : 0.2f;
    }

    private static IEnumerable<MemberData> AllMembers()
    {
        return GD.FielderList.Concat(GD.PitcherList).Concat(GD.SubMember1List).Concat(GD.SubMember2List);
    }

    private static int TotalStats()
    {
        return AllMembers().Sum(m => m.StatusList.Sum());
    }
}
