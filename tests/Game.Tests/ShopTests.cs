/*
 * Runs the Scout, ExpExchange and Contribute screens end to end through the GameTest helpers. Each
 * test writes a starting state into GD, saves and restarts so the scene loads it, then sends Do
 * commands (tap, press, wait, show) and checks both the printed screen text and GD. The setup
 * helpers must run before any Do against a scene, because only a saved state survives their
 * restart. Store purchases print as unpaid unless SoomlaStore.PayNextPurchaseForTest is called
 * just before the tap that buys. Most tests end with Reload, which proves the changes were saved
 * and not only held in memory.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using Xunit;

/// <summary>
/// Scout, ExpExchange and Contribute on a new game, and their purchases through the store, which
/// answers unpaid unless a test pays one purchase.
/// </summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// Row paths are this prefix plus a 1-based row number, so Rows + "2" is the second candidate;
    /// the first test pairs it with GD.ScoutList[1].
    /// </summary>
    const string Rows = "Canvas/Scout/MemberField/Member/DataField/Data/";
    /// <summary>
    /// Fields are numbered like the exchange buttons: after OnClick_ExpExchangeButton 1 buys,
    /// Field1's button turns disabled.
    /// </summary>
    const string Abilitys = "Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/";

    /// <summary>
    /// Shared DbData singleton, used to look up member entities by serial id.
    /// </summary>
    static DbData Db { get { return SingletonMonoBehaviour<DbData>.Instance; } }

    /// <summary>Saves what the test wrote into GameData, restarts and continues to Main.</summary>
    void SaveAndContinue()
    {
        // Saving before Restart matters: without it the restart loads the earlier save and every
        // edit the test made to GD is lost.
        GD.Save();
        Restart();
        // The wait lets Title finish loading before Continue reads the save into Main.
        Do("wait 3", "tap OnClick_ContinueButton");
    }

    /// <summary>Quits and starts again up to Title, which loads the save.</summary>
    void Reload()
    {
        Restart();
        // Stops at Title, so later assertions read GD exactly as loaded from the save.
        Do("wait 3");
    }

    /// <summary>A new game at turn 21: three students and coach/manager B and C can be scouted.</summary>
    void MainWithScoutCandidates(int point)
    {
        NewGameToMain();
        // Turn 20 plus NextTurn lands on turn 21, and the turn advance is what fills the scout
        // candidates.
        GD.Turn = 20;
        new GameDataUpdate().NextTurn();
        // Both lists are cut to three entries so they stay parallel: row n uses index n - 1 in
        // each. RemoveRange throws if NextTurn produced fewer than three.
        GD.ScoutList.RemoveRange(3, GD.ScoutList.Count - 3);
        GD.ScoutMemberElapsedTurnList.RemoveRange(3, GD.ScoutMemberElapsedTurnList.Count - 3);
        // Points are set after NextTurn so that nothing the turn advance does to them survives.
        GD.Point = point;
        SaveAndContinue();
    }

    /// <summary>
    /// Fielder 1 at stage 0 with meet grown to its first cap, pitcher aptitude 90, outfield
    /// aptitude 10 and half-rotten; then ExpExchange opened for that member from Main.
    /// </summary>
    MemberEntity PrepareFielder1(int point)
    {
        NewGameToMain();
        MemberEntity entity = Db.getMember(GD.FielderList[0].SerialId);
        // Stage 0, grade 1 and Rot 1 give the half-rotten state that the preservative tests cure.
        MemberData member = new MemberData(entity, 0) { Position = GD.FielderList[0].Position, Grade = 1, Rot = 1 };
        // With meet at its first cap, breaking that cap is the first step ExpExchange offers,
        // which is why Field1 starts interactable when points allow.
        member.StatusList[0] = entity.NextLimit(MemberEntity.StatusType.Meet, 0);
        // Index 19 is the aptitude that defence-tab button 7 raises, 10 to 11 in the exchange
        // test.
        member.StatusList[13] = 90;
        member.StatusList[19] = 10;
        GD.FielderList[0] = member;
        GD.Point = point;
        SaveAndContinue();
        // Opens the first fielder's status, then ExpExchange for that member.
        Do("press Canvas/MemberField/Member/Fielder/FielderStatus/1", "tap OnClick_ExpExChangeButton");
        return entity;
    }

    [Fact]
    public void ScoutRecruitsAStudentAndStaffForPointsAndDrawsAStarWithATicket()
    {
        // 600 points covers one student (200, since the overflow test goes 300 to 100) plus the
        // two staff, which leaves exactly 0.
        MainWithScoutCandidates(600);
        GD.Ticket = 1;
        int second = GD.ScoutList[1].SerialId;
        // The first press followed by No cancels without recruiting; only the second press is
        // followed by Yes.
        Do("tap OnClick_ScoutButton", "press " + Rows + "2", "tap OnClick_NoButton", "press " + Rows + "2");
        string result = Do("tap OnClick_YesButton", "show");

        Assert.Contains(Db.getMember(second).Name + "の勧誘に成功しました。", result);
        Assert.Equal(second, GD.SubMember2List.Single().SerialId);
        // Position 11 is where recruited students are placed; the overflow test finds the same
        // value in DeleteMemberList.
        Assert.Equal(11, GD.SubMember2List[0].Position);

        Do("tap OnClick_ConfirmButton", "tap OnClick_CoachButton", "tap OnClick_Coach 2", "tap OnClick_YesButton",
            "tap OnClick_ConfirmButton", "tap OnClick_ManagerButton", "tap OnClick_Manager 3", "tap OnClick_YesButton",
            "tap OnClick_BackButton", "tap OnClick_StarMemberButton");
        // The accept button is absent while the draw runs, and the image stays hidden until the
        // wait reveals sprite 1, 2 or 3.
        string drawing = Do("tap OnClick_LotteryButton 0", "show");
        Assert.Contains("is hidden", Do("tap OnClick_LotteryConfirmButton"));
        string revealed = Do("wait 3", "show");
        string drawn = Do("tap OnClick_LotteryConfirmButton", "show");

        Assert.DoesNotContain("LotteryAcceptButtonObj", drawing);
        Assert.Matches("Canvas/LotteryObj/LotteryImageObj: LotterySprite[123]", revealed);
        Assert.Contains("Canvas/LotteryObj/LotteryAcceptButtonObj", revealed);
        Assert.Contains("の勧誘に成功しました。", drawn);
        Assert.Contains("Canvas/ResultObj/CollectCountObj/CollectCountTextObj_Result: 1", drawn);
        Assert.Contains("[scene] Main", Do("tap OnClick_MainButton"));

        Reload();
        Assert.Equal(0, GD.Point);
        Assert.Equal(0, GD.Ticket);
        // Coach 2 sets index 1 and Manager 3 sets index 2; index 0 of each starts true.
        Assert.Equal(new[] { true, true, false }, GD.CoachList.Take(3));
        Assert.Equal(new[] { true, false, true }, GD.ManagerList.Take(3));
        // One candidate recruited leaves 2 rows, and one star drawn leaves 8 of 9.
        Assert.Equal(2, GD.ScoutList.Count);
        Assert.Equal(8, GD.StarMemberList.Count);
        MemberData star = GD.SubMember2List.Last();
        Assert.Equal(2, GD.SubMember2List.Count);
        Assert.Equal(1, star.Grade);
        // The collection flags are indexed by MemberId - 1, so drawing a member marks it as
        // collected.
        Assert.True(GD.MemberCollectionList[Db.getMember(star.SerialId).MemberId - 1]);
    }

    [Fact]
    public void ScoutRefusesWhatPointsOrTicketsCannotBuyAndSendsAnOverflowToDeleteMember()
    {
        // 300 points buys one recruit and leaves 100, too little for any further recruit or staff.
        MainWithScoutCandidates(300);
        for (int i = 0; i < 10; i++)
        {
            // Ten extra sub members fill the list, so the next recruit overflows into
            // DeleteMemberList.
            GD.SubMember2List.Add(new MemberData(Db.getMember(100 + i), 0) { Position = 11, Grade = 1 });
        }
        Do("tap OnClick_ScoutButton", "press " + Rows + "1", "tap OnClick_YesButton", "tap OnClick_ConfirmButton");

        Assert.Equal(100, GD.Point);
        Assert.Equal(11, GD.DeleteMemberList.Single().Position);
        // After the recruit, row 1 holds the former row 2, which 100 points cannot buy.
        Assert.Contains("the button is disabled", Do("press " + Rows + "1"));
        Assert.Equal(2, GD.ScoutList.Count);
        string staff = Do("tap OnClick_CoachButton", "show");
        Assert.Contains("Canvas/Scout/Coach/Chara2: [button] disabled", staff);
        Assert.Contains("Canvas/Scout/Coach/Chara4/Image: Sprites/Common/Icon/icon_lock", staff);
        Assert.Contains("is disabled", Do("tap OnClick_Coach 3"));
        Assert.Contains("is disabled", Do("tap OnClick_ManagerButton", "tap OnClick_Manager 4"));

        Do("tap OnClick_StarMemberButton");
        // With no ticket the draw shows a notice instead; OK closes it, and nothing is drawn or
        // charged.
        Assert.Contains("Canvas/LotteryNoticeObj", Do("tap OnClick_LotteryButton 0", "show"));
        Do("tap OnClick_LotteryNoticeOKButton");
        Assert.DoesNotContain("Canvas/LotteryNoticeObj", Do("show"));
        Assert.Equal(9, GD.StarMemberList.Count);
        Assert.Equal(100, GD.Point);
        // Back leads to DeleteMember rather than Main, because the overflowed recruit is still
        // waiting there.
        Assert.Contains("[scene] DeleteMember", Do("tap OnClick_BackButton"));
    }

    [Fact]
    public void ScoutDisplaySwitchesBetweenGradesNumbersAndColumnSets()
    {
        // With zero points only the display is exercised.
        MainWithScoutCandidates(0);
        int speed = GD.ScoutList[0].StatusList[5];
        Do("tap OnClick_ScoutButton");

        // (?m) anchors each line and \r? accepts either line ending. In grade mode the cell shows
        // a letter, and in number mode the same cell shows StatusList[5].
        Assert.Matches("(?m)^" + Rows + "1/Data2: [SABCDEFG]\r?$", Do("tap OnClick_PitcherAbilityButton", "show"));
        string numbers = Do("tap OnClick_DispChangeButton", "show");
        Assert.Matches("(?m)^" + Rows + "1/Data2: " + speed + "\r?$", numbers);
        Assert.Contains("DispChangeButton: DispChangeImage1", numbers);
        string batting = Do("tap OnClick_BattingAbilityButton", "show");
        Assert.Contains("Canvas/Scout/MemberField/Member/Image: HeaderImage4", batting);
        // The batting column set leaves Data4 empty, and the chosen display type 3 is kept in GD.
        Assert.Matches("(?m)^" + Rows + "1/Data4: \r?$", batting);
        Assert.Equal(3, GD.ScoutSceneDisplayType);
        Assert.Contains("[scene] Main", Do("tap OnClick_BackButton"));
    }

    [Fact]
    public void ExpExchangeBuysALimitBreakAndAnAptitudeStepCuresRotAndPages()
    {
        // 100 points pays for the limit break (100 to 80), one aptitude step (80 to 78) and the
        // preservative (78 to 28).
        MemberEntity entity = PrepareFielder1(100);
        MemberData member = GD.FielderList[0];
        string fielder = Do("show");
        Assert.Contains(Abilitys + "Field1/Button: [button] interactable", fielder);
        Assert.Contains(Abilitys + "Field2/Button: [button] disabled", fielder);

        string broken = Do("tap OnClick_ExpExchangeButton 1", "show");
        Assert.Equal(80, GD.Point);
        Assert.True(member.LimitterStatusList[0]);
        Assert.Contains(Abilitys + "Field1/Button: [button] disabled", broken);
        // Switching to the pitcher tab renames the same fields.
        Assert.Contains(Abilitys + "Field8/AbilityName: シュート", Do("tap OnClick_PitcherAbilityButton", "show"));

        Do("tap OnClick_DefenceAbilityButton", "tap OnClick_ExpExchangeButton 7");
        Assert.Equal(11, member.StatusList[19]);
        Assert.Equal(78, GD.Point);

        // Declining the preservative leaves both Rot and points unchanged.
        Do("tap OnClick_UsePreservativeButton", "tap OnClick_PreservativeNoButton");
        Assert.Equal(1, member.Rot);
        string cured = Do("tap OnClick_UsePreservativeButton", "tap OnClick_PreservativeYesButton", "show");
        Assert.Contains("くさりかけから回復しました", cured);
        Assert.DoesNotContain("Canvas/RotObj", cured);
        Assert.Equal(28, GD.Point);
        // Once Rot is 0 the preservative button is disabled.
        Assert.Contains("is disabled", Do("tap OnClick_UsePreservativeButton"));

        // Previous moves from the first fielder back to SubMember1List[4], and Next returns to the
        // fielder.
        string previous = Do("tap OnClick_InfomationOKButton", "tap OnClick_PreviousMemberButton", "show");
        Assert.Contains("Canvas/MemberNameObj: " + Db.getMember(GD.SubMember1List[4].SerialId).Name, previous);
        Assert.Contains("Canvas/MemberNameObj: " + entity.Name, Do("tap OnClick_NextMemberButton", "show"));
        Assert.Contains("[scene] Main", Do("tap OnClick_BackButton"));

        Reload();
        Assert.Equal(28, GD.Point);
        Assert.Equal(0, GD.FielderList[0].Rot);
        Assert.True(GD.FielderList[0].LimitterStatusList[0]);
        Assert.Equal(11, GD.FielderList[0].StatusList[19]);
    }

    [Fact]
    public void ExpExchangeRefusesStepsThePointsDoNotCover()
    {
        // 10 points is below both the 20 for a limit break and the 50 for the preservative, so
        // every step is refused.
        PrepareFielder1(10);
        MemberData member = GD.FielderList[0];
        Assert.Contains(Abilitys + "Field1/Button: [button] disabled", Do("show"));

        string defence = Do("tap OnClick_DefenceAbilityButton", "show");
        Assert.Contains(Abilitys + "Field1/Button: [button] disabled", defence);
        Assert.Contains("is disabled", Do("tap OnClick_ExpExchangeButton 1"));
        Assert.Equal(90, member.StatusList[13]);

        // The refusal prints a shortage message and leaves Rot and points untouched.
        Assert.Contains("ポイントが足りません", Do("tap OnClick_UsePreservativeButton", "tap OnClick_PreservativeYesButton", "show"));
        Assert.Equal(1, member.Rot);
        Assert.Equal(10, GD.Point);
    }

    [Fact]
    public void ContributeOffersItemsRestoreAndTheLegalNotice()
    {
        NewGameToMain();
        // Both paid offers are open on a new game.
        string screen = Do("tap OnClick_ContributeButton", "show");
        Assert.Contains("Canvas/SponsorButton: [button] interactable", screen);
        Assert.Contains("Canvas/FacilityButton: [button] interactable", screen);

        // The restore button's panel is hidden by Start and never shown (src/ContributeController.cs:31).
        Assert.Contains("is hidden", Do("tap OnClick_RestoreButton"));
        // The legal notice opens as an external page, which the harness prints as a url line.
        Assert.Contains("[url] http://apps.maker.example/tokusyouhou/oreno9/", Do("tap OnClick_SpecifyButton"));
        Assert.Contains("[scene] Main", Do("tap OnClick_BackButton"));
    }

    [Fact]
    public void PurchasesGoThroughTheStoreWhichAnswersUnpaid()
    {
        MainWithScoutCandidates(0);
        // The flags are copied so the unpaid seasoning can be shown to change nothing.
        bool[] flags = GD.FielderList[0].LimitterStatusList.ToArray();
        // The consent dialogs' buttons, which grant a draw or seasoning, are out of reach: the scenes never show them.
        string printed = Do("tap OnClick_ScoutButton", "tap OnClick_StarMemberButton", "tap OnClick_BuyItem 2", "tap OnClick_ConsentPolicyYesButton", "tap OnClick_BackButton",
            "press Canvas/MemberField/Member/Fielder/FielderStatus/1", "tap OnClick_ExpExChangeButton", "tap OnClick_UseSeasoningButton", "tap OnClick_BuyItem 3", "tap OnClick_ConsentPolicyContinue", "tap UseSesoning", "tap OnClick_BackButton",
            "tap OnClick_ContributeButton", "tap OnClick_SponsorButton 0", "tap OnClick_FacilityButton 1");

        // Every unpaid purchase is printed with its item id.
        Assert.Contains("[store] purchase of lottery_ticket not paid", printed);
        Assert.Contains("[store] purchase of seasoning not paid", printed);
        Assert.Contains("[store] purchase of sponser not paid", printed);
        Assert.Contains("[store] purchase of facility_level_up not paid", printed);
        Assert.Contains("tap UseSesoning: no button of the scene calls it", printed);
        Reload();
        // Nothing was granted: the star list is still 9, the flags are unchanged, sponsoring is
        // off and every level is still 1.
        Assert.Equal(9, GD.StarMemberList.Count);
        Assert.Equal(flags, GD.FielderList[0].LimitterStatusList);
        Assert.False(GD.Sponser);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, GD.TrainingLevelList);
    }

    [Fact]
    public void PaidDrawAndPaidSeasoningGrantTheirItems()
    {
        MemberEntity entity = PrepareFielder1(0);
        // Payment covers only the next purchase, so it is set again before the draw.
        SoomlaStore.PayNextPurchaseForTest();
        string seasoned = Do("tap OnClick_UseSeasoningButton", "tap OnClick_BuyItem 3", "show");

        MemberData member = GD.FielderList[0];
        // Paid seasoning cures rot and sets the limit-break flags at indexes 0 and 4 but not 1;
        // meet keeps its first-cap value.
        Assert.Contains("野手能力と投手能力全ての能力が１段階限界突破しました", seasoned);
        Assert.Equal(0, member.Rot);
        Assert.Equal(entity.Meet1, member.StatusList[0]);
        Assert.True(member.LimitterStatusList[0] && member.LimitterStatusList[4]);
        Assert.False(member.LimitterStatusList[1]);

        Do("tap OnClick_BackButton", "tap OnClick_ScoutButton", "tap OnClick_StarMemberButton");
        SoomlaStore.PayNextPurchaseForTest();
        // A paid BuyItem 2 starts the draw directly, so the ticket count stays 0.
        Assert.Contains("Canvas/LotteryObj", Do("tap OnClick_BuyItem 2", "show"));
        Assert.Contains("の勧誘に成功しました。", Do("wait 3", "tap OnClick_LotteryConfirmButton", "show"));
        Reload();
        Assert.Equal(0, GD.Ticket);
        Assert.Equal(8, GD.StarMemberList.Count);
        Assert.Single(GD.SubMember2List);
        Assert.Equal(0, GD.FielderList[0].Rot);
    }

    [Fact]
    public void PaidSponsorTurnsAdsOffAndPaidFacilityRaisesEveryLevelBelowSix()
    {
        NewGameToMain();
        // Only indexes 0 and 5 are below six, so the result text lists exactly two rises and the
        // rest stay at 6.
        GD.TrainingLevelList = new List<int> { 5, 6, 6, 6, 6, 5 };
        SaveAndContinue();
        Do("tap OnClick_ContributeButton");
        SoomlaStore.PayNextPurchaseForTest();
        string raised = Do("tap OnClick_FacilityButton 1", "show");
        SoomlaStore.PayNextPurchaseForTest();
        string sponsored = Do("tap OnClick_SponsorButton 0", "show");

        Assert.Equal(new[] { 6, 6, 6, 6, 6, 6 }, GD.TrainingLevelList);
        // The doubled backslash makes C# match a literal backslash-n in the printed text.
        Assert.Contains("Canvas/Result/ResultText: 打撃が5→6に上昇！\\nピッチングが5→6に上昇！\\n", raised);
        Assert.Contains("Canvas/FacilityButton: [button] disabled", raised);
        Assert.Contains("[ads] hide banner", sponsored);
        Assert.Contains("Canvas/SponsorButton: [button] disabled", sponsored);
        // Once sponsoring is on, moving to Scout prints no ad output.
        Assert.DoesNotContain("[ads]", Do("tap OnClick_BackButton", "tap OnClick_ScoutButton"));
        Reload();
        Assert.True(GD.Sponser);
        Assert.Equal(new[] { 6, 6, 6, 6, 6, 6 }, GD.TrainingLevelList);
    }

    [Fact]
    public void RecruitingRemovesTheElapsedTurnsOfTheRecruitedRow()
    {
        MainWithScoutCandidates(1000);
        // Row 3's count also stands at row 1: removing by value would drop row 1's entry.
        GD.ScoutMemberElapsedTurnList = new List<int> { 5, 3, 5 };
        // Recruiting row 3 must remove index 2 of the elapsed list, which leaves 5, 3.
        Do("tap OnClick_ScoutButton", "press " + Rows + "3", "tap OnClick_YesButton");

        Reload();
        Assert.Equal(new[] { 5, 3 }, GD.ScoutMemberElapsedTurnList);
        Assert.Equal(2, GD.ScoutList.Count);
    }
}
