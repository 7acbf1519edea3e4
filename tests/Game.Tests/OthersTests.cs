/*
 * Tests the Others menu, Help, Collection, code entry, the debug screen and the master-data
 * editor. Most tests reach Title through ToTitle, or through SaveCollection, which writes
 * collection flags, saves and restarts. They then assert on printed lines such as sound volumes,
 * link lines and scene changes. Restart is used after the actions to check which settings,
 * tickets, flags and edited DB rows were saved.
 */
using Xunit;

/// <summary>
/// Issue 8: Others, Help, Collection, codes, the debug screen and the master-data editor.
/// </summary>
public class OthersTests : GameTest
{
    /// <summary>
    /// Path prefix of the editor's column rows; a column name plus "/Value" completes it, as in
    /// EditRows + "price/Value".
    /// </summary>
    const string EditRows = "Canvas/ColumnsInfo/ScrollView/Contents/";

    static DbData Db { get { return SingletonMonoBehaviour<DbData>.Instance; } }

    /// <summary>From the logo to the Title screen, terms agreed.</summary>
    void ToTitle()
    {
        // Only fits a save whose terms are not yet agreed, because the agree button must be
        // showing.
        Do("wait 3", "tap OnClick_AgreeButton");
    }

    /// <summary>
    /// Saves a collection (member slots 1 and 3, coach 2, manager 1, title 4) and the title flags
    /// given, then starts again up to Title.
    /// </summary>
    void SaveCollection(params int[] titles)
    {
        ToTitle();
        foreach (int title in titles)
        {
            // Title flags are indexed from 0, so "title 4" in the summary is index 3.
            GD.TitleCollectionList[title] = true;
        }
        GD.MemberCollectionList[0] = true;
        GD.MemberCollectionList[2] = true;
        GD.CoachCollectionList[1] = true;
        GD.ManagerCollectionList[0] = true;
        GD.TitleCollectionList[3] = true;
        GD.Save();
        // The terms were agreed before the save, so after the restart three seconds of waiting
        // lands on Title with no agree tap.
        Restart();
        Do("wait 3");
    }

    [Fact]
    public void OthersSwitchesSoundOffSavedAndFollowedAndOpensTheLinks()
    {
        ToTitle();
        // Turns both BGM and SE off. A second SE Off is refused because its button is disabled.
        Do("tap OnClick_OthersButton", "tap OnClick_BgmOffButton", "tap OnClick_SeOffButton");
        // Already off: its button is disabled.
        Assert.Contains("is disabled", Do("tap OnClick_SeOffButton"));
        string links = Do("tap OnClick_HelpButton", "tap OnClick_WikiButton", "tap OnClick_WriteReviewButton",
            "tap OnClick_QuestionnairesButton", "show");

        Assert.Contains("[url] http://apps.studio.example/oreno9/help/", links);
        Assert.Contains("[url] http://apps.studio.example/oreno9/wiki/", links);
        Assert.Contains("[url] market://details?id=com.example.mynine", links);
        Assert.Contains("[url] https://docs.google.com/forms/d/FORM_ID_PLACEHOLDER/viewform?usp=send_form", links);
        // The click sound is still played, but at volume 0, and nothing plays at full volume.
        Assert.Contains("[sound] se Sound/se_click (volume 0)", links);
        Assert.DoesNotContain("(volume 1)", links);
        Assert.Contains("Canvas/BgmOnButton: [button] interactable", links);
        Assert.Contains("Canvas/SeOffButton: [button] disabled", links);
        // From Title the title button is hidden and Back returns to Title.
        Assert.DoesNotContain("Canvas/TitleButton", links);
        Assert.Contains("is hidden", Do("tap OnClick_TitleButton"));
        Assert.Contains("[scene] Title", Do("tap OnClick_BackButton"));
        // The opening BGM starts muted once BGM is off.
        Assert.Contains("[sound] bgm Sound/bgm_opening (volume 0)", Do("tap OnClick_NewGameButton"));

        // Both switches were saved and are applied again after the restart.
        Restart();
        Do("wait 3");
        Assert.False(GD.PlayBGM);
        Assert.False(GD.PlaySE);
        Assert.Contains("[sound] se Sound/se_click (volume 0)", Do("tap OnClick_OthersButton"));
    }

