/*
 * Runs the main team screen. Start updates the scene bookkeeping in the GameData singleton, shows
 * any pending information and notices, draws the roster through GameDataDisplay, and adds
 * EventTrigger entries to each row of the four roster sections (fielders, pitchers, sub, bench).
 * Rows are found by hierarchy paths built from a 1-based row number. A tap passes its section and
 * row to OnClick_MemberRow, which either shows that member's details or, in one of two swap modes,
 * collects two taps and swaps members or fielder positions in GameData before saving and
 * redrawing. Drag and PointerUp entries set flags that FixedUpdate reads to scroll the member
 * panel and snap it back when it is pulled past its limits. The mode flags, the mode buttons'
 * sprites, row interactability and trigger entries are shared state that mode changes rebuild,
 * deleting all entries before attaching new ones.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class MainController : MonoBehaviour
{
    /// <summary>
    /// Scene names read by the navigation handlers below and passed to SceneUtil.SceneChange; no
    /// code assigns them, so the handlers use the serialized Inspector values.
    /// </summary>
    public string CoachSelectScenesName;
    public string CoachSelectScenesBgm;
    public string ManagerScenesName;
    public string ManagerScenesBgm;
    public string ExpExchangeScenesName;
    public string ExpExChangeScenesBgm;
    public string ScoutScenesName;
    public string ScoutScenesBgm;
    public string TrainingScenesName;
    public string trainingScenesBgm;
    public string ContributeScenesName;
    public string ContributeScenesBgm;
    public string OthersScenesName;
    public string OthersScenesBgm;
    public string MatchScenesName;
    public string MatchScenesBgm;
    /// <summary>
    /// Start shows or hides these depending on the previous scene: BottomMenu is hidden after a
    /// match and BottomBackButton on every other entry.
    /// </summary>
    public GameObject BottomMenu;
    public GameObject BottomBackButton;
    /// <summary>
    /// Notice and NewMember start hidden and can be shown only on a non-match entry; NewMember also
    /// needs GameData.CanNewMemberScout, which is cleared when the panel is shown.
    /// </summary>
    public GameObject Notice;
    public GameObject NewMember;
    /// <summary>
    /// Stays visible while any of the three information lists in GameData has entries;
    /// OnClick_RotInfomationButton closes it, and Update unlocks its button one second after Start.
    /// </summary>
    public GameObject InfomationPanel;
    /// <summary>
    /// Rot icon in the right-hand detail area, shown or hidden by SetLabelColor according to the
    /// selected member's Rot value.
    /// </summary>
    public GameObject RightRot;
    public GameObject AdPanel;
    /// <summary>
    /// Member is the scrolling content panel moved by FixedUpdate; Start reads MemberField's height
    /// once for the snap-back calculation.
    /// </summary>
    public GameObject Member;
    public GameObject MemberField;
    /// <summary>
    /// Confirmation panel opened by OnClick_AutoSortButton and closed by the Yes and No handlers.
    /// </summary>
    public GameObject AutoSortInfomationPanel;
    /// <summary>
    /// Main navigation buttons; each handler disables its own button before changing scene.
    /// </summary>
    public Button ScoutButton;
    public Button TrainingButton;
    public Button ContributeButton;
    public Button OthersButton;
    public Button CoachButton;
    public Button ManagerButton;
    /// <summary>
    /// Put on a row's Frame image when that row is selected; deselecting clears the sprite and
    /// makes the frame transparent.
    /// </summary>
    public Sprite SelectedFrame;
    /// <summary>
    /// A mode button's current sprite is part of the mode state. The handlers compare the button
    /// image with the 0 sprite to decide whether to switch the mode on or off, so the button must
    /// start out showing exactly this asset.
    /// </summary>
    public Sprite BattingOrderChangeImage0;
    public Sprite BattingOrderChangeImage1;
    public Sprite DefenceChangeImage0;
    public Sprite DefenceChangeImage1;
    /// <summary>
    /// Ability header images, passed once to GameDataDisplay.SetDefaultAbilityImage in Start.
    /// </summary>
    public Image FielderAbilityImage;
    public Image PitcherAbilityImage;
    public Image SubAbilityImage;
    public Image BenchAbilityImage;
    public Sprite btn1_0;
    public Sprite btn2_0;
    public Sprite btn3_0;
    public Sprite btn4_0;
    public Sprite btn5_0;
    public TapjoyManager tapjoyManager;
    /// <summary>
    /// Start appends the pending information lines here, one per line, each ending in a CRLF break.
    /// </summary>
    public Text InfomationText;
    /// <summary>
    /// Help line: the mode buttons write instructions into it and clear it when a mode ends, and
    /// the ability buttons write explanations into it.
    /// </summary>
    public Text HowToUseText;
    public Button InfomationButton;
    /// <summary>
    /// Exchange button for a normal entry. Start caches its Button in expExchangButton and disables
    /// it until a row is selected; ExpExchangeButton2 plays the same role when the screen is
    /// entered from a match.
    /// </summary>
    public GameObject ExpExchangeButton;
    public Button ExpExchangeButton2;

    private Button expExchangButton;
    /// <summary>
    /// Display helper created in Start and reused by every redraw of the member rows, team power
    /// and sort view.
    /// </summary>
    private GameDataDisplay disp;
    /// <summary>
    /// Swap modes. Each handler that sets one of these also clears the other, so at most one is
    /// true; OnClick_MemberRow checks the pair to choose a batting-order swap, a fielder-position
    /// swap or a plain selection.
    /// </summary>
    private bool battingOrderChangeFlg = false;
    private bool defenceChangeFlg = false;
    /// <summary>
    /// Taps collected in a swap mode: row k holds the section and row of the k-th tap (section 0
    /// fielders, 1 pitchers, 2 sub, 3 bench; rows 1-based as in the hierarchy paths). Tapping
    /// fielder row 3 and then bench row 2 gives {{0,3},{3,2}}.
    /// </summary>
    private int[,] changeMember = new int[2, 2];
    /// <summary>
    /// Number of taps stored in changeMember, from 0 to 2; it returns to 0 after each swap and
    /// whenever a mode button is pressed.
    /// </summary>
    private int changeCount = 0;
    /// <summary>
    /// Rot icon object for each row, looked up once in Start while all of them are still active.
    /// Later refreshes reuse these lists because GameObject.Find does not return inactive objects,
    /// and SetRotImage hides many of the icons.
    /// </summary>
    private List<GameObject> rotImageObjectsFielderList;
    private List<GameObject> rotImageObjectsPitcherList;
    private List<GameObject> rotImageObjectsSubList;
    private List<GameObject> rotImageObjectsBenchList;
    /// <summary>
    /// True between a Drag event and the next PointerUp; FixedUpdate moves the panel only while it
    /// is set.
    /// </summary>
    private bool dragFlg = false;
    /// <summary>
    /// Panel position captured by Drag; FixedUpdate places the panel relative to it.
    /// </summary>
    private Vector3 dragPanelPosition;
    /// <summary>
    /// pointerY is the pointer height read in FixedUpdate, and lastPointerY is the height from the
    /// previous read or from Drag; their difference is the scroll offset.
    /// </summary>
    private float pointerY;
    private float lastPointerY;
    /// <summary>
    /// Panel position at Start, taken after its size has been set; it is the lower scroll limit and
    /// the point the panel snaps back to.
    /// </summary>
    private Vector3 defaultPosition;
    /// <summary>
    /// memberFieldSizeY and memberSizeY are the field height and the panel height, read in Start;
    /// memberSizeY also sets the upper scroll limit.
    /// </summary>
    private float memberFieldSizeY;
    private float memberSizeY;
    /// <summary>
    /// Set once the panel is more than 20 units past either limit; it freezes the panel until
    /// release, when FixedUpdate snaps it back.
    /// </summary>
    private bool outOfMoveArea = false;
    /// <summary>
    /// Start time that Update compares against to unlock the information button one second after
    /// the screen opens; wait stops the check once it has fired.
    /// </summary>
    private DateTime preGetTime;
    private bool wait = false;
    /// <summary>
    /// Double-tap guard shared by the navigation handlers. Each one returns at once while it is
    /// set, and only OnClick_ExpExChangeButton clears it again.
    /// </summary>
    private bool buttonPressed = false;

    // スタート
    private void Start()
    {
        // Taken first so the one-second delay in Update is measured from the moment the screen
        // starts.
        preGetTime = DateTime.Now;

        //経験点変換ボタンをタップさせない(活性化させない)
        expExchangButton = ExpExchangeButton.GetComponent<Button>();
        // SetLabelColor unlocks this when a row is selected, unless the screen was entered from a
        // match, in which case it unlocks ExpExchangeButton2.
        expExchangButton.interactable = false;

        // Every optional panel starts hidden; the checks below reopen only the ones that apply.
        NewMember.SetActive(false);
        Notice.SetActive(false);
        RightRot.SetActive(false);
        AdPanel.SetActive(false);
        AutoSortInfomationPanel.SetActive(false);

        // After a match, PreviousScenesId keeps MATCH_NO, which lets the match-only branch further
        // down run. Any other entry is recorded as the main scene and saved at once.
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != SceneNumber.MATCH_NO)
        {
            SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = SceneNumber.MAIN_NO;
            SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = SceneNumber.MAIN_NO;
            SingletonMonoBehaviour<GameData>.Instance.Save();
        }

        //赤固めオブジェクトが一つでも存在していたら赤固め情報ウィンドウを作成して操作をできなくする
        //ついでにリスト内の変動情報を載せていく
        if (0 < SingletonMonoBehaviour<GameData>.Instance.RotInfomationList.Count ||
            0 < SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List.Count ||
            0 < SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList.Count)
        {
            // The panel cannot be dismissed yet; Update enables this button after one second.
            InfomationButton.interactable = false;
            foreach (string s in SingletonMonoBehaviour<GameData>.Instance.RotInfomationList)
            {
                // Lines are added after any text already on the label, each followed by CRLF, in
                // this order: RotInfomationList, RotInfomation2List, then
                // NewMemberAndStaffInfomationList.
                InfomationText.text += s + "\r\n";
            }
            foreach (string s in SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List)
            {
                InfomationText.text += s + "\r\n";
            }
            foreach (string s in SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList)
            {
                InfomationText.text += s + "\r\n";
            }
        }
        else
        {
            // With nothing to report, the panel is hidden at once. When there is something to
            // report, the training highlight waits until the player closes the panel in
            // OnClick_RotInfomationButton.
            InfomationPanel.SetActive(false);
            // Because of the assignment above, PreviousScenesId is MAIN_NO here on every entry
            // except a return from a match, so a match return does not play the highlight.
            if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.MAIN_NO && SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess)
            {
                SetEffect();
            }
            // Cleared whether or not the effect played, so a later visit to this scene does not
            // replay it.
            SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
        }

        //お知らせを表示
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.MAIN_NO)
        {
            // Runs on every entry that is not from a match: shows the notice, hides the back
            // button and may show the new-member panel.
            Notice.SetActive(true);
            BottomBackButton.SetActive(false);
            if (SingletonMonoBehaviour<GameData>.Instance.Turn == 1)
            {
                // On turn 1 NewMember is hidden here, but the CanNewMemberScout check below runs
                // afterwards and can still show it.
                NewMember.SetActive(false);
            }
            if (SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout)
            {
                NewMember.SetActive(true);
                // The flag is cleared as the panel is shown, so the panel appears only on the
                // first entry after the flag was set.
                SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout = false;
            }
            // Interstitial request with 1 on a normal entry; the match branch below passes 2.
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(1);
        }

        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == SceneNumber.MATCH_NO)
        {
            // After a match, the bottom menu, the notice and the second exchange button are
            // switched off; the back button stays, because only the non-match branch hides it.
            ExpExchangeButton2.interactable = false;
            BottomMenu.SetActive(false);
            Notice.SetActive(false);
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
        }

        // メンバーパネルの高さ調整
        Member.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 800f);

        // 規定値セット
        disp = new GameDataDisplay();
        // Display setup order: turn and points, team power, ability header images, the tab image
        // from DisplayType, the member rows for that DisplayType, and finally staff.
        disp.SetTurnAndPoint();
        disp.SetTeamPower(0);
        disp.SetDefaultAbilityImage(FielderAbilityImage, PitcherAbilityImage, SubAbilityImage, BenchAbilityImage);
        // 表示中のタブ
        FindObjectOfType<DispController>().SetDispImage(SingletonMonoBehaviour<GameData>.Instance.DisplayType);
        disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);
        // With DisplayPattern 0, the saved sort setting is applied to the rows SetMember has just
        // drawn.
        if (SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0)
        {
            // ソート設定反映
            disp.ChangeValueToSg("Canvas/MemberField/Member", 0);
        }

        disp.SetStaffData();

        // 赤固めパネルObject獲得
        rotImageObjectsFielderList = new List<GameObject>();
        // New empty lists on each Start; SetRotImageObjects fills them in row order.
        rotImageObjectsPitcherList = new List<GameObject>();
        rotImageObjectsSubList = new List<GameObject>();
        rotImageObjectsBenchList = new List<GameObject>();
        // The lookup must come before SetRotImage, which hides icons for rows with no rot or no
        // member; after that, GameObject.Find could no longer reach those icons.
        SetRotImageObjects();
        //赤固めパネル表示
        SetRotImage();

        // イベントトリガー消去
        DeleteAllEventTriggers();

        // イベントトリガー追加
        AttachEventTriggers();

        // ボタン機能制御
        SetButtonInteractable(false);

        //GameDataの保存
        SingletonMonoBehaviour<GameData>.Instance.Save();

        // The scroll limits and snap target are captured after the panel's sizeDelta has been set,
        // so the measured height reflects that size.
        defaultPosition = Member.transform.localPosition;
        memberFieldSizeY = MemberField.GetComponent<RectTransform>().rect.height;
        memberSizeY = Member.GetComponent<RectTransform>().rect.height;

        // The ad manager's Disable flag follows GameData.Sponser. The bottom banner is requested
        // only when it is not already visible, so coming back to this scene does not request it
        // again.
        SingletonMonoBehaviour<AdGenerationManager>.Instance.Disable = SingletonMonoBehaviour<GameData>.Instance.Sponser;
        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
        	SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
    }

    /// <summary>
    /// Unlocks the information panel's button at the first frame more than one second after Start,
    /// and only while the panel is visible.
    /// </summary>
    private void Update()
    {
        // wait stops the check after the first unlock; the check is skipped while the panel is
        // hidden.
        if (!wait && InfomationPanel.activeInHierarchy)
        {
            TimeSpan diff = DateTime.Now - preGetTime;
            // TotalSeconds must be above 1, so exactly 1.0 s does not unlock the button yet.
            if (1d < diff.TotalSeconds)
            {
                wait = true;
                InfomationButton.interactable = true;
            }
        }
    }

    /// <summary>
    /// Scrolls the member panel in the physics step. While dragging, the panel follows the pointer
    /// inside a band reaching 20 units past each limit; after release, it is snapped back if it was
    /// frozen out of bounds.
    /// </summary>
    private void FixedUpdate()
    {
        //メンバーパネル移動範囲外に指定されたら
        if (dragFlg && !outOfMoveArea)
        {
            // Lower bound: with defaultPosition.y at 0, a panel at -21 is out of area and stops
            // following the pointer.
            if (Member.transform.localPosition.y < defaultPosition.y - 20f)
            {
                outOfMoveArea = true;
            }
            else if (defaultPosition.y + memberSizeY + 20f < Member.transform.localPosition.y)
            {
                // Upper bound is the panel height plus 20: with defaultPosition.y at 0 and
                // memberSizeY at 800, any y above 820 freezes the panel.
                outOfMoveArea = true;
            }
            else
            {
                pointerY = Input.mousePosition.y;
                // The offset is the pointer movement since the last step, added to the position
                // saved in Drag, and lastPointerY is updated afterwards for the next step.
                Member.transform.localPosition = new Vector3(dragPanelPosition.x, dragPanelPosition.y + pointerY - lastPointerY, dragPanelPosition.z);
                lastPointerY = Input.mousePosition.y;
            }
        }
        // Runs at most once per release, because the block at the end clears outOfMoveArea on
        // every step without a drag.
        if (!dragFlg && outOfMoveArea)
        {
            if (Member.transform.localPosition.y <= defaultPosition.y)
            {
                // Pulled down to or below the start: snap to defaultPosition.
                Member.transform.localPosition = defaultPosition;
                outOfMoveArea = false;
            }
            else if (defaultPosition.y + memberSizeY <= Member.transform.localPosition.y)
            {
                // The two memberFieldSizeY terms cancel, so the panel goes to defaultPosition.y +
                // memberSizeY. With defaultPosition.y 0, field height 600 and panel height 800, it
                // lands at 0 + 600 + 800 - 600 = 800.
                Member.transform.localPosition = new Vector3(defaultPosition.x, defaultPosition.y + memberFieldSizeY + memberSizeY - memberFieldSizeY, defaultPosition.z);
                outOfMoveArea = false;
            }
        }
        // A release while the panel is not out of area leaves it where it is, even slightly past a
        // limit.
        if (!dragFlg)
        {
            outOfMoveArea = false;
        }
    }

    /// <summary>
    /// Called by every row's Drag trigger on each drag event, not only when the drag starts; each
    /// call restarts the scroll offset from the current pointer and panel position.
    /// </summary>
    public void Drag()
    {
        dragFlg = true;
        lastPointerY = Input.mousePosition.y;
        dragPanelPosition = Member.transform.localPosition;
    }

    /// <summary>
    /// Called by every row's PointerUp trigger; FixedUpdate then handles any snap-back.
    /// </summary>
    public void PointerUp()
    {
        dragFlg = false;
    }

    //赤固めパネルObject獲得
    private void SetRotImageObjects()
    {
        // Hierarchy rows are numbered from 1, hence num + 1; each list gets one entry per row up
        // to the section capacity, in row order, which SetRotImage matches to list indexes.
        for (int num = 0; num < ConstValue.FIELDER_COUNT; num++)
        {
            GameObject result = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (num + 1) + "/Rot");
            rotImageObjectsFielderList.Add(result);
        }
        for (int num = 0; num < ConstValue.PITCHER_COUNT; num++)
        {
            GameObject result = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (num + 1) + "/Rot");
            rotImageObjectsPitcherList.Add(result);
        }
        for (int num = 0; num < ConstValue.SUB_COUNT; num++)
        {
            GameObject result = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (num + 1) + "/Rot");
            rotImageObjectsSubList.Add(result);
        }
        for (int num = 0; num < ConstValue.BENCH_COUNT; num++)
        {
            GameObject result = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (num + 1) + "/Rot");
            rotImageObjectsBenchList.Add(result);
        }
    }

    //赤固めパネル表示
    private void SetRotImage()
    {
        //Fielder→Pitcher→Sub→Benchの順に制御
        for (int i = 0; i < 4; i++)
        {
            // dataIndex advances with the row objects, so the k-th rot object shows the rot of the
            // k-th member in the list.
            int dataIndex = 0;
            List<GameObject> rotImageObjectList = new List<GameObject>();
            List<MemberData> memberList = new List<MemberData>();
            // Sub rows use SubMember1List and bench rows use SubMember2List, the same pairing used
            // throughout this class.
            switch (i)
            {
                case 0:
                    rotImageObjectList = rotImageObjectsFielderList;
                    memberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                    break;
                case 1:
                    rotImageObjectList = rotImageObjectsPitcherList;
                    memberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                    break;
                case 2:
                    rotImageObjectList = rotImageObjectsSubList;
                    memberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                    break;
                case 3:
                    rotImageObjectList = rotImageObjectsBenchList;
                    memberList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                    break;
            }
            foreach (GameObject obj in rotImageObjectList)
            {
                // Activated first, so an icon hidden on an earlier pass can reappear when a swap
                // moves a member with rot into that row.
                obj.SetActive(true);
                Image img = obj.GetComponent<Image>();
                // Rows past the end of the list and null entries are hidden. A Rot of 0 hides the
                // icon, 1 and 2 load their sprite, and any other value leaves the icon visible
                // with its previous sprite.
                if (dataIndex < memberList.Count && memberList[dataIndex] != null)
                {
                    switch (memberList[dataIndex].Rot)
                    {
                        case 0:
                            obj.SetActive(false);
                            break;
                        case 1:
                            img.sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_1");
                            break;
                        case 2:
                            img.sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_2");
                            break;
                    }
                }
                else
                {
                    //リストの要素数を超えた場合や選手がいない場合は有無を言わさず非表示
                    obj.SetActive(false);
                }

                dataIndex++;
            }
        }
    }

    //メンバーボタン制御
    private void SetButtonInteractable(bool flg)
    {
        // Changes only the empty rows, from the list's Count up to the section capacity; with 7
        // fielders and a capacity of 9, only rows 8 and 9 change. Filled rows keep whatever
        // Setinteractable last gave them, and every caller in this class passes false.
        for (int num = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count; num < ConstValue.FIELDER_COUNT; num++)
        {
            GameObject fielderRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (num + 1));
            Button fielderRowObjectsParentButton = fielderRowObjectsParent.GetComponent<Button>();
            fielderRowObjectsParentButton.interactable = flg;
        }
        for (int num = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; num < ConstValue.PITCHER_COUNT; num++)
        {
            GameObject pitcherRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (num + 1));
            Button pitcherRowObjectsParentButton = pitcherRowObjectsParent.GetComponent<Button>();
            pitcherRowObjectsParentButton.interactable = flg;
        }
        for (int num = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; num < ConstValue.SUB_COUNT; num++)
        {
            GameObject subMember1RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (num + 1));
            Button subMember1RowObjectsParentButton = subMember1RowObjectsParent.GetComponent<Button>();
            subMember1RowObjectsParentButton.interactable = flg;
        }
        for (int num = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; num < ConstValue.BENCH_COUNT; num++)
        {
            GameObject subMember2RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (num + 1));
            Button subMember2RowObjectsParentButton = subMember2RowObjectsParent.GetComponent<Button>();
            subMember2RowObjectsParentButton.interactable = flg;
        }
    }

    //行に対しイベントトリガーを追加する。
    private void AttachEventTriggers()
    {
        //野手
        for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.FielderList.Count; i++)
        {
            // Filled fielder rows get three entries: a click that calls OnClick_FieldMemberRow
            // with the 1-based row, plus Drag and PointerUp so the list can be scrolled by
            // dragging on a row.
            GameObject fielderRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1));
            // Entries are appended to whatever the row's EventTrigger already holds. Callers clear
            // the rows with DeleteAllEventTriggers first; otherwise each tap would run the handler
            // once per copy.
            EventTrigger trigger = fielderRowObjectsParent.GetComponent<EventTrigger>();
            for (int j = 0; j < 3; j++)
            {
                EventTrigger.Entry entry = new EventTrigger.Entry();
                switch (j)
                {
                    case 0:
                        entry.eventID = EventTriggerType.PointerClick;
                        // The row number is copied into a variable declared inside the loop body,
                        // because a lambda that captured i would share the single loop variable
                        // and see its final value.
                        int index1 = i + 1;
                        entry.callback.AddListener((eventData) => { OnClick_FieldMemberRow(index1); });
                        break;
                    case 1:
                        entry.eventID = EventTriggerType.Drag;
                        entry.callback.AddListener((eventData) => { Drag(); });
                        break;
                    case 2:
                        entry.eventID = EventTriggerType.PointerUp;
                        entry.callback.AddListener((eventData) => { PointerUp(); });
                        break;
                }

                trigger.delegates.Add(entry);
            }
        }

        //野手候補
        for (int i = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count; i < ConstValue.FIELDER_COUNT; i++)
        {
            // Empty fielder rows, from Count up to capacity, get only Drag and PointerUp: they
            // still scroll the list, but they have no click, so no handler indexes past the end of
            // FielderList.
            GameObject fielderRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1));
            EventTrigger trigger = fielderRowObjectsParent.GetComponent<EventTrigger>();
            for (int j = 0; j < 2; j++)
            {
                EventTrigger.Entry entry = new EventTrigger.Entry();
                switch (j)
                {
                    case 0:
                        entry.eventID = EventTriggerType.Drag;
                        entry.callback.AddListener((eventData) => { Drag(); });
                        break;
                    case 1:
                        entry.eventID = EventTriggerType.PointerUp;
                        entry.callback.AddListener((eventData) => { PointerUp(); });
                        break;
                }

                trigger.delegates.Add(entry);
            }
        }

        //先発投手
        for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i++)
        {
            // Pitcher rows follow the same pattern with PitcherList, PITCHER_COUNT and
            // OnClick_PitcherMemberRow.
            GameObject pitcherRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1));
            EventTrigger trigger = pitcherRowObjectsParent.GetComponent<EventTrigger>();
            for (int j = 0; j < 3; j++)
            {
                EventTrigger.Entry entry = new EventTrigger.Entry();
                switch (j)
                {
                    case 0:
                        entry.eventID = EventTriggerType.PointerClick;
                        int index1 = i + 1;
                        entry.callback.AddListener((eventData) => { OnClick_PitcherMemberRow(index1); });
                        break;
                    case 1:
                        entry.eventID = EventTriggerType.Drag;
                        entry.callback.AddListener((eventData) => { Drag(); });
                        break;
                    case 2:
                        entry.eventID = EventTriggerType.PointerUp;
                        entry.callback.AddListener((eventData) => { PointerUp(); });
                        break;
                }

                trigger.delegates.Add(entry);
            }
        }

        //先発投手候補
        for (int i = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i < ConstValue.PITCHER_COUNT; i++)
        {
            GameObject pitcherRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1));
            EventTrigger trigger = pitcherRowObjectsParent.GetComponent<EventTrigger>();
            for (int j = 0; j < 2; j++)
            {
                EventTrigger.Entry entry = new EventTrigger.Entry();
                switch (j)
                {
                    case 0:
                        entry.eventID = EventTriggerType.Drag;
                        entry.callback.AddListener((eventData) => { Drag(); });
                        break;
                    case 1:
                        entry.eventID = EventTriggerType.PointerUp;
                        entry.callback.AddListener((eventData) => { PointerUp(); });
                        break;
                }

                trigger.delegates.Add(entry);
            }
        }

        //サブメンバー
        for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i++)
        {
            // Sub rows are paired with SubMember1List and click through OnClick_SubMemberRow,
            // which is section 2 in OnClick_MemberRow.
            GameObject subMember1RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1));
            EventTrigger trigger = subMember1RowObjectsParent.GetComponent<EventTrigger>();
            for (int j = 0; j < 3; j++)
            {
                EventTrigger.Entry entry = new EventTrigger.Entry();
                switch (j)
                {
                    case 0:
                        entry.eventID = EventTriggerType.PointerClick;
                        int index1 = i + 1;
                        entry.callback.AddListener((eventData) => { OnClick_SubMemberRow(index1); });
                        break;
                    case 1:
                        entry.eventID = EventTriggerType.Drag;
                        entry.callback.AddListener((eventData) => { Drag(); });
                        break;
                    case 2:
                        entry.eventID = EventTriggerType.PointerUp;
                        entry.callback.AddListener((eventData) => { PointerUp(); });
                        break;
                }

                trigger.delegates.Add(entry);
            }
        }

        //サブメンバー候補
        for (int i = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i < ConstValue.SUB_COUNT; i++)
        {
            GameObject subMember1RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1));
            EventTrigger trigger = subMember1RowObjectsParent.GetComponent<EventTrigger>();
            for (int j = 0; j < 2; j++)
            {
                EventTrigger.Entry entry = new EventTrigger.Entry();
                switch (j)
                {
                    case 0:
                        entry.eventID = EventTriggerType.Drag;
                        entry.callback.AddListener((eventData) => { Drag(); });
                        break;
                    case 1:
                        entry.eventID = EventTriggerType.PointerUp;
                        entry.callback.AddListener((eventData) => { PointerUp(); });
                        break;
                }

                trigger.delegates.Add(entry);
            }
        }

        //控え
        for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i++)
        {
            // Bench rows are paired with SubMember2List and click through OnClick_BenchMemberRow,
            // which is section 3 in OnClick_MemberRow.
            GameObject subMember2RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1));
            EventTrigger trigger = subMember2RowObjectsParent.GetComponent<EventTrigger>();
            for (int j = 0; j < 3; j++)
            {
                EventTrigger.Entry entry = new EventTrigger.Entry();
                switch (j)
                {
                    case 0:
                        entry.eventID = EventTriggerType.PointerClick;
                        int index1 = i + 1;
                        entry.callback.AddListener((eventData) => { OnClick_BenchMemberRow(index1); });
                        break;
                    case 1:
                        entry.eventID = EventTriggerType.Drag;
                        entry.callback.AddListener((eventData) => { Drag(); });
                        break;
                    case 2:
                        entry.eventID = EventTriggerType.PointerUp;
                        entry.callback.AddListener((eventData) => { PointerUp(); });
                        break;
                }

                trigger.delegates.Add(entry);
            }
        }

        //控え候補
        for (int i = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i < ConstValue.BENCH_COUNT; i++)
        {
            GameObject subMember2RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1));
            EventTrigger trigger = subMember2RowObjectsParent.GetComponent<EventTrigger>();
            for (int j = 0; j < 2; j++)
            {
                EventTrigger.Entry entry = new EventTrigger.Entry();
                switch (j)
                {
                    case 0:
                        entry.eventID = EventTriggerType.Drag;
                        entry.callback.AddListener((eventData) => { Drag(); });
                        break;
                    case 1:
                        entry.eventID = EventTriggerType.PointerUp;
                        entry.callback.AddListener((eventData) => { PointerUp(); });
                        break;
                }

                trigger.delegates.Add(entry);
            }
        }
    }

    //行に対する全てのイベントトリガーを削除する。
    private void DeleteAllEventTriggers()
    {
        //野手
        for (int i = 0; i < ConstValue.FIELDER_COUNT; i++)
        {
            // Every row up to capacity is cleared, filled or empty, because the list sizes may
            // differ from when the entries were attached.
            GameObject fielderRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1));
            EventTrigger trigger = fielderRowObjectsParent.GetComponent<EventTrigger>();

            // The count is taken before the loop because each Remove shortens the list; removing
            // the first entry c times empties a list of c entries, for example 3 to 2 to 1 to 0.
            int c = trigger.delegates.Count;
            for (int j = 0; j < c; j++)
            {
                if (trigger.delegates[0] != null)
                {
                    trigger.delegates.Remove(trigger.delegates[0]);
                }
            }
        }

        //投手
        for (int i = 0; i < ConstValue.PITCHER_COUNT; i++)
        {
            GameObject pitcherRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1));
            EventTrigger trigger = pitcherRowObjectsParent.GetComponent<EventTrigger>();

            int c = trigger.delegates.Count;
            for (int j = 0; j < c; j++)
            {
                if (trigger.delegates[0] != null)
                {
                    trigger.delegates.Remove(trigger.delegates[0]);
                }
            }
        }

        //スタメン
        for (int i = 0; i < ConstValue.SUB_COUNT; i++)
        {
            GameObject subMember1RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1));
            EventTrigger trigger = subMember1RowObjectsParent.GetComponent<EventTrigger>();

            int c = trigger.delegates.Count;
            for (int j = 0; j < c; j++)
            {
                if (trigger.delegates[0] != null)
                {
                    trigger.delegates.Remove(trigger.delegates[0]);
                }
            }
        }

        //控え
        for (int i = 0; i < ConstValue.BENCH_COUNT; i++)
        {
            GameObject subMember2RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1));
            EventTrigger trigger = subMember2RowObjectsParent.GetComponent<EventTrigger>();

            int c = trigger.delegates.Count;
            for (int j = 0; j < c; j++)
            {
                if (trigger.delegates[0] != null)
                {
                    trigger.delegates.Remove(trigger.delegates[0]);
                }
            }
        }
    }

    //指定された行へ指定されたイベントを追加する。
    private void AttachEventTriggers(int listIndex, int type)
    {
        //type　0:選手が入ってる行、1:選手が入っていない行
        if (listIndex == 0)
        {
            // listIndex picks the section: 0 fielders, 1 pitchers, 2 sub, any other value bench.
            // Type 0 attaches click, drag and pointer-up to filled rows only; any other type
            // attaches drag and pointer-up to every row of the section.
            if (type == 0)
            {
                //野手
                for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.FielderList.Count; i++)
                {
                    GameObject fielderRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1));
                    EventTrigger trigger = fielderRowObjectsParent.GetComponent<EventTrigger>();
                    for (int j = 0; j < 3; j++)
                    {
                        EventTrigger.Entry entry = new EventTrigger.Entry();
                        switch (j)
                        {
                            case 0:
                                entry.eventID = EventTriggerType.PointerClick;
                                int index1 = i + 1;
                                entry.callback.AddListener((eventData) => { OnClick_FieldMemberRow(index1); });
                                break;
                            case 1:
                                entry.eventID = EventTriggerType.Drag;
                                entry.callback.AddListener((eventData) => { Drag(); });
                                break;
                            case 2:
                                entry.eventID = EventTriggerType.PointerUp;
                                entry.callback.AddListener((eventData) => { PointerUp(); });
                                break;
                        }

                        trigger.delegates.Add(entry);
                    }
                }
            }
            else
            {
                //野手候補
                for (int i = 0; i < ConstValue.FIELDER_COUNT; i++)
                {
                    // Unlike the parameterless overload, this scroll-only branch starts at row 1,
                    // so filled rows in the section get no click entry and cannot be selected.
                    GameObject fielderRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1));
                    EventTrigger trigger = fielderRowObjectsParent.GetComponent<EventTrigger>();
                    for (int j = 0; j < 2; j++)
                    {
                        EventTrigger.Entry entry = new EventTrigger.Entry();
                        switch (j)
                        {
                            case 0:
                                entry.eventID = EventTriggerType.Drag;
                                entry.callback.AddListener((eventData) => { Drag(); });
                                break;
                            case 1:
                                entry.eventID = EventTriggerType.PointerUp;
                                entry.callback.AddListener((eventData) => { PointerUp(); });
                                break;
                        }

                        trigger.delegates.Add(entry);
                    }
                }
            }
        }
        else if (listIndex == 1)
        {
            if (type == 0)
            {
                //投手
                for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i++)
                {
                    GameObject pitcherRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1));
                    EventTrigger trigger = pitcherRowObjectsParent.GetComponent<EventTrigger>();
                    for (int j = 0; j < 3; j++)
                    {
                        EventTrigger.Entry entry = new EventTrigger.Entry();
                        switch (j)
                        {
                            case 0:
                                entry.eventID = EventTriggerType.PointerClick;
                                int index1 = i + 1;
                                entry.callback.AddListener((eventData) => { OnClick_PitcherMemberRow(index1); });
                                break;
                            case 1:
                                entry.eventID = EventTriggerType.Drag;
                                entry.callback.AddListener((eventData) => { Drag(); });
                                break;
                            case 2:
                                entry.eventID = EventTriggerType.PointerUp;
                                entry.callback.AddListener((eventData) => { PointerUp(); });
                                break;
                        }

                        trigger.delegates.Add(entry);
                    }
                }
            }
            else
            {
                //投手候補
                for (int i = 0; i < ConstValue.PITCHER_COUNT; i++)
                {
                    GameObject pitcherRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1));
                    EventTrigger trigger = pitcherRowObjectsParent.GetComponent<EventTrigger>();
                    for (int j = 0; j < 2; j++)
                    {
                        EventTrigger.Entry entry = new EventTrigger.Entry();
                        switch (j)
                        {
                            case 0:
                                entry.eventID = EventTriggerType.Drag;
                                entry.callback.AddListener((eventData) => { Drag(); });
                                break;
                            case 1:
                                entry.eventID = EventTriggerType.PointerUp;
                                entry.callback.AddListener((eventData) => { PointerUp(); });
                                break;
                        }

                        trigger.delegates.Add(entry);
                    }
                }
            }
        }
        else if (listIndex == 2)
        {
            if (type == 0)
            {
                //スタメン
                for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i++)
                {
                    GameObject subMember1RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1));
                    EventTrigger trigger = subMember1RowObjectsParent.GetComponent<EventTrigger>();
                    for (int j = 0; j < 3; j++)
                    {
                        EventTrigger.Entry entry = new EventTrigger.Entry();
                        switch (j)
                        {
                            case 0:
                                entry.eventID = EventTriggerType.PointerClick;
                                int index1 = i + 1;
                                entry.callback.AddListener((eventData) => { OnClick_SubMemberRow(index1); });
                                break;
                            case 1:
                                entry.eventID = EventTriggerType.Drag;
                                entry.callback.AddListener((eventData) => { Drag(); });
                                break;
                            case 2:
                                entry.eventID = EventTriggerType.PointerUp;
                                entry.callback.AddListener((eventData) => { PointerUp(); });
                                break;
                        }

                        trigger.delegates.Add(entry);
                    }
                }
            }
            else
            {
                //スタメン候補
                for (int i = 0; i < ConstValue.SUB_COUNT; i++)
                {
                    GameObject subMember1RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1));
                    EventTrigger trigger = subMember1RowObjectsParent.GetComponent<EventTrigger>();
                    for (int j = 0; j < 2; j++)
                    {
                        EventTrigger.Entry entry = new EventTrigger.Entry();
                        switch (j)
                        {
                            case 0:
                                entry.eventID = EventTriggerType.Drag;
                                entry.callback.AddListener((eventData) => { Drag(); });
                                break;
                            case 1:
                                entry.eventID = EventTriggerType.PointerUp;
                                entry.callback.AddListener((eventData) => { PointerUp(); });
                                break;
                        }

                        trigger.delegates.Add(entry);
                    }
                }
            }
        }
        else
        {
            if (type == 0)
            {
                //控え
                for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i++)
                {
                    GameObject subMember2RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1));
                    EventTrigger trigger = subMember2RowObjectsParent.GetComponent<EventTrigger>();
                    for (int j = 0; j < 3; j++)
                    {
                        EventTrigger.Entry entry = new EventTrigger.Entry();
                        switch (j)
                        {
                            case 0:
                                entry.eventID = EventTriggerType.PointerClick;
                                int index = i + 1;
                                entry.callback.AddListener((eventData) => { OnClick_BenchMemberRow(index); });
                                break;
                            case 1:
                                entry.eventID = EventTriggerType.Drag;
                                entry.callback.AddListener((eventData) => { Drag(); });
                                break;
                            case 2:
                                entry.eventID = EventTriggerType.PointerUp;
                                entry.callback.AddListener((eventData) => { PointerUp(); });
                                break;
                        }

                        trigger.delegates.Add(entry);
                    }
                }
            }
            else
            {
                //控え候補
                for (int i = 0; i < ConstValue.BENCH_COUNT; i++)
                {
                    GameObject subMember2RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1));
                    EventTrigger trigger = subMember2RowObjectsParent.GetComponent<EventTrigger>();
                    for (int j = 0; j < 2; j++)
                    {
                        EventTrigger.Entry entry = new EventTrigger.Entry();
                        switch (j)
                        {
                            case 0:
                                entry.eventID = EventTriggerType.Drag;
                                entry.callback.AddListener((eventData) => { Drag(); });
                                break;
                            case 1:
                                entry.eventID = EventTriggerType.PointerUp;
                                entry.callback.AddListener((eventData) => { PointerUp(); });
                                break;
                        }

                        trigger.delegates.Add(entry);
                    }
                }
            }
        }
    }

    //経験点つぎ込みによるステータス上昇効果を指定の文字に対し減衰させながら適用する
    private void SetEffect()
    {
        // Highlights the stats raised by training. For fielder, pitcher and sub rows (bench is not
        // included), it checks rows 1 to 9 against each of the three TrainingUpStatus slots.
        for (int i = 0; i < 3; i++)
        {
            string parentParh = string.Empty;
            switch (i)
            {
                case 0:
                    parentParh = "Canvas/MemberField/Member/Fielder/FielderStatus/";
                    break;
                case 1:
                    parentParh = "Canvas/MemberField/Member/Pitcher/PitcherStatus/";
                    break;
                case 2:
                    parentParh = "Canvas/MemberField/Member/Sub/SubStatus/";
                    break;
            }
            // Rows 1 to 9 are tried whatever the section's size; GameObject.Find returns null for
            // a missing or inactive row or label, and that case is skipped.
            for (int j = 1; j < 10; j++)
            {
                // A slot applies only when its Type equals the current DisplayType; if Status1Type
                // matches and Status1Index is 3, the target is .../FielderStatus/1/Data3, and the
                // same label is targeted in every row.
                if (SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type == SingletonMonoBehaviour<GameData>.Instance.DisplayType)
                {
                    GameObject targetObj = GameObject.Find(parentParh + j + "/Data" + SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index);
                    if (targetObj != null)
                    {
                        Effect(targetObj);
                    }
                }
                if (SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type == SingletonMonoBehaviour<GameData>.Instance.DisplayType)
                {
                    GameObject targetObj = GameObject.Find(parentParh + j + "/Data" + SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index);
                    if (targetObj != null)
                    {
                        Effect(targetObj);
                    }
                }
                if (SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type == SingletonMonoBehaviour<GameData>.Instance.DisplayType)
                {
                    GameObject targetObj = GameObject.Find(parentParh + j + "/Data" + SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index);
                    if (targetObj != null)
                    {
                        Effect(targetObj);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns a label red and bold, then grows it to 1.5 times its size over one second with iTween;
    /// when the tween finishes, iTween calls OnCompleteHandler on this object with the same label.
    /// </summary>
    private void Effect(GameObject data)
    {
        Text dataObjText = data.GetComponent<Text>();
        dataObjText.color = Color.red;
        dataObjText.fontStyle = FontStyle.Bold;
        // The callback is named by a string, so renaming OnCompleteHandler would leave labels at
        // 1.5 times their size.
        iTween.ScaleTo(data, iTween.Hash("scale", new Vector3(1.5f, 1.5f, 0f), "time", 1.0f, "oncomplete", "OnCompleteHandler", "oncompleteparams", data, "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Second half of the effect: shrinks the label back to normal size over one second and
    /// restores the normal font style; the red colour set in Effect stays.
    /// </summary>
    public void OnCompleteHandler(GameObject data)
    {
        iTween.ScaleTo(data, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 0f), "time", 1.0f));
        Text dataObjText = data.GetComponent<Text>();
        dataObjText.fontStyle = FontStyle.Normal;
    }

    //***********************************************************
    //ボタンイベント
    //***********************************************************

    //メインボタン(コーチ)イベント
    public void OnClick_CoachSelectButton()
    {
        // Double-tap guard: the first tap sets buttonPressed and this handler never clears it, so
        // later taps on any guarded button are ignored.
        if (buttonPressed) return;
        buttonPressed = true;
        //多重タップ防止
        CoachButton.interactable = false;

        //携行している変動情報の削除
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Fades to black over FADE_TIME; the training and exchange handlers call SceneChange
        // without these arguments.
        SceneUtil.SceneChange(CoachSelectScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    //メインボタン(監督)イベント
    public void OnClick_ManagerSelectButton()
    {
        if (buttonPressed) return;
        buttonPressed = true;
        //多重タップ防止
        ManagerButton.interactable = false;

        //携行している変動情報の削除
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SceneUtil.SceneChange(ManagerScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    //メインボタン(コーチ確認)イベント
    public void OnClick_ExpExChangeButton()
    {
        if (buttonPressed) return;
        buttonPressed = true;
        //多重タップ防止
        if (expExchangButton != null && expExchangButton.isActiveAndEnabled)
        {
            // Either exchange button may be the one shown, so only a button that is active and
            // enabled gets locked.
            expExchangButton.interactable = false;
        }
        if (ExpExchangeButton2 != null && ExpExchangeButton2.isActiveAndEnabled)
        {
            ExpExchangeButton2.interactable = false;
        }

        //携行している変動情報の削除
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SceneUtil.SceneChange(ExpExchangeScenesName);
        // Unlike the other handlers, this one clears the guard right after the change is
        // requested, so it can run again before the scene changes.
        buttonPressed = false;
    }

    //メインボタン(スカウト)イベント
    public void OnClick_ScoutButton()
    {
        if (buttonPressed) return;
        buttonPressed = true;
        //多重タップ防止
        ScoutButton.interactable = false;

        //携行している変動情報の削除
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SceneUtil.SceneChange(ScoutScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    //メインボタン(特訓)イベント
    public void OnClick_TrainingButton()
    {
        if (buttonPressed) return;
        buttonPressed = true;
        //多重タップ防止
        TrainingButton.interactable = false;

        //携行している変動情報の削除
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SceneUtil.SceneChange(TrainingScenesName);
    }

    //メインボタン(寄付)イベント
    public void OnClick_ContributeButton()
    {
        if (buttonPressed) return;
        buttonPressed = true;
        //多重タップ防止
        ContributeButton.interactable = false;

        //携行している変動情報の削除
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SceneUtil.SceneChange(ContributeScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    //メインボタン(その他)イベント
    public void OnClick_OthersButton()
    {
        if (buttonPressed) return;
        buttonPressed = true;
        //多重タップ防止
        OthersButton.interactable = false;

        //携行している変動情報の削除
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        SceneUtil.SceneChange(OthersScenesName, CommonConstants.FADE_TIME, Color.black);
    }    
    
    //下部バックボタンイベント
    public void OnClick_BackButton()
    {
        // Leads back to the match scene and does not disable a button; only the guard blocks
        // repeats. Start hides this button on every non-match entry.
        if (buttonPressed) return;
        buttonPressed = true;
        //携行している変動情報の削除
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        //キャンセル音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        SceneUtil.SceneChange(MatchScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    //入れ替えボタンイベント
    public void OnClick_BattingOrderChangeButton()
    {
        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Any selection and any half-collected pair are dropped first, whether the mode is being
        // switched on or off.
        ResetMemberSelect();
        changeMember = new int[2, 2];
        changeCount = 0;
        // The button's sprite decides the direction: if it still shows BattingOrderChangeImage0,
        // the mode is off and gets switched on.
        Image buttonImage = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");
        //最初の状態だったら、入れ替えモードにする。もう一回タップしたら、もとに戻す。
        if (buttonImage.sprite.Equals(BattingOrderChangeImage0))
        {
            HowToUseText.text = "入れ替えたい選手２名をタップしてください。打順のほか、投手→野手、控え→野手なども自由に入れ替えができます。";
            //守備入れ替えモードだったら、守備入れ替えモードを解除する。
            if (defenceChangeFlg)
            {
                // Coming from position-swap mode: pitcher, sub and bench rows are unlocked, empty
                // rows are locked again and the normal triggers are rebuilt, undoing what
                // OnClick_DefenceChangeButton set up.
                Setinteractable(1, true);
                Setinteractable(2, true);
                Setinteractable(3, true);
                SetButtonInteractable(false);
                DeleteAllEventTriggers();
                AttachEventTriggers();
            }
            battingOrderChangeFlg = true;
            defenceChangeFlg = false;
            // ResetChangeDispImage sets both buttons back to their 0 sprite, which clears the
            // position-swap button; this button gets its active sprite only afterwards, otherwise
            // the reset would undo it.
            ResetChangeDispImage();
            buttonImage.sprite = BattingOrderChangeImage1;
        }
        else
        {
            // Switching off: both flags are cleared, the sprite is restored, empty rows are locked
            // and the triggers are rebuilt in the normal layout.
            HowToUseText.text = string.Empty;
            battingOrderChangeFlg = false;
            defenceChangeFlg = false;
            buttonImage.sprite = BattingOrderChangeImage0;
            SetButtonInteractable(false);
            DeleteAllEventTriggers();
            AttachEventTriggers();
        }
    }

    //並び替えボタンイベント
    public void OnClick_DefenceChangeButton()
    {
        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // These steps run before the on/off check, so switching the mode off locks the other
        // sections briefly, and the else branch then undoes it.
        Setinteractable(1, false);
        Setinteractable(2, false);
        Setinteractable(3, false);
        DeleteAllEventTriggers();
        // Position-swap layout: only filled fielder rows get click entries, the other three
        // sections get scroll-only entries on all their rows, and empty fielder rows get no
        // entries.
        AttachEventTriggers(0, 0);
        AttachEventTriggers(1, 1);
        AttachEventTriggers(2, 1);
        AttachEventTriggers(3, 1);
        ResetMemberSelect();
        changeMember = new int[2, 2];
        changeCount = 0;
        // Same sprite test as the batting-order button, this time against DefenceChangeImage0.
        Image buttonImage = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");
        //最初の状態だったら、入れ替えモードにする。もう一回タップしたら、もとに戻す。
        if (buttonImage.sprite.Equals(DefenceChangeImage0))
        {
            HowToUseText.text = "野手９人の中でポジション入れ替えたい選手２名をタップしてください。";
            defenceChangeFlg = true;
            battingOrderChangeFlg = false;
            ResetChangeDispImage();
            buttonImage.sprite = DefenceChangeImage1;
        }
        else
        {
            HowToUseText.text = string.Empty;
            defenceChangeFlg = false;
            battingOrderChangeFlg = false;
            buttonImage.sprite = DefenceChangeImage0;
            // Switching off restores sections 1 to 3, locks empty rows again and rebuilds the
            // normal triggers; this handler never locks fielder rows.
            Setinteractable(1, true);
            Setinteractable(2, true);
            Setinteractable(3, true);
            SetButtonInteractable(false);
            DeleteAllEventTriggers();
            AttachEventTriggers();
        }
    }

    /// <summary>
    /// 自動並び替えボタンタップイベント
    /// </summary>
    public void OnClick_AutoSortButton()
    {
        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Only opens the confirmation panel; OnClick_AutoSortInfomationYes and
        // OnClick_AutoSortInfomationNo handle the answer.
        AutoSortInfomationPanel.SetActive(true);
    }

    /// <summary>
    /// 赤固め情報ウィンドウタップイベント
    /// </summary>
    public void OnClick_RotInfomationButton()
    {
        // The training highlight held back in Start plays now, once the panel is closed.
        if (SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess)
        {
            SetEffect();
        }
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
        InfomationPanel.SetActive(false);
        // New empty lists replace the three information lists, so a later Start that reads them
        // finds nothing to report.
        SingletonMonoBehaviour<GameData>.Instance.RotInfomationList = new List<string>();
        SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List = new List<string>();
        SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList = new List<string>();
    }

    /// <summary>
    /// イベントトリガー有効化無効化
    /// 行タップ制御のための適用処理
    /// </summary>
    /// <param name="index">0:野手,1:投手,2:スタメン,3:控え</param>
    /// <param name="flg">bool</param>
    private void Setinteractable(int index, bool flg)
    {
        // Each call covers every row of one section (0 fielders, 1 pitchers, 2 sub, 3 bench),
        // filled or empty, so callers that unlock rows then call SetButtonInteractable(false) to
        // lock the empty rows again.
        if (index == 0 || index == 4)
        {
            //野手
            for (int i = 0; i < ConstValue.FIELDER_COUNT; i++)
            {
                GameObject fielderRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1));
                Button fielderRowObjectsParentButton = fielderRowObjectsParent.GetComponent<Button>();
                fielderRowObjectsParentButton.interactable = flg;
            }
        }
        else if (index == 1 || index == 4)
        {
            //投手
            for (int i = 0; i < ConstValue.PITCHER_COUNT; i++)
            {
                GameObject pitcherRowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1));
                Button pitcherRowObjectsParentButton = pitcherRowObjectsParent.GetComponent<Button>();
                pitcherRowObjectsParentButton.interactable = flg;
            }
        }
        else if (index == 2 || index == 4)
        {
            //スタメン
            for (int i = 0; i < ConstValue.SUB_COUNT; i++)
            {
                GameObject subMember1RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1));
                Button subMember1RowObjectsParentButton = subMember1RowObjectsParent.GetComponent<Button>();
                subMember1RowObjectsParentButton.interactable = flg;
            }
        }
        else if (index == 3 || index == 4)
        {
            //控え
            for (int i = 0; i < ConstValue.BENCH_COUNT; i++)
            {
                GameObject subMember2RowObjectsParent = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1));
                Button subMember2RowObjectsParentButton = subMember2RowObjectsParent.GetComponent<Button>();
                subMember2RowObjectsParentButton.interactable = flg;
            }
        }
    }

    /// <summary>
    /// Puts both mode buttons back on their off sprite; it changes only the images, not the flags.
    /// </summary>
    private void ResetChangeDispImage()
    {
        Image buttonImage = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");
        buttonImage.sprite = BattingOrderChangeImage0;
        buttonImage = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");
        buttonImage.sprite = DefenceChangeImage0;
    }

    //メンバー行タップイベント
    public void OnClick_MemberRow(int memberType, int num)
    {
        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Every tap, in any mode, replaces ExpExchangeController.UpdateMemberPosition with the
        // section and row; bench row 2 gives [3, 2].
        ExpExchangeController.UpdateMemberPosition = new List<int>();
        ExpExchangeController.UpdateMemberPosition.Add(memberType);
        ExpExchangeController.UpdateMemberPosition.Add(num);
        //打順入れ替えモード
        if (battingOrderChangeFlg && !defenceChangeFlg)
        {
            // The count is back at 0 after each swap, so this branch stores every tap until the
            // pair is complete, highlighting each tapped row while it waits.
            if (changeCount < 2)
            {
                SetLabelColor(memberType, num, true);
                changeMember[changeCount, 0] = memberType;
                changeMember[changeCount, 1] = num;
                changeCount++;
            }
            if (2 <= changeCount)
            {
                // Rows are 1-based, so row n is list index n - 1; click entries exist only on
                // filled rows, so both indexes are in range.
                List<MemberData> changeMemberData = new List<MemberData>();
                for (int i = 0; i < 2; i++)
                {
                    switch (changeMember[i, 0])
                    {
                        case 0:
                            changeMemberData.Add(SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[i, 1] - 1]);
                            break;
                        case 1:
                            changeMemberData.Add(SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[i, 1] - 1]);
                            break;
                        case 2:
                            changeMemberData.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[i, 1] - 1]);
                            break;
                        case 3:
                            changeMemberData.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[i, 1] - 1]);
                            break;
                    }
                }
                // Positions are read before either list is written, because the first assignment
                // below replaces the slot that changeMemberData[0] was read from.
                int temp_position0 = changeMemberData[0].Position;
                int temp_position1 = changeMemberData[1].Position;

                // The member from the second tap goes into the first slot. When at least one of
                // the two rows is outside the fielder list, the incoming member takes the slot's
                // old Position: fielder row 3 with A (Position p) and pitcher row 1 with B
                // (Position q) end as B with p in fielder row 3 and A with q in pitcher row 1.
                switch (changeMember[0, 0])
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[0, 1] - 1] = changeMemberData[1];
                        // Between two fielders, Position is left alone and moves with the member:
                        // swapping A (a) in row 1 and B (b) in row 4 changes only the batting
                        // order.
                        if (!(changeMember[0, 0] == 0 && changeMember[1, 0] == 0))
                        {
                            SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[0, 1] - 1].Position = temp_position0;
                        }
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[0, 1] - 1] = changeMemberData[1];
                        if (!(changeMember[0, 0] == 0 && changeMember[1, 0] == 0))
                        {
                            SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[0, 1] - 1].Position = temp_position0;
                        }
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[0, 1] - 1] = changeMemberData[1];
                        if (!(changeMember[0, 0] == 0 && changeMember[1, 0] == 0))
                        {
                            SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[0, 1] - 1].Position = temp_position0;
                        }
                        break;
                    case 3:
                        SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[0, 1] - 1] = changeMemberData[1];
                        if (!(changeMember[0, 0] == 0 && changeMember[1, 0] == 0))
                        {
                            SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[0, 1] - 1].Position = temp_position0;
                        }
                        break;
                }
                // The member from the first tap goes into the second slot by the same rule;
                // tapping the same row twice writes the member back where it was, leaving the
                // lists unchanged.
                switch (changeMember[1, 0])
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[1, 1] - 1] = changeMemberData[0];
                        if (!(changeMember[0, 0] == 0 && changeMember[1, 0] == 0))
                        {
                            SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[1, 1] - 1].Position = temp_position1;
                        }
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[1, 1] - 1] = changeMemberData[0];
                        if (!(changeMember[0, 0] == 0 && changeMember[1, 0] == 0))
                        {
                            SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[1, 1] - 1].Position = temp_position1;
                        }
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[1, 1] - 1] = changeMemberData[0];
                        if (!(changeMember[0, 0] == 0 && changeMember[1, 0] == 0))
                        {
                            SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[1, 1] - 1].Position = temp_position1;
                        }
                        break;
                    case 3:
                        SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[1, 1] - 1] = changeMemberData[0];
                        if (!(changeMember[0, 0] == 0 && changeMember[1, 0] == 0))
                        {
                            SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[1, 1] - 1].Position = temp_position1;
                        }
                        break;
                }

                // The changed lists are saved, then the rows, sort view, highlights, counter, team
                // power and rot icons are refreshed; triggers are not rebuilt because an in-place
                // swap keeps every list size.
                SingletonMonoBehaviour<GameData>.Instance.Save();

                disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);
                if (SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0)
                {
                    disp.ChangeValueToSg("Canvas/MemberField/Member", 0);
                }
                ResetMemberSelect();
                changeCount = 0;
                disp.SetTeamPower(0);
                SetRotImage();
            }
        }
        //守備位置入れ替えモード
        else if (defenceChangeFlg && !battingOrderChangeFlg)
        {
            // In position-swap mode only fielder rows have click entries, so both taps index
            // FielderList.
            if (changeCount < 2)
            {
                SetLabelColor(memberType, num, true);
                changeMember[changeCount, 0] = memberType;
                changeMember[changeCount, 1] = num;
                changeCount++;
            }
            if (2 <= changeCount)
            {
                // Positions are read from a deep copy of FielderList so the first write below
                // cannot change the value the second write reads; with live objects, both members
                // would end up with the same Position.
                List<MemberData> fielderListCopy = new List<MemberData>();
                List<MemberData> changeMemberData = new List<MemberData>();
                for (int i = 0; i < 2; i++)
                {
                    fielderListCopy = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
                    changeMemberData.Add(fielderListCopy[changeMember[i, 1] - 1]);
                }
                // Only Position values are exchanged and the members stay in their slots: row 2 at
                // position p and row 5 at position q end with q and p.
                SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[0, 1] - 1].Position = changeMemberData[1].Position;
                SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[1, 1] - 1].Position = changeMemberData[0].Position;
                SingletonMonoBehaviour<GameData>.Instance.Save();
                disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);
                if (SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0)
                {
                    disp.ChangeValueToSg("Canvas/MemberField/Member", 0);
                }
                ResetMemberSelect();
                changeCount = 0;
                disp.SetTeamPower(0);
                SetRotImage();
            }
        }
        //それ以外
        else
        {
            // No mode: the previous highlight is cleared and the tapped row becomes the only
            // selected row, which also fills the detail area.
            ResetMemberSelect();
            SetLabelColor(memberType, num, true);
        }
    }

    //0:野手,1:投手,2:スタメン,3:控え
    private void ResetMemberSelect()
    {
        // Clears the frame of every row in all four sections up to capacity; deselecting does not
        // read the member lists, so empty rows are handled the same way.
        for (int i = 0; i < 4; i++)
        {
            int max;
            switch (i)
            {
                case 0:
                    max = ConstValue.FIELDER_COUNT;
                    break;
                case 1:
                    max = ConstValue.PITCHER_COUNT;
                    break;
                case 2:
                    max = ConstValue.SUB_COUNT;
                    break;
                default:
                    max = ConstValue.BENCH_COUNT;
                    break;
            }
            for (int j = 1; j < max + 1; j++)
            {
                SetLabelColor(i, j, false);
            }
        }
    }

    /// <summary>
    /// The four row handlers below only supply the section number (0 fielders, 1 pitchers, 2 sub, 3
    /// bench) for OnClick_MemberRow.
    /// </summary>
    public void OnClick_FieldMemberRow(int num)
    {
        OnClick_MemberRow(0, num);
    }

    public void OnClick_PitcherMemberRow(int num)
    {
        OnClick_MemberRow(1, num);
    }

    public void OnClick_SubMemberRow(int num)
    {
        OnClick_MemberRow(2, num);
    }

    public void OnClick_BenchMemberRow(int num)
    {
        OnClick_MemberRow(3, num);
    }

    /// <summary>
    /// Selects or deselects one row through its Frame image. Selecting also fills the right-hand
    /// detail area from that row's member and unlocks an exchange button; index is 1-based and,
    /// when selecting, must point at a filled row.
    /// </summary>
    private void SetLabelColor(int type, int index, bool selected)
    {
        GameObject rowObjects = null;
        switch (type)
        {
            case 0:
                rowObjects = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + index + "/Frame");
                break;
            case 1:
                rowObjects = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + index + "/Frame");
                break;
            case 2:
                rowObjects = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + index + "/Frame");
                break;
            case 3:
                rowObjects = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + index + "/Frame");
                break;
        }
        // An unknown type or a missing Frame object leaves rowObjects null, and nothing changes.
        if (rowObjects != null)
        {
            Image img = rowObjects.GetComponent<Image>();

            if (selected)
            {
                // The frame becomes visible with the selected sprite; deselecting sets its alpha
                // back to 0.
                img.sprite = SelectedFrame;
                img.color = new Color(img.color.r, img.color.g, img.color.b, 255f);

                GameObject BackImageObject = GameObject.Find("Canvas/RightInfoField/Member/BackImage");
                Image BackImageObjectImage = BackImageObject.GetComponent<Image>();
                BackImageObjectImage.color = new Color(BackImageObjectImage.color.r, BackImageObjectImage.color.g, BackImageObjectImage.color.b, 255f);

                GameObject MemberImageObject = GameObject.Find("Canvas/RightInfoField/Member/BackImage/MemberImage");
                Image MemberImageObjectImage = MemberImageObject.GetComponent<Image>();
                MemberData member = new MemberData();
                switch (type)
                {
                    case 0:
                        // index - 1 converts the 1-based row into the list index.
                        member = SingletonMonoBehaviour<GameData>.Instance.FielderList[index - 1];
                        break;
                    case 1:
                        member = SingletonMonoBehaviour<GameData>.Instance.PitcherList[index - 1];
                        break;
                    case 2:
                        member = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index - 1];
                        break;
                    case 3:
                        member = SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index - 1];
                        break;
                }
                //単純にint値を格納してるだけ
                int memberId = member.SerialId;
                //選手ID
                MemberEntity memberTable = SingletonMonoBehaviour<DbData>.Instance.getMember(memberId);
                //画像セット
                MemberImageObjectImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + memberTable.PictureId);
                // The picture is loaded from Resources under Sprites/Common/Member with PictureId
                // as its name; the detail images become visible on the first selection, and
                // nothing in this class hides them again.
                MemberImageObjectImage.color = new Color(MemberImageObjectImage.color.r, MemberImageObjectImage.color.g, MemberImageObjectImage.color.b, 255f);

                //名前
                GameObject memberNameObject = GameObject.Find("Canvas/RightInfoField/Member/Name");
                Text memberNameObjectText = memberNameObject.GetComponent<Text>();
                // The name comes from the DbData entry looked up by SerialId; the grade comes from
                // the member data and is shown with the 年生 suffix.
                memberNameObjectText.text = memberTable.Name;

                //学年
                GameObject gradeObject = GameObject.Find("Canvas/RightInfoField/Member/Grade");
                Text gradeObjectText = gradeObject.GetComponent<Text>();
                gradeObjectText.text = member.Grade + "年生";

                //利き腕
                GameObject dominantArmObject = GameObject.Find("Canvas/RightInfoField/Member/DominantArm");
                Text dominantArmObjectText = dominantArmObject.GetComponent<Text>();
                // Shows the first DominantArmList entry whose id matches; with no match, the label
                // keeps the previous member's text.
                foreach (DominantArmEntity dominantArmData in SingletonMonoBehaviour<DbData>.Instance.DominantArmList)
                {
                    if (dominantArmData.DominantArmId == memberTable.DominantArm)
                    {
                        dominantArmObjectText.text = dominantArmData.DominantArm;
                        break;
                    }
                }

                //赤固め表示制御
                switch (member.Rot)
                {
                    // Rot 0 hides the detail icon, and 1 and 2 show it with the same sprites
                    // SetRotImage uses on rows; any other value leaves it unchanged.
                    case 0:
                        if (RightRot.activeInHierarchy)
                        {
                            RightRot.SetActive(false);
                        }
                        break;
                    case 1:
                        if (!RightRot.activeInHierarchy)
                        {
                            RightRot.SetActive(true);
                        }
                        RightRot.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_1");
                        break;
                    case 2:
                        if (!RightRot.activeInHierarchy)
                        {
                            RightRot.SetActive(true);
                        }
                        RightRot.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_2");
                        break;
                }

                //右部能力値ボタンタップ制御
                if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != SceneNumber.MATCH_NO)
                {
                    // Selecting a member unlocks the exchange button disabled in Start: the bottom
                    // one on a normal entry, ExpExchangeButton2 after a match.
                    expExchangButton.interactable = true;
                }
                else
                {
                    ExpExchangeButton2.interactable = true;
                }
            }
            else
            {
                // Deselecting clears only the frame; the detail area keeps showing the last
                // selected member.
                img.color = new Color(img.color.r, img.color.g, img.color.b, 0f);
                img.sprite = null;
            }
        }
    }

    /// <summary>
    /// Ad confirmation panel: opened here, and both Yes and No only close it again, Yes with the
    /// click sound and No with the cancel sound.
    /// </summary>
    public void OnClick_AdButton()
    {
        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        AdPanel.SetActive(true);
    }
    public void OnClick_AdButtonYes()
    {
        //選択音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        AdPanel.SetActive(false);
    }
    public void OnClick_AdButtonNo()
    {
        //キャンセル音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        AdPanel.SetActive(false);
    }

    /// <summary>
    /// The four ability buttons only put an explanation into the help text and change no other
    /// state.
    /// </summary>
    public void OnClick_FielderAbilityButton()
    {
        HowToUseText.text = "ミ＝ミート、パ＝パワー、走＝走力、肩＝肩力、守＝守備力です。この能力が高いほど総＝野手総合力が上がります。";
    }
    public void OnClick_PitcherAbilityButton()
    {
        HowToUseText.text = "速＝球速、コ＝コントロール、ス＝スタミナ、矢印＝各方向変化球。この能力が高いほど総＝投手総合力が上がります。";
    }
    public void OnClick_DefenceAbilityButton()
    {
        HowToUseText.text = "各ポジションの適性です。誰がどこのポジションを守るかでチーム力が変わります。";
    }
    public void OnClick_BattingAbilitButton()
    {
        HowToUseText.text = "打順の適性です。上＝上位打線、ク＝クリーンナップ、下＝下位打線です。誰がどこを打つかでチーム力が変わります。";
    }

    /// <summary>
    /// Yes on the auto-sort confirmation. An active swap mode is ended, then every section is
    /// unlocked, empty rows are locked, triggers are rebuilt, and rot icons and team power are
    /// refreshed.
    /// </summary>
    public void OnClick_AutoSortInfomationYes()
    {
        AutoSortInfomationPanel.SetActive(false);
        Image buttonImage = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");
        // The batting-order mode is reset only if the button's sprite and the flag both show it as
        // on; the help text is cleared only in that case.
        if (buttonImage.sprite == BattingOrderChangeImage1 && battingOrderChangeFlg)
        {
            HowToUseText.text = string.Empty;
            buttonImage.sprite = BattingOrderChangeImage0;
            battingOrderChangeFlg = false;
            defenceChangeFlg = false;
            SetButtonInteractable(false);
        }
        buttonImage = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");
        // Same test for position-swap mode; it does not restore row interactability itself,
        // because the unlock calls below cover every section.
        if (buttonImage.sprite == DefenceChangeImage1 && defenceChangeFlg)
        {
            HowToUseText.text = string.Empty;
            buttonImage.sprite = DefenceChangeImage0;
            defenceChangeFlg = false;
            battingOrderChangeFlg = false;
        }
        // The sort may change the list sizes: every row is unlocked, the empty ones locked again
        // and the click triggers rebuilt for the new sizes.
        Setinteractable(0, true);
        Setinteractable(1, true);
        Setinteractable(2, true);
        Setinteractable(3, true);
        SetButtonInteractable(false);
        DeleteAllEventTriggers();
        AttachEventTriggers();
        SetRotImage();
        disp.SetTeamPower(0);
    }

    /// <summary>
    /// No only closes the panel with the cancel sound; no other state is touched.
    /// </summary>
    public void OnClick_AutoSortInfomationNo()
    {
        //キャンセル音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        AutoSortInfomationPanel.SetActive(false);
    }
}
