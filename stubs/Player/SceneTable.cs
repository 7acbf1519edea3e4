// Stands in for the Unity scene files (*.unity, the inspector wiring and the prefabs) that are not
// here. For each scene the code names it builds the game objects, adds the scene's components and
// gives their serialized fields the values the scene file would give: scene names and BGM names for
// the string fields, and a fresh object (or the one at a given path) for each GameObject, component
// or Sprite field; it wires each button's onClick to the handlers the scene file calls, with their
// argument. The engine stand-in calls Build from Engine.LoadSceneNow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The scenes of the game: per scene the components on its objects, the object layout the code
/// relies on (objects a field shares with a path the code looks up, first sprites, first texts)
/// and, in one table for all scenes, the string values by field name.
/// </summary>
public static class SceneTable
{
    /// <summary>
    /// Builds the objects of the scene; false for a name that is not a scene.
    /// </summary>
    public static bool Build(string sceneName)
    {
        Action<Scene> build;
        if (sceneName == null || !Scenes.TryGetValue(sceneName, out build))
        {
            return false;
        }
        Covers.Clear();
        Scene scene = new Scene(sceneName);
        build(scene);
        scene.Finish();
        return true;
    }

    /// <summary>
    /// The panels of the loaded scene that the scene file draws over the whole screen: while one is
    /// shown it takes every click outside it.
    /// </summary>
    public static readonly List<GameObject> Covers = new List<GameObject>();

    // ------------------------------------------------------------------------------------------
    // String fields, by field name (the same name means the same thing in every class).
    // ------------------------------------------------------------------------------------------

    static readonly Dictionary<string, string> Strings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        // scene names
        { "UsualScenesName", "Title" }, { "FirstBootScenesName", "Title" }, { "titleScenesName", "Title" },
        { "OpeningScenesName", "Opening" }, { "DefaultMemberScenesName", "DefaultMember" },
        { "TutorialScenesName", "Tutorial" }, { "MainScenesName", "Main" }, { "Main2ScenesName", "Main2" },
        { "MyTeamScenesName", "MyTeam" }, { "myTeamDetailsScenesName", "MyTeamDetails" },
        { "ScoutScenesName", "Scout" }, { "TrainingScenesName", "Training" }, { "EventScenesName", "Event" },
        { "MatchScenesName", "Match" }, { "enemyTeamScenesName", "EnemyTeam" },
        { "DeleteMemberScenesName", "DeleteMember" }, { "DraftScenesName", "Draft" },
        { "EndingScenesName", "Ending" }, { "ExpExchangeScenesName", "ExpExchange" },
        { "CoachSelectScenesName", "CoachSelect" }, { "ManagerScenesName", "ManagerSelect" },
        { "ContributeScenesName", "Contribute" }, { "OthersScenesName", "Others" }, { "helpScenesName", "Help" },
        { "collectionScenesName", "Collection" }, { "InputCodeScenesName", "InputCode" },

        // BGM: title, opening, the three school-year bands of the main screens, event, match, draft,
        // ending and My Team; menu screens reached from Main use the first band.
        { "UsualScenesBgm", "bgm_title" }, { "FirstBootScenesBgm", "bgm_title" }, { "titleScenesBgm", "bgm_title" },
        { "titleSceneBgm", "bgm_title" }, { "titleScenensBgm", "bgm_title" },
        { "OpeningScenesBgm", "bgm_opening" }, { "DefaultMemberScenesBgm", "bgm_opening" },
        { "MainScenesBgm", "bgm_main1" }, { "mainScenensBgm", "bgm_main1" },
        { "MainScenesBgm1", "bgm_main1" }, { "MainScenesBgm2", "bgm_main2" }, { "MainScenesBgm3", "bgm_main3" },
        { "ContinueScenesBgm1", "bgm_main1" }, { "ContinueScenesBgm2", "bgm_main2" }, { "ContinueScenesBgm3", "bgm_main3" },
        { "CoachSelectScenesBgm", "bgm_main1" }, { "ManagerScenesBgm", "bgm_main1" }, { "ExpExChangeScenesBgm", "bgm_main1" },
        { "ScoutScenesBgm", "bgm_main1" }, { "trainingScenesBgm", "bgm_main1" }, { "ContributeScenesBgm", "bgm_main1" },
        { "OthersScenesBgm", "bgm_main1" }, { "otherScenensBgm", "bgm_main1" }, { "helpScenesBgm", "bgm_main1" },
        { "collectionScenesBgm", "bgm_main1" }, { "InputCodeScenesBgm", "bgm_main1" },
        { "DeleteMemberScenesBgm", "bgm_main1" },
        { "EventScenesBgm", "bgm_event" }, { "MatchScenesBgm", "bgm_match" }, { "enemyTeamScenesBgm", "bgm_match" },
        { "DraftScenesBgm", "bgm_draft" }, { "EndingScenesBgm", "bgm_ending" },
        { "MyTeamScenesBgm", "bgm_myteam" }, { "myTeamDetailsScenesBgm", "bgm_myteam" },