    [Fact]
    public void OthersSoundOnAgainRaisesBgmAndSe()
    {
        ToTitle();
        Do("tap OnClick_OthersButton", "tap OnClick_BgmOffButton", "tap OnClick_SeOffButton");
        string on = Do("tap OnClick_BgmOnButton", "tap OnClick_SeOnButton", "show");

        // SE comes back at volume 1, while the BGM in the next check resumes at 0.8.
        Assert.Contains("[sound] se Sound/se_click (volume 1)", on);
        Assert.Contains("Canvas/BgmOnButton: [button] disabled", on);
        Assert.Contains("Canvas/SeOnButton: [button] disabled", on);
        // Back on, BGM resumes at 0.8.
        Do("tap OnClick_BackButton");
        Assert.Contains("[sound] bgm Sound/bgm_opening (volume 0.8)", Do("tap OnClick_NewGameButton"));
        Restart();
        Do("wait 3");
        Assert.True(GD.PlayBGM);
        Assert.True(GD.PlaySE);
    }

    [Fact]
    public void OthersFromMainNavigatesAndReturnsThere()
    {
        ToTitle();
        // Jumps straight into Main, so Others is opened from Main and shows its Title button.
        Do("scene Main", "tap OnClick_OthersButton");

        Assert.Contains("Canvas/TitleButton", Do("show"));
        // The controller-qualified taps pick which BackButton handler is meant when several scenes
        // have one.
        Assert.Contains("[scene] Others", Do("tap OnClick_CollectionButton", "tap CollectionController.OnClick_BackButton"));
        Assert.Contains("[scene] Others", Do("tap OnClick_PasswordButton", "tap InputCodeController.OnClick_BackButton"));
        Assert.Contains("[scene] Tutorial", Do("tap OnClick_TutorialButton"));
        // Closing a tutorial opened from Others returns to Others, not to Main.
        Assert.Contains("[scene] Others", Do("tap TutorialController.OnClick_CloseButton"));
        Assert.Contains("[scene] Main", Do("tap OthersController.OnClick_BackButton"));
        // Leaving for Title from Others also hides the banner ad.
        string title = Do("tap MainController.OnClick_OthersButton", "tap OnClick_TitleButton");
        Assert.Contains("[ads] hide banner", title);
        Assert.Contains("[scene] Title", title);
    }

    [Fact]
    public void HelpBackButtonsLeadToOthersMainAndTitle()
    {
        ToTitle();
        // From Title: no way to Main.
        string fromTitle = Do("scene Help", "show");
        Assert.DoesNotContain("Canvas/BottomBackAndMainButtons/Main", fromTitle);
        Assert.Contains("Canvas/BottomBackAndMainButtons/Title", fromTitle);
        Assert.Contains("is hidden", Do("tap OnClick_BackToMainButton"));
        Assert.Contains("[scene] Others", Do("tap HelpController.OnClick_BackButton"));
        // Returns to Title through Others, then opens Help again to use its Title button.
        Do("tap OthersController.OnClick_BackButton", "scene Help");
        Assert.Contains("[scene] Title", Do("tap OnClick_BackToTitleButton"));

        // From Main: no way to Title.
        string fromMain = Do("scene Main", "scene Help", "show");
        Assert.Contains("Canvas/BottomBackAndMainButtons/Main", fromMain);
        Assert.DoesNotContain("Canvas/BottomBackAndMainButtons/Title", fromMain);
        Assert.Contains("[scene] Main", Do("tap OnClick_BackToMainButton"));
    }

