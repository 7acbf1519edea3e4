/*
 * Drives the game from the S0_Logo scene through the terms panel, New Game, the opening story, the
 * starting squad with its ace pick, the tutorial and Continue, by feeding scripted inputs such as
 * "wait", "tap", "press", "click" and "show". Assertions check the printed screen lines and the
 * saved fields. Restart is called between steps to prove what survived a Save. Lines, TextLine,
 * Squad, AssertSquadShown and AssertNewGameData are shared helpers that parse screen dumps and
 * check roster and default data.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Issue 4: terms, new game, opening, starting squad, tutorial and continue, from S0_Logo.
/// </summary>
public class NewGameTests : GameTest
{
    /// <summary>
    /// Resolves the DbData singleton on every access, so each read sees the instance that is live
    /// after a Restart.
    /// </summary>
    private static DbData Db { get { return SingletonMonoBehaviour<DbData>.Instance; } }

    [Fact]
    public void TermsPanelAgreeDisagreeAndPolicyUrls()
    {
        // On a fresh save, three seconds of waiting gets past the logo to the title, where the
        // terms panel is up.
        string first = Do("wait 3", "show");
        Assert.Contains("Canvas/PolicyPanel", first);
        // No save yet: Continue is not pressable.
        Assert.Contains("Canvas/ContinueButton: [button] disabled", first);

        // The terms panel covers the title's buttons until the terms are agreed.
        string covered = Do("tap OnClick_NewGameButton", "press Canvas/NewGameButton", "tap OnClick_PolicyButton", "tap DebugController.OnClick_DebugButton");
        // The four inputs reach buttons in three ways: by handler name, by object path, and by a
        // controller-qualified handler. The count must be exactly four, so no single input got
        // through the panel.
        Assert.Equal(4, Lines(covered).Count(l => l.EndsWith("is covered by Canvas/PolicyPanel")));
        // No input may change the scene while the panel covers the title.
        Assert.DoesNotContain("[scene]", covered);

        // Lines trims the carriage returns, so an exact whole-line Contains on the list works.
        List<string> urls = Lines(Do("tap OnClick_PrivacyPolicyButton", "tap OnClick_AppPolicyButton"));
        Assert.Contains("[url] http://www.example/policy/index.html", urls);
        Assert.Contains("[url] http://apps.example/kiyaku/oreno9/", urls);

        // A panel shows as its buttons; those of a hidden panel are refused.
        Do("tap OnClick_DisagreeButton");
        string disagreed = Do("show");
        Assert.Contains("Canvas/NeedAgreePanel/BackButton", disagreed);
        Assert.DoesNotContain("Canvas/PolicyPanel", disagreed);
        Assert.Contains("Canvas/OthersButton is covered by Canvas/NeedAgreePanel", Do("tap OnClick_OthersButton"));
        // Once the policy panel has given way to NeedAgreePanel, its own buttons are refused as
        // hidden rather than as covered.
        string refused = Do("tap OnClick_AgreeButton", "tap OnClick_DisagreeButton");
        Assert.Contains("Canvas/PolicyPanel/AgreeButton is hidden", refused);
        Assert.Contains("Canvas/PolicyPanel/DisagreeButton is hidden", refused);
        // Back on NeedAgreePanel brings the policy panel back, so the player can still agree.
        Do("tap OnClick_BackButton");
        Assert.Contains("Canvas/PolicyPanel/AgreeButton", Do("show"));

        Do("tap OnClick_AgreeButton");
        Assert.DoesNotContain("Canvas/PolicyPanel", Do("show"));
        // After agreeing, the NeedAgreePanel Back button is hidden as well.
        Assert.Contains("is hidden", Do("tap OnClick_BackButton"));
        // Contains on the list needs an exact line, so Title's policy button must open a link that
        // differs from the terms panel's app-policy link.
        Assert.Contains("[url] http://apps.example/kiyaku/", Lines(Do("tap OnClick_PolicyButton")));
        Restart();
        // The agreement survived the restart, but Continue stays disabled because no game was
        // saved.
        string second = Do("wait 3", "show");
        Assert.DoesNotContain("Canvas/PolicyPanel", second);
        Assert.Contains("Canvas/ContinueButton: [button] disabled", second);
        Assert.Contains("[scene] Opening", Do("tap OnClick_NewGameButton"));
    }

    [Fact]
    public void NewGameResetsTheSaveAndAsksFirstOverAnExistingOne()
    {
        // On a fresh save New Game asks nothing and goes straight to Opening.
        Do("wait 3", "tap OnClick_AgreeButton");
        Assert.Contains("[scene] Opening", Do("tap OnClick_NewGameButton"));
        AssertNewGameData();

        // A game under way: far turn, points, tickets, other staff and levels, flags set.
        GD.Turn = 30;
        // Every field here differs from its new-game default, so AssertNewGameData can prove the
        // reset later.
        GD.Point = 500;
        GD.Ticket = 3;
        GD.Coach = Db.CoachList[1].SerialId;
        GD.CoachList[1] = true;
        GD.TrainingLevelList[2] = 5;
        GD.EventResult[0] = true;
        GD.IsEndTraining = true;
        GD.ScoutEvent = true;
        GD.IsSetDefaultMemberData = true;
        GD.Save();
        Restart();

        // With a save present, New Game opens a confirm question instead of changing scene.
        string asked = Do("wait 3", "tap OnClick_NewGameButton", "show");
        Assert.DoesNotContain("[scene] Opening", asked);
        Assert.Contains("Canvas/Confirm/YesButton: [button] interactable", asked);
        // No closes the question and leaves the loaded game untouched, for example turn 30.
        string kept = Do("tap OnClick_NoButton", "show");
        Assert.DoesNotContain("Canvas/Confirm/YesButton", kept);
        Assert.Equal(30, GD.Turn);

        Assert.Contains("[scene] Opening", Do("tap OnClick_NewGameButton", "tap OnClick_YesButton"));
        AssertNewGameData();
        // Yes resets the points to 0 but keeps the 3 tickets set above.
        Assert.Equal(0, GD.Point);
        Assert.Equal(3, GD.Ticket);
        // The reset data was saved as well, so the defaults come back after loading.
        Restart();
        Do("wait 3");
        AssertNewGameData();
    }

    [Fact]
    public void OpeningShowsTheStoryLineByLineAndAClickAfterTheLastGoesOn()
    {
        Do("wait 3", "tap OnClick_AgreeButton", "tap OnClick_NewGameButton");
        // Event list 0 is the opening story, and TextController has to hold the same number of
        // lines.
        List<EventEntity> story = Db.getEventDataList(0);
        TextController text = UnityEngine.Object.FindObjectOfType<TextController>();
        // At least two lines are needed so that both the next-line click and the final leaving
        // click are exercised.
        Assert.True(2 <= story.Count);
        Assert.Equal(story.Count, text.ScenarioCount);

        // Collects the output of every click inside the story, so the test can show none of them
        // changed the scene.
        string printed = "";
        for (int i = 0; i < story.Count; i++)
        {
            // The line is being revealed, with its picture.
            string shown = TextLine(Do("show"));
            // Right after a line starts, only a strict prefix of its message is shown, which means
            // the reveal is still running. An empty prefix also passes.
            Assert.True(shown.Length < story[i].Message.Length && story[i].Message.StartsWith(shown), shown);
            Assert.Contains("Canvas/TextField/Picture: Sprites/Common/Event/" + story[i].PictureId, Do("show"));
            Assert.Equal(i, text.CurrentLine);
            // A click shows it whole; the next click goes to the next line.
            printed += Do("click");
            Assert.Equal(story[i].Message, TextLine(Do("show")));
            // The last line gets no extra click inside the loop, because that click leaves the
            // scene and is checked separately.
            if (i + 1 < story.Count)
            {
                printed += Do("click");
            }
        }
        Assert.DoesNotContain("[scene]", printed);
        Assert.True(text.IsCompleteDisplayAllTexts);
        Assert.Contains("[scene] DefaultMember", Do("click"));
    }

    [Fact]
    public void StartingSquadReRollAcePickAndTutorial()
    {
        // Seeding Unity's random makes the squad draw and the re-roll repeatable.
        UnityEngine.Random.InitState(4);
        Do("wait 3", "tap OnClick_AgreeButton", "tap OnClick_NewGameButton");
        // Skip leaves at once, on the first line.
        Assert.Contains("[scene] DefaultMember", Do("tap OnClick_SkipButton"));
        List<int> first = Squad();
        AssertSquadShown(Do("show"));

        Do("tap OnClick_MemberResetButton");
        AssertSquadShown(Do("show"));
        // Other players, not only other rows of the same ones.
        Assert.NotEqual(first.Select(serial => Db.getMember(serial).Name).OrderBy(name => name),
            Squad().Select(serial => Db.getMember(serial).Name).OrderBy(name => name));

        // Holds the slot-0 pitcher before the pick. The checks after Yes need the same serial,
        // grade and position, but a higher stat total.
        MemberData drawn = GD.PitcherList[0];
        Do("tap OnClick_StartButton");
        // The re-roll went with the Start button's group.
        Assert.Contains("Canvas/Buttons/MemberResetButton is hidden", Do("tap OnClick_MemberResetButton"));
        string accept = Do("tap OnClick_PitcherMemberRow 1", "show");
        // AcceptYesNutton is the object's name as it stands in the scene.
        Assert.Contains("Canvas/Accept/AcceptYesNutton: [button] interactable", accept);
        // Every row is locked while the question is open, the fifth sub too.
        Assert.Contains("Canvas/MemberField/Member/Sub/SubStatus/5: [button] disabled", accept);
        Assert.Contains("is disabled", Do("tap OnClick_FieldMemberRow 2"));

        // Accepting the ace closes the question and opens the tutorial question.
        Assert.Contains("Canvas/Tutorial/TutorialYesButton: [button] interactable", Do("tap OnClick_YesButton", "show"));
        MemberData ace = GD.PitcherList[0];
        Assert.Equal(drawn.SerialId, ace.SerialId);
        Assert.Equal(drawn.Grade, ace.Grade);
        Assert.Equal(drawn.Position, ace.Position);
        Assert.True(drawn.StatusList.Sum() < ace.StatusList.Sum());
        Assert.Equal(1, GD.Turn);
        // Collection flags are indexed by MemberId minus one; for example, member id 12 sets index
        // 11.
        Assert.True(Squad().All(serial => GD.MemberCollectionList[Db.getMember(serial).MemberId - 1]));

        Assert.Contains("[scene] Tutorial", Do("tap OnClick_TutorialYes"));
        string next = Do("tap OnClick_NextButton", "show");
        // Next shows background 1 and enables Prev, and Prev returns to image 0 with itself
        // disabled.
        Assert.Contains("Canvas/Background: TutorialImageList1", next);
        Assert.Contains("Canvas/PrevButton: [button] interactable", next);
        string prev = Do("tap OnClick_PrevButton", "show");
        Assert.Contains("Canvas/Background: TutorialImageList0", prev);
        Assert.Contains("Canvas/PrevButton: [button] disabled", prev);
        // Closing the tutorial enters Main, and the turn stays at 1.
        Assert.Contains("[scene] Main", Do("tap OnClick_CloseButton"));
        Assert.Equal(1, GD.Turn);
    }

    [Fact]
    public void ContinueGoesBackToTheSavedSceneWithTheSameGame()
    {
        Do("wait 3", "tap OnClick_AgreeButton", "tap OnClick_NewGameButton", "tap OnClick_SkipButton");
        List<int> squad = Squad();

        // Stopped in the starting squad: back there, not drawn again.
        Restart();
        // Skipping into DefaultMember left a save, so Continue is enabled after the restart.
        Assert.Contains("Canvas/ContinueButton: [button] interactable", Do("wait 3", "show"));
        Assert.Contains("[scene] DefaultMember", Do("tap OnClick_ContinueButton"));
        // Continue reloads the drawn squad instead of drawing again.
        Assert.Equal(squad, Squad());

        // Stopped in Main at turn 1 with points.
        Do("tap OnClick_StartButton", "tap OnClick_FieldMemberRow 3", "tap OnClick_YesButton");
        Assert.Contains("[scene] Main", Do("tap OnClick_TutorialNo"));
        // Points are changed and saved after reaching Main, so the restart must show the saved
        // 321.
        GD.Point = 321;
        GD.Save();
        squad = Squad();
        Restart();
        Assert.Contains("[scene] Main", Do("wait 3", "tap OnClick_ContinueButton"));
        Assert.Equal(squad, Squad());
        Assert.Equal(1, GD.Turn);
        Assert.Contains("PointValue: 321", Do("show"));
    }

    [Fact]
    public void FirstStartSetsUpTheSaveOnlyOnce()
    {
        Do("wait 3");
        // The first start clears IsFirstPlay and sets NewGame, and sizes the collection and code
        // lists.
        Assert.False(GD.IsFirstPlay);
        Assert.False(GD.Sponser);
        Assert.True(GD.NewGame);
        Assert.Equal(200, GD.MemberCollectionList.Count);
        Assert.Equal(32, GD.Code_3List.Count);
        Assert.False(GD.IsSetDefaultMemberData || GD.IsEndTraining || GD.IsEndMatch || GD.IsEndEvent || GD.ScoutEvent);

        // The player's choices stay on the next start; the terms are still asked.
        GD.PlaySE = false;
        GD.Save();
        Restart();
        string second = Do("wait 3", "show");
        Assert.False(GD.PlaySE);
        // The terms were never agreed, so the panel shows again, and the start-up interstitial ad
        // plays again too.
        Assert.Contains("Canvas/PolicyPanel", second);
        Assert.Contains("[ads] interstitial START", second);
    }

    [Fact]
    public void AcePickCanBeCancelledAndEmptyRowsAreIgnored()
    {
        Do("wait 3", "tap OnClick_AgreeButton", "tap OnClick_NewGameButton", "tap OnClick_SkipButton");
        List<int> squad = Squad();
        Do("tap OnClick_StartButton");

        // The bench is empty at the start: tapping it opens nothing.
        Assert.DoesNotContain("Canvas/Accept/AcceptYesNutton", Do("tap OnClick_BenchMemberRow 1", "show"));
        Assert.Contains("Canvas/Accept/AcceptYesNutton", Do("tap OnClick_SubMemberRow 5", "show"));
        // No closes the question and re-enables the rows without spending the turn.
        string cancelled = Do("tap OnClick_NoButton", "show");
        Assert.DoesNotContain("Canvas/Accept/AcceptYesNutton", cancelled);
        Assert.Contains("Canvas/MemberField/Member/Sub/SubStatus/5: [button] interactable", cancelled);
        Assert.Equal(0, GD.Turn);

        // The next row tap asks again.
        Assert.Contains("Canvas/Accept/AcceptYesNutton", Do("tap OnClick_FieldMemberRow 9", "show"));
        Assert.Equal(squad, Squad());

        // A member on the bench can be chosen as the ace too.
        MemberEntity entity = Db.MemberList.First(e => squad.All(serial => Db.getMember(serial).MemberId != e.MemberId));
        MemberData bench = new MemberData(entity, 0);
        // Sets grade 3 and position 11 so the test can see the pick keeps them. Because the bench
        // was empty, this becomes bench row 1.
        bench.Grade = 3;
        bench.Position = 11;
        GD.SubMember2List.Add(bench);
        // The No first closes the question left open by fielder row 9.
        Do("tap OnClick_NoButton", "tap OnClick_BenchMemberRow 1", "tap OnClick_YesButton");
        MemberData ace = GD.SubMember2List[0];
        Assert.Equal(new[] { entity.SerialId, 3, 11 }, new[] { ace.SerialId, ace.Grade, ace.Position });
        Assert.True(bench.StatusList.Sum() < ace.StatusList.Sum());
        Assert.True(GD.MemberCollectionList[entity.MemberId - 1]);
    }

    // --- helpers ------------------------------------------------------------------------------

    private static List<string> Lines(string printed)
    {
        // Splits on newline and trims carriage returns, so exact line matches work whatever the
        // line endings.
        return printed.Split('\n').Select(line => line.TrimEnd('\r')).ToList();
    }

    private static string TextLine(string screen)
    {
        const string prefix = "Canvas/TextField/Text: ";
        // Single throws unless exactly one text line is printed. The prefix is cut off, which
        // leaves only the shown message.
        return Lines(screen).Single(line => line.StartsWith(prefix)).Substring(prefix.Length);
    }

    /// <summary>Serial ids of the fielders, pitchers and subs, in order.</summary>
    private static List<int> Squad()
    {
        // Bench list 2 is left out, since the starting squad lives only in these three lists.
        return GD.FielderList.Concat(GD.PitcherList).Concat(GD.SubMember1List).Select(m => m.SerialId).ToList();
    }

    /// <summary>9 fielders, 3 pitchers and 5 subs (11 first-years, 3 second, 3 third), each named in its row.</summary>
    private static void AssertSquadShown(string screen)
    {
        Assert.Equal(new[] { 9, 3, 5, 0 }, new[] { GD.FielderList.Count, GD.PitcherList.Count, GD.SubMember1List.Count, GD.SubMember2List.Count });
        List<MemberData> all = GD.FielderList.Concat(GD.PitcherList).Concat(GD.SubMember1List).ToList();
        // Counts members per grade 1, 2 and 3; 11 + 3 + 3 makes the 17 in the squad.
        Assert.Equal(new[] { 11, 3, 3 }, new[] { 1, 2, 3 }.Select(grade => all.Count(m => m.Grade == grade)).ToArray());
        // Distinct MemberIds rule out the same player drawn twice under different serial rows.
        Assert.Equal(17, all.Select(m => Db.getMember(m.SerialId).MemberId).Distinct().Count());
        List<string> lines = Lines(screen);
        string[] groups = { "Fielder/FielderStatus", "Pitcher/PitcherStatus", "Sub/SubStatus" };
        List<MemberData>[] lists = { GD.FielderList, GD.PitcherList, GD.SubMember1List };
        for (int g = 0; g < lists.Length; g++)
        {
            for (int i = 0; i < lists[g].Count; i++)
            {
                // Rows are numbered from 1; for example, the second pitcher is checked at
                // "Canvas/MemberField/Member/Pitcher/PitcherStatus/2/Name: ".
                string row = "Canvas/MemberField/Member/" + groups[g] + "/" + (i + 1) + "/Name: ";
                Assert.Contains(row + Db.getMember(lists[g][i].SerialId).Name, lines);
            }
        }
    }

    /// <summary>The data SetDefaultGameData leaves for a new game (in memory, or loaded after a restart).</summary>
    private static void AssertNewGameData()
    {
        Assert.Equal(0, GD.Turn);
        Assert.False(GD.NewGame);
        Assert.Equal(SceneNumber.DEFAULTMEMBER_NO, GD.CurrentScenesId);
        Assert.Empty(GD.FielderList);
        // Six training levels, all at 1.
        Assert.Equal(Enumerable.Repeat(1, 6), GD.TrainingLevelList);
        Assert.Equal(19, GD.EventResult.Count);
        Assert.DoesNotContain(true, GD.EventResult);
        Assert.Equal(10, GD.LastScoreAchievementList.Count);
        Assert.Equal(Db.CoachList[0].SerialId, GD.Coach);
        Assert.Equal(Db.ManagerList[0].SerialId, GD.Manager);
        // Only the first coach and the first manager are owned: the indexed Select yields true at
        // index 0 alone.
        Assert.Equal(Db.CoachList.Select((c, i) => i == 0), GD.CoachList);
        Assert.Equal(Db.ManagerList.Select((m, i) => i == 0), GD.ManagerList);
        Assert.Equal(Db.CoachList.Count, GD.CoachScoutList.Count);
        Assert.True(GD.CoachCollectionList[0] && GD.ManagerCollectionList[0]);
        // Every progress flag must be cleared, and a stale one would fail here.
        Assert.False(GD.IsSetDefaultMemberData || GD.IsEndTraining || GD.IsEndMatch || GD.IsEndEvent || GD.IsMustMoveMatch
            || GD.IsRandomEvent || GD.IsSelectDraftMember || GD.ScoutEvent || GD.IsContinueScene);
    }
}
