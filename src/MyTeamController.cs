/*
 * Runs the my-team screen. It lists fielders, pitchers, sub members and bench members from the
 * shared GameData singleton, shows the clicked player on the right panel, and lets the user swap
 * batting order or fielding positions. Start lays out the list through GameDataDisplay, sets the
 * header sprites and tab, and disables empty rows. All row clicks go to OnClick_MemberRow, which
 * acts according to two mode flags that the two right-hand buttons toggle. The flags, the button
 * sprites and the pending picks in changeMember and changeCount must change together, and each
 * finished swap writes into the GameData lists, saves, and redraws the rows and team power.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyTeamController : MonoBehaviour {
    // 現在表示しているシーン
    [SerializeField] private string titleScenesName;
    // シーンのBGM
    [SerializeField] private string titleScenesBgm;
    // 現在表示しているシーンの戻り先シーン
    [SerializeField] private string myTeamDetailsScenesName;
    // シーンのBGM
    [SerializeField] private string myTeamDetailsScenesBgm;
    // 選択されている選手のラベルに利用するスプライト画像。
    public Sprite SelectedFrame;
    // 右側に表示する、選択されている選手の画像表示エリア。
    public GameObject MemberImage;
    // 右側に表示する、選択されている選手の名前表示エリア
    public GameObject MemberName;
    // 右側に表示する、選択されている選手全体の背景となるイメージ
    public GameObject BackImage;
    // 自動編成の情報表示パネル
    public GameObject AutoSortInfomationPanel;
    // 守備能力値表示のスプライト画像のリソース
    public Image FielderAbilityImage;
    // 投手能力値表示のスプライト画像のリソース
    public Image PitcherAbilityImage;
    // 準レギュラー能力値表示のスプライト画像のリソース
    public Image SubAbilityImage;
    // ベンチ入り能力値表示のスプライト画像のリソース
    public Image BenchAbilityImage;
    // ヘッダ画像（基本）
    public Sprite HeaderImage1;
    // ヘッダ画像（投手）
    public Sprite HeaderImage2;
    // ヘッダ画像（準レギュラー）
    public Sprite HeaderImage3;
    // ヘッダ画像（ベンチ入り）
    public Sprite HeaderImage4;

    // 打順変更（未選択時）画像
    public Sprite BattingOrderChangeImage0;
    // 打順変更（選択時）画像
    public Sprite BattingOrderChangeImage1;
    // 守備位置変更（未選択時）画像
    public Sprite DefenceChangeImage0;
    // 守備位置変更（選択時）画像
    public Sprite DefenceChangeImage1;
    // 選手データボタン
    public Button myTeamDetailsButton;
    
    
    // ボタンフラグ
    private bool battingOrderChangeFlg = false;
    /// <summary>
    /// At most one of the two mode flags is true, and both false means plain selection, where a
    /// click only highlights the row and fills the right panel. The button handlers read the mode
    /// from the button sprite but act on these flags, so sprite and flag must be changed together.
    /// </summary>
    private bool defenceChangeFlg = false;
    // 変更メンバを格納する配列
    private int[,] changeMember = new int[2, 2];
    // 変更したメンバーの数
    private int changeCount = 0;
    // 表示用処理
    private GameDataDisplay disp;

    // Use this for initialization

    void Start()
    {

        // The details button stays disabled until SetLabelColor shows a selected player, which
        // happens after OnClick_MemberRow has stored the clicked row in
        // MyTeamDetails.TargetMemberPosition.
        myTeamDetailsButton.interactable = false;

        // 画面展開情報初期化
        disp = new GameDataDisplay();
        // The list container's size delta is set to zero width and 800 height before the rows are
        // filled. GameObject.Find gives null when the path is missing, so the next line would then
        // throw.
        GameObject memberField = GameObject.Find("Canvas/MemberField/Member");
        RectTransform memberFieldRect = memberField.GetComponent<RectTransform>();
        memberFieldRect.sizeDelta = new Vector2(0, 800f);
        // チーム全体の能力値表示
        disp.SetTeamPower(1);
        // 人選手の能力値表示（表示タイプ指定）
        disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType, 1);
        // 能力値のヘッダ画像設定
        SetAbilityImage(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType);
        // 表示中のタブ
        FindObjectOfType<DispController>().SetDispImage(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType);

        // インタラクト設定
        SetButtonInteractable(false);
        // 自動編成パネル無効化
        AutoSortInfomationPanel.SetActive(false);

        // 表示タイプが基本の場合選手名を展開
        if (SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern == 0)
        {
            // Parameter
            disp.ChangeValueToSg("Canvas/MemberField/Member", 1);
        }

        // BottomAD表示
        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            // BottomADを表示する
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }

    }

    // 能力値のイメージを能力値の表示タイプによって切り替える
    private void SetAbilityImage(int type)
    {

        // Each pass assigns ability from the switch below before it is used.
        Image ability;

        // All four header images get the same sprite and width, chosen only by the display type.
        // For example, type 2 gives each image a 210 by 30 size and HeaderImage3.
        for (int j = 0; j < 4; j++)
        {

            // With j in 0 to 3 the default branch is never taken. It is there so that ability is
            // always assigned on every path.
            switch (j)
            {

                case 0: ability = FielderAbilityImage;; break;
                case 1: ability = PitcherAbilityImage; break;
                case 2: ability = SubAbilityImage; break;
                case 3: ability = BenchAbilityImage; break;
                default: return;

            }

            // 表示タイプによって、表示方法を変更する。

            switch (type)
            {

                // 基本
                case 0:
                    ability.rectTransform.sizeDelta = new Vector2(180f, 30f);
                    ability.sprite = HeaderImage1;
                    break;
                // 投手
                case 1:
                    ability.rectTransform.sizeDelta = new Vector2(270f, 30f);
                    ability.sprite = HeaderImage2;
                    break;
                // 準レギュラー
                case 2:
                    ability.rectTransform.sizeDelta = new Vector2(210f, 30f);
                    ability.sprite = HeaderImage3;
                    break;
                // ベンチ入り
                case 3:
                    ability.rectTransform.sizeDelta = new Vector2(90f, 30f);
                    ability.sprite = HeaderImage4;
                    break;
                // A type outside 0 to 3 returns during the first pass, so none of the four headers
                // change.
                default: return;

            }

        }

    }

    // メンバーラベルの選択状態をリセットする
    private void ResetMemberSelect()
    {

        int max;

        // Groups are visited in type order: 0 fielders, 1 pitchers, 2 subs and 3 bench. This is
        // the same numbering that SetLabelColor and OnClick_MemberRow use.
        for (int i = 0; i < 4; i++)
        {

            switch (i)
            {

                case 0: max = ConstValue.FIELDER_COUNT; break;
                case 1: max = ConstValue.PITCHER_COUNT; break;
                case 2: max = ConstValue.SUB_COUNT; break;
                default: max = ConstValue.BENCH_COUNT; break;

            }

            // Row objects are named from 1, so j runs from 1 to max inclusive. Passing false only
            // hides each frame and never touches the right panel.
            for (int j = 1; j < max + 1; j++)
            {

                SetLabelColor(i, j, false);

            }

        }

    }

    // 打順変更と守備位置変更の情報をリセットする。
    private void ResetChangeDispImage()
    {

        Image image;

        // Both right-hand buttons go back to their unselected sprite. The caller then sets the
        // selected sprite on the button being turned on, so only one button ever looks selected.
        image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");
        image.sprite = BattingOrderChangeImage0;

        image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");
        image.sprite = DefenceChangeImage0;

    }

    // 打順変更ボタンのラベル押下処理
    public void OnClick_BattingOrderChangeButton()
    {

        // Changing mode drops any half-made selection, so a swap never pairs a row picked in one
        // mode with a row picked in another.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // 全選択を解除
        ResetMemberSelect();
        changeMember = new int[2, 2];
        changeCount = 0;

        // The mode is read from the button's sprite, not from the flag. The unselected sprite
        // means batting-order mode is being turned on, and any other sprite means it is being
        // turned off.
        Image image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");

        // 打順変更を行う
        if (image.sprite.Equals(BattingOrderChangeImage0))
        {

            // Coming from fielding-position mode, the pitcher, sub and bench rows that mode
            // disabled are enabled again. SetButtonInteractable then disables the empty rows once
            // more.
            if (defenceChangeFlg)
            {
                Setinteractable(1, true);
                Setinteractable(2, true);
                Setinteractable(3, true);
                SetButtonInteractable(false);
            }

            battingOrderChangeFlg = true;
            defenceChangeFlg = false;

            // This clears the fielding-position button's selected look before this button takes
            // the selected sprite.
            ResetChangeDispImage();

            image.sprite = BattingOrderChangeImage1;

        }

        // 打順を変えずに画面遷移する
        else
        {
            // Turning the mode off returns to plain selection with both flags false.
            battingOrderChangeFlg = false;
            defenceChangeFlg = false;

            image.sprite = BattingOrderChangeImage0;
            SetButtonInteractable(false);
        }

    }

    // 守備位置変更ボタンのラベル押下処理
    public void OnClick_DefenceChangeButton()
    {

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // In fielding-position mode only fielders may be picked, so the other three groups are
        // disabled at the start of both branches. The off branch enables them again further down.
        Setinteractable(1, false);
        Setinteractable(2, false);
        Setinteractable(3, false);

        // 全選択を解除
        ResetMemberSelect();
        changeMember = new int[2, 2];
        changeCount = 0;

        Image image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");

        // 守備位置変更を行う
        if (image.sprite.Equals(DefenceChangeImage0))
        {

            // Nothing has to be enabled again when leaving batting-order mode, because that mode
            // disables no rows.
            defenceChangeFlg = true;
            battingOrderChangeFlg = false;

            ResetChangeDispImage();

            image.sprite = DefenceChangeImage1;
        }

        // 守備位置変更を解除する
        else
        {
            defenceChangeFlg = false;
            battingOrderChangeFlg = false;

            image.sprite = DefenceChangeImage0;

            // Setinteractable enables every row of a group, including empty ones, so
            // SetButtonInteractable(false) follows to disable the empty rows again.
            Setinteractable(1, true);
            Setinteractable(2, true);
            Setinteractable(3, true);

            SetButtonInteractable(false);

        }

    }

    // 表示中のメンバーラベルのインタラクト設定
    private void Setinteractable(int index, bool flg)
    {

        // index picks the group: 0 fielders, 1 pitchers, 2 subs, 3 bench. The branches form an
        // else-if chain, so one call changes at most one group.
        if (index == 0 || index == 4)
        {

            for (int i = 0; i < ConstValue.FIELDER_COUNT; i++)
            {
                // Rows are named 1 to count under each group's Status node, so the 0-based loop
                // index is shifted by one.
                GameObject memberObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1).ToString());
                Button button = memberObj.GetComponent<Button>();
                button.interactable = flg;
            }

        }

        else if (index == 1 || index == 4)
        {

            for (int i = 0; i < ConstValue.PITCHER_COUNT; i++)
            {
                GameObject memberObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1).ToString());
                Button button = memberObj.GetComponent<Button>();
                button.interactable = flg;
            }

        }

        else if (index == 2 || index == 4)
        {

            for (int i = 0; i < ConstValue.SUB_COUNT; i++)
            {
                GameObject memberObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1).ToString());
                Button button = memberObj.GetComponent<Button>();
                button.interactable = flg;
            }

        }

        else if (index == 3 || index == 4)
        {

            for (int i = 0; i < ConstValue.BENCH_COUNT; i++)
            {
                GameObject memberObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1).ToString());
                Button button = memberObj.GetComponent<Button>();
                button.interactable = flg;
            }

        }

    }

    // 戻るボタン押下処理
    public void OnClick_BackButton()
    {

        // BottomADを非表示にします
        if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            // The bottom banner is hidden before leaving. This pairs with Start, which shows it
            // when it is not already visible.
            SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();
        // Display type and pattern are reset to 0, so the next visit opens on the basic tab.
        // Pattern 0 is also the case where Start expands names.
        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = 0;
        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern = 0;

        SceneUtil.SceneChange(titleScenesName, CommonConstants.FADE_TIME, Color.black);

    }

    // 選手データボタン押下
    public void OnClick_MemberDataButton()
    {

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // OnClick_MemberRow has already stored the clicked row in
        // MyTeamDetails.TargetMemberPosition, and this button is only enabled after such a click.
        SceneUtil.SceneChange(myTeamDetailsScenesName, CommonConstants.FADE_TIME, Color.black);
        return;

    }

    // メンバーラベルのボタンのインタラクトを設定する
    private void SetButtonInteractable(bool flg)
    {

        // Each loop starts at the number of players actually in the list and runs to the group's
        // capacity, so only empty rows are touched. For example, 7 pitchers with a PITCHER_COUNT
        // of 10 would change rows 8 to 10. Passing false keeps clicks away from rows that have no
        // entry in the GameData lists.
        for (int i = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count; i < ConstValue.FIELDER_COUNT; i++)
        {
            GameObject memberObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i + 1).ToString());
            Button button = memberObj.GetComponent<Button>();
            button.interactable = flg;
        }
        for (int i = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count; i < ConstValue.PITCHER_COUNT; i++)
        {
            GameObject memberObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1).ToString());
            Button button = memberObj.GetComponent<Button>();
            button.interactable = flg;
        }
        for (int i = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count; i < ConstValue.SUB_COUNT; i++)
        {
            GameObject memberObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i + 1).ToString());
            Button button = memberObj.GetComponent<Button>();
            button.interactable = flg;
        }
        for (int i = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count; i < ConstValue.BENCH_COUNT; i++)
        {
            GameObject memberObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i + 1).ToString());
            Button button = memberObj.GetComponent<Button>();
            button.interactable = flg;
        }

    }

    // 自動編成ボタン押下処理
    public void OcClick_AutoSortButton()
    {

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // This only opens the confirmation panel. The Yes and No handlers below close it.
        AutoSortInfomationPanel.SetActive(true);

    }

    // 選手ラベル押下で選択された選手を表示する
    public void OnClick_MemberRow(int memberType, int num)
    {

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // The clicked group and 1-based row are stored on every click, in any mode, so the details
        // button opens the player clicked most recently.
        MyTeamDetails.TargetMemberPosition = new List<int>();
        MyTeamDetails.TargetMemberPosition.Add(memberType);
        MyTeamDetails.TargetMemberPosition.Add(num);

        if (battingOrderChangeFlg && !defenceChangeFlg)
        {

            // changeMember holds up to two picks, row 0 and row 1 in click order, each stored as
            // group type and 1-based row. changeCount counts the picks and is set back to 0 after
            // each swap, so it stays between 0 and 2.
            if (changeCount < 2)
            {
                SetLabelColor(memberType, num, true);
                changeMember[changeCount, 0] = memberType;
                changeMember[changeCount, 1] = num;
                changeCount++;
            }

            // On the second pick the two players are swapped. Both are first read into list, so
            // the writes into the GameData lists below cannot lose either player.
            if (2 <= changeCount)
            {

                List<MemberData> list = new List<MemberData>();

                for (int i = 0; i < 2; i++)
                {

                    switch (changeMember[i, 0])
                    {
                        case 0: list.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[changeMember[i, 1] - 1]); break;

                        case 1: list.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[changeMember[i, 1] - 1]); break;

                        case 2: list.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[changeMember[i, 1] - 1]); break;

                        case 3: list.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[changeMember[i, 1] - 1]); break;

                    }
                }

                // Both positions are read before any write, because the Position of each player
                // moved below may be overwritten.
                int memberPosition0 = list[0].Position;
                int memberPosition1 = list[1].Position;

                // The first picked slot gets the second player, and the second slot gets the
                // first. When both picks are fielders, each player keeps its own Position, so the
                // two only trade batting slots. In any other pair, each incoming player takes the
                // position of the player who held that slot. Example: fielder row 3 at position 5
                // and sub row 2 at position 8 end with the sub in fielder row 3 at position 5 and
                // the fielder in sub row 2 at position 8.
                switch (changeMember[0, 0])
                {

                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[changeMember[0, 1] - 1] = list[1];
                        if (changeMember[0, 0] != 0 || changeMember[1, 0] != 0)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[changeMember[0, 1] - 1].Position = memberPosition0;
                        }
                            break;

                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[changeMember[0, 1] - 1] = list[1];
                        if (changeMember[0, 0] != 0 || changeMember[1, 0] != 0)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[changeMember[0, 1] - 1].Position = memberPosition0;
                        }
                            break;

                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[changeMember[0, 1] - 1] = list[1];
                        if (changeMember[0, 0] != 0 || changeMember[1, 0] != 0)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[changeMember[0, 1] - 1].Position = memberPosition0;
                        }
                            break;

                    case 3:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[changeMember[0, 1] - 1] = list[1];
                        if (changeMember[0, 0] != 0 || changeMember[1, 0] != 0)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[changeMember[0, 1] - 1].Position = memberPosition0;
                        }
                            break;

                }
                switch (changeMember[1, 0])
                {

                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[changeMember[1, 1] - 1] = list[0];
                        if (changeMember[0, 0] != 0 || changeMember[1, 0] != 0)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[changeMember[1, 1] - 1].Position = memberPosition1;
                        }
                            break;

                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[changeMember[1, 1] - 1] = list[0];
                        if (changeMember[0, 0] != 0 || changeMember[1, 0] != 0)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[changeMember[1, 1] - 1].Position = memberPosition1;
                        }
                            break;

                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[changeMember[1, 1] - 1] = list[0];
                        if (changeMember[0, 0] != 0 || changeMember[1, 0] != 0)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[changeMember[1, 1] - 1].Position = memberPosition1;
                        }
                            break;

                    case 3:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[changeMember[1, 1] - 1] = list[0];
                        if (changeMember[0, 0] != 0 || changeMember[1, 0] != 0)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[changeMember[1, 1] - 1].Position = memberPosition1;
                        }
                            break;

                }

                // The save happens before the redraw, so what is stored matches what is then
                // shown.
                SingletonMonoBehaviour<GameData>.Instance.Save();

                // The rows are rebuilt from the changed lists. For pattern 0, names are expanded
                // again the same way Start does it.
                disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType, 1);

                if (SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern == 0)
                {
                    // Parameter
                    disp.ChangeValueToSg("Canvas/MemberField/Member", 1);
                }

                // This clears both highlights but leaves the mode on, so the next two clicks start
                // a new swap.
                ResetMemberSelect();
                changeCount = 0;
                disp.SetTeamPower(1);

            }

        }
        else if (defenceChangeFlg && !battingOrderChangeFlg)
        {

            // Picks are collected the same way as for batting order. Only fielder rows can be
            // clicked here, because the other groups were disabled when this mode was turned on.
            if (changeCount < 2)
            {
                SetLabelColor(memberType, num, true);
                changeMember[changeCount, 0] = memberType;
                changeMember[changeCount, 1] = num;
                changeCount++;
            }

            if (2 <= changeCount)
            {

                // The group type stored in changeMember is not used here, and both rows index the
                // fielder list.
                List<MemberData> list = new List<MemberData>();
                List<MemberData> memberList = new List<MemberData>();

                for (int i = 0; i < 2; i++)
                {

                    // Picks are read from the result of MemberDataDeepCopy, not from the live
                    // list. Reading from the live list would give the second assignment below a
                    // Position the first assignment had already overwritten.
                    list = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList);
                    memberList.Add(list[changeMember[i, 1] - 1]);

                }

                // Only the Position values trade places, and the players stay in their batting
                // slots. For example, rows 2 and 6 at positions 4 and 7 end at 7 and 4.
                SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[changeMember[0, 1] - 1].Position = memberList[1].Position;
                SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[changeMember[1, 1] - 1].Position = memberList[0].Position;

                SingletonMonoBehaviour<GameData>.Instance.Save();

                disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType, 1);

                if (SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern == 0)
                {
                    // Parameter
                    disp.ChangeValueToSg("Canvas/MemberField/Member", 1);
                }

                ResetMemberSelect();
                changeCount = 0;
                disp.SetTeamPower(1);

            }

        }
        else
        {
            // In plain selection, every highlight is cleared first, then the clicked row is
            // highlighted and the right panel is filled.
            ResetMemberSelect();
            SetLabelColor(memberType, num, true);
        }

    }

    // 野手ラベルの押下
    public void OnClick_FieldMemberRow(int num)
    {

        // Fielder row buttons pass their 1-based row with group type 0.
        OnClick_MemberRow(0, num);

    }

    // 投手ラベルの押下
    public void OnClick_PitcherMemberRow(int num)
    {

        // Pitcher rows use group type 1.
        OnClick_MemberRow(1, num);

    }

    // 準レギュラーラベルの押下
    public void OnClick_SubMemberRow(int num)
    {

        // Sub rows use group type 2.
        OnClick_MemberRow(2, num);

    }

    // ベンチ入りラベルの押下
    public void OnClick_BenchMemberRow(int num)
    {

        // Bench rows use group type 3.
        OnClick_MemberRow(3, num);

    }

    // 選手が選択された際にラベルの色と右側の画面を変更する。
    private void SetLabelColor(int type, int index, bool selected)
    {

        // type selects the group and index the 1-based row. A path that is not found leaves
        // frameObj null, and nothing changes.
        GameObject frameObj = null;

        switch (type)
        {

            case 0: frameObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + index.ToString() + "/Frame"); break;
            case 1: frameObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + index.ToString() + "/Frame"); break;
            case 2: frameObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + index.ToString() + "/Frame"); break;
            case 3: frameObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + index.ToString() + "/Frame"); break;
            default: return;

        }

        if (frameObj != null)
        {

            Image frame = frameObj.GetComponent<Image>();

            if (selected)
            {

                // Selecting shows the frame with the selected sprite and alpha 255, and sets the
                // right panel's background alpha the same way.
                frame.sprite = SelectedFrame;
                frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 255);

                GameObject selectedObj = GameObject.Find("Canvas/RightInfoField/Member/BackImage");
                Image image = selectedObj.GetComponent<Image>();
                image.color = new Color(image.color.r, image.color.g, image.color.b, 255);

                GameObject memberImageObj = GameObject.Find("Canvas/RightInfoField/Member/BackImage/MemberImage");
                Image memberImage = memberImageObj.GetComponent<Image>();

                // The new MemberData is replaced by the row's entry. index - 1 must be within that
                // list, which is why empty rows are made non-clickable.
                MemberData data = new MemberData();

                switch (type)
                {

                    case 0: data = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[index - 1]; break;
                    case 1: data = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[index - 1]; break;
                    case 2: data = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[index - 1]; break;
                    case 3: data = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[index - 1]; break;
                    // This default is never reached, because the outer switch already returned for
                    // any other type.
                    default: return;

                }

                // The DbData record, found by the player's SerialId, supplies the picture, name
                // and dominant arm. The picture is loaded from Resources under
                // Sprites/Common/Member by PictureId.
                MemberEntity member = SingletonMonoBehaviour<DbData>.Instance.getMember(data.SerialId);

                memberImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + member.PictureId);
                memberImage.color = new Color(memberImage.color.r, memberImage.color.g, memberImage.color.b, 255);

                GameObject memberNameObj = GameObject.Find("Canvas/RightInfoField/Member/Name");
                Text memberName = memberNameObj.GetComponent<Text>();
                memberName.text = member.Name;

                GameObject domArmObj = GameObject.Find("Canvas/RightInfoField/Member/DominantArm");
                Text domArmName = domArmObj.GetComponent<Text>();
                // This is a linear search for the matching arm id. If nothing matches, the text
                // keeps whatever the previous selection put there.
                foreach(DominantArmEntity arm in SingletonMonoBehaviour<DbData>.Instance.DominantArmList)
                {
                    if(arm.DominantArmId == member.DominantArm)
                    {
                        domArmName.text = arm.DominantArm;
                        break;
                    }
                }


                myTeamDetailsButton.interactable = true;

            }
            else
            {
                // Deselecting only hides the frame. The right panel keeps showing the last
                // selected player.
                frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 0);
                frame.sprite = null;
            }

        }

    }

    // 表示用処理
    public void SetMember()
    {

        // メンバー情報を表示するための準備
        int displayType = 1;

        // 表示する項目の種類でループ
        for (int i = 0; i < 4; i++)
        {

            // Rows are visited up to each group's capacity. The bench group uses 11 here rather
            // than BENCH_COUNT.
            int memberCount = 0;

            switch (i)
            {

                case 0: memberCount = ConstValue.FIELDER_COUNT; break;
                case 1: memberCount = ConstValue.PITCHER_COUNT; break;
                case 2: memberCount = ConstValue.SUB_COUNT; break;
                default: memberCount = 11; break;

            }

            GameObject memberObj = null;
            Text member = null;

            // メンバー情報の表示
            for (int j = 0; j < memberCount; j++)
            {

                switch (i)
                {

                    case 0:
                        // For a row past the list length, no name is written and memberObj is set
                        // to null. That sends the row straight to the clearing loop below.
                        if (j < SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count)
                        {
                            memberObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1).ToString() + "/Name");
                            member = memberObj.GetComponent<Text>();
                            member.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[j].SerialId).Name;
                        }
                        else
                        {
                            memberObj = null;
                        }
                        break;
                    case 1:
                        if (j < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count)
                        {
                            memberObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1).ToString() + "/Name");
                            member = memberObj.GetComponent<Text>();
                            member.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[j].SerialId).Name;
                        }
                        else
                        {
                            memberObj = null;
                        }
                        break;
                    case 2:
                        if (j < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count)
                        {
                            memberObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1).ToString() + "/Name");
                            member = memberObj.GetComponent<Text>();
                            member.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[j].SerialId).Name;
                        }
                        else
                        {
                            memberObj = null;
                        }
                        break;
                    case 3:
                        if (j < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count)
                        {
                            memberObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1).ToString() + "/Name");
                            member = memberObj.GetComponent<Text>();
                            member.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[j].SerialId).Name;
                        }
                        else
                        {
                            memberObj = null;
                        }
                        break;

                }

                // 項目の表示数を取得
                int dataMax = 0;

                // displayType is fixed at 1, so only the 9-field case is taken. The other counts
                // belong to types 0, 2 and 3.
                switch (displayType)
                {

                    case 0: dataMax = 6; break;
                    case 1: dataMax = 9; break;
                    case 2: dataMax = 7; break;
                    case 3: dataMax = 3; break;

                }

                // lastDataIndex records the last Data field filled, so the loop below clears only the rest.
                // For example, a filled row sets lastDataIndex to 9, which leaves nothing to clear, while an
                // empty row keeps lastDataIndex at 0 and clears Data1 to Data9.
                int lastDataIndex = 0;

                // 一人あたりの表示数分ループ
                if (memberObj != null)
                {

                    for (int k = 1; k < dataMax + 1; k++)
                    {

                        lastDataIndex = k;
                        switch (i)
                        {

                            // memberObj is reused to hold each Data field object.
                            // GameDataDisplay.SetMemberData fills field k from this row's
                            // MemberData.
                            case 0: memberObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1).ToString() + "/Data" + k.ToString());
                                disp.SetMemberData(displayType, 1, k, memberObj, SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[j]);
                                break;
                            case 1: memberObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1).ToString() + "/Data" + k.ToString());
                                disp.SetMemberData(displayType, 1, k, memberObj, SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[j]);
                                break;
                            case 2: memberObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1).ToString() + "/Data" + k.ToString());
                                disp.SetMemberData(displayType, 1, k, memberObj, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[j]);
                                break;
                            case 3: memberObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1).ToString() + "/Data" + k.ToString());
                                disp.SetMemberData(displayType, 1, k, memberObj, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[j]);
                                break;

                        }

                    }

                }

                // Data fields run from 1 to 9, so 10 is the bound. Fields past lastDataIndex are
                // blanked so they keep no earlier text.
                for (int k = lastDataIndex + 1; k < 10; k++)
                {

                    switch (i)
                    {

                        case 0: memberObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1).ToString() + "/Data" + k.ToString()); break;
                        case 1: memberObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1).ToString() + "/Data" + k.ToString()); break;
                        case 2: memberObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1).ToString() + "/Data" + k.ToString()); break;
                        case 3: memberObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1).ToString() + "/Data" + k.ToString()); break;

                    }

                    // GameObject.Find gives null for a missing field, and that field is skipped.
                    if (memberObj != null)
                    {

                        Text linkToData = memberObj.GetComponent<Text>();
                        linkToData.text = string.Empty;

                    }

                }

            }

        }

    }

    // 自動編成はいボタン
    public void OnClick_AutoSortInfomationYes()
    {

        // Each check below needs both the selected sprite and the matching flag. When a mode is
        // on, it is turned off with the same row updates its own button applies. A plain selection
        // is left as it is.
        AutoSortInfomationPanel.SetActive(false);

        Image battingOrderImage = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");

        // 打順変更が使用状態だった場合は、未使用状態に戻す
        if (battingOrderImage.sprite == BattingOrderChangeImage1 && battingOrderChangeFlg)
        {
            battingOrderImage.sprite = BattingOrderChangeImage0;
            battingOrderChangeFlg = false;
            defenceChangeFlg = false;
            SetButtonInteractable(false);
        }

        Image defenceImage = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");

        // 守備位置変更が使用状態だった場合は、未使用状態に戻す
        if (defenceImage.sprite == DefenceChangeImage1 && defenceChangeFlg)
        {
            // This mirrors turning fielding-position mode off: the other three groups are enabled
            // again, then the empty rows are disabled.
            defenceImage.sprite = DefenceChangeImage0;
            defenceChangeFlg = false;
            battingOrderChangeFlg = false;
            Setinteractable(1, true);
            Setinteractable(2, true);
            Setinteractable(3, true);
            SetButtonInteractable(false);
        }

        // チーム総合力を表示し直す
        disp.SetTeamPower(1);

    }

    // 自動編成いいえボタン
    public void OnClick_AutoSortInfomationNo()
    {
        // No plays the cancel sound and closes the panel, leaving the mode, the flags and any
        // picks as they were.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        AutoSortInfomationPanel.SetActive(false);
    }

}