    [Fact]
    public void CollectionShowsWhatTheSaveCollectedWithDetails()
    {
        SaveCollection();
        string members = Do("tap OnClick_OthersButton", "tap OnClick_CollectionButton", "show");

        // Gallery slot n shows MemberList[(n - 1) * 5]; for example, slot 3 shows MemberList[10],
        // collected through index 2.
        Assert.Contains("Canvas/Member/MemberField/1/Name: " + Db.MemberList[0].Name, members);
        Assert.Contains("Canvas/Member/MemberField/3/Name: " + Db.MemberList[10].Name, members);
        Assert.Contains("Canvas/Member/MemberField/2/BackImage/Image: Sprites/Common/Icon/icon_lock", members);
        // The last of the 200 member slots is locked, so it is disabled.
        Assert.Contains("Canvas/Member/MemberField/200: [button] disabled", members);
        // From Title there is no way to Main.
        Assert.Contains("is hidden", Do("tap OnClick_BackToMainButton"));
        // A locked entry cannot be picked.
        Assert.Contains("the button is disabled", Do("press Canvas/Member/MemberField/2"));
        // Pressing a collected entry writes that member's personality into DetailText.
        Do("press Canvas/Member/MemberField/3");
        Assert.Contains("Canvas/DetailText: " + Db.MemberList[10].Personality, Do("show"));

        string coaches = Do("tap OnClick_CoachButton", "press Canvas/Coach/CoachField/2", "show");
        Assert.Contains("Canvas/Coach/CoachField/2/Name: " + Db.CoachList[1].Name, coaches);
        // Only coach index 1 is collected in this save, so coach slot 1 stays disabled.
        Assert.Contains("Canvas/Coach/CoachField/1: [button] disabled", coaches);
        Assert.Contains("Canvas/DetailText: " + Db.CoachList[1].Personality, coaches);
        // Switching tabs hides the member field.
        Assert.DoesNotContain("Canvas/Member/", coaches);

        string managers = Do("tap OnClick_ManagerButton", "press Canvas/Manager/ManagerField/1", "show");
        Assert.Contains("Canvas/DetailText: " + Db.ManagerList[0].Personality, managers);

        string titles = Do("tap OnClick_TitlesButton", "press Canvas/Title/TitleField/4", "show");
        // A collected title shows its own icon, while an uncollected one shows the lock icon.
        Assert.Contains("Canvas/Title/TitleField/4: Sprites/Common/Title/icon_title_4", titles);
        Assert.Contains("Canvas/Title/TitleField/5: Sprites/Common/Icon/icon_lock", titles);
        Assert.Contains("Canvas/DetailText: " + Db.TitleList[3].Comment, titles);

        Assert.Contains("[scene] Others", Do("tap CollectionController.OnClick_BackButton"));
        // From Title the Collection screen leaves to Title, and from Main to Main.
        Assert.Contains("[scene] Title", Do("tap OnClick_CollectionButton", "tap CollectionController.OnClick_BackToTitleButton"));
        Assert.Contains("[scene] Main", Do("scene Main", "tap MainController.OnClick_OthersButton",
            "tap OnClick_CollectionButton", "tap CollectionController.OnClick_BackToMainButton"));
    }

    [Fact]
    public void CompletionTitlesFollowTheCollectedCount()
    {
        // Titles 1 and 2 held with few entries collected are taken back on the next visit.
        SaveCollection(0, 1);
        // Visiting Collection recounts the completion titles and saves them, so the restart shows
        // both revoked.
        Do("tap OnClick_OthersButton", "tap OnClick_CollectionButton");
        Restart();
        Do("wait 3");
        Assert.False(GD.TitleCollectionList[0]);
        Assert.False(GD.TitleCollectionList[1]);

        // Half of the 218 entries (109) earns the first title, and the gallery shows slot 109.
        for (int i = 0; i < 109; i++)
        {
            GD.MemberCollectionList[i] = true;
        }
        GD.Save();
        string gallery = Do("tap OnClick_OthersButton", "tap OnClick_CollectionButton", "show");
        // Slot 109 shows MemberList[108 * 5], which is index 540, and the test asserts no
        // exception was printed while building the gallery.
        Assert.Contains("Canvas/Member/MemberField/109/Name: " + SingletonMonoBehaviour<DbData>.Instance.MemberList[108 * 5].Name, gallery);
        Assert.DoesNotContain("[exception]", gallery);
        // By the time Back is tapped, the count has earned title index 0 but not index 1.
        Do("tap OnClick_BackButton");
        Assert.True(GD.TitleCollectionList[0]);
        Assert.False(GD.TitleCollectionList[1]);

        // Once the full-collection title is held, nothing is recounted.
        GD.TitleCollectionList[0] = true;
        GD.TitleCollectionList[2] = true;
        GD.Save();
        Do("tap OnClick_OthersButton", "tap OnClick_CollectionButton");
        Assert.True(GD.TitleCollectionList[0]);
    }

