/*
 * Drives the team screens through text commands passed to Do, then checks the printed screen dump
 * against the shared game data in GD and the master data in DbData. Value and Screen pick one
 * field out of the latest dump, AssertRowsShow checks each row's name and position against its
 * list, and Team flattens the member lists into strings so that before and after states compare by
 * value. Most tests start with NewGameToMainSeeded, which fixes the random seed before reaching
 * Main so the generated team repeats. Tests that check persistence change GD or act through the
 * UI, save, call Restart, and then come back in with the wait and continue commands.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>
/// The team hub (issue 5): Main and Main2, coach and manager choice, My Team and its details.
/// </summary>
public class TeamHubTests : GameTest
{
    /// <summary>
    /// Row paths add a 1-based row number to one of the prefixes below, so Fielder + "2" is the
    /// second fielder row and shows GD.FielderList[1].
    /// </summary>
    private const string Rows = "Canvas/MemberField/Member/";
    private const string Fielder = Rows + "Fielder/FielderStatus/";
    private const string Pitcher = Rows + "Pitcher/PitcherStatus/";
    private const string Sub = Rows + "Sub/SubStatus/";
    private const string Bench = Rows + "Bench/BenchStatus/";

    /// <summary>
    /// Master data singleton; getMember turns a member's SerialId into the entry that holds its
    /// Name.
    /// </summary>
    private static DbData Db { get { return SingletonMonoBehaviour<DbData>.Instance; } }

    // ---------------------------------------------------------------- 1. Main

    [Fact]
    public void MainShowsTheWeekPointsTeamAndAPressedMembersDetails()
    {
        // The seed makes the new team, and so its power rank and grades, the same on every run.
        NewGameToMainSeeded();
        string screen = Do("show");

        // A new game opens on year 1, month 4, week 1.
        Assert.Equal("1", Value(screen, "Year"));
        Assert.Equal("4", Value(screen, "Month"));
        Assert.Equal("1", Value(screen, "Week"));
        Assert.Equal(GD.Point.ToString(), Value(screen, "PointValue"));
        // Team power rank: G below 300, then F 400, E 500, D 550, C 600, B 650, A 800, S.
        int power = new GameDataCalculate().GetTeamPower(0);
        // Counts the limits at or below the power to index "GFEDCBAS": a power of 560 passes 300,
        // 400, 500 and 550, giving 4 and so "C"; 800 or more gives 7 and "S", and below 300 gives
        // 0 and "G".
        int rank = new[] { 300, 400, 500, 550, 600, 650, 800 }.Count(limit => limit <= power);
        Assert.Equal("Sprites/Common/Icon/Icon_" + "GFEDCBAS"[rank], Value(screen, "TeamPowerImage"));
        AssertRowsShow(screen, Fielder, GD.FielderList, 9);
        AssertRowsShow(screen, Pitcher, GD.PitcherList, 3);
        AssertRowsShow(screen, Sub, GD.SubMember1List, 5);
        // Grades are shown as letters: six fielder columns.
        Assert.Matches("^[SABCDEFG]$", Value(screen, Fielder + "1/Data6"));
        // The seventh column is blank because the fielder tab fills only six.
        Assert.Equal("", Value(screen, Fielder + "1/Data7"));
        // The upgrade button stays disabled until a member row is pressed.
        Assert.Equal("[button] disabled", Value(screen, "Canvas/BottomMenu/ExpExchangeButton"));
        Assert.Contains("ExpExchangeButton is disabled", Do("tap OnClick_ExpExChangeButton"));

        // The fielder row is pressed before the locked bench row, so the bench press must leave
        // the fielder selected.
        string pressed = Do("press " + Fielder + "2", "press " + Bench + "1", "show");

        // Row 2 is index 1, since rows count from 1.
        MemberData second = GD.FielderList[1];
        Assert.Equal(Db.getMember(second.SerialId).Name, Value(pressed, "Canvas/RightInfoField/Member/Name"));
        Assert.Equal(second.Grade + "年生", Value(pressed, "Canvas/RightInfoField/Member/Grade"));
        Assert.Equal("SelectedFrame", Value(pressed, Fielder + "2/Frame"));
        // The empty bench row is locked: pressing it changes nothing.
        Assert.Contains(Bench + "1: the button is disabled", pressed);
        Assert.Equal("[button] interactable", Value(pressed, "Canvas/BottomMenu/ExpExchangeButton"));
        // The first number is the list (0 for fielders, 1 for pitchers) and the second is the
        // 1-based row; pressing fielder row 2 gives {0, 2}.
        Assert.Equal(new List<int> { 0, 2 }, ExpExchangeController.UpdateMemberPosition);
        // A swallowed error in the press handlers shows up in the dump as an exception line.
        Assert.DoesNotContain("[exception]", pressed);
    }

    [Fact]
    public void MainTabsAndGradeToggleRedrawTheTableAndAreKeptOnReturn()
    {
        NewGameToMainSeeded();

        // The trailing argument is 0 on Main; the same tab taps on My Team pass 1.
        string pitcher = Do("tap DispController.OnClick_PitcherAbilityButton 0", "show");
        // The pitcher tab sets DisplayType 1; the batting-order tab, checked further down, sets 3.
        Assert.Equal(1, GD.DisplayType);
        Assert.Equal("HeaderImage2", Value(pitcher, Rows + "Fielder/FielderAbilityImage"));
        // Sprite suffix _1 marks the shown tab and _0 a tab that is not shown.
        Assert.Contains("Canvas/SwitchDispButtons/PitcherButton: Sprites/Common/Button/btn_pitcher_1", Screen(pitcher));
        // Pitcher rows fill at least nine grade columns on this tab.
        Assert.Matches("^[SABCDEFG]$", Value(pitcher, Pitcher + "1/Data9"));
        // A second tap on the shown tab changes nothing.
        Assert.Equal(Screen(pitcher), Screen(Do("tap DispController.OnClick_PitcherAbilityButton 0", "show")));

        // The defence tab fills seven fielder columns and leaves the eighth blank.
        string defence = Do("tap DispController.OnClick_DefensceAbilityButton 0", "show");
        Assert.Matches("^[SABCDEFG]$", Value(defence, Fielder + "1/Data7"));
        Assert.Equal("", Value(defence, Fielder + "1/Data8"));

        // The batting-order tab followed by the display toggle switches DisplayPattern to 1, which
        // shows raw numbers instead of grade letters.
        string numbers = Do("tap DispController.OnClick_BattingAbilityButton 0", "tap DispController.OnClick_DispChangeButton 0", "show");
        Assert.Equal(3, GD.DisplayType);
        Assert.Equal(1, GD.DisplayPattern);
        // The numbers come from the master entry: TopGroup goes in Data1 and LastGroup in Data3,
        // and Data4 stays empty.
        MemberEntity first = Db.getMember(GD.FielderList[0].SerialId);
        Assert.Equal(first.TopGroup.ToString(), Value(numbers, Fielder + "1/Data1"));
        Assert.Equal(first.LastGroup.ToString(), Value(numbers, Fielder + "1/Data3"));
        Assert.Equal("", Value(numbers, Fielder + "1/Data4"));
        // A second toggle brings back the letters.
        Assert.Matches("^[SABCDEFG]$", Value(Do("tap DispController.OnClick_DispChangeButton 0", "show"), Fielder + "1/Data1"));

        // Back from another screen the batting-order table is still shown, and its tab with it;
        // the fielder tab then brings back the six fielder columns.
        string back = Do("tap OnClick_CoachSelectButton", "tap OnClick_BackButon", "show");
        // The tab chosen survives leaving Main and returning to it, because the display settings
        // live in GD.
        Assert.Equal("Sprites/Common/Image/img_battingOrderAbilityList", Value(back, Rows + "Fielder/FielderAbilityImage"));
        Assert.Contains("Canvas/SwitchDispButtons/BattingOrderButton: Sprites/Common/Button/btn_batting_1", Screen(back));
        Assert.Contains("Canvas/SwitchDispButtons/FielderButton: Sprites/Common/Button/btn_fielder_0", Screen(back));
        // Switching back to the fielder tab restores its header and its six columns.
        string fielder = Do("tap DispController.OnClick_FieldAbilityButton 0", "show");
        Assert.Equal("HeaderImage1", Value(fielder, Rows + "Fielder/FielderAbilityImage"));
        Assert.Matches("^[SABCDEFG]$", Value(fielder, Fielder + "1/Data6"));
        Assert.Equal("", Value(fielder, Fielder + "1/Data7"));
    }

    [Fact]
    public void MainNoticesPanelListsTheNewsAndClosesAfterItsDelay()
    {
        // The seed keeps the team the same so only the notices differ between runs.
        NewGameToMainSeeded();
        // What a turn's end leaves for Main (memory only, as the turn code leaves it).
        GD.NewMemberAndStaffInfomationList.Clear();
        // Rot notices are listed before new member and staff notices in the panel.
        GD.RotInfomationList.Add("選手1がくさりかけになりました。");
        GD.NewMemberAndStaffInfomationList.Add("監督Bを勧誘できるようになりました。");

        // The round trip through coach select reloads Main, which reads both lists when it starts.
        string screen = Do("tap OnClick_CoachSelectButton", "tap OnClick_BackButon", "show");

        // Each message is followed by a newline, which the dump prints as a backslash and n.
        Assert.Equal("選手1がくさりかけになりました。\\n監督Bを勧誘できるようになりました。\\n", Value(screen, "Canvas/InfomationPanel/InfomationText"));
        // The close button waits a second so a stray tap does not close it.
        Assert.Equal("[button] disabled", Value(screen, "Canvas/InfomationPanel/InfomationButton"));
        // A tap made before the delay ends is refused.
        Assert.Contains("InfomationButton is disabled", Do("tap OnClick_RotInfomationButton"));
        Assert.Contains("Canvas/Notice", screen);
        // Real time must pass the one-second delay; the following wait 0.1 then lets the game
        // update the button.
        Thread.Sleep(1100);
        Assert.Equal("[button] interactable", Value(Do("wait 0.1", "show"), "Canvas/InfomationPanel/InfomationButton"));

        // Closing the panel empties both lists, so a later visit to Main opens no panel.
        string closed = Do("tap OnClick_RotInfomationButton", "show");
        Assert.DoesNotContain("Canvas/InfomationPanel", Screen(closed));
        Assert.Empty(GD.RotInfomationList);
        Assert.Empty(GD.NewMemberAndStaffInfomationList);
        Assert.DoesNotContain("Canvas/InfomationPanel", Do("tap OnClick_CoachSelectButton", "tap OnClick_BackButon", "show"));
    }

    [Fact]
    public void MainMenuButtonsOpenEachScreen()
    {
        // The flag for the order-setting visit is false after a new game, so the Match back button
        // is hidden.
        NewGameToMainSeeded();
        // The back button to Match is hidden on a visit that is not the order setting.
        Assert.Contains("BottomBackButton/BackButton is hidden", Do("tap MainController.OnClick_BackButton"));
        // Each row holds the Main handler, the scene it opens, and that scene's back handler,
        // whose name is used as the scene spells it.
        string[,] menu =
        {
            { "OnClick_ScoutButton", "Scout", "ScoutController.OnClick_BackButton" },
            { "OnClick_TrainingButton", "Training", "TrainingController.OnClick_BackButton" },
            { "OnClick_ContributeButton", "Contribute", "ContributeController.OnClick_BackButton" },
            { "OnClick_OthersButton", "Others", "OthersController.OnClick_BackButton" },
            { "OnClick_CoachSelectButton", "CoachSelect", "CoachSelectController.OnClick_BackButon" },
            { "OnClick_ManagerSelectButton", "ManagerSelect", "ManagerSelectController.OnClick_BackButon" },
        };
        // Every screen is opened from Main and left again, so each back handler must return to
        // Main.
        for (int i = 0; i < menu.GetLength(0); i++)
        {
            Assert.Contains("[scene] " + menu[i, 1], Do("tap MainController." + menu[i, 0]));
            Assert.Contains("[scene] Main", Do("tap " + menu[i, 2]));
        }
        // The member upgrade opens for the pressed member.
        Assert.Contains("[scene] ExpExchange", Do("press " + Pitcher + "1", "tap MainController.OnClick_ExpExChangeButton"));
        // Pressing pitcher row 1 gives list 1, row 1.
        Assert.Equal(new List<int> { 1, 1 }, ExpExchangeController.UpdateMemberPosition);
        // The same scene id that Main2's test expects after it loads.
        Assert.Equal(4, GD.CurrentScenesId);
    }

    // ---------------------------------------------------------------- 2. Order, positions, auto-sort

    [Fact]
    public void BattingOrderAndPositionSwapsAreKeptAfterRestart()
    {
        // References are kept so that Assert.Same can show the members themselves moved between
        // lists.
        NewGameToMainSeeded();
        MemberData f1 = GD.FielderList[0], f2 = GD.FielderList[1], f3 = GD.FielderList[2], p2 = GD.PitcherList[1];
        // Positions are copied as values because the swaps write new positions into the members.
        int f3Position = f3.Position, f4Position = GD.FielderList[3].Position, f5Position = GD.FielderList[4].Position;

        // In each mode two presses in a row swap a pair: fielders 1 and 2 in the order, then
        // fielder 3 and pitcher 2; in defence mode fielder 4 and fielder 5, with the pitcher press
        // between them refused.
        string output = Do("tap MainController.OnClick_BattingOrderChangeButton",
            "press " + Fielder + "1", "press " + Fielder + "2",
            "press " + Fielder + "3", "press " + Pitcher + "2",
            "tap MainController.OnClick_BattingOrderChangeButton",
            "tap MainController.OnClick_DefenceChangeButton",
            "press " + Fielder + "4", "press " + Pitcher + "1", "press " + Fielder + "5",
            "tap MainController.OnClick_DefenceChangeButton");

        // Two fielders change places in the order and keep their positions.
        Assert.Same(f2, GD.FielderList[0]);
        Assert.Same(f1, GD.FielderList[1]);
        // A pitcher moving into the order takes the slot's position, the fielder becomes a pitcher.
        Assert.Same(p2, GD.FielderList[2]);
        // The pitcher takes the fielder's position and the fielder gets 0, the pitcher position.
        Assert.Equal(f3Position, p2.Position);
        Assert.Same(f3, GD.PitcherList[1]);
        Assert.Equal(0, f3.Position);
        // Positions are only swapped among fielders: the pitcher row is locked in that mode.
        Assert.Contains(Pitcher + "1: the button is disabled", output);
        Assert.Equal(f5Position, GD.FielderList[3].Position);
        Assert.Equal(f4Position, GD.FielderList[4].Position);
        Assert.DoesNotContain("[exception]", output);
        // The snapshot is taken before the restart and compared after the save has been reloaded.
        string[] before = Team();

        Restart();
        // Continue loads the saved team into GD before Main draws it.
        string screen = Do("wait 3", "tap OnClick_ContinueButton", "show");

        Assert.Contains("[scene] Main", screen);
        Assert.Equal(before, Team());
        Assert.Equal(Db.getMember(f2.SerialId).Name, Value(screen, Fielder + "1/Name"));
        // Row 4 now shows the position that fielder 5 had before.
        Assert.Equal(new GameDataDisplay().PositionValueToString(f5Position), Value(screen, Fielder + "4/Position"));
    }

    [Fact]
    public void AutoSortRebuildsTheTeamOnlyAfterItsConfirm()
    {
        NewGameToMainSeeded();
        string[] before = Team();

        // The sort button only opens a confirm panel; No closes it and must leave the team as it
        // was.
        string cancelled = Do("tap MainController.OnClick_AutoSortButton", "show");
        Assert.Contains("Canvas/AutoSortInfomationPanel", cancelled);
        Assert.DoesNotContain("Canvas/AutoSortInfomationPanel", Screen(Do("tap OnClick_AutoSortInfomationNo", "show")));
        Assert.Equal(before, Team());

        // Yes runs the sort, then closes the panel (the button calls both).
        string sorted = Do("tap MainController.OnClick_AutoSortButton", "tap OnClick_AutoSortInfomationYes", "show");

        // The same 17 members: 9 batters with every position once (the best pitcher among them),
        // 3 pitchers, 5 subs.
        Assert.Equal(Serials(before), Serials(Team()));
        // Sorting gives the nine batters positions 0 to 8 once each; position 0, the pitcher's, is
        // held by one of the batters.
        Assert.Equal(Enumerable.Range(0, 9), GD.FielderList.Select(m => m.Position).OrderBy(p => p));
        Assert.All(GD.PitcherList, m => Assert.Equal(0, m.Position));
        // Pitchers keep position 0 and subs position 10.
        Assert.All(GD.SubMember1List, m => Assert.Equal(10, m.Position));
        Assert.Equal(new[] { 9, 3, 5, 0 }, new[] { GD.FielderList.Count, GD.PitcherList.Count, GD.SubMember1List.Count, GD.SubMember2List.Count });
        GameDataCalculate calc = new GameDataCalculate();
        // The pitcher batting in the order must have the highest total pitcher power of all the
        // pitchers.
        MemberData ace = GD.FielderList.Single(m => m.Position == 0);
        Assert.All(GD.PitcherList, m => Assert.True(calc.getPitcherTotalPower(m) <= calc.getPitcherTotalPower(ace)));
        Assert.DoesNotContain("Canvas/AutoSortInfomationPanel", Screen(sorted));
        AssertRowsShow(sorted, Fielder, GD.FielderList, 9);
        // The sorted team is saved, since it comes back the same after the restart.
        string[] after = Team();

        Restart();
        Do("wait 3", "tap OnClick_ContinueButton");
        Assert.Equal(after, Team());
    }

    [Fact]
    public void AutoSortThatChangesListSizesKeepsEveryMemberRowUsable()
    {
        // The seed fixes the starting team before the lists are cut.
        NewGameToMainSeeded();
        // Third-years gone and one member scouted: 9 batters, 2 pitchers, 1 sub.
        GD.PitcherList.RemoveAt(2);
        GD.SubMember1List.RemoveRange(1, 4);
        GD.Save();
        Restart();
        Do("wait 3", "tap OnClick_ContinueButton");

        // After the sort, pitcher row 3 is pressed; before the sort that row had no member.
        string output = Do("tap MainController.OnClick_AutoSortButton", "tap OnClick_AutoSortInfomationYes", "press " + Pitcher + "3", "show");

        // The single sub is moved up to fill the third pitcher slot, which leaves no subs.
        Assert.Equal(new[] { 9, 3, 0 }, new[] { GD.FielderList.Count, GD.PitcherList.Count, GD.SubMember1List.Count });
        // The third pitcher's row now holds a member and opens it; the emptied sub row is locked.
        Assert.Equal(Db.getMember(GD.PitcherList[2].SerialId).Name, Value(output, "Canvas/RightInfoField/Member/Name"));
        // A row without a member refuses presses.
        Assert.Contains(Sub + "1: the button is disabled", Do("press " + Sub + "1"));
        // Its name and position are blanked with its values.
        Assert.Equal("", Value(output, Sub + "1/Name") + Value(output, Sub + "1/Position"));
        Assert.DoesNotContain("[exception]", output);

        // Main2 the same (its rows are the scene's buttons).
        GD.SubMember1List.Add(GD.PitcherList[2]);
        GD.PitcherList.RemoveAt(2);
        // Main2's sort handlers are its own, so the row locks are checked there as well.
        string main2 = Do("scene Main2", "tap Main2Controller.OnClick_AutoSortButton", "tap Main2Controller.OnClick_AutoSortInfomationYes", "show");
        Assert.Equal(new[] { 9, 3, 0 }, new[] { GD.FielderList.Count, GD.PitcherList.Count, GD.SubMember1List.Count });
        Assert.Equal("[button] interactable", Value(main2, Pitcher + "3"));
        Assert.Equal("[button] disabled", Value(main2, Sub + "1"));
    }

    // ---------------------------------------------------------------- 3. Coach and manager

    [Fact]
    public void CoachAndManagerChosenAmongTheRecruitedShowInMainAndAreKept()
    {
        // The flags are 0-based: indices 2 and 4 recruit coaches 3 and 5, and index 1 recruits
        // manager 2.
        NewGameToMainSeeded();
        GD.CoachList[2] = true;
        GD.CoachList[4] = true;
        GD.ManagerList[1] = true;
        // Saving and restarting makes the select screens read the flags from the save.
        GD.Save();
        Restart();
        Do("wait 3", "tap OnClick_ContinueButton");

        string coach = Do("tap OnClick_CoachSelectButton", "show");
        const string slots = "Canvas/Coach/CoachField/List/Coach";
        // Slot numbers are 1-based, so slot 3 shows CoachList[2]; slot 1 starts out selected.
        Assert.Equal("SelectedFrame", Value(coach, slots + "1/Frame2"));
        Assert.Equal(Db.CoachList[2].Name, Value(coach, slots + "3/Name"));
        // A coach not recruited is locked.
        Assert.Equal("[button] disabled", Value(coach, slots + "2"));
        Assert.Equal("Sprites/Common/Icon/icon_lock", Value(coach, slots + "2/Image"));
        Assert.Contains("Coach2 is disabled", Do("tap OnClick_Chara 2"));

        // The later tap wins: GD.Coach becomes 3 and the frame leaves slot 5.
        string chosen = Do("tap OnClick_Chara 5", "tap OnClick_Chara 3", "show");
        Assert.Equal(3, GD.Coach);
        Assert.Equal("SelectedFrame", Value(chosen, slots + "3/Frame2"));
        Assert.Equal("none", Value(chosen, slots + "5/Frame2"));
        // The personality text follows the slot that was chosen last.
        Assert.Equal(Db.CoachList[2].Personality, Value(chosen, "Canvas/PersonalityText"));

        Do("tap OnClick_BackButon", "tap OnClick_ManagerSelectButton");
        // Manager 3 is locked because ManagerList[2] is false.
        Assert.Equal("[button] disabled", Value(Do("show"), "Canvas/Manager/ManagerField/List/Manager3"));
        Assert.Contains("Manager3 is disabled", Do("tap OnClick_Chara 3"));
        // Choosing manager 2 and going back lets Main draw both staff images.
        string main = Do("tap OnClick_Chara 2", "tap OnClick_BackButon", "show");

        Assert.Contains("[scene] Main", main);
        // Image names take the chosen numbers, coach 3 and manager 2.
        Assert.Equal("Sprites/Common/Coach/coach_3", Value(main, "Canvas/RightInfoField/Staff/Coach/CoachImage"));
        Assert.Equal("Sprites/Common/Manager/manager_2", Value(main, "Canvas/RightInfoField/Staff/Manager/ManagerImage"));
        // Only the wait follows the restart, so the choices are already loaded before any
        // continue.
        Restart();
        Do("wait 3");
        Assert.Equal(3, GD.Coach);
        Assert.Equal(2, GD.Manager);
    }

    // ---------------------------------------------------------------- 4. My Team

    [Fact]
    public void MyTeamWithoutDraftedMembersShowsEmptyRows()
    {
        // A fresh save after agreeing has no drafted team, so every My Team list is empty.
        string screen = Do("wait 3", "tap OnClick_AgreeButton", "tap OnClick_MyTeamButton", "show");

        Assert.Contains("[scene] MyTeam", screen);
        // The first and last row of each group, and bench row 10, are sampled.
        foreach (string row in new[] { Fielder + "1", Fielder + "9", Pitcher + "3", Sub + "5", Bench + "10" })
        {
            Assert.Equal("[button] disabled", Value(screen, row));
            Assert.Equal("", Value(screen, row + "/Data1"));
        }
        // The details button stays locked because no member can be selected.
        Assert.Equal("[button] disabled", Value(screen, "Canvas/myTeamDetailsButton"));
        Assert.Contains("FielderStatus/1 is disabled", Do("tap OnClick_FieldMemberRow 1"));
        Assert.Contains("myTeamDetailsButton is disabled", Do("tap OnClick_MemberDataButton"));
        // An empty team ranks G, the lowest grade.
        Assert.Equal("Sprites/Common/Icon/Icon_G", Value(screen, "TeamPowerImage"));
        Assert.Contains("[scene] Title", Do("tap OnClick_BackButton"));
    }

    [Fact]
    public void MyTeamSwapsSortsAndShowsAMembersThreeAbilityPages()
    {
        // Agreeing creates the save that the drafted lists below are written to.
        Do("wait 3", "tap OnClick_AgreeButton");
        // A drafted team (Draft fills it at the end of a playthrough): 9 batters, 3 pitchers, 5 subs.
        GD.MyTeamFielderList = Members(0, 9, i => i);
        GD.MyTeamPitcherList = Members(9, 3, i => 0);
        GD.MyTeamSubMember1List = Members(12, 5, i => 10);
        GD.Save();
        // After the restart My Team reads the drafted lists from the save.
        Restart();

        string screen = Do("wait 3", "tap OnClick_MyTeamButton", "show");
        AssertRowsShow(screen, Fielder, GD.MyTeamFielderList, 9);
        AssertRowsShow(screen, Sub, GD.MyTeamSubMember1List, 5);
        // No bench list is set, so the bench rows are locked.
        Assert.Equal("[button] disabled", Value(screen, Bench + "1"));

        MemberData f1 = GD.MyTeamFielderList[0], s2 = GD.MyTeamSubMember1List[1];
        int f1Position = f1.Position, f3Position = GD.MyTeamFielderList[2].Position, f4Position = GD.MyTeamFielderList[3].Position;
        // Order mode swaps fielder row 1 with sub row 2; the show inside defence mode records the
        // row locks, and fielder rows 3 and 4 then swap positions.
        string swaps = Do("tap MyTeamController.OnClick_BattingOrderChangeButton",
            "tap MyTeamController.OnClick_FieldMemberRow 1", "tap MyTeamController.OnClick_SubMemberRow 2",
            "tap MyTeamController.OnClick_BattingOrderChangeButton",
            "tap MyTeamController.OnClick_DefenceChangeButton", "show",
            "tap MyTeamController.OnClick_FieldMemberRow 3", "tap MyTeamController.OnClick_FieldMemberRow 4",
            "tap MyTeamController.OnClick_DefenceChangeButton");
        Assert.Same(s2, GD.MyTeamFielderList[0]);
        // The sub takes the fielder's position and the fielder gets 10, the sub position.
        Assert.Equal(f1Position, s2.Position);
        Assert.Same(f1, GD.MyTeamSubMember1List[1]);
        Assert.Equal(10, f1.Position);
        // Positions change among batters only: the sub rows are locked in that mode.
        Assert.Equal("[button] disabled", Value(swaps, Sub + "1"));
        Assert.Equal(f4Position, GD.MyTeamFielderList[2].Position);
        Assert.Equal(f3Position, GD.MyTeamFielderList[3].Position);

        // The handler name is used as My Team spells it.
        Do("tap OcClick_AutoSortButton", "tap OnClick_AutoSortInfomationYes");
        Assert.Equal(Enumerable.Range(0, 9), GD.MyTeamFielderList.Select(m => m.Position).OrderBy(p => p));
        // The sort keeps the pitcher and sub counts at 3 and 5.
        Assert.Equal(new[] { 3, 5 }, new[] { GD.MyTeamPitcherList.Count, GD.MyTeamSubMember1List.Count });
        // The restart shows the sorted positions were saved.
        Restart();
        Do("wait 3");
        Assert.Equal(Enumerable.Range(0, 9), GD.MyTeamFielderList.Select(m => m.Position).OrderBy(p => p));

        // A member's details: three pages of abilities.
        Do("tap OnClick_MyTeamButton", "tap DispController.OnClick_PitcherAbilityButton 1");
        // Pitcher row 2 selects GD.MyTeamPitcherList[1].
        Do("tap MyTeamController.OnClick_PitcherMemberRow 2");
        MemberData target = GD.MyTeamPitcherList[1];
        const string fields = "Canvas/MyTeamDetails/MyTeamDetailsField/AbilityField/Abilitys/Field";
        string page = Do("tap OnClick_MemberDataButton", "show");
        Assert.Contains("[scene] MyTeamDetails", page);
        Assert.Equal(Db.getMember(target.SerialId).Name, Value(page, "Canvas/MemberNameObj"));
        Assert.Equal("ミート", Value(page, fields + "1/AbilityName"));
        // The batting page shows five fields, so field 6 is absent; field 1 holds StatusList[0].
        Assert.Equal(target.StatusList[0].ToString(), Value(page, fields + "1/Value"));
        Assert.DoesNotContain(fields + "6/", page);
        page = Do("tap OnClick_PitcherAbilityButton", "show");
        // The checked indices fit abilities stored page after page: batting at 0 to 4, then the
        // pitcher page from 5, so field 8 is index 12, then the defence page from 13, so field 7
        // is index 19.
        Assert.Equal("シュート", Value(page, fields + "8/AbilityName"));
        Assert.Equal(target.StatusList[12].ToString(), Value(page, fields + "8/Value"));
        page = Do("tap OnClick_DefenceAbilityButton", "show");
        Assert.Equal("外野", Value(page, fields + "7/AbilityName"));
        Assert.Equal(target.StatusList[19].ToString(), Value(page, fields + "7/Value"));
        // The defence page holds seven fields.
        Assert.DoesNotContain(fields + "8/", page);

        // Back on My Team the pitcher table is still shown, and its tab with it.
        string back = Do("tap OnClick_BackButton", "show");
        // The pitcher tab chosen before opening the details is still shown after coming back.
        Assert.Equal("HeaderImage2", Value(back, Rows + "Fielder/FielderAbilityImage"));
        Assert.Contains("Canvas/SwitchDispButtons/PitcherButton: Sprites/Common/Button/btn_pitcher_1", Screen(back));
        Assert.Contains("[scene] Title", Do("tap OnClick_BackButton"));
    }

    // ---------------------------------------------------------------- 5. Main2

    [Fact]
    public void Main2LoadedDirectlyRunsMainsJobs()
    {
        // The seed keeps the team the same as in the Main tests.
        NewGameToMainSeeded();
        MemberData f1 = GD.FielderList[0], f2 = GD.FielderList[1];
        int f3Position = GD.FielderList[2].Position, f4Position = GD.FielderList[3].Position;

        // Loading Main2 directly must still set the week, rows and scene id that Main would set;
        // sub row 3 shows SubMember1List[2].
        string screen = Do("scene Main2", "tap Main2Controller.OnClick_SubMemberRow 3", "show");
        Assert.Contains("[scene] Main2", screen);
        Assert.Equal("1", Value(screen, "Week"));
        AssertRowsShow(screen, Fielder, GD.FielderList, 9);
        Assert.Equal(Db.getMember(GD.SubMember1List[2].SerialId).Name, Value(screen, "Canvas/RightInfoField/Member/Name"));
        // The same scene id as Main.
        Assert.Equal(4, GD.CurrentScenesId);

        // Defence mode is entered without leaving order mode first, yet rows 3 and 4 swap
        // positions rather than order, so the second button ends the first mode.
        string output = Do("tap Main2Controller.OnClick_BattingOrderChangeButton",
            "tap Main2Controller.OnClick_FieldMemberRow 1", "tap Main2Controller.OnClick_FieldMemberRow 2",
            "tap Main2Controller.OnClick_DefenceChangeButton", "show",
            "tap Main2Controller.OnClick_FieldMemberRow 3", "tap Main2Controller.OnClick_FieldMemberRow 4",
            "tap Main2Controller.OnClick_DefenceChangeButton",
            "tap DispController.OnClick_PitcherAbilityButton 0");
        Assert.Same(f2, GD.FielderList[0]);
        Assert.Same(f1, GD.FielderList[1]);
        // Taken from the show made inside defence mode, where pitcher rows are locked.
        Assert.Equal("[button] disabled", Value(output, Pitcher + "1"));
        Assert.Equal(f4Position, GD.FielderList[2].Position);
        Assert.Equal(f3Position, GD.FielderList[3].Position);
        // The tab tap on Main2 uses the Main argument 0 and sets the pitcher display.
        Assert.Equal(1, GD.DisplayType);

        Do("tap Main2Controller.OnClick_AutoSortButton", "tap Main2Controller.OnClick_AutoSortInfomationYes");
        Assert.Equal(Enumerable.Range(0, 9), GD.FielderList.Select(m => m.Position).OrderBy(p => p));
        // Main2 opens manager select as Main does.
        Assert.Contains("[scene] ManagerSelect", Do("tap Main2Controller.OnClick_ManagerSelectButton"));
        Assert.DoesNotContain("[exception]", output);
    }

    // ---------------------------------------------------------------- helpers

    private void NewGameToMainSeeded()
    {
        // Seeds Unity's random generator before the new game is generated.
        UnityEngine.Random.InitState(5);
        NewGameToMain();
    }

    /// <summary>The text after "path: " on the screen ("" for an empty text; a button's state without
    /// the tap shown beside it); fails when absent.</summary>
    private static string Value(string screen, string path)
    {
        // Multiline mode anchors the match to one dump line; the lazy group stops before an
        // optional " (tap ...)" suffix and a trailing \r, so "X: [button] interactable (tap
        // OnClick_Y)" returns "[button] interactable".
        Match match = Regex.Match(Screen(screen), "^" + Regex.Escape(path) + ": (.*?)(?: \\(tap [^)]*\\))?\r?$", RegexOptions.Multiline);
        // A missing path fails the test with the path named.
        Assert.True(match.Success, path + " is not on the screen");
        return match.Groups[1].Value.TrimEnd('\r');
    }

    /// <summary>The last "show" in the printed text.</summary>
    private static string Screen(string printed)
    {
        // Cuts from the last "[screen]" marker so earlier dumps in the same output cannot match;
        // output without a marker makes Substring throw.
        return printed.Substring(printed.LastIndexOf("[screen]"));
    }

    /// <summary>
    /// Checks only the first rowCount members, so the list must hold at least that many.
    /// </summary>
    private static void AssertRowsShow(string screen, string rows, List<MemberData> members, int rowCount)
    {
        GameDataDisplay display = new GameDataDisplay();
        for (int i = 0; i < rowCount; i++)
        {
            // Row paths are 1-based, while the list is 0-based.
            Assert.Equal(Db.getMember(members[i].SerialId).Name, Value(screen, rows + (i + 1) + "/Name"));
            Assert.Equal(display.PositionValueToString(members[i].Position), Value(screen, rows + (i + 1) + "/Position"));
        }
    }

    /// <summary>Serial id and position of every own member, list by list.</summary>
    private static string[] Team()
    {
        // l is the list index 0 to 3, so each entry reads "list/serial:position", for example
        // "1/42:0" for a pitcher.
        return new[] { GD.FielderList, GD.PitcherList, GD.SubMember1List, GD.SubMember2List }
            .SelectMany((list, l) => list.Select(m => l + "/" + m.SerialId + ":" + m.Position)).ToArray();
    }

    private static IEnumerable<string> Serials(string[] team)
    {
        // Removes the one-digit list prefix and the position and sorts the serials, so a team that
        // only moved members between lists compares equal.
        return team.Select(s => s.Substring(2, s.IndexOf(':') - 2)).OrderBy(s => s);
    }

    /// <summary>count different members from the master data (one per member id), from the n-th.</summary>
    private static List<MemberData> Members(int first, int count, System.Func<int, int> position)
    {
        // i runs from first to first + count - 1, and position is given i - first, so Members(0,
        // 9, i => i) gives positions 0 to 8.
        return Enumerable.Range(first, count).Select(i =>
        {
            // Every fifth master entry is taken, so first 12 and count 5 use entries 60 to 80.
            MemberData member = new MemberData(Db.MemberList[i * 5], 0);
            member.Position = position(i - first);
            return member;
        }).ToList();
    }
}
