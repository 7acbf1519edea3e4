/*
 * Runs the screen where one entry from GameData.DeleteMemberList is added to a copied second-squad
 * list and the user picks which roster slot or waiting member gives way to it. Start takes that
 * entry, publishes the combined list as GameData.subAndDeleteMemberList, then draws four rows
 * (fielders, pitchers, sub, waiting) and, when deleteType is 0, each slot's Rot icon. A tap on a
 * slot goes through OnClick_MemberRow to SetLabelColor, which highlights the slot, fills the
 * right-hand detail panel, records the row and slot and opens Confirm. OnClick_YesButton writes
 * the choice into GameData and saves. It reloads this scene while DeleteMemberList still has
 * entries, then moves on to the event, main or ending scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 編集画面(相手チーム)のコントローラ
/// </summary>
public class DeleteMemberController : MonoBehaviour
{
    //シーン遷移先(ドロップダウンで選択した編集対象によってボタン押下後のシーン決定)
    [SerializeField]
    private string eventScenesName;
    /// <summary>
    /// The scene names and BGM keys below are set in the Inspector and handed to
    /// SceneUtil.SceneChange by OnClick_YesButton after the choice has been saved.
    /// </summary>
    [SerializeField]
    private string eventScenesBgm;
    /// <summary>
    /// Scene that OnClick_YesButton loads while DeleteMemberList still holds entries, so each
    /// pending entry gets its own pass through Start.
    /// </summary>
    [SerializeField]
    private string deleteMemberScenesName;
    [SerializeField]
    private string deleteMemberScenesBgm;
    /// <summary>
    /// Destination after the last entry when deleteType is 0 and Turn is anything other than 116.
    /// </summary>
    [SerializeField]
    private string mainScenesName;
    public string Main2ScenesName; //ハード限定切り替え
    [SerializeField]
    private string mainScenesBgm;
    /// <summary>
    /// Destination after the last entry when deleteType is 1; OnClick_YesButton hides the bottom ad
    /// first and fades for 1 second.
    /// </summary>
    public string EndingScenesName;
    public string EndingScenesBgm;


    /// <summary>
    /// Confirmation panel. Start and OnClick_NoButton hide it, and only SetLabelColor shows it,
    /// right after it has stored deleteRowType and deleteSlot.
    /// </summary>
    public GameObject Confirm;
    public GameObject MemberImage;
    public GameObject MemberName;
    public GameObject Grade;
    public GameObject BackImage;
    /// <summary>
    /// Rot icon in the right-hand detail panel. SetLabelColor sets icon_rot_1 or icon_rot_2 on it
    /// for deleteType 0, and hides it for Rot 0 or deleteType 1.
    /// </summary>
    public GameObject RightRot;//ドキドキオペレーション
    /// <summary>
    /// Disabled as the first step of OnClick_YesButton so that a second tap cannot run the swap and
    /// the scene change a second time.
    /// </summary>
    public Button ConfirmYesButton;

    /// <summary>
    /// These four images are passed to GameDataDisplay.SetDefaultAbilityImage at the end of Start.
    /// </summary>
    public Image FielderAbilityImage;
    public Image PitcherAbilityImage;
    public Image SubAbilityImage;
    public Image BenchAbilityImage;

    /// <summary>
    /// Sprite put on a slot's Frame image when that slot is selected; deselecting sets the frame
    /// sprite back to null.
    /// </summary>
    public Sprite SelectedFrame;

    /// <summary>
    /// Same list object that SetDeleteMember also stores in GameData.subAndDeleteMemberList; every
    /// other method reads it through the GameData reference.
    /// </summary>
    private List<MemberData> subAndDeleteMemberList;

    /// <summary>
    /// Both values keep the last selection until another slot is tapped, because ResetMemberSelect
    /// and OnClick_NoButton change only frames and visibility, not these fields.
    /// </summary>
    private int deleteRowType; //クリックされたメンバーのインデックス
    private int deleteSlot; //クリックされたインデックスのフィールドの位置

    /// <summary>
    /// Set in Start from CurrentScenesId: 0 for any scene other than DRAFT_NO, 1 for DRAFT_NO. It
    /// picks which GameData team lists every method here reads and writes.
    /// </summary>
    private int deleteType; //0:自分のチームを編成　1:戦力外を編成

    //ドキドキオペレーション回転オブジェクト(ドロップダウンで目標を選択したときにそのインデックスのオブジェクトをセットする)
    private List<GameObject> rotImageObjectsFielderList;
    /// <summary>
    /// The four Rot lists hold each row's Rot objects in slot order, so index i lines up with
    /// member i in SetRotImage. Start creates them only on its deleteType 0 branch.
    /// </summary>
    private List<GameObject> rotImageObjectsPitcherList;
    private List<GameObject> rotImageObjectsSubList;
    private List<GameObject> rotImageObjectsBenchList;

    /// <summary>
    /// この処理は最初に呼ばれる
    /// </summary>
    private void Start()
    {
        //最初にデフォルトにしないとフィルターをかける処理に一回かならず入るので
        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = 0;

        //デフォルト設定にしておく
        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern = 0;

        //確認アラートOFF
        this.Confirm.SetActive(false);

        // The detail-panel Rot icon stays hidden until SetLabelColor shows a selected member.
        RightRot.SetActive(false);

        // This one GameDataDisplay serves the header, the filter icons and the default ability
        // images. Display type and pattern were reset to 0 above, so the first SetMember draws
        // type 0 and the filter-icon branch near the end of Start is always taken.
        GameDataDisplay gamedatadisplay = new GameDataDisplay();
        gamedatadisplay.SetTurnAndPoint();


        //サブ以外の表示時だけ隠し：メンバー表示領域のサイズ変更(二軍に切り替わる前に一瞬表示されるのをなんとかしたい！)
        GameObject detailsParentObject = GameObject.Find("Canvas/MemberField/Member");
        // GameObject.Find returns only active objects, so the Member object must be active when
        // Start runs or GetComponent is called on null.
        RectTransform detailsRect = detailsParentObject.GetComponent<RectTransform>();
        detailsRect.sizeDelta = new Vector2(0f, 800f);

        // Both branches call SetDeleteMember before SetMember, because SetMember's waiting row
        // reads the list it builds. Branch 0 then collects and sets the Rot icons. Branch 1 hides
        // every slot's Rot object instead.
        if (SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId != SceneNumber.DRAFT_NO)
        {
            //メンバー情報取得
            deleteType = 0;

            //戦力外結果作成
            SetDeleteMember(deleteType);

            //メンバー表示
            SetMember(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType);

            //回転オブジェクト格納用配列生成
            rotImageObjectsFielderList = new List<GameObject>();
            // The lists must exist before SetRotImageObjects adds to them. SetRotImage needs both
            // that step and SetDeleteMember done first, since its waiting row reads
            // GameData.subAndDeleteMemberList.
            rotImageObjectsPitcherList = new List<GameObject>();
            rotImageObjectsSubList = new List<GameObject>();
            rotImageObjectsBenchList = new List<GameObject>();

            //回転オブジェクトをそれぞれの配列に格納
            SetRotImageObjects();

            //回転をセット
            SetRotImage();

        }
        else
        {
            //メンバー情報取得
            deleteType = 1;

            //戦力外結果作成
            SetDeleteMember(deleteType);

            //メンバー表示
            SetMember(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType);

            //押せない状態へ
            SetInteractable();
        }

        //カード表示パターン設定
        if (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == 0)
        {
            //フィルターアイコン表示
            gamedatadisplay.ChangeValueToSg("Canvas/MemberField/Member", 3);
        }

        //デフォルトの色を設定
        gamedatadisplay.SetDefaultAbilityImage(FielderAbilityImage,
            PitcherAbilityImage,
            SubAbilityImage,
            BenchAbilityImage);

        //広告表示対策
        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible) SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);

    }

    /// <summary>
    /// Builds the waiting-row list from a MemberDataDeepCopy of SubMember2List (deleteType 0) or
    /// MyTeamSubMember2List (deleteType 1). The first DeleteMemberList entry is appended as the
    /// last element and removed from DeleteMemberList. Example: with 4 second-squad members the
    /// result holds 5, with the pending entry at index 4. DeleteMemberList needs at least one
    /// entry, or the [0] index throws ArgumentOutOfRangeException. Each call uses up one entry,
    /// which is what ends the reload loop in OnClick_YesButton.
    /// </summary>
    private void SetDeleteMember(int deleteType)
    {
        if (deleteType == 0)
        {
            //戦力外リストに入っていない2軍メンバー取得
            subAndDeleteMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember2List);
        }
        else
        {
            //戦力外リストに入っていない2軍メンバー取得
            subAndDeleteMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List);
        }
        //戦力外結果作成
        //戦力外メンバー追加
        subAndDeleteMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList[0]);

        //リストから削除
        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList[0]);


        // Publishing the list through GameData lets SetMember, SetRotImage, the row handlers and
        // OnClick_YesButton share this one instance. The appended entry is added as is, so it is
        // the same object that sat in DeleteMemberList.
        SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList = subAndDeleteMemberList;

    }

    /// <summary>
    /// 操作不可に設定する(自分のチーム編成中)
    /// </summary>
    private void SetInteractable()
    {
        // Uses the same slot counts as SetMember, with the waiting row fixed at 11, and
        // deactivates each slot's Rot object. Find sees only active objects, so a Rot that is
        // already inactive returns null and SetActive throws.
        for (int index = 0; index < ConstValue.FIELDER_COUNT; index++)
        {
            //選手タッチボタンを見えない様にする
            GameObject rot = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (index + 1) + "/Rot");
            rot.SetActive(false);
        }

        for (int i = 0; i < ConstValue.PITCHER_COUNT; i++)
        {
            //選手タッチボタンを見えない様にする
            GameObject rot = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1) + "/Rot");
            rot.SetActive(false);
        }

        for (int j = 0; j < ConstValue.SUB_COUNT; j++)
        {
            //選手タッチボタンを見えない様にする
            GameObject rot = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Rot");
            rot.SetActive(false);
        }

        // The waiting row has 11 slots here, matching the literal 11 in SetMember and
        // SetRotImageObjects; changing one means changing all three.
        for (int k = 0; k < 11; k++)
        {
            //選手タッチボタンを見えない様にする
            GameObject rot = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (k + 1) + "/Rot");
            rot.SetActive(false);
        }


    }

    /// <summary>
    /// 回転オブジェクトを格納
    /// </summary>
    private void SetRotImageObjects()
    {
        // Collects Rot objects in slot order, so list index 0 holds slot 1, which SetRotImage
        // pairs with member index 0. Each Rot must be active at this point for Find to return it.
        for (int index = 0; index < ConstValue.FIELDER_COUNT; index++)
        {
            GameObject rot = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (index + 1) + "/Rot");

            //選手回転リストに格納
            rotImageObjectsFielderList.Add(rot);

            //戦力外側はfalseにしておく。
            if (deleteType == 1)
            {
                rot.SetActive(false);
            }
        }

        for (int i = 0; i < ConstValue.PITCHER_COUNT; i++)
        {
            GameObject rot = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i + 1) + "/Rot");

            //選手回転リストに格納
            rotImageObjectsPitcherList.Add(rot);

            //戦力外側はfalseにしておく。
            if (deleteType == 1)
            {
                rot.SetActive(false);
            }
        }

        for (int j = 0; j < ConstValue.SUB_COUNT; j++)
        {
            GameObject rot = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Rot");

            //選手回転リストに格納
            rotImageObjectsSubList.Add(rot);

            //戦力外側はfalseにしておく。
            if (deleteType == 1)
            {
                rot.SetActive(false);
            }
        }

        for (int k = 0; k < 11; k++)
        {
            GameObject rot = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (k + 1) + "/Rot");

            //選手回転リストに格納
            rotImageObjectsBenchList.Add(rot);

            //戦力外側はfalseにしておく。
            if (deleteType == 1)
            {
                rot.SetActive(false);
            }
        }

    }

    /// <summary>
    /// ドキドキオペレーション回転オブジェクトに回転をセットする
    /// </summary>
    private void SetRotImage()
    {
        // Pairs each row's Rot objects with a GameData list by index: fielders with FielderList,
        // pitchers with PitcherList, sub with SubMember1List and the waiting row with
        // subAndDeleteMemberList. Every object is activated, then hidden again when its slot is
        // empty or null, or when the member's Rot is 0. Example: 11 waiting-row objects and a list
        // of 5 leave slots 6 to 11 hidden.
        for (int lineNumber = 0; lineNumber < 4; lineNumber++)
        {
            //表示行での枚数
            int memberIndex = 0;

            //表示行での回転リスト
            List<GameObject> gameObjectList = new List<GameObject>();

            //表示行でのリスト
            List<MemberData> memberDataList = new List<MemberData>();

            switch (lineNumber)
            {
                //野手
                case 0:
                    gameObjectList = rotImageObjectsFielderList;
                    memberDataList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                    break;
                //投手
                case 1:
                    gameObjectList = rotImageObjectsPitcherList;
                    memberDataList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                    break;
                //サブ
                case 2:
                    gameObjectList = rotImageObjectsSubList;
                    memberDataList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                    break;
                //サブ待機
                case 3:
                    gameObjectList = rotImageObjectsBenchList;
                    // Reads the copy published by SetDeleteMember, so the pending entry's Rot
                    // appears in the last occupied waiting slot.
                    memberDataList = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList;
                    break;
            }

            //表示行の枚数分回す
            foreach (GameObject gameObject in gameObjectList)
            {

                // Reactivating first means the outcome for each slot depends only on the checks
                // below, not on earlier visibility.
                gameObject.SetActive(true);

                //表示行のオブジェクトを取得
                Image rotImage = gameObject.GetComponent<Image>();

                //メンバーリストが最大表示枚数に満たない場合空白を格納しているので、空白で無かったら
                if (memberIndex < memberDataList.Count && memberDataList[memberIndex] != null)
                {
                    //データにセットされている回転データ全て回す(当番、休養）
                    switch (memberDataList[memberIndex].Rot)
                    {
                        //画像表示なし
                        case 0:
                            gameObject.SetActive(false);
                            break;
                        //青画像表示
                        case 1:
                            rotImage.sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_1");
                            break;
                        //赤画像表示
                        case 2:
                            rotImage.sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_2");
                            break;
                        // Rot values other than 0, 1 and 2 leave the object active with whatever
                        // sprite it already had.
                        default: break;
                    }
                }
                else
                {
                    gameObject.SetActive(false);
                }

                // Advances for empty slots too, so object i stays paired with list entry i.
                memberIndex++;
            }
        }
    }

    /// <summary>
    /// [はい]ボタン押下処理
    /// </summary>
    public void OnClick_YesButton()
    {
        ConfirmYesButton.interactable = false;

        (SingletonMonoBehaviour<SoundManager>.Instance).PlaySE("se_click",0f);

        int position;

        //この操作終了後成功したら画面遷移

        List<MemberData> listFielderStatus = new List<MemberData>();
        // These start as empty lists and are then replaced by references to the GameData team
        // lists, so the slot writes below change GameData directly.
        List<MemberData> listPitcherStatus = new List<MemberData>();
        List<MemberData> listSubStatus = new List<MemberData>();


        switch (this.deleteType)
        {
            case 0:
                listFielderStatus = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                listPitcherStatus = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                listSubStatus = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                break;
            case 1:
                listFielderStatus = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                listPitcherStatus = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                listSubStatus = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                break;
        }

        // deleteRowType is the row type (0 fielder, 1 pitcher, 2 sub, 3 waiting) and deleteSlot is
        // the 1-based slot, both set by SetLabelColor. Rows 0 to 2 swap the cut member in. Row 3
        // releases the chosen waiting member.
        switch (this.deleteRowType)
        {
            //野手【はい】ボタン押下
            case 0:
                // For rows 0 to 2: keep the outgoing slot's Position, overwrite the slot with a
                // copy of the last waiting entry (the one SetDeleteMember appended), give it the
                // kept Position, then remove that last entry from the waiting list. The member
                // that held the slot is not put into any list here.
                position = listFielderStatus[deleteSlot - 1].Position;

                // The whole waiting list is deep-copied and its last element, the cut member
                // appended at the end, is taken, so the roster gets its own object rather than one
                // shared with the waiting list.
                listFielderStatus[deleteSlot - 1] = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList)[SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count - 1];


                // The copied entry arrives with its own Position, so the slot's original Position
                // is written back over it.
                listFielderStatus[deleteSlot - 1].Position = position;

                //戦力外選手を消す
                SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count - 1]);
                // Rows 0 to 2 write nothing to SubMember2List or MyTeamSubMember2List; only the
                // waiting-row case below does.
                break;
            //投手【はい】ボタン押下
            case 1:
                position = listPitcherStatus[deleteSlot - 1].Position;

                listPitcherStatus[deleteSlot - 1] = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList)[SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count - 1];

                listPitcherStatus[deleteSlot - 1].Position = position;

                //戦力外選手を消す
                SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count - 1]);
                break;
            //サブ【はい】ボタン押下
            case 2:
                position = listSubStatus[deleteSlot - 1].Position;

                listSubStatus[deleteSlot - 1] = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList)[SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count - 1];

                listSubStatus[deleteSlot - 1].Position = position;

                //戦力外選手を消す
                SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count - 1]);

                break;
            //待機【はい】ボタン押下  
            case 3:
                //戦力外選手を消す
                SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[this.deleteSlot - 1]);

                //リストに格納(手動反映対応)
                if (deleteType == 0)
                {
                    // Row 3 removes the chosen waiting entry by its 1-based slot and makes the
                    // rest the new second squad of the active team. Example: 5 entries with the
                    // pending one at index 4; choosing slot 2 removes index 1 and the squad
                    // becomes 4, the pending entry among them. Choosing slot 5 removes the pending
                    // entry and leaves the squad with the same members as before.
                    SingletonMonoBehaviour<GameData>.Instance.SubMember2List = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList;
                }
                else
                {
                    // Assigns the list object itself, so from here on the second squad and
                    // GameData.subAndDeleteMemberList are one instance.
                    SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList;
                }

                break;
        }


        // Saving comes before any scene change, so the edited lists are stored whichever branch
        // follows.
        SingletonMonoBehaviour<GameData>.Instance.Save();


        // SetDeleteMember already shortened DeleteMemberList by one. Any remaining entry reloads
        // this scene, and its Start takes the next entry.
        if(0 < SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count)
        {
            //次の戦力外を作る
            SceneUtil.SceneChange(this.deleteMemberScenesName, CommonConstants.FADE_TIME, Color.black);
        }
        else
        {
            switch(deleteType)
            {
                case 0:
                    //イベント前のターンならイベントへ
                    int turn = SingletonMonoBehaviour<GameData>.Instance.Turn;
                    // Turn is compared with the fixed value 116. Only that exact value routes to
                    // the event scene with its BGM; any other turn goes to mainScenesName.
                    int eventTurn = 116;

                    if (turn == eventTurn)
                    {
                        //イベント前に遷移する
                        SceneUtil.SceneChange(this.eventScenesName,this.eventScenesBgm, CommonConstants.FADE_TIME, Color.black);
                    }
                    else
                    {
                        SceneUtil.SceneChange(this.mainScenesName, CommonConstants.FADE_TIME, Color.black);
                    }
                    break;

                // deleteType 1 saves a second time, hides the bottom ad if it is showing and fades
                // to the ending scene over 1 second.
                case 1:
                    //終了する…恒例行事
                    SingletonMonoBehaviour<GameData>.Instance.Save();
                    if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible) SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
                    SceneUtil.SceneChange(this.EndingScenesName, this.EndingScenesBgm, 1f, Color.black);
                    break;

            }
            
        }



    }

    /// <summary>
    /// 選手能力表示切り替え処理
    /// </summary>
    public void OnClick_FeilderAbilityButton()
    {
        // Each ability button passes a display type to SetMember: fielder 0, pitcher 1, defense 2,
        // batting 3. The type sets how many Data cells per slot are filled. It is not written back
        // to GameData.DeleteMemberSceneDisplayType.
        this.SetMember(0);
    }

    /// <summary>
    /// 投手能力表示切り替え処理
    /// </summary>
    public void OnClick_PitcherAbilityButton()
    {
        this.SetMember(1);
    }


    /// <summary>
    /// 打撃能力表示切り替え処理
    /// </summary>
    public void OnClick_BattingAbilityButton()
    {
        this.SetMember(3);
    }

    /// <summary>
    /// 守備能力表示切り替え処理
    /// </summary>
    public void OnClick_DefensceAbilityButton()
    {
        this.SetMember(2);
    }



    /// <summary>
    /// 【いいえ】ボタン押下処理
    /// </summary>
    public void OnClick_NoButton()
    {
        (SingletonMonoBehaviour<SoundManager>.Instance).PlaySE("se_cancel", 0f);

        // Only hides Confirm. The highlighted frame, detail panel, deleteRowType and deleteSlot
        // all stay as they were.
        this.Confirm.SetActive(false);
    }



    /// <summary>
    /// メンバー表示切り替え
    /// </summary>
    public void SetMember(int DeleteMemberSceneDisplayType)
    {
        // For each of the four rows, walks every slot up to that row's maximum. Occupied slots get
        // Name and Position text plus Data1 to DataN through GameDataDisplay.SetMemberData, and
        // the Data cells above N up to Data9 are blanked. N comes from the display type: 6, 9, 7
        // or 3 for types 0 to 3.
        GameDataDisplay gamedatadisplay = new GameDataDisplay();

        //現在は4項目回しているだけだが拡張可能
        for (int i = 0; i < 4; i++)
        {

            //行あたり表示できる枚数
            int maxMember = 0;

            switch (i)
            {
                //野手
                case 0:
                    maxMember = ConstValue.FIELDER_COUNT;
                    break;
                //投手
                case 1:
                    maxMember = ConstValue.PITCHER_COUNT;
                    break;
                //サブ
                case 2:
                    maxMember = ConstValue.SUB_COUNT;
                    break;
                //待機
                case 3:
                    maxMember = 11;
                    break;
            }

            //行ごとの変数定義
            GameObject memberNameObject = null;
            GameObject memberPositionObject = null;
            Text memberNameText = null;
            Text memberPositionText = null;

            // Counts come from the list set that matches deleteType and decide which slots count
            // as occupied; slots past a count are treated as empty.
            int fielderListCount = 0;
            int pitcherListCount = 0;
            int subListCount = 0;
            int subListCount2 = 0;

            switch(deleteType)
            {
                case 0:
                    fielderListCount = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
                    pitcherListCount = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
                    subListCount     = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
                    subListCount2    = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
                    break;
                case 1:
                    fielderListCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count;
                    pitcherListCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count;
                    subListCount = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count;
                    subListCount2 = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count;
                    break;
            }


            // Slots are 0-based here and map to the 1-based object names through j + 1.
            for (int j = 0; j < maxMember; j++)
            {

                switch (i)
                {
                    //野手
                    case 0:
                        if (j < fielderListCount)
                        {
                            memberNameObject = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Name");
                            memberNameText = memberNameObject.GetComponent<Text>();

                            if (deleteType == 0)
                            {
                                //メンバー名
                                memberNameText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.FielderList[j].SerialId).Name;

                                memberPositionObject = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Position");
                                memberPositionText = memberPositionObject.GetComponent<Text>();

                                //守備位置
                                memberPositionText.text = gamedatadisplay.PositionValueToString(SingletonMonoBehaviour<GameData>.Instance.FielderList[j].Position);
                            }
                            else
                            {
                                //メンバー名
                                memberNameText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[j].SerialId).Name;

                                memberPositionObject = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Position");
                                memberPositionText = memberPositionObject.GetComponent<Text>();

                                //守備位置
                                memberPositionText.text = gamedatadisplay.PositionValueToString(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[j].Position);
                            }

                        }
                        else
                        {
                            // A null name object marks the slot empty, so the parameter loop is
                            // skipped and all of the slot's Data cells are blanked. It is set for
                            // every slot, so no earlier slot's object carries over.
                            memberNameObject = null;
                        }
                        break;
                    //投手
                    case 1:
                        if (j < pitcherListCount)
                        {
                            memberNameObject = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Name");
                            memberNameText = memberNameObject.GetComponent<Text>();

                            if (deleteType == 0)
                            {
                                //メンバー名
                                memberNameText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.PitcherList[j].SerialId).Name;

                                memberPositionObject = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Position");
                                memberPositionText = memberPositionObject.GetComponent<Text>();

                                //守備位置
                                memberPositionText.text = gamedatadisplay.PositionValueToString(SingletonMonoBehaviour<GameData>.Instance.PitcherList[j].Position);
                            }
                            else
                            {
                                //メンバー名
                                memberNameText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[j].SerialId).Name;

                                memberPositionObject = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Position");
                                memberPositionText = memberPositionObject.GetComponent<Text>();

                                //守備位置
                                memberPositionText.text = gamedatadisplay.PositionValueToString(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[j].Position);
                            }

                        }
                        else
                        {
                            memberNameObject = null;
                        }
                        break;
                    //サブ
                    case 2:
                        if (j < subListCount)
                        {
                            memberNameObject = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Name");
                            memberNameText = memberNameObject.GetComponent<Text>();

                            if (deleteType == 0)
                            {
                                //メンバー名
                                memberNameText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[j].SerialId).Name;

                                memberPositionObject = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Position");
                                memberPositionText = memberPositionObject.GetComponent<Text>();

                                //守備位置
                                memberPositionText.text = gamedatadisplay.PositionValueToString(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[j].Position);
                            }
                            else
                            {
                                //メンバー名
                                memberNameText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[j].SerialId).Name;

                                memberPositionObject = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Position");
                                memberPositionText = memberPositionObject.GetComponent<Text>();

                                //守備位置
                                memberPositionText.text = gamedatadisplay.PositionValueToString(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[j].Position);
                            }

                        }
                        else
                        {
                            memberNameObject = null;
                        }
                        break;
                    //待機(２軍)
                    case 3:
                        // The +1 covers the entry SetDeleteMember appended: a second squad of 4
                        // shows 5 slots, the fifth being the pending entry. The loop bound of 11
                        // still caps the row.
                        if (j < subListCount2 + 1)
                        {
                            memberNameObject = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1) + "/Name");
                            memberNameText = memberNameObject.GetComponent<Text>();


                            //メンバー名
                            memberNameText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[j].SerialId).Name;

                            memberPositionObject = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1) + "/Position");
                            memberPositionText = memberPositionObject.GetComponent<Text>();

                            //守備位置
                            memberPositionText.text = gamedatadisplay.PositionValueToString(SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[j].Position);


                        }
                        else
                        {
                            memberNameObject = null;
                        }
                        break;
                }

                //１セルあたりの表示パラメータ数
                int maxParameter = 0;

                //表示する項目によって表示するセル数変更
                switch (DeleteMemberSceneDisplayType)
                {
                    //攻撃デフォルト(ミート、パワー、選球眼)(表示３項目)
                    case 0:
                        maxParameter = 6;
                        break;
                    //防御(アーム、リーチ、セットスロー、リリースクイック、バント)(表示５項目)
                    case 1:
                        maxParameter = 9;
                        break;
                    //走塁(足、走塁)(表示２項目)
                    case 2:
                        maxParameter = 7;
                        break;
                    //投手能力(スタミナ、ストレート、アウトロー、クイック)(表示４項目)
                    case 3:
                        maxParameter = 3;
                        break;


                }
                //行ごとの変数定義
                int k = 0;
                // After filling, k ends one past maxParameter and is stepped back, so blanking
                // starts at maxParameter + 1. An empty slot keeps k at 0, so blanking starts at
                // Data1. Example: type 0 fills Data1 to Data6 and blanks Data7 to Data9; type 1
                // fills all nine and blanks none.
                GameObject memberDataObject = null;

                //選手名あった場合選手のステータス項目を表示させる
                if (memberNameObject != null)
                {
                    //１セルあたり何項目分表示するのかをループ
                    for (k = 1; k < maxParameter + 1; k++)
                    {

                        switch (i)
                        {

                            //野手
                            case 0:
                                //表示用のオブジェクト取得(選手一人分の表示用)
                                memberDataObject = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Data" + k);

                                //表示設定
                                //選手原データ,表示する項目,カードのステータスを全てセットしたデータを作成した画面(数値×それぞれの係数で計算したデータ),表示するオブジェクトを表示設定へ
                                if(deleteType == 0)
                                {
                                    // SetMemberData gets the display type and the 1-based cell
                                    // number k, so what a cell shows depends on both. The member
                                    // comes from the same list that supplied the name.
                                    gamedatadisplay.SetMemberData(DeleteMemberSceneDisplayType,3, k, memberDataObject, SingletonMonoBehaviour<GameData>.Instance.FielderList[j]);
                                }
                                else
                                {
                                    gamedatadisplay.SetMemberData(DeleteMemberSceneDisplayType, 3, k, memberDataObject, SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[j]);
                                }
                                break;
                            //投手
                            case 1:
                                memberDataObject = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Data" + k);
                                if(deleteType == 0)
                                {
                                    gamedatadisplay.SetMemberData(DeleteMemberSceneDisplayType,3, k, memberDataObject, SingletonMonoBehaviour<GameData>.Instance.PitcherList[j]);
                                }
                                else
                                {
                                    gamedatadisplay.SetMemberData(DeleteMemberSceneDisplayType, 3, k, memberDataObject, SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[j]);
                                }
                                break;
                            //サブ
                            case 2:
                                memberDataObject = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Data" + k);
                                if(deleteType == 0)
                                {
                                    gamedatadisplay.SetMemberData(DeleteMemberSceneDisplayType,3, k, memberDataObject, SingletonMonoBehaviour<GameData>.Instance.SubMember1List[j]);
                                }
                                else
                                {
                                    gamedatadisplay.SetMemberData(DeleteMemberSceneDisplayType, 3, k, memberDataObject, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[j]);
                                }
                                break;
                            //待機
                            case 3:
                                memberDataObject = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1) + "/Data" + k);
                                // The waiting row reads subAndDeleteMemberList for both deleteType
                                // values.
                                gamedatadisplay.SetMemberData(DeleteMemberSceneDisplayType,3, k, memberDataObject,SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[j]);
                                break;
                        }


                    }

                    //最後に表示した項目番号に合わせる
                    k--;
                }

                //選手名無い場合完全に空にする
                for (int l = k + 1; l < 10; l++)
                {
                    switch (i)
                    {
                        //野手
                        case 0:
                            memberDataObject = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (j + 1) + "/Data" + l);
                            break;
                        //投手
                        case 1:
                            memberDataObject = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (j + 1) + "/Data" + l);
                            break;
                        //サブ
                        case 2:
                            memberDataObject = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (j + 1) + "/Data" + l);
                            break;
                        //待機
                        case 3:
                            memberDataObject = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (j + 1) + "/Data" + l);
                            break;
                    }

                    // Find returns null for a DataN object that is missing or inactive, and such
                    // cells are skipped rather than blanked.
                    if (memberDataObject != null)
                    {
                        Text dataText = memberDataObject.GetComponent<Text>();
                        dataText.text = string.Empty;
                    }


                }
            }
        }

    }


    /// <summary>
    /// 編集するメンバーの選択を解除する。
    /// </summary>
    private void ResetMemberSelect()
    {
        //現在は4項目回しているだけだが拡張可能
        for (int i = 0; i < 4; i++)
        {

            //行あたり表示できる枚数
            int maxMember = 0;

            // Uses the current list counts rather than the fixed slot maximums, so only occupied
            // slots have their frame cleared; slot numbers passed to SetLabelColor are 1-based.
            switch (i)
            {
                //野手
                case 0:
                    maxMember = (deleteType == 0 ? SingletonMonoBehaviour<GameData>.Instance.FielderList : SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList).Count;
                    break;
                //投手
                case 1:
                    maxMember = (deleteType == 0 ? SingletonMonoBehaviour<GameData>.Instance.PitcherList : SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList).Count;
                    break;
                //サブ
                case 2:
                    maxMember = (deleteType == 0 ? SingletonMonoBehaviour<GameData>.Instance.SubMember1List : SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List).Count;
                    break;
                //待機
                default:
                    // The waiting row counts subAndDeleteMemberList, pending entry included.
                    maxMember = (SingletonMonoBehaviour<GameData>.Instance).subAndDeleteMemberList.Count;
                    break;
            }

            for (int j = 1; j < maxMember + 1; j++)
            {
                SetLabelColor(i, j, false);

            }

        }
    }

    /****************************************************/
    /****************[操作表示ボタン列]********************/
    /*****************************************************/
    public void OnClick_MemberRow(int type, int num)
    {
        // type is the row (0 to 3) and num is the 1-based slot. A tap beyond the row's current
        // count is ignored, so empty slots cannot be selected. Example: with 5 waiting entries,
        // num 7 does nothing.
        int listMax = 0;
        switch (deleteType)
        {
            case 0:
                switch (type)
                {
                    case 0:
                        listMax = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
                        break;

                    case 1:
                        listMax = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
                        break;

                    case 2:
                        listMax = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
                        break;

                    case 3:
                        listMax = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count;
                        break;

                }
                break;
            case 1:
                switch (type)
                {
                    case 0:
                        listMax = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count;
                        break;

                    case 1:
                        listMax = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count;
                        break;

                    case 2:
                        listMax = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count;
                        break;

                    case 3:
                        listMax = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList.Count;
                        break;

                }
                break;
        }



        if (num <= listMax)
        {
            // Clearing every frame first leaves at most one highlighted slot.
            ResetMemberSelect();
            SetLabelColor(type, num, true);
        }
    }

    /// <summary>
    /// These wrappers fix the row type, so each row's slot buttons only need to pass their slot
    /// number.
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
    /// type picks the row and index is the 1-based slot, which names the Frame object and, minus
    /// one, the list entry. Selecting highlights the frame, fills the right-hand panel, records the
    /// slot and opens Confirm; deselecting hides the frame and drops its sprite. Nothing happens
    /// when the Frame is not found.
    /// </summary>
    private void SetLabelColor(int type, int index, bool selected)
    {
        GameObject frameObject = null;

        //削除リストの場合
        switch (type)
        {
            //野手
            case 0:
                frameObject = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + index + "/Frame");
                break;
            case 1:
                frameObject = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + index + "/Frame");
                break;
            //サブ行
            case 2:
                frameObject = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + index + "/Frame");
                break;
            //サブ行(待機)
            case 3:
                frameObject = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + index + "/Frame");
                break;
        }

        //選手名のテキストオブジェクトが存在する時
        if (frameObject != null)
        {

            Image frame = frameObject.GetComponent<Image>();

            //選択された場合
            if (selected)
            {
                frame.sprite = this.SelectedFrame;
                frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 255f);
                (SingletonMonoBehaviour<SoundManager>.Instance).PlaySE("se_click", 0f);

                // The entry is read at index - 1 from the deleteType's team lists. The waiting row
                // uses subAndDeleteMemberList for both deleteType values.
                MemberData memberData = new MemberData();
                switch (deleteType)
                {
                    case 0:
                        switch (type)
                        {
                            //野手
                            case 0:
                                memberData = SingletonMonoBehaviour<GameData>.Instance.FielderList[index - 1];
                                break;
                            //投手
                            case 1:
                                memberData = SingletonMonoBehaviour<GameData>.Instance.PitcherList[index - 1];
                                break;
                            //サブ行
                            case 2:
                                memberData = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index - 1];
                                break;

                            //サブ行
                            case 3:
                                memberData = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[index - 1];
                                break;
                        }
                        break;
                    case 1:
                        switch (type)
                        {
                            //野手
                            case 0:
                                memberData = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList[index - 1];
                                break;
                            //投手
                            case 1:
                                memberData = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[index - 1];
                                break;
                            //サブ行
                            case 2:
                                memberData = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[index - 1];
                                break;

                            //サブ行
                            case 3:
                                memberData = SingletonMonoBehaviour<GameData>.Instance.subAndDeleteMemberList[index - 1];
                                break;
                        }
                        break;
                }


                Text name = MemberName.GetComponent<Text>();
                Text grade = Grade.GetComponent<Text>();

                Image image = MemberImage.GetComponent<Image>();
                Image bgimage = BackImage.GetComponent<Image>();

                //背景とメンバーの画像を表示
                MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMember(memberData.SerialId);
                name.text = memberEntity.Name;
                // For deleteType 1 the grade text is not written, so it keeps whatever it showed
                // before.
                if(deleteType != 1)
                {
                    grade.text = memberData.Grade + "年生";
                }
                // The portrait sprite is loaded from Resources using the member's PictureId as the
                // file name.
                image.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + memberEntity.PictureId);

                //投手、野手の利き腕表示
                GameObject dominantArmObject = GameObject.Find("Canvas/RightInfoField/Member/DominantArm");
                Text dominantArmText = dominantArmObject.GetComponent<Text>();
                // Linear search of DominantArmList for the member's DominantArm id; with no match,
                // the text keeps its previous value.
                foreach (DominantArmEntity DominantArmData in (SingletonMonoBehaviour<DbData>.Instance).DominantArmList)
                {
                    if (DominantArmData.DominantArmId == memberEntity.DominantArm)
                    {
                        dominantArmText.text = DominantArmData.DominantArm;
                        break;
                    }

                }

                //移籍用には表示させない
                if(deleteType != 1)
                {
                    // Uses the same sprites as SetRotImage: hidden for 0, icon_rot_1 for 1,
                    // icon_rot_2 for 2. Any other value leaves RightRot as it was.
                    switch (memberData.Rot)//ドキドキナイトランド
                    {
                        //画像表示なし
                        case 0:
                            if (RightRot.activeInHierarchy == true)
                            {
                                RightRot.SetActive(false);
                            }
                            break;
                        //青画像表示
                        case 1:
                            if (RightRot.activeInHierarchy == false)
                            {
                                RightRot.SetActive(true);
                            }
                            RightRot.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_1");
                            break;
                        //赤画像表示
                        case 2:
                            if (RightRot.activeInHierarchy == false)
                            {
                                RightRot.SetActive(true);
                            }
                            RightRot.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_2");
                            break;
                        default: break;
                    }
                }
                else
                {
                    RightRot.SetActive(false);
                }


                // Raises the alpha of background and portrait so the filled panel becomes visible.
                bgimage.color = new Color(bgimage.color.r, bgimage.color.g, bgimage.color.b, 255f);
                image.color = new Color(image.color.r, image.color.g, image.color.b, 255f);

                // Recorded just before Confirm opens, so OnClick_YesButton acts on the slot shown
                // in the panel.
                deleteRowType = type;
                deleteSlot = index;

                this.Confirm.SetActive(true);

            }
            //選択解除された場合
            else
            {
                // Alpha 0 hides the frame on deselection.
                frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 0f);
                frame.sprite = null;
            }
        }

    }
}