    [Fact]
    public void CodesGiveOneTicketEachOnceAndSayWhatIsWrong()
    {
        // Builds the numbered code for 201601 through CipherUtil.Encryot, so it can be typed like
        // any other code.
        string numbered = new CipherUtil().Encryot("201601", "CODE_PASSWORD_PLACEHOLDER");
        ToTitle();
        Do("tap OnClick_InputCodeButton", "type Canvas/inputField ginsyaritarahukukuitai");
        string got = Do("tap OnClick_Transmission", "show");

        Assert.Contains("Canvas/Result: ちゅうせん券を1枚獲得しました。", got);
        // The send button stays disabled while a result is shown, so a repeat tap is refused.
        Assert.Contains("Canvas/TransmissionButton: [button] disabled", got);
        Assert.Contains("is disabled", Do("tap OnClick_Transmission"));
        Assert.Contains("Canvas/Result: ちゅうせん券を1枚獲得しました。", Do("wait 1", "show"));
        // The result is still up after 1 second and cleared by 1.6 seconds, and the button comes
        // back with it.
        string cleared = Do("wait 0.6", "show");
        Assert.Contains("Canvas/Result: \n", cleared.Replace("\r", ""));
        Assert.Contains("Canvas/TransmissionButton: [button] interactable", cleared);

        // Sending the same fixed code again is refused with a different message.
        Assert.Contains("Canvas/Result: このパスワードは既に使用されています。", Do("tap OnClick_Transmission", "show"));
        // The numbered code gives a ticket once, and its second use is refused.
        Assert.Contains("Canvas/Result: ちゅうせん券を1枚獲得しました。",
            Do("wait 1.6", "type Canvas/inputField " + numbered, "tap OnClick_Transmission", "show"));
        Assert.Contains("Canvas/Result: このパスワードは既に使用されています。", Do("wait 1.6", "tap OnClick_Transmission", "show"));
        // Both an empty input and the unencrypted number 201602 count as a wrong code.
        Assert.Contains("Canvas/Result: パスワードが違います。", Do("wait 1.6", "type Canvas/inputField ", "tap OnClick_Transmission", "show"));
        Assert.Contains("Canvas/Result: パスワードが違います。", Do("wait 1.6", "type Canvas/inputField 201602", "tap OnClick_Transmission", "show"));
        Assert.Contains("[scene] Others", Do("tap InputCodeController.OnClick_BackButton"));

        Restart();
        Do("wait 3");
        // Two accepted codes on a fresh save give exactly two saved tickets.
        Assert.Equal(2, GD.Ticket);
        Assert.True(GD.Code_3List[29]);
        // 201510, 201511, 201512, then 201601 after the turn of the year.
        Assert.True(GD.Code_0List[3]);
        Assert.False(GD.Code_0List[4]);
    }

    [Fact]
    public void DebugEditsTurnTicketsPointsAndSwitches()
    {
        ToTitle();
        string rows = Do("tap OnClick_DebugButton", "show");
        Assert.Contains("[scene] S99_Debug", rows);
        // EditArea row 2 holds the tickets, and a fresh save shows 0 there.
        Assert.Contains("Canvas/EditArea/2/InputField: [input] 0", rows);

        // Rows 1 to 3 set the turn, tickets and points, and Update writes them at once.
        Do("type Canvas/EditArea/1/InputField 30", "type Canvas/EditArea/2/InputField 7",
            "type Canvas/EditArea/3/InputField 300", "tap OnClick_UpdateButton");
        Assert.Equal(30, GD.Turn);
        Assert.Equal(7, GD.Ticket);
        Assert.Equal(300, GD.Point);

        // The ON2 then OFF2 pair leaves Debug_RandomEventFielder1 off. ON3 and ON4 take their
        // numbers from Input1 and Input2.
        Do("tap OnClick_EventTriggerONButton", "tap OnClick_EventTriggerONButton2", "tap OnClick_EventTriggerOFFButton2",
            "type Canvas/Input1 3", "tap OnClick_EventTriggerONButton3", "type Canvas/Input2 650", "tap OnClick_EventTriggerONButton4");
        Assert.True(GD.Debug_EventTrigger);
        Assert.False(GD.Debug_RandomEventFielder1);
        Assert.True(GD.Debug_LastScore);
        Assert.Equal(3, GD.Debug_LastScoreNum);
        Assert.True(GD.Debug_LastTeamPower);
        Assert.Equal(650, GD.Debug_LastTeamPowerNum);
        Assert.Contains("Canvas/Infomation2: 有効化しました。", Do("show"));
        // Turning the main switch off clears Debug_EventTrigger and shows a different message.
        Assert.Contains("Canvas/Infomation2: 無効化しました。", Do("tap OnClick_EventTriggerOFFButton", "show"));
        Assert.False(GD.Debug_EventTrigger);

        // UpdateBack writes the ticket value 8 before leaving, which the restart proves.
        Assert.Contains("[scene] Title", Do("type Canvas/EditArea/2/InputField 8", "tap OnClick_UpdateBackButton"));
        // Close leaves for Title without writing.
        Assert.Contains("[scene] Title", Do("tap OnClick_DebugButton", "tap OnClick_CloseButton"));
        Restart();
        Do("wait 3");
        Assert.Equal(30, GD.Turn);
        Assert.Equal(8, GD.Ticket);
        Assert.Equal(300, GD.Point);
    }