        // DispController: the shared member table
        { "DataPath", "Canvas/MemberField/Member" },
        // LogoController's ad-network ids and keys (Zucks*) stay empty: nothing reads them.
    };

    // ------------------------------------------------------------------------------------------
    // The scenes
    // ------------------------------------------------------------------------------------------

    static readonly Dictionary<string, Action<Scene>> Scenes = new Dictionary<string, Action<Scene>>
    {
        ["S0_Logo"] = s =>
        {
            // The singletons live from here on (each keeps itself with DontDestroyOnLoad).
            foreach (string name in new[] { "GameData", "DbData", "SoundManager", "FadeFilter", "AdGenerationManager", "StoreController" })
            {
                s.Singleton(name);
            }
            // Title destroys a LogoController still alive, so it sits on a persistent object.
            s.Persist(s.Obj("LogoController", "LogoController"));
        },

        ["Title"] = s =>
        {
            // Continue hands a finished training/event/match to the process on the same object.
            s.Obj("TitleController", "TitleController", "TrainingNextScenesProcess", "EventNextScenesProcess", "MatchNextScenesProcess");
            s.Obj("GAv3", "GoogleAnalyticsV3");
            // Title's code has debug buttons (the background toggle), so the debug menu opens here.
            s.DebugButton();
            s.At("YesButton", "Canvas/Confirm/YesButton");
            s.At("NoButton", "Canvas/Confirm/NoButton");
            s.Img("BackGround", "BackGroung1");
            // The title's own buttons (PolicyButton is one of them, SetButtonList); the terms panel
            // holds the agreement and its two links, the panel shown after Disagree its Back.
            s.Btns("Canvas/", "Policy", "NewGame", "Continue", "MyTeam", "Ranking", "Others", "InputCode",
                "Debud_BackgroundChange");
            s.Btns("Canvas/PolicyPanel/", "PrivacyPolicy", "AppPolicy", "Agree", "Disagree");
            s.Btn("Canvas/NeedAgreePanel/BackButton", "OnClick_BackButton");
            // Both terms panels are drawn over the whole screen until the terms are agreed.
            s.Cover("Canvas/PolicyPanel");
            s.Cover("Canvas/NeedAgreePanel");
            s.Btn("Canvas/Confirm/YesButton", "OnClick_YesButton");
            s.Btn("Canvas/Confirm/NoButton", "OnClick_NoButton");
        },

        ["Opening"] = s =>
        {
            s.Obj("OpeningController", "OpeningController", "TextController");
            TextField(s, "Canvas/TextField");
            s.Btn("Canvas/SkipButton", "OnClick_SkipButton");
        },

        ["DefaultMember"] = s =>
        {
            s.Obj("DefaultMenberController", "DefaultMenberController");
            TeamScreen(s);
            s.At("AcceptYesNutton", "Canvas/Accept/AcceptYesNutton");
            s.At("TutorialYesButton", "Canvas/Tutorial/TutorialYesButton");
            // Re-roll and Start sit in Buttons, which the Start button hides; the rows are those
            // SetButtonList locks while the ace question (Accept) is open; then Accept's and the
            // tutorial prompt's buttons.
            s.At("MemberResetButton", "Canvas/Buttons/MemberResetButton");
            s.Btn("Canvas/Buttons/MemberResetButton", "OnClick_MemberResetButton");
            s.Btn("Canvas/Buttons/StartButton", "OnClick_StartButton");
            Rows(s, 10);
            s.Btn("Canvas/Accept/AcceptYesNutton", "OnClick_YesButton");
            s.Btn("Canvas/Accept/NoButton", "OnClick_NoButton");
            s.Btn("Canvas/Tutorial/TutorialYesButton", "OnClick_TutorialYes");
            s.Btn("Canvas/Tutorial/TutorialNoButton", "OnClick_TutorialNo");
        },

        ["Tutorial"] = s =>
        {
            s.Obj("TutorialController", "TutorialController");
            s.Count("TutorialImageList", 5);
            // Start does not set the first page, so the scene shows it.
            s.Img("Background", "TutorialImageList0");
            s.Btns("Canvas/", "Prev", "Next", "Close");
        },

        // Main's member rows get their click triggers from the code (press a row); Main2's rows are
        // the scene's buttons.
        ["Main"] = s => MainScreen(s, "MainController"),
        ["Main2"] = s =>
        {
            MainScreen(s, "Main2Controller");
            Rows(s, 10);
        },

        ["MyTeam"] = s =>
        {
            s.Obj("MyTeamController", "MyTeamController");
            TeamScreen(s);
            ChangeButtons(s);
            Disp(s, 1);
            Rows(s, 10);
            OrderButtons(s, "MyTeamController", 1, false);
            s.Btn("Canvas/RightButtons/AutoSortButton", "OcClick_AutoSortButton");
            // The member data button is disabled until a row is chosen.
            s.Btn("Canvas/myTeamDetailsButton", "OnClick_MemberDataButton");
            s.Btn("Canvas/BackButton", "OnClick_BackButton");
        },

        ["MyTeamDetails"] = s =>
        {
            s.Obj("MyTeamDetails", "MyTeamDetails");
            AbilityRows(s, "Canvas/MyTeamDetails/MyTeamDetailsField");
            // The three ability pages' tabs and the way back to My Team.
            s.Btns("Canvas/MyTeamDetails/", "FielderAbility", "PitcherAbility", "DefenceAbility");
            s.Btn("Canvas/BackButton", "OnClick_BackButton");
        },

        ["Scout"] = s =>
        {
            s.Obj("ScoutController", "ScoutController");
            s.At("MemberFieldObj", "Canvas/Scout/MemberField");
            s.At("Data", "Canvas/Scout/MemberField/Member/DataField/Data");
            s.At("SwitchDispButton2Obj", "Canvas/Scout/SwitchDispButtons2");
            s.At("StarMemberObj", "Canvas/Scout/StarMember");
            s.At("CoachObj", "Canvas/Scout/Coach");
            s.At("ManagerObj", "Canvas/Scout/Manager");
            s.At("ConfirmYesButton", "Canvas/ConfirmObj/ConfirmYesButton");
            s.At("confirmText", "Canvas/ConfirmObj/confirmText");
            s.At("MainButton", "Canvas/BottomButtons/MainButton");
            s.At("BackButton", "Canvas/BottomButtons/BackButton");
            // The consent dialog (hidden by Start, never shown) holds its Yes button.
            s.At("Consent", "Canvas/Consent");
            s.Btn("Canvas/Consent/ConsentPolicyYesButton", "OnClick_ConsentPolicyYesButton");
            // The star tab, the draw and the result panels hold their own parts.
            Under(s, "Canvas/Scout/StarMember/", "LotteryTicketText", "CollectCountTextObj", "StartLotteryButton_TiketObj", "StartLotteryButton_MoneyObj");
            Under(s, "Canvas/LotteryObj/", "LotteryImageObj", "LotteryAcceptButtonObj");
            s.At("LotteryImage", "Canvas/LotteryObj/LotteryImageObj");
            Under(s, "Canvas/ResultObj/", "ResultCharaImageObj", "ResultTextObj", "CollectCountObj", "CommentObj");
            s.At("CollectCountTextObj_Result", "Canvas/ResultObj/CollectCountObj/CollectCountTextObj_Result");
            // The display tabs compare their sprite with Equals: the fielder tab starts selected.
            const string tabs = "Canvas/Scout/SwitchDispButtons2/";
            s.Img(tabs + "FielderButton", "FielderImage1");
            s.Img(tabs + "PitcherButton", "PitcherImage0");
            s.Img(tabs + "DefenceButton", "DefenceImage0");
            s.Img(tabs + "BattingOrderButton", "BattingImage0");
            s.Img(tabs + "DispChangeButton", "DispChangeImage0");
            s.Btn(tabs + "FielderButton", "OnClick_FieldAbilityButton");
            s.Btn(tabs + "PitcherButton", "OnClick_PitcherAbilityButton");
            s.Btn(tabs + "DefenceButton", "OnClick_DefensceAbilityButton");
            s.Btn(tabs + "BattingOrderButton", "OnClick_BattingAbilityButton");
            s.Btn(tabs + "DispChangeButton", "OnClick_DispChangeButton");
            // The four tabs sit in TabObj, hidden during a draw and a result.
            foreach (string tab in new[] { "Member", "StarMember", "Coach", "Manager" })
            {
                s.At(tab + "TabButton", "Canvas/TabObj/" + tab + "TabButton");
                s.Btn("Canvas/TabObj/" + tab + "TabButton", "OnClick_" + tab + "Button");
            }
            // The staff slots (nine coaches, nine managers); the rows are the code's own (press).
            for (int i = 1; i <= 9; i++)
            {
                s.Btn("Canvas/Scout/Coach/Chara" + i, "OnClick_Coach " + i);
                s.Btn("Canvas/Scout/Manager/Chara" + i, "OnClick_Manager " + i);
            }
            // The star tab's draw by ticket and paid draw (store product 2, the lottery ticket).
            s.Btn("Canvas/Scout/StarMember/StartLotteryButton_TiketObj", "OnClick_LotteryButton 0");
            s.Btn("Canvas/Scout/StarMember/StartLotteryButton_MoneyObj", "OnClick_BuyItem 2");
            s.Btn("Canvas/LotteryNoticeObj/LotteryNoticeOKButton", "OnClick_LotteryNoticeOKButton");
            s.Btn("Canvas/ConfirmObj/ConfirmYesButton", "OnClick_YesButton");
            s.Btn("Canvas/ConfirmObj/NoButton", "OnClick_NoButton");
            s.Btn("Canvas/LotteryObj/LotteryAcceptButtonObj", "OnClick_LotteryConfirmButton");
            s.Btn("Canvas/ResultObj/ConfirmButton", "OnClick_ConfirmButton");
            s.Btn("Canvas/BottomButtons/MainButton", "OnClick_MainButton");
            s.Btn("Canvas/BottomButtons/BackButton", "OnClick_BackButton");
            s.Prefab("DataPrefab", new[] { "Button", "Image" },
                "New:Image", "Frame:Image", "Frame2:Image", "Name:Text", "Price:Text",
                "Data1:Text", "Data2:Text", "Data3:Text", "Data4:Text", "Data5:Text",
                "Data6:Text", "Data7:Text", "Data8:Text", "Data9:Text");
        },

        ["Training"] = s =>
        {
            s.Obj("TrainingController", "TrainingController", "TrainingNextScenesProcess", "TextController");
            TextField(s, "Canvas/Result/TextField");
            s.At("training", "Canvas/Training");
            Under(s, "Canvas/Training/", "moveZone", "stopZone1", "stopZone2", "stopZone3", "stopZone4", "stopZone5", "target", "TapButton");
            // The bar runs across a 400-wide zone centred on 0 (the code's comment: right edge 200).
            s.Size("moveZone", 400, 65);
            s.At("trainingInfo", "Canvas/TrainingInfo");
            s.At("trainingInfoText", "Canvas/TrainingInfo/trainingInfoText");
            foreach (string d in new[] { "A", "B", "C", "D", "E", "F" })
            {
                string group = d == "A" || d == "B" || d == "C" ? "Canvas/trainingButtonGroup1/" : "Canvas/trainingButtonGroup2/";
                s.At("training" + d + "1Button", group + "training" + d + "1Button");
                s.At("training" + d + "2Button", group + "training" + d + "2Button");
                // The first tap shows the drill, the second (its confirm button) starts it; the
                // handlers of B-F are spelt "Onclick".
                string handler = (d == "A" ? "OnClick" : "Onclick") + "_Training" + d;
                s.Btn(group + "training" + d + "1Button", handler + "1Button");
                s.Btn(group + "training" + d + "2Button", handler + "2Button");
            }
            s.At("trainingButtonGroup1", "Canvas/trainingButtonGroup1");
            s.At("trainingButtonGroup2", "Canvas/trainingButtonGroup2");
            s.At("result", "Canvas/Result");
            for (int i = 1; i <= 9; i++)
            {
                s.At("Up" + i + "Image", "Canvas/TrainingInfo/Up" + i + "Image");
            }
            // Back, hidden once a drill starts; the stop button sits in the drill panel.
            s.Btn("Canvas/bottomBackButton", "OnClick_BackButton");
            s.Btn("Canvas/Training/TapButton", "OnClick_TapButton");
        },

        ["Event"] = s =>
        {
            s.Obj("EventController", "EventController", "EventNextScenesProcess", "TextController");
            TextField(s, "Canvas/TextField");
            s.At("EventTextObj", "Canvas/TextField/Text");
            s.At("MemberImage", "Canvas/MemberImageObj");
        },

        ["Match"] = s =>
        {
            s.Obj("MatchController", "MatchController", "MatchNextScenesProcess");
            // Match's code has a debug button (the debug log toggle), so the debug menu opens here.
            s.DebugButton();
            s.At("Match", "Canvas/Match");
            s.At("Debug_Log", "Canvas/Match/Debug/DebugLog");
            // The score cells are found under these boards, shown before they are looked up.
            s.At("ScoreBoard1", "Canvas/ScoreBoards/ScoreBoard1");
            s.At("ScoreBoard2", "Canvas/ScoreBoards/ScoreBoard2");
            s.At("MatchTotalScore1Obj", "Canvas/ScoreBoards/ScoreBoard1/Total1");
            s.At("MatchTotalScore2Obj", "Canvas/ScoreBoards/ScoreBoard1/Total2");
            s.At("ResultTotalScore1Obj", "Canvas/ScoreBoards/ScoreBoard2/Total1");
            s.At("ResultTotalScore2Obj", "Canvas/ScoreBoards/ScoreBoard2/Total2");
            // The running totals are added to as numbers (Convert.ToInt32 of the text).
            s.Txt("MatchTotalScore1Obj", "0");
            s.Txt("MatchTotalScore2Obj", "0");
            // The three stages: before the match, the match (score board), the result; then the
            // SNS prompt.
            Under(s, "Canvas/BeforeMatch/", "EnemyTeamNameObj", "EnemyCommentObj", "MemberImage", "OrderSettingButton", "EnemyTeamButton", "MatchButton");
            Under(s, "Canvas/Match/", "MatchEnemyTeamNameObj", "SkillText", "NextButton");
            Under(s, "Canvas/MatchResult/", "ResultEnemyTeamNameObj", "MyTeamScoreTextObj", "ResultHyphenText", "EnemyTeamScoreTextObj",
                "ResultImageObj", "ResultTextArea", "NextSceneButton");
            s.At("ResultTextObj", "Canvas/MatchResult/ResultTextArea/ResultTextObj");
            Under(s, "Canvas/SNS/", "SNSHeadTextObj", "FacebookButton", "TwitterButton", "LineButton");
            s.Btns("Canvas/BeforeMatch/", "OrderSetting", "EnemyTeam", "Match");
            s.Btn("Canvas/Match/NextButton", "OnCilck_NextButton");
            s.Btn("Canvas/Match/Debug/HideDebugText", "OnClick_HideDebugText");
            s.Btn("Canvas/MatchResult/NextSceneButton", "OnClick_NextSceneButton");
            s.Btns("Canvas/SNS/", "Facebook", "Twitter", "Line", "CloseSNS");
        },

        ["EnemyTeam"] = s =>
        {
            s.Obj("EnemyTeamController", "EnemyTeamController");
            TeamScreen(s);
            Disp(s, 2);
            Rows(s, 10);
            s.Btn("Canvas/BackButton", "EnemyTeamController.OnClick_BackButton");
        },

        ["DeleteMember"] = s =>
        {
            s.Obj("DeleteMemberController", "DeleteMemberController");
            TeamScreen(s);
            Disp(s, 3);
            s.At("ConfirmYesButton", "Canvas/Confirm/ConfirmYesButton");
            // Eleven bench rows: the ten waiting members and the newcomer.
            Rows(s, 11);
            s.Btn("Canvas/Confirm/ConfirmYesButton", "OnClick_YesButton");
            s.Btn("Canvas/Confirm/NoButton", "OnClick_NoButton");
        },

        ["Draft"] = s =>
        {
            s.Obj("DraftController", "DraftController", "TextController");
            TeamScreen(s);
            s.At("SwitchDispButtons", "Canvas/SwitchDispButtons");
            // The draft story is told on the Selected panel, shown once a pick is accepted.
            TextField(s, "Canvas/Selected/TextField");
            s.At("ConfirmUpdateMemberText", "Canvas/ConfirmUpdateMemberObj/ConfirmUpdateMemberText");
            s.At("ResultInfomationText", "Canvas/ResultInfomationObj/ResultInfomationText");
            Rows(s, 10);
            s.Btn("Canvas/Confirm/YesButton", "OnClick_YesButton");
            s.Btn("Canvas/Confirm/NoButton", "OnClick_NoButton");
            // The question whether to overwrite a My Team duplicate, then its result.
            s.Btn("Canvas/ConfirmUpdateMemberObj/UpdateMemberButtonYes", "OnClick_UpdateMemberButtonYes");
            s.Btn("Canvas/ConfirmUpdateMemberObj/UpdateMemberButtonNo", "OnClick_UpdateMemberButtonNo");
            s.Btn("Canvas/ResultInfomationObj/ResultInfomationYes", "OnClick_ResultInfomationYes");
        },

        ["Ending"] = s =>
        {
            s.Obj("EndingController", "EndingController", "TextController");
            TextField(s, "Canvas/TextField");
            Under(s, "Canvas/Sns/", "FacebookButton", "TwitterButton", "LineButton");
            s.Btns("Canvas/Sns/", "Facebook", "Twitter", "Line", "CloseSNS");
        },

        ["ExpExchange"] = s =>
        {
            s.Obj("ExpExchangeController", "ExpExchangeController");
            AbilityRows(s, "Canvas/ExpExchange/ExpExchangeField");
            s.At("UseSeasoningButtonObj", "Canvas/UseButtonsObj/UseSeasoningButtonObj");
            s.At("UsePreservativeButtonObj", "Canvas/UseButtonsObj/UsePreservativeButtonObj");
            s.At("InfomationTextObj", "Canvas/Infomation/InfomationTextObj");
            // The tabs, each ability row's button with its row number, paging and Back.
            s.Btns("Canvas/ExpExchange/ExpExchangeField/", "FielderAbility", "PitcherAbility", "DefenceAbility");
            for (int i = 1; i <= 8; i++)
            {
                s.Btn("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + i + "/Button", "OnClick_ExpExchangeButton " + i);
            }
            s.Btns("Canvas/", "PreviousMember", "NextMember", "Back");
            // The use buttons, then their confirms (the seasoning is store product 3) and the notice.
            s.Btn("Canvas/UseButtonsObj/UseSeasoningButtonObj", "OnClick_UseSeasoningButton");
            s.Btn("Canvas/UseButtonsObj/UsePreservativeButtonObj", "OnClick_UsePreservativeButton");
            s.Btn("Canvas/ConfirmSeasoningObj/BuyItemButton", "OnClick_BuyItem 3");
            s.Btn("Canvas/ConfirmSeasoningObj/SeasoningNoButton", "OnClick_SeasoningNoButton");
            s.Btn("Canvas/ConfirmPreservativeObj/PreservativeYesButton", "OnClick_PreservativeYesButton");
            s.Btn("Canvas/ConfirmPreservativeObj/PreservativeNoButton", "OnClick_PreservativeNoButton");
            s.Btn("Canvas/Infomation/InfomationOKButton", "OnClick_InfomationOKButton");
            // The seasoning consent dialog, which the code never shows, holds its two buttons.
            s.Btn("Canvas/Consent/ConsentPolicyContinue", "OnClick_ConsentPolicyContinue");
            s.Btn("Canvas/Consent/ConsentPolicyBack", "OnClick_ConsentPolicyBack");
            s.Obj("Canvas/Consent").SetActive(false);
        },

        ["CoachSelect"] = s => StaffSelect(s, "Coach"),
        ["ManagerSelect"] = s => StaffSelect(s, "Manager"),

        ["Contribute"] = s =>
        {
            s.Obj("ContributeController", "ContributeController");
            s.At("ResultText", "Canvas/Result/ResultText");
            // The items by store product number (STORE_PRODUCT: Sponser 0, FacilityLevelUp 1).
            s.Btn("Canvas/SponsorButton", "OnClick_SponsorButton 0");
            s.Btn("Canvas/FacilityButton", "OnClick_FacilityButton 1");
            s.Btn("Canvas/SpecifyButton", "OnClick_SpecifyButton");
            s.Btn("Canvas/BackButton", "OnClick_BackButton");
            s.Btn("Canvas/Result/ResultButon", "OnClick_ResultButon");
            // The restore button sits in Restore, which Start hides (nothing shows it again).
            s.Btn("Canvas/Restore/RestoreButton", "OnClick_RestoreButton");
        },

        ["Others"] = s =>
        {
            s.Obj("OthersController", "OthersController");
            s.At("Head", "Canvas/Head");
            // Each button at its field's object (Canvas/TitleButton, hidden from Title, among them).
            s.Btns("Canvas/", "BgmOn", "BgmOff", "SeOn", "SeOff", "Help", "Wiki", "Collection", "GodApp1", "GodApp2",
                "WriteReview", "Questionnaires", "Title", "Back", "Password", "Tutorial");
        },

        ["Help"] = s =>
        {
            s.Obj("HelpController", "HelpController");
            BackAndMainButtons(s);
        },

        ["Collection"] = s =>
        {
            s.Obj("CollectionController", "CollectionController");
            s.At("Head", "Canvas/Head");
            s.At("BackToMainButton", "Canvas/BottomBackAndMainButtons/Main");
            s.At("BackToTitleButton", "Canvas/BottomBackAndMainButtons/Title");
            foreach (string panel in new[] { "Member", "Coach", "Manager", "Title" })
            {
                s.At(panel, "Canvas/" + panel);
                s.At(panel + "Field", "Canvas/" + panel + "/" + panel + "Field");
                // The panel's tab button shows the tab image.
                string tab = (panel == "Title" ? "Titles" : panel) + "Button";
                s.At(panel + "TabImage", "Canvas/" + tab);
                s.Btn("Canvas/" + tab, "OnClick_" + tab);
            }
            // The items' buttons get their listeners from the code (press them).
            BackAndMainButtons(s);
            // Only the player list scrolls; its bar is a child of the Member panel.
            s.Obj("Canvas/Member/Scrollbar", "Scrollbar");
            s.Prefab("DataPrefab", new[] { "Button", "Image" }, "Name:Text", "BackImage:Image", "BackImage/Image:Image", "Frame2:Image");
            s.Prefab("TitlePrefab", new[] { "Image", "Button" }, "Frame:Image");
        },

        ["InputCode"] = s =>
        {
            s.Obj("InputCodeController", "InputCodeController");
            s.Btn("Canvas/TransmissionButton", "OnClick_Transmission");
            s.Btn("Canvas/BackButton", "OnClick_BackButton");
        },

        ["S98_DbDataEdit"] = s =>
        {
            s.Obj("DbDataEditController", "DbDataEditController");
            s.Asset("DbFile", LoadTableDefinition);
            s.At("Contents", "Canvas/ColumnsInfo/ScrollView/Contents");
            s.Prefab("TableSelectButtonPrefab", new[] { "Button", "Image" }, "Text:Text");
            foreach (string prefab in new[] { "IntegerColumnPrefab", "TextColumnPrefab", "MultiTextColumnPrefab" })
            {
                s.Prefab(prefab, new string[0], "Title:Text", "Value:InputField", "Value/Text:Text");
            }
            // The table buttons get their listeners from the code (press them).
            s.Btns("Canvas/", "Update", "UpdateBack", "Back");
        },

        ["S99_Debug"] = s =>
        {
            s.Obj("DebugController", "DebugController");
            for (int i = 1; i <= 3; i++)
            {
                s.Obj("Canvas/EditArea/" + i + "/InputField", "InputField");
            }
            s.Btns("Canvas/", "Update", "UpdateBack", "Fresh", "AllClear", "Close", "DataEdit");
            // The four switches, each an ON and an OFF button (the first without a number).
            for (int i = 1; i <= 4; i++)
            {
                string n = i == 1 ? "" : i.ToString();
                s.Btn("Canvas/EventTriggerONButton" + n, "OnClick_EventTriggerONButton" + n);
                s.Btn("Canvas/EventTriggerOFFButton" + n, "OnClick_EventTriggerOFFButton" + n);
            }
        },
    };

    // ------------------------------------------------------------------------------------------
    // Parts several scenes share
    // ------------------------------------------------------------------------------------------

    /// <summary>
    /// The shared member table: the fields that are the objects the code also finds by path.
    /// </summary>
    static void TeamScreen(Scene s)
    {
        const string right = "Canvas/RightInfoField/Member/";
        s.At("MemberField", "Canvas/MemberField");
        s.At("Member", "Canvas/MemberField/Member");
        s.At("RightInfoField", "Canvas/RightInfoField");
        s.At("RightButtons", "Canvas/RightButtons");
        s.At("BackImage", right + "BackImage");
        s.At("MemberImage", right + "BackImage/MemberImage");
        s.At("MemberName", right + "Name");
        s.At("Grade", right + "Grade");
        s.At("RightRot", right + "Rot");
        s.At("FielderAbilityImage", "Canvas/MemberField/Member/Fielder/FielderAbilityImage");
        s.At("PitcherAbilityImage", "Canvas/MemberField/Member/Pitcher/PitcherAbilityImage");
        s.At("SubAbilityImage", "Canvas/MemberField/Member/Sub/SubAbilityImage");
        s.At("BenchAbilityImage", "Canvas/MemberField/Member/Bench/BenchAbilityImage");
    }

    /// <summary>
    /// Batting-order and position change buttons: the code reads the mode from their sprite.
    /// </summary>
    static void ChangeButtons(Scene s)
    {
        s.At("BattingOrderChangeButton", "Canvas/RightButtons/BattingOrderChangeButton");
        s.At("DefenceChangeButton", "Canvas/RightButtons/DefenceChangeButton");
        s.Img("BattingOrderChangeButton", "BattingOrderChangeImage0");
        s.Img("DefenceChangeButton", "DefenceChangeImage0");
    }

    /// <summary>
    /// DispController with its display tabs and letters/numbers switch, each passing the screen's
    /// team type (0 own team, 1 My Team, 2 the opponent, 3 the roster cut: the cases of its
    /// switches). ResetDispImage loads the unselected tab sprites from Resources and the tabs
    /// compare with the fields, so the fields are those same assets.
    /// </summary>
    static void Disp(Scene s, int teamType)
    {
        s.Obj("DispController", "DispController");
        string[][] tabs =
        {
            new[] { "FielderButton", "FielderImage", "btn_fielder", "OnClick_FieldAbilityButton" },
            new[] { "PitcherButton", "PitcherImage", "btn_pitcher", "OnClick_PitcherAbilityButton" },
            new[] { "DefenceButton", "DefenceImage", "btn_defense", "OnClick_DefensceAbilityButton" },
            new[] { "BattingOrderButton", "BattingImage", "btn_batting", "OnClick_BattingAbilityButton" },
        };
        foreach (string[] tab in tabs)
        {
            s.At(tab[0], "Canvas/SwitchDispButtons/" + tab[0]);
            s.Res(tab[1] + "0", "Sprites/Common/Button/" + tab[2] + "_0");
            s.Res(tab[1] + "1", "Sprites/Common/Button/" + tab[2] + "_1");
            // The fielder tab starts selected.
            s.Img(tab[0], tab[1] + (tab[0] == "FielderButton" ? "1" : "0"));
            s.Btn("Canvas/SwitchDispButtons/" + tab[0], "DispController." + tab[3] + " " + teamType);
        }
        s.At("DispChangeButton", "Canvas/SwitchDispButtons/DispChangeButton");
        s.Img("DispChangeButton", "DispChangeImage0");
        s.Btn("Canvas/SwitchDispButtons/DispChangeButton", "DispController.OnClick_DispChangeButton " + teamType);
    }

    static void MainScreen(Scene s, string controller)
    {
        s.Obj(controller, controller);
        TeamScreen(s);
        ChangeButtons(s);
        Disp(s, 0);
        Under(s, "Canvas/BottomMenu/", "ScoutButton", "TrainingButton", "ContributeButton", "OthersButton", "CoachButton", "ManagerButton", "ExpExchangeButton");
        // The second exchange button serves the order-setting visit from Match, when the bottom
        // menu is hidden and the back button shown.
        s.At("ExpExchangeButton2", "Canvas/BottomBackButton/ExpExchangeButton2");
        s.At("InfomationText", "Canvas/InfomationPanel/InfomationText");
        s.At("InfomationButton", "Canvas/InfomationPanel/InfomationButton");
        // The bottom menu; the back button to Match and the second exchange button sit in
        // BottomBackButton, which the code hides unless the visit is the order setting from Match.
        s.Btns("Canvas/BottomMenu/", "Scout", "Training", "Contribute", "Others");
        s.Btn("Canvas/BottomMenu/CoachButton", "OnClick_CoachSelectButton");
        s.Btn("Canvas/BottomMenu/ManagerButton", "OnClick_ManagerSelectButton");
        s.Btn("Canvas/BottomMenu/ExpExchangeButton", "OnClick_ExpExChangeButton");
        s.Btn("Canvas/BottomBackButton/ExpExchangeButton2", "OnClick_ExpExChangeButton");
        s.Btn("Canvas/BottomBackButton/BackButton", "OnClick_BackButton");
        // The notices panel closes on its button (interactable one second after Start).
        s.Btn("Canvas/InfomationPanel/InfomationButton", "OnClick_RotInfomationButton");
        OrderButtons(s, controller, 0, true);
        s.Btn("Canvas/RightButtons/AutoSortButton", controller + ".OnClick_AutoSortButton");
        s.Btn("Canvas/AdButton", "OnClick_AdButton");
        s.Btn("Canvas/AdPanel/AdButtonYes", "OnClick_AdButtonYes");
        s.Btn("Canvas/AdPanel/AdButtonNo", "OnClick_AdButtonNo");
    }

    /// <summary>
    /// The order buttons of Main, Main2 and My Team: the controller's own batting-order and
    /// position modes (DispController's would toggle the same sprites a second time, D34), the
    /// auto-sort confirm whose Yes sorts the team type and then closes the panel; on Main and Main2
    /// a display tab (DispController's, wired by Disp) also shows its columns' help text (help).
    /// </summary>
    static void OrderButtons(Scene s, string controller, int teamType, bool help)
    {
        s.Btn("Canvas/RightButtons/BattingOrderChangeButton", controller + ".OnClick_BattingOrderChangeButton");
        s.Btn("Canvas/RightButtons/DefenceChangeButton", controller + ".OnClick_DefenceChangeButton");
        s.Btn("Canvas/AutoSortInfomationPanel/AutoSortInfomationYes", "DispController.OnClick_AutoSortButton " + teamType, controller + ".OnClick_AutoSortInfomationYes");
        s.Btn("Canvas/AutoSortInfomationPanel/AutoSortInfomationNo", controller + ".OnClick_AutoSortInfomationNo");
        if (help)
        {
            string[,] tabs =
            {
                { "FielderButton", "OnClick_FielderAbilityButton" }, { "PitcherButton", "OnClick_PitcherAbilityButton" },
                { "DefenceButton", "OnClick_DefenceAbilityButton" }, { "BattingOrderButton", "OnClick_BattingAbilitButton" },
            };
            for (int i = 0; i < tabs.GetLength(0); i++)
            {
                s.Btn("Canvas/SwitchDispButtons/" + tabs[i, 0], controller + "." + tabs[i, 1]);
            }
        }
    }

    /// <summary>
    /// Help's and Collection's way back to Others, Main and Title; Main and Title are the objects
    /// Start hides by the previous scene.
    /// </summary>
    static void BackAndMainButtons(Scene s)
    {
        const string path = "Canvas/BottomBackAndMainButtons/";
        s.Btn(path + "BackButton", "OnClick_BackButton");
        s.Btn(path + "Main", "OnClick_BackToMainButton");
        s.Btn(path + "Title", "OnClick_BackToTitleButton");
    }

    /// <summary>
    /// CoachSelect / ManagerSelect: the nine slots (slot i is the staff member with SerialId i,
    /// disabled by the code unless recruited) and the back button.
    /// </summary>
    static void StaffSelect(Scene s, string kind)
    {
        s.Obj(kind + "SelectController", kind + "SelectController");
        for (int i = 1; i <= 9; i++)
        {
            s.Btn("Canvas/" + kind + "/" + kind + "Field/List/" + kind + i, "OnClick_Chara " + i);
        }
        s.Btn("Canvas/BackButton", "OnClick_BackButon");
    }

    /// <summary>
    /// The shared member table's rows (9 fielders, 3 pitchers, 5 subs, bench rows), each a Button
    /// that calls the screen's row handler with its number.
    /// </summary>
    static void Rows(Scene s, int bench)
    {
        string[][] kinds = { new[] { "Fielder", "Field", "9" }, new[] { "Pitcher", "Pitcher", "3" }, new[] { "Sub", "Sub", "5" }, new[] { "Bench", "Bench", bench.ToString() } };
        foreach (string[] kind in kinds)
        {
            for (int i = 1; i <= int.Parse(kind[2]); i++)
            {
                s.Btn("Canvas/MemberField/Member/" + kind[0] + "/" + kind[0] + "Status/" + i, "OnClick_" + kind[1] + "MemberRow " + i);
            }
        }
    }

    /// <summary>The objects of these fields are children of the object at path.</summary>
    static void Under(Scene s, string path, params string[] fields)
    {
        foreach (string f in fields)
        {
            s.At(f, path + f);
        }
    }

    /// <summary>
    /// TextController's text and picture (its fields; unset it would look up Canvas/TextField).
    /// </summary>
    static void TextField(Scene s, string path)
    {
        s.At("scenarioText", path + "/Text");
        s.At("pictureImage", path + "/Picture");
    }

    /// <summary>
    /// The member-detail ability rows: Abilitys and Field1..8 are the rows the code also finds by
    /// path (rows it hides must be the same objects), plus the "Scrollbar" it finds by name.
    /// </summary>
    static void AbilityRows(Scene s, string field)
    {
        string abilitys = field + "/AbilityField/Abilitys";
        s.At("Abilitys", abilitys);
        for (int i = 1; i <= 8; i++)
        {
            s.At("Field" + i, abilitys + "/Field" + i);
        }
        s.Obj(field + "/AbilityField/Scrollbar", "Scrollbar");
    }

    /// <summary>
    /// The debug editor's table XML (written next to the master data), or null when absent.
    /// </summary>
    static TextAsset LoadTableDefinition()
    {
        string path = Path.Combine(Application.streamingAssetsPath, "Resources", "TableDefinition.xml");
        if (!File.Exists(path))
        {
            Debug.Log("[scene] missing " + path);
            return null;
        }
        return new TextAsset(File.ReadAllText(path));
    }

    // ------------------------------------------------------------------------------------------
    // Building one scene
    // ------------------------------------------------------------------------------------------

    /// <summary>
    /// One scene being built: objects by path, the field-name layout, sprites by name, and the
    /// game components whose fields are filled at the end.
    /// </summary>
    sealed class Scene
    {
        const string Root = "Canvas";
        const string PrefabHolder = "Prefabs";

        readonly string name;
        readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
        readonly Dictionary<string, string> layout = new Dictionary<string, string>();
        readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
        readonly Dictionary<string, int> counts = new Dictionary<string, int>();
        readonly Dictionary<string, Func<TextAsset>> assets = new Dictionary<string, Func<TextAsset>>();
        readonly List<Component> toFill = new List<Component>();
        readonly HashSet<GameObject> persistent = new HashSet<GameObject>();
        readonly List<Action> after = new List<Action>();

        public Scene(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The object at path (created with its parents when missing), with the named components.
        /// </summary>
        public GameObject Obj(string path, params string[] typeNames)
        {
            GameObject go = Node(path);
            foreach (string typeName in typeNames)
            {
                Type type = FindType(typeName);
                if (type == null)
                {
                    Debug.Log("[scene] " + name + ": no component type " + typeName);
                    continue;
                }
                if (go.GetComponent(type) == null)
                {
                    Add(go, type);
                }
            }
            return go;
        }

        /// <summary>
        /// The object at path has a Button whose onClick the scene file wires to these handlers, each
        /// "[Component.]Method [arg]" on the scene's component that has it, called in order by a click.
        /// </summary>
        public void Btn(string path, params string[] handlers)
        {
            Button button = Ui<Button>(Node(path));
            after.Add(() =>
            {
                foreach (string handler in handlers)
                {
                    Wire(button, handler);
                }
            });
        }

        /// <summary>The buttons prefix + name + "Button", each calling OnClick_ + name + "Button".</summary>
        public void Btns(string prefix, params string[] names)
        {
            foreach (string name in names)
            {
                Btn(prefix + name + "Button", "OnClick_" + name + "Button");
            }
        }

        /// <summary>The panel at path covers the whole screen (Covers).</summary>
        public void Cover(string path)
        {
            Covers.Add(Node(path));
        }

        /// <summary>Fields named field get the object at path.</summary>
        public void At(string field, string path)
        {
            layout[field] = path;
        }

        /// <summary>The Image of target (a field name or a path) starts with the named sprite.</summary>
        public void Img(string target, string sprite)
        {
            after.Add(() => Ui<Image>(Target(target)).sprite = SpriteFor(sprite));
        }

        /// <summary>The Text of target starts with text.</summary>
        public void Txt(string target, string text)
        {
            after.Add(() => Ui<Text>(Target(target)).text = text);
        }

        /// <summary>The RectTransform of target has this size.</summary>
        public void Size(string target, float width, float height)
        {
            after.Add(() => Ui<RectTransform>(Target(target)).sizeDelta = new Vector2(width, height));
        }

        /// <summary>The sprite named name is the asset at the Resources path.</summary>
        public void Res(string spriteName, string resourcePath)
        {
            sprites[spriteName] = Resources.Load<Sprite>(resourcePath);
        }

        /// <summary>The list or array field holds n entries.</summary>
        public void Count(string field, int n)
        {
            counts[field] = n;
        }

        /// <summary>The TextAsset field is read when filled.</summary>
        public void Asset(string field, Func<TextAsset> load)
        {
            assets[field] = load;
        }

        /// <summary>
        /// A prefab for the field: an object under the hidden holder (so it is never shown) with the
        /// root components and the children ("Path:Type,Type") the code looks up in its copies.
        /// </summary>
        public void Prefab(string field, string[] rootTypes, params string[] children)
        {
            GameObject holder = Node(PrefabHolder);
            holder.SetActive(false);
            string root = PrefabHolder + "/" + field;
            Obj(root, rootTypes);
            foreach (string child in children)
            {
                string[] parts = child.Split(':');
                Obj(root + "/" + parts[0], parts.Length > 1 ? parts[1].Split(',') : new string[0]);
            }
            At(field, root);
        }

        /// <summary>
        /// A singleton's own object, unless one lives on from an earlier visit (the scene's copy
        /// would remove itself in Awake).
        /// </summary>
        public void Singleton(string typeName)
        {
            Type type = FindType(typeName);
            if (type == null)
            {
                Debug.Log("[scene] " + name + ": no component type " + typeName);
                return;
            }
            if (Object.FindObjectOfType(type) != null)
            {
                return;
            }
            persistent.Add(Obj(typeName, typeName));
        }

        /// <summary>The object stays across scene loads; its field objects go under it.</summary>
        public void Persist(GameObject go)
        {
            persistent.Add(go);
            Object.DontDestroyOnLoad(go);
        }

        /// <summary>
        /// The debug button of a game screen: a DebugController for its OnClick_DebugButton, left
        /// disabled so its Start (the debug screen's setup) does not run here and with its fields
        /// (the debug screen's inputs) unset, as the button's object would have them.
        /// </summary>
        public void DebugButton()
        {
            Type type = FindType("DebugController");
            if (type == null)
            {
                Debug.Log("[scene] " + name + ": no component type DebugController");
                return;
            }
            Behaviour debug = (Behaviour)Node("DebugButton").AddComponent(type);
            debug.enabled = false;
            Btn("DebugButton", "DebugController.OnClick_DebugButton");
        }

        /// <summary>Fills the fields of every game component, then sets first sprites and texts.</summary>
        public void Finish()
        {
            for (int i = 0; i < toFill.Count; i++)
            {
                Fill(toFill[i]);
            }
            foreach (Action action in after)
            {
                action();
            }
        }

        // A persistent call: the public method of the scene's component (of that type, or the first
        // that has the method), with the argument converted to its parameter.
        void Wire(Button button, string handler)
        {
            string[] parts = handler.Split(' ');
            int dot = parts[0].LastIndexOf('.');
            string typeName = dot < 0 ? null : parts[0].Substring(0, dot);
            string method = parts[0].Substring(dot + 1);
            int arity = parts.Length > 1 ? 1 : 0;
            foreach (GameObject go in objects.Values)
            {
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                {
                    Type type = mb.GetType();
                    MethodInfo mi = type.Namespace != null || (typeName != null && type.Name != typeName) ? null
                        : Array.Find(type.GetMethods(), m => m.Name == method && m.GetParameters().Length == arity);
                    if (mi == null)
                    {
                        continue;
                    }
                    object[] args = arity == 0 ? null
                        : new[] { Convert.ChangeType(parts[1], mi.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
                    button.onClick.persistent.Add(new KeyValuePair<string, UnityEngine.Events.UnityAction>(
                        type.Name + "." + method + (arity == 0 ? "" : " " + parts[1]), () => Engine.Run(mi, mb, args)));
                    return;
                }
            }
            Debug.Log("[scene] " + name + ": no component has " + handler);
        }

        // --- fields -------------------------------------------------------------------------

        void Fill(Component component)
        {
            string parent = persistent.Contains(component.gameObject) ? component.gameObject.name : Root;
            for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || f.IsDefined(typeof(NonSerializedAttribute), true))
                    {
                        continue;
                    }
                    object current = f.GetValue(component);
                    if (f.FieldType == typeof(string))
                    {
                        string value;
                        if (string.IsNullOrEmpty((string)current) && Strings.TryGetValue(f.Name, out value))
                        {
                            f.SetValue(component, value);
                        }
                        continue;
                    }
                    if (IsSet(current))
                    {
                        continue;
                    }
                    object filled = ValueFor(f.Name, f.FieldType, parent, component);
                    if (filled != null)
                    {
                        f.SetValue(component, filled);
                    }
                }
            }
        }

        static bool IsSet(object value)
        {
            Object unityObject = value as Object;
            if (unityObject is object)
            {
                return unityObject != null;
            }
            ICollection collection = value as ICollection;
            if (collection != null)
            {
                return collection.Count > 0;
            }
            return value != null;
        }

        /// <summary>The value for a field of one of the kinds a scene fills; null for other kinds.</summary>
        object ValueFor(string field, Type type, string parent, Component owner)
        {
            if (type == typeof(GameObject))
            {
                return ObjFor(field, parent);
            }
            if (type == typeof(Sprite))
            {
                return SpriteFor(field);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return ComponentFor(field, type, parent, owner);
            }
            if (type == typeof(TextAsset))
            {
                Func<TextAsset> load;
                return assets.TryGetValue(field, out load) ? load() : null;
            }
            Type element = type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element == null || !(element == typeof(GameObject) || element == typeof(Sprite) || typeof(Component).IsAssignableFrom(element)))
            {
                return null;
            }
            int n;
            counts.TryGetValue(field, out n);
            IList list = type.IsArray ? (IList)Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < n; i++)
            {
                object entry = ValueFor(field + i, element, parent, owner);
                if (type.IsArray)
                {
                    list[i] = entry;
                }
                else
                {
                    list.Add(entry);
                }
            }
            return list;
        }

        GameObject ObjFor(string field, string parent)
        {
            string path;
            return Node(layout.TryGetValue(field, out path) ? path : parent + "/" + field);
        }

        Sprite SpriteFor(string spriteName)
        {
            Sprite sprite;
            if (!sprites.TryGetValue(spriteName, out sprite))
            {
                sprite = new Sprite();
                sprite.name = spriteName;
                sprites[spriteName] = sprite;
            }
            return sprite;
        }

        Component ComponentFor(string field, Type type, string parent, Component owner)
        {
            // Google Analytics lives on the object Title destroys by name.
            if (type.Name == "GoogleAnalyticsV3")
            {
                return Obj("GAv3", type.Name).GetComponent(type);
            }
            // Singletons and plug-in managers: the live one (none alive: left unset).
            if (IsPersistent(type))
            {
                return Object.FindObjectOfType(type) as Component;
            }
            // Another game component: the one beside the owner, else a live one.
            if (type.Namespace == null)
            {
                Component beside = owner.GetComponent(type);
                if (beside != null)
                {
                    return beside;
                }
                Component live = Object.FindObjectOfType(type) as Component;
                if (live != null)
                {
                    return live;
                }
            }
            GameObject go = ObjFor(field, parent);
            if (type == typeof(Transform))
            {
                return go.transform;
            }
            Component component = go.GetComponent(type);
            return component != null ? component : Add(go, type);
        }

        static bool IsPersistent(Type type)
        {
            if (type.Name == "StoreController" || type.Name == "TapjoyManager")
            {
                return true;
            }
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition().Name.StartsWith("SingletonMonoBehaviour", StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }

        // --- objects ------------------------------------------------------------------------

        Component Add(GameObject go, Type type)
        {
            Component component = go.AddComponent(type);
            // Game components (global namespace) get their fields filled; Unity's own do not.
            if (component != null && type.Namespace == null)
            {
                toFill.Add(component);
            }
            return component;
        }

        GameObject Target(string target)
        {
            return target.Contains("/") ? Node(target) : ObjFor(target, Root);
        }

        static T Ui<T>(GameObject go) where T : Component
        {
            T component = go.GetComponent<T>();
            return component != null ? component : go.AddComponent<T>();
        }

        /// <summary>The object at a '/' path from a root of this scene, created when missing.</summary>
        GameObject Node(string path)
        {
            GameObject go;
            if (objects.TryGetValue(path, out go))
            {
                return go;
            }
            int slash = path.LastIndexOf('/');
            go = new GameObject(slash < 0 ? path : path.Substring(slash + 1));
            if (slash >= 0)
            {
                go.transform.SetParent(Node(path.Substring(0, slash)).transform);
            }
            objects[path] = go;
            return go;
        }
    }

    // ------------------------------------------------------------------------------------------
    // Component types by name (game classes are looked up by name so this file does not depend on
    // each of them being written).
    // ------------------------------------------------------------------------------------------

    static Dictionary<string, Type> componentTypes;

    static Type FindType(string typeName)
    {
        if (componentTypes == null)
        {
            // Global namespace (the game) first, then Unity's UI, engine and event-system types.
            string[] order = { null, "UnityEngine.UI", "UnityEngine", "UnityEngine.EventSystems" };
            Dictionary<string, Type> found = new Dictionary<string, Type>();
            foreach (Type t in typeof(SceneTable).Assembly.GetTypes())
            {
                int rank = Array.IndexOf(order, t.Namespace);
                if (rank < 0 || t.IsAbstract || t.IsNested || t.IsGenericTypeDefinition || !typeof(Component).IsAssignableFrom(t))
                {
                    continue;
                }
                Type other;
                if (!found.TryGetValue(t.Name, out other) || rank < Array.IndexOf(order, other.Namespace))
                {
                    found[t.Name] = t;
                }
            }
            componentTypes = found;
        }
        Type type;
        return componentTypes.TryGetValue(typeName, out type) ? type : null;
    }
}