    [Fact]
    public void DebugFreshClearsRotationAndAllClearEmptiesTheSave()
    {
        ToTitle();
        // Rot is set in fielders, pitchers and bench list 2, so the test can see which lists Fresh
        // clears.
        GD.FielderList.Add(new MemberData(Db.MemberList[0], 0) { Rot = 1 });
        GD.PitcherList.Add(new MemberData(Db.MemberList[5], 0) { Rot = 2 });
        GD.SubMember2List.Add(new MemberData(Db.MemberList[10], 0) { Rot = 3 });
        GD.Ticket = 5;

        Assert.Contains("Canvas/Infomation: 解除しました。", Do("tap OnClick_DebugButton", "tap OnClick_FreshButton", "show"));
        Restart();
        Do("wait 3");
        // Fresh cleared Rot for fielders and pitchers and saved it, but left the bench member at
        // 3.
        Assert.Equal(0, GD.FielderList[0].Rot);
        Assert.Equal(0, GD.PitcherList[0].Rot);
        Assert.Equal(3, GD.SubMember2List[0].Rot);

        // AllClear returns to S0_Logo with the terms panel and clears tickets and roster in
        // memory.
        string cleared = Do("tap OnClick_DebugButton", "tap OnClick_AllClearButton", "wait 3", "show");
        Assert.Contains("[scene] S0_Logo", cleared);
        Assert.Contains("Canvas/PolicyPanel", cleared);
        Assert.Equal(0, GD.Ticket);
        Assert.Empty(GD.FielderList);
        Restart();
        Do("wait 3");
        // The cleared save persists, including the terms consent.
        Assert.Equal(0, GD.Ticket);
        Assert.False(GD.ConsentPolicy);
    }

    [Fact]
    public void MasterDataEditorShowsAndUpdatesARowOfTheDb()
    {
        ToTitle();
        // Two members in a roster list: DataUpdate rebuilds the roster after writing.
        GD.FielderList.Add(new MemberData(Db.MemberList[0], 0) { Grade = 1, Position = 3 });
        GD.FielderList.Add(new MemberData(Db.MemberList[5], 0) { Grade = 2, Position = 5 });
        Do("tap OnClick_DebugButton", "tap OnClick_DataEditButton", "press Canvas/TableInfo/Table/TableList/m_coach");
        // Typing serial_id 2 loads CoachList[1] into the name and price rows.
        string row = Do("type " + EditRows + "serial_id/Value 2", "show");
        Assert.Contains(EditRows + "name/Value: [input] " + Db.CoachList[1].Name, row);
        Assert.Contains(EditRows + "price/Value: [input] " + Db.CoachList[1].Price, row);

        // An empty key loads nothing: the row stays.
        Assert.Contains(EditRows + "name/Value: [input] " + Db.CoachList[1].Name,
            Do("type " + EditRows + "serial_id/Value ", "show"));
        // Reloads serial 2, then writes a new price and name.
        string updated = Do("type " + EditRows + "serial_id/Value 2", "type " + EditRows + "price/Value 3",
            "type " + EditRows + "name/Value 監督X", "tap OnClick_UpdateButton", "show");
        Assert.Contains("Canvas/Message: 更新しました。", updated);
        // Serials 1 and 6 (MemberList[0] and [5]) keep their order, grade and position after the
        // rebuild.
        Assert.Equal(new[] { 1, 6 }, GD.FielderList.ConvertAll(m => m.SerialId));
        Assert.Equal(5, GD.FielderList[1].Position);
        Assert.Equal(2, GD.FielderList[1].Grade);

        // UpdateBack writes unlock_turn 9 and returns to the debug screen.
        Assert.Contains("[scene] S99_Debug", Do("type " + EditRows + "unlock_turn/Value 9", "tap OnClick_UpdateBackButton"));
        // Back from the editor returns without writing.
        Assert.Contains("[scene] S99_Debug", Do("tap OnClick_DataEditButton", "tap DbDataEditController.OnClick_BackButton"));
        Restart();
        // The edited row was written where Db loads it from, so all three values come back after
        // the restart.
        Assert.Equal("監督X", Db.CoachList[1].Name);
        Assert.Equal(3, Db.CoachList[1].Price);
        Assert.Equal(9, Db.CoachList[1].UnlockTurn);
    }
}
