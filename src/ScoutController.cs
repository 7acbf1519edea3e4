/*
 * Runs the recruiting screen of a team-management game. Four tabs list recruitable players, star
 * players won by lottery, coaches and managers, using data from the GameData and DbData singletons
 * and writing it into scene objects found by hierarchy path. Selecting a row or portrait goes
 * through SelectChara, which records the target, its price and ScoutType and opens the confirm
 * dialog. The Yes button then runs Scout and SetResultData, which move the recruit into a roster
 * list, charge points and save. The lottery path, entered by ticket, purchase or consent, draws a
 * random star member in SetLottery, stores it and plays an animated reveal. ScoutType, backType
 * and selectTabType carry state between these handlers, and the result and back handlers reset
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

public class ScoutController : MonoBehaviour {
    /// <summary>
    /// Scene loaded on leaving when GameData.DeleteMemberList is empty.
    /// </summary>
    public string MainScenesName;
    public string Main2ScenesName;
    public string MainScenesBgm;
    /// <summary>
    /// Scene loaded on leaving when DeleteMemberList has entries, which Scout and SetLottery add to
    /// once both substitute lists are full.
    /// </summary>
    public string DeleteMemberScenesName;
    public string DeleteMemberScenesBgm;
    public GameObject MemberFieldObj;
    public GameObject ConfirmObj;
    public GameObject StarMemberObj;
    public GameObject ResultObj;
    public GameObject CoachObj;
    public GameObject ManagerObj;
    public GameObject LotteryObj;
    public GameObject TabObj;
    public GameObject CollectCountObj;
    public GameObject CommentObj;
    public GameObject SwitchDispButton2Obj;
    public GameObject ResultCharaImageObj;
    public GameObject ResultTextObj;
    public GameObject CollectCountTextObj;
    public GameObject CollectCountTextObj_Result;
    public GameObject StartLotteryButton_TiketObj;
    public GameObject StartLotteryButton_MoneyObj;
    public GameObject LotteryNoticeObj;
    public GameObject ScrollBar;
    public GameObject Consent;
    public GameObject ContinueButton;
    public GameObject BottomButtons;
    public GameObject MainButton;

    /// <summary>
    /// Parent of the instantiated member rows. CreateMemberRows resizes its RectTransform height to
    /// fit the row count.
    /// </summary>
    public GameObject Data;
    /// <summary>
    /// Row prefab cloned once per ScoutList entry. It needs a Button and a "New" child, plus the
    /// Price, Name, Data1..Data9, Frame and Frame2 children that other methods look up by path.
    /// </summary>
    public GameObject DataPrefab;
    public GameObject BackButton;

    public Button MemberTabButton;
    public Button StarMemberTabButton;
    public Button CoachTabButton;
    public Button ManagerTabButton;

    public Button ConfirmYesButton;
    public Text confirmText;

    /// <summary>
    /// Highlight sprite for a selected coach or manager portrait. SelectedFrame2 is used for member
    /// rows instead.
    /// </summary>
    public Sprite SelectedFrame;
    public Sprite SelectedFrame2;

    public Sprite HeaderImage1;
    public Sprite HeaderImage2;
    public Sprite HeaderImage3;
    public Sprite HeaderImage4;

    public Sprite FielderImage0;
    public Sprite FielderImage1;
    public Sprite PitcherImage0;
    public Sprite PitcherImage1;
    public Sprite DefenceImage0;
    public Sprite DefenceImage1;
    public Sprite BattingImage0;
    public Sprite BattingImage1;
    public Sprite DispChangeImage0;
    public Sprite DispChangeImage1;

    public Image MemberTabImage;
    public Image StarMemberTabImage;
    public Image CoachTabImage;
    public Image ManagerTabImage;

    public Sprite MemberTabSprite0;
    public Sprite MemberTabSprite1;
    public Sprite StarMemberTabSprite0;
    public Sprite StarMemberTabSprite1;
    public Sprite CoachTabSprite0;
    public Sprite CoachTabSprite1;
    public Sprite ManagerTabSprite0;
    public Sprite ManagerTabSprite1;

    public Image FielderAbilityImage;
    public Image PitcherAbilityImage;
    public Image SubAbilityImage;
    public Image BenchAbilityImage;

    public GameObject LotteryImageObj;
    public Image LotteryImage;
    public Sprite LotterySprite0;
    public Sprite LotterySprite1;
    public Sprite LotterySprite2;
    public Sprite LotterySprite3;
    public GameObject LotteryAcceptButtonObj;
    public Text LotteryTicketText;

    public Image ScoutCharaBackImage;
    public Image ScoutCharaImage;
    public Text ScoutCharaName;
    public Text ScoutGrade;
    public Text ScoutDominantArm;

    /// <summary>
    /// Replaced in Start by the StoreController found in the scene, so any value assigned in the
    /// inspector is overwritten.
    /// </summary>
    public StoreController storeController;

    // チェック状態の行
    private int scoutTargetRow;
    /// <summary>
    /// Serial id of the star member drawn by SetLottery. OnClick_LotteryConfirmButton passes it to
    /// SetResultData to show the result.
    /// </summary>
    private int scoutMemberSerialId;
    /// <summary>
    /// Set by SelectChara for a coach. SetResultData uses this value minus one as the index into
    /// both DbData.CoachList and GameData.CoachList.
    /// </summary>
    private int scoutCoachSerialId;
    /// <summary>
    /// Manager counterpart of scoutCoachSerialId, used the same way as a 1-based index in
    /// SetResultData.
    /// </summary>
    private int scoutManagerSerialId;
    /// <summary>
    /// Shared scratch value written by SetMember, SetCoachData and SetManagerData during their
    /// price lookups. The affordability checks read whatever was last written, so a failed lookup
    /// leaves the previous item's price in place.
    /// </summary>
    private int price;
    /// <summary>
    /// Price of the current selection, set by SelectChara. SetResultData subtracts it from
    /// GameData.Point for member, coach and manager recruits, but not for lottery draws.
    /// </summary>
    private int scoutMemberPrice;
    /// <summary>
    /// Index of the open tab (0 member, 1 star, 2 coach, 3 manager). The result and back handlers
    /// reopen this tab to rebuild it with the updated data.
    /// </summary>
    private int selectTabType;
    /// <summary>
    /// 0 while browsing, 1 while the result dialog is shown. It decides whether OnClick_BackButton
    /// leaves the scene or returns to the tabs.
    /// </summary>
    private int backType;

    /// <summary>
    /// Number of rows made by the last CreateMemberRows call. DestroyMemberObject and
    /// ChangeValueToSg walk rows 1..memberCount by name.
    /// </summary>
    private int memberCount;

    /// <summary>
    /// -1 means nothing is pending. SelectChara sets 0 to 2, the lottery paths set 3, and the
    /// confirm, back and No handlers reset it to -1.
    /// </summary>
    private int ScoutType = -1;
    // 0 : 選手
    // 1 : 監督
    // 2 : マネージャー
    // 3 : ちゅうせん

    // 多重タップ防止フラグ
    private bool buttonPressed = false;

    // Use this for initialization
    void Start () {
        // ストアコントローラ取得
        storeController = FindObjectOfType<StoreController>();

        // ヘッダー初期化
        GameDataDisplay gameDataDisplay = new GameDataDisplay();
        // Fills the turn and point header and the default ability icons before any tab content is
        // built.
        gameDataDisplay.SetTurnAndPoint();
        gameDataDisplay.SetDefaultAbilityImage(
           this.FielderAbilityImage,
           this.PitcherAbilityImage,
           this.SubAbilityImage,
           this.BenchAbilityImage);

        // タブ初期化
        ChangeTabImage(0);
        // 確認ダイアログ初期化
        ConfirmObj.SetActive(false);
        // 星メンバータブ初期化
        StarMemberObj.SetActive(false);
        // 結果ダイアログ初期化
        ResultObj.SetActive(false);
        // 監督タブ初期化
        CoachObj.SetActive(false);
        // マネージャータブ初期化
        ManagerObj.SetActive(false);
        // ちゅうせんタブ初期化
        LotteryObj.SetActive(false);
        // ちゅうせん注意表示初期化
        LotteryNoticeObj.SetActive(false);
        // 個人情報同意表示初期化
        Consent.SetActive(false);
        // メインボタン初期化
        MainButton.SetActive(false);

        // 背番号画像スクリプトを無効にする
        ScoutCharaBackImage.enabled = false;
        // 選手画像スクリプトを無効にする
        ScoutCharaImage.enabled = false;

        // The member tab is the initial tab, so its button is made non-interactable before its
        // rows are built. ChangeValueToSg must follow SetMember because it parses the numeric
        // texts that SetMember just wrote.
        ChangeTabInteractable(0);
        // データ作成
        CreateMemberRows(
            SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count,
            false);
        // メンバーセット
        SetMember(SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType);
        // 能力値セット
        SetAbilityImage(SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType);
        // 能力値を文字に変換
        if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == 0)
        {
            // Display pattern 0 shows letter grades, so the raw numbers are converted in place.
            // Pattern 1 leaves them numeric.
            ChangeValueToSg();
        }
        // ゲームデータクラスのカレントシーンIDを勧誘シーンにしておく
        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = 10;

        // タブ初期化
        selectTabType = 0;

        // The bottom ad is shown only if it is not already visible, so returning to this scene
        // does not request a second one.
        if(!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
            
        // Requests an interstitial ad with argument 2 each time the scene starts.
        SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
    }   

    // 能力値セット
    private void SetAbilityImage(int type)
    {
        // Header width follows the display type: 180 for fielder, 270 for pitcher, 210 for
        // defence, 90 for batting order. Any other type leaves the header unchanged. The four
        // ability-button handlers repeat these values.
        Image memberImage = GameObjectUtil.GetImageComponent("Canvas/Scout/MemberField/Member/Image");

        switch (type)
        {
            case 0:
                memberImage.rectTransform.sizeDelta = new Vector2(180, 30);
                memberImage.sprite = HeaderImage1;
                break;
            case 1:
                memberImage.rectTransform.sizeDelta = new Vector2(270, 30);
                memberImage.sprite = HeaderImage2;
                break;
            case 2:
                memberImage.rectTransform.sizeDelta = new Vector2(210, 30);
                memberImage.sprite = HeaderImage3;
                break;
            case 3:
                memberImage.rectTransform.sizeDelta = new Vector2(90, 30);
                memberImage.sprite = HeaderImage4;
                break;
        }
    }
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the store event from calling this
    /// controller after it is disabled or destroyed, and prevents duplicate subscriptions when it
    /// is re-enabled.
    /// </summary>
    void OnEnable()
    {
        // ハンドラに登録
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
    }

    void OnDisable()
    {
        // ハンドラに解除
        StoreEvents.OnMarketPurchase -= OnMarketPurchase;
    }

    // 購入完了時通知
    public void OnMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        // The index is the purchased item's position in the store's currency pack id list. An
        // unknown id gives -1, which matches no case, so only the save below runs.
        var curenntQuentityIndex = this.storeController.CurrencyPackIdList.IndexOf(pvi.ID);

        switch (curenntQuentityIndex)
        {
            // ちゅうせん券1枚
            case 2:
                // Lotteryボタン音再生
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_lottery");

                // Hides every tab panel and the bottom buttons and shows the lottery panel with
                // its accept button hidden. ChangeImageComplete reveals that button when the
                // animation ends.
                MemberFieldObj.SetActive(false);
                SwitchDispButton2Obj.SetActive(false);
                StarMemberObj.SetActive(false);
                CoachObj.SetActive(false);
                ManagerObj.SetActive(false);
                TabObj.SetActive(false);
                LotteryObj.SetActive(true);
                LotteryAcceptButtonObj.SetActive(false);
                BottomButtons.SetActive(false);
                // 画像切り替え処理開始
                ChangeLotteryImage();
                ScoutType = 3;
                // Type 1 means no ticket is deducted in SetLottery, because the purchase itself
                // paid for this draw.
                SetLottery(1);
                break;
        }
        // Saves after every purchase notification, whether or not a lottery was run.
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    // 選手節のデータを作成
    private void SetMember(int ScoutSceneDisplayType)
    {
        // 選手勧誘リストが空でない場合
        if (0 < SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count)
        {
            // 1-based row number that matches the names CreateMemberRows gives each row ("1", "2",
            // ...) and so the GameObject.Find paths below.
            int i = 1;
            foreach (MemberData md in SingletonMonoBehaviour<GameData>.Instance.ScoutList)
            {
                // 選手テーブルのデータを取得
                MemberEntity me = new MemberEntity();
                // Looks up the master data by serial id. If nothing matches, me stays a freshly
                // constructed MemberEntity.
                foreach (MemberEntity m in SingletonMonoBehaviour<DbData>.Instance.MemberList)
                {
                    if (m.SerialId == md.SerialId)
                    {
                        me = m;
                        break;
                    }
                }
                for (int j = 1; j < SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count + 1; j++)
                {
                    // Writes the price text for row i. When a PriceEntity matches, the shared
                    // price field is also updated; the affordability check further down reads it.
                    var priceObject = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + i +
                                                      "/Price");
                    if (priceObject != null)
                    {
                        Text text = priceObject.GetComponent<Text>();
                        foreach (PriceEntity p in SingletonMonoBehaviour<DbData>.Instance.PriceList)
                        {
                            if (p.PriceId == me.Price)
                            {
                                price = p.Price;
                                text.text = price.ToString();
                                break;
                            }
                        }
                    }
                    var nameObject = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + i +
                                                     "/Name");
                    if (nameObject != null)
                    {
                        Text text = nameObject.GetComponent<Text>();
                        text.text = me.Name.ToString();
                    }
                    // Ability column counts per display type: fielder 6, pitcher 9, defence 7,
                    // batting order 3. Any other type gives 0, so every Data column is cleared
                    // below.
                    int columnCount = 0;
                    switch (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType)
                    {
                        // 野手
                        case 0:
                            columnCount = 6;
                            break;
                        // 投手
                        case 1:
                            columnCount = 9;
                            break;
                        // 守備
                        case 2:
                            columnCount = 7;
                            break;
                        // 打順
                        case 3:
                            columnCount = 3;
                            break;
                    }

                    int dataId = 0;
                    GameObject DataObj = null;
                    GameDataDisplay gameDataDisplay = new GameDataDisplay();

                    // Columns 1..columnCount are filled by GameDataDisplay.SetMemberData.
                    // Afterwards dataId holds the last column written.
                    for (int k = 1; k < columnCount + 1; k++)
                    {
                        dataId = k;
                        DataObj = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + i +
                                                  "/Data" + k);
                        if (DataObj != null)
                        {
                            gameDataDisplay.SetMemberData(SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType,
                                                          0,
                                                          k,
                                                          DataObj,
                                                          md);
                        }
                    }
                    // Blanks the unused columns up to Data9. For example, batting order (3
                    // columns) clears Data4 to Data9, while pitcher (9 columns) clears nothing.
                    // With 0 columns, z starts at 1 and every column is cleared.
                    for (int z = dataId + 1; z < 10; z++)
                    {
                        DataObj = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + i +
                                                  "/Data" + z);
                        if (DataObj != null)
                        {
                            Text text = DataObj.GetComponent<Text>();

                            text.text = string.Empty;
                        }
                    }
                }
                // 選手の価格が所持ポイントを上回っている場合は獲得できないように設定
                if (SingletonMonoBehaviour<GameData>.Instance.Point - price < 0)
                {
                    var gameObject = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + i);
                    var frameObject = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + i + "/Frame2");
                    if (gameObject != null)
                    {
                        Button button = gameObject.GetComponent<Button>();
                        button.interactable = false;
                        frameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                    }
                }
                // Moves on to the next row name for the next ScoutList entry.
                i++;
            }
        }
    }

    // メンバー行の作成
    private void CreateMemberRows(int count, bool flg)
    {
        // Recorded so that later teardown and value conversion know how many named rows exist.
        memberCount = count;

        for (int i = 0; i < count ; i++)
        {
            GameObject go = Instantiate(DataPrefab);
            // SetParent keeps the world transform, which can change the child's scale under a
            // scaled canvas. That is why the scale is reset to 1 just below.
            go.transform.SetParent(Data.transform);

            // Rows are named "1".."count". Every path-based lookup in this class depends on these
            // names.
            go.name = (i + 1).ToString();

            // スケールを1に戻す
            go.transform.localScale = new Vector3(1, 1, 1);

            // A per-iteration copy for the click lambda. The for-loop variable i is shared across
            // iterations, so capturing it would give every row the value count at click time.
            int j = i + 1;
            Button button = go.GetComponent<Button>();

            // ボタン押下時に行のチェック状態を取得するため、行番号を渡す
            button.onClick.AddListener(() =>
            {
                OnClick_Member(j);
            });
            // Only the first NewScoutMemberCount rows keep their "New" badge. For example, a count
            // of 2 leaves the badge on rows 1 and 2 and hides it from row 3 onward.
            if (SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount <= i)
            {
                go.transform.FindChild("New").gameObject.SetActive(false);
            }
        }
        RectTransform rectTransform = Data.GetComponent<RectTransform>();
        // Content height is 30 per row plus 10. For example, 5 rows give 160.
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, count * 30 + 10);
    }

    // 全行を削除
    private void DestroyMemberObject()
    {
        // Finds each row by its numeric name. Unity's Destroy takes effect at the end of the
        // frame, so the rows can still be found by path until then.
        for (int i = 0; i < memberCount; i++)
        {
            GameObject go = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + (i + 1).ToString());

            Destroy(go);
        }
    }

    /// <summary>
    /// The tab at index shows its "1" sprite and the other three show their "0" sprite. Each
    /// assignment is guarded so that an already-correct sprite is not reassigned.
    /// </summary>
    private void ChangeTabImage(int index)
    {
        switch (index)
        {
            // 選手タブ
            case 0:
                if (MemberTabImage.sprite != MemberTabSprite1)
                {
                    MemberTabImage.sprite = MemberTabSprite1;
                }
                if (StarMemberTabImage != StarMemberTabSprite0)
                {
                    StarMemberTabImage.sprite = StarMemberTabSprite0;
                }
                if (CoachTabImage.sprite != CoachTabSprite0)
                {
                    CoachTabImage.sprite = CoachTabSprite0;
                }
                if (ManagerTabImage.sprite != ManagerTabSprite0)
                {
                    ManagerTabImage.sprite = ManagerTabSprite0;
                }
                break;
            // 星選手タブ
            case 1:
                if (MemberTabImage.sprite != MemberTabSprite0)
                {
                    MemberTabImage.sprite = MemberTabSprite0;
                }
                if (StarMemberTabImage != StarMemberTabSprite1)
                {
                    StarMemberTabImage.sprite = StarMemberTabSprite1;
                }
                if (CoachTabImage.sprite != CoachTabSprite0)
                {
                    CoachTabImage.sprite = CoachTabSprite0;
                }
                if (ManagerTabImage.sprite != ManagerTabSprite0)
                {
                    ManagerTabImage.sprite = ManagerTabSprite0;
                }
                break;
            // 監督タブ
            case 2:
                if (MemberTabImage.sprite != MemberTabSprite0)
                {
                    MemberTabImage.sprite = MemberTabSprite0;
                }
                if (StarMemberTabImage != StarMemberTabSprite0)
                {
                    StarMemberTabImage.sprite = StarMemberTabSprite0;
                }
                if (CoachTabImage.sprite != CoachTabSprite1)
                {
                    CoachTabImage.sprite = CoachTabSprite1;
                }
                if (ManagerTabImage.sprite != ManagerTabSprite0)
                {
                    ManagerTabImage.sprite = ManagerTabSprite0;
                }
                break;
            // マネージャータブ
            case 3:
                if (MemberTabImage.sprite != MemberTabSprite0)
                {
                    MemberTabImage.sprite = MemberTabSprite0;
                }
                if (StarMemberTabImage != StarMemberTabSprite0)
                {
                    StarMemberTabImage.sprite = StarMemberTabSprite0;
                }
                if (CoachTabImage.sprite != CoachTabSprite0)
                {
                    CoachTabImage.sprite = CoachTabSprite0;
                }
                if (ManagerTabImage.sprite != ManagerTabSprite1)
                {
                    ManagerTabImage.sprite = ManagerTabSprite1;
                }
                break;
        }
    }

    /// <summary>
    /// Clears the member detail panel (portrait, name, grade, dominant arm) that SelectChara fills,
    /// and hides its images.
    /// </summary>
    private void ResetMemberData()
    {
        ScoutCharaImage.enabled = false;
        ScoutCharaBackImage.enabled = false;
        ScoutCharaImage.sprite = null;
        ScoutCharaName.text = string.Empty;
        ScoutGrade.text = string.Empty;
        ScoutDominantArm.text = string.Empty;
    }

    /// <summary>
    /// Disables the button of the open tab so it cannot be pressed again, and enables the other
    /// three.
    /// </summary>
    private void ChangeTabInteractable(int index)
    {
        switch (index)
        {
            // 選手タブ
            case 0:
                if (MemberTabButton.interactable)
                {
                    MemberTabButton.interactable = false;
                }
                if (!StarMemberTabButton.interactable)
                {
                    StarMemberTabButton.interactable = true;
                }
                if (!CoachTabButton.interactable)
                {
                    CoachTabButton.interactable = true;
                }
                if (!ManagerTabButton.interactable)
                {
                    ManagerTabButton.interactable = true;
                }
                break;
            // 星選手タブ
            case 1:
                if (!MemberTabButton.interactable)
                {
                    MemberTabButton.interactable = true;
                }
                if (StarMemberTabButton.interactable)
                {
                    StarMemberTabButton.interactable = false;
                }
                if (!CoachTabButton.interactable)
                {
                    CoachTabButton.interactable = true;
                }
                if (!ManagerTabButton.interactable)
                {
                    ManagerTabButton.interactable = true;
                }
                break;
            // 監督タブ
            case 2:
                if (!MemberTabButton.interactable)
                {
                    MemberTabButton.interactable = true;
                }
                if (!StarMemberTabButton.interactable)
                {
                    StarMemberTabButton.interactable = true;
                }
                if (CoachTabButton.interactable)
                {
                    CoachTabButton.interactable = false;
                }
                if (!ManagerTabButton.interactable)
                {
                    ManagerTabButton.interactable = true;
                }
                break;
            // マネージャータブ
            case 3:
                if (!MemberTabButton.interactable)
                {
                    MemberTabButton.interactable = true;
                }
                if (!StarMemberTabButton.interactable)
                {
                    StarMemberTabButton.interactable = true;
                }
                if (!CoachTabButton.interactable)
                {
                    CoachTabButton.interactable = true;
                }
                if (ManagerTabButton.interactable)
                {
                    ManagerTabButton.interactable = false;
                }
                break;
        }
    }

    // 選手節ボタン押下
    public void OnClick_MemberButton()
    {
        // Builds rows without destroying any first, so it relies on them having been removed
        // already. The other tab handlers and OnClick_YesButton (for a member recruit) call
        // DestroyMemberObject before this point is reached.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        ChangeTabInteractable(0);
        ChangeTabImage(0);
        MemberFieldObj.SetActive(true);
        SwitchDispButton2Obj.SetActive(true);
        CoachObj.SetActive(false);
        ManagerObj.SetActive(false);
        StarMemberObj.SetActive(false);
        CreateMemberRows(
            SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count,
            false);
        SetMember(SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern);
        if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == 0)
        {
            ChangeValueToSg();
        }
        // Recorded so that the result and back handlers return to this tab.
        selectTabType = 0;
    }

    // 星選手タブ押下
    public void OnClick_StarMemberButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Member rows are destroyed when leaving the member tab. OnClick_MemberButton rebuilds
        // them from ScoutList when it is reopened.
        ResetMemberData();
        DestroyMemberObject();
        ChangeTabInteractable(1);
        ChangeTabImage(1);
        MemberFieldObj.SetActive(false);
        SwitchDispButton2Obj.SetActive(false);
        CoachObj.SetActive(false);
        ManagerObj.SetActive(false);
        StarMemberObj.SetActive(true);
        // ちゅうせんチケット数
        LotteryTicketText.text = "ちゅうせん券1枚消費\r\n(現在" + SingletonMonoBehaviour<GameData>.Instance.Ticket + "枚所持)";
        // 星選手集まり具合
        Text ObtainingText = CollectCountTextObj.GetComponent<Text>();
        // StarMemberList holds the star members not yet drawn (SetLottery removes each drawn one),
        // so this shows how many have been collected. For example, a total of 10 with 3 left
        // displays 7.
        ObtainingText.text = (ConstValue.STAR_MEMBER_COUNT - SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Count).ToString();
        // 星選手がいないときはボタンを押せないようにする
        if (SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Count < 1)
        {
            // With no star members left, both the ticket and the purchase lottery buttons are
            // disabled.
            Button tiketButton = StartLotteryButton_TiketObj.GetComponent<Button>();
            Button moneyButton = StartLotteryButton_MoneyObj.GetComponent<Button>();
            moneyButton.interactable = false;
            tiketButton.interactable = false;
        }
        selectTabType = 1;
    }

    // 監督タブボタン押下
    public void OnClick_CoachButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        ResetMemberData();
        DestroyMemberObject();
        ChangeTabInteractable(2);
        ChangeTabImage(2);
        MemberFieldObj.SetActive(false);
        SwitchDispButton2Obj.SetActive(false);
        CoachObj.SetActive(true);
        ManagerObj.SetActive(false);
        StarMemberObj.SetActive(false);
        // Recorded before SetCoachData so that a later return from the result dialog reopens the
        // coach tab.
        selectTabType = 2;
        // 生存中の監督を表示
        SetCoachData();
    }

    private void SetCoachData()
    {
        // 1-based slot number that matches the "Chara"+i objects and indexes DbData.CoachList,
        // GameData.CoachList and GameData.CoachScoutList in parallel.
        int i = 1;
        foreach (var isCoach in SingletonMonoBehaviour<GameData>.Instance.CoachList)
        {
            var gameObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i);
            if (gameObject != null)
            {
                // Each slot has one of three states. Recruited (GameData.CoachList true) shows
                // "recruited" and is disabled. Unlocked (CoachScoutList true) shows its price and
                // is greyed out if unaffordable. Otherwise it shows a lock icon and is disabled.
                if (isCoach)
                {
                    // 監督画像にIDに対応する画像を設定
                    var pictureObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i + "/Image");
                    Image image = pictureObject.GetComponent<Image>();
                    image.sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].PictureId);

                    // 監督名にIDに対応する監督名を設定
                    var nameObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i + "/Name");
                    Text nameText = nameObject.GetComponent<Text>();
                    nameText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].Name;
                    // 勧誘済み設定を行うための処理を追加
                    // 効果テキスト
                    var priceObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i + "/Price");
                    Text priceText = priceObject.GetComponent<Text>();
                    priceText.text = "勧誘済";
                    // ボタン押せないようにするやーつ
                    Button button = gameObject.GetComponent<Button>();
                    button.interactable = false;
                }
                else
                {
                    if (SingletonMonoBehaviour<GameData>.Instance.CoachScoutList[i - 1])
                    {
                        // 監督画像にIDに対応する画像を設定
                        var pictureObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i + "/Image");
                        Image image = pictureObject.GetComponent<Image>();
                        image.sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].PictureId);

                        // 監督名にIDに対応する監督名を設定
                        var nameObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i + "/Name");
                        Text nameText = nameObject.GetComponent<Text>();
                        nameText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].Name;

                        // 効果テキスト
                        var priceObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i + "/Price");
                        Text priceText = priceObject.GetComponent<Text>();

                        // 価格テーブルを取得し、監督に応じて値段を設定
                        var frameObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i + "/Frame2");
                        Image frame = frameObject.GetComponent<Image>();

                        // The price lookup writes the shared price field. If no PriceEntity
                        // matches, the previous slot's price is shown and used for the
                        // affordability check.
                        foreach (PriceEntity p in SingletonMonoBehaviour<DbData>.Instance.PriceList)
                        {
                            if (p.PriceId == SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].Price)
                            {
                                price = p.Price;
                                break;
                            }
                        }
                        priceText.text = price + "ポイント";
                        // 所持ポイントより高い場合は獲得できないように設定
                        if (SingletonMonoBehaviour<GameData>.Instance.Point - price < 0)
                        {
                            Button button = gameObject.GetComponent<Button>();
                            button.interactable = false;
                            // An unaffordable slot is greyed out at half alpha and its button is
                            // disabled.
                            frame.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                        }
                    }
                    else
                    {
                        // ボタン押せないようにしてロック画像を表示する
                        var pictureObject = GameObject.Find("Canvas/Scout/Coach/Chara" + i + "/Image");
                        Image image = pictureObject.GetComponent<Image>();
                        image.sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");

                        Button button = gameObject.GetComponent<Button>();
                        button.interactable = false;
                    }
                }
            }
            i++;
        }
        // Clears any leftover selection highlight after the slots are repopulated.
        ResetCoachSelected();
    }

    // マネージャータブ押下
    public void OnClick_ManagerButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        ResetMemberData();
        DestroyMemberObject();
        ChangeTabInteractable(3);
        ChangeTabImage(3);
        MemberFieldObj.SetActive(false);
        SwitchDispButton2Obj.SetActive(false);
        CoachObj.SetActive(false);
        ManagerObj.SetActive(true);
        StarMemberObj.SetActive(false);
        // Recorded before SetManagerData so that a later return from the result dialog reopens the
        // manager tab.
        selectTabType = 3;
        // 生存中のマネージャーを表示
        SetManagerData();
    }

    private void SetManagerData()
    {
        // Same three-state slot logic as SetCoachData, applied to the manager lists and the
        // "Manager/Chara"+i objects.
        int i = 1;
        foreach (var isManager in SingletonMonoBehaviour<GameData>.Instance.ManagerList)
        {
            var gameObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i);
            if (gameObject != null)
            {
                if (isManager)
                {
                    // マネージャー画像にIDに対応する画像を設定
                    var pictureObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i + "/Image");
                    Image image = pictureObject.GetComponent<Image>();
                    image.sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].PictureId);

                    // マネージャー名にIDに対応するマネージャー名を設定
                    var nameObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i + "/Name");
                    Text nameText = nameObject.GetComponent<Text>();
                    nameText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].Name;

                    // 効果テキスト
                    var priceObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i + "/Price");
                    Text priceText = priceObject.GetComponent<Text>();
                    priceText.text = "勧誘済";

                    // ボタン押せないようにするやーつ
                    Button button = gameObject.GetComponent<Button>();
                    button.interactable = false;
                }
                else
                {
                    if (SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList[i - 1])
                    {
                        // マネージャー画像にIDに対応する画像を設定
                        var pictureObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i + "/Image");
                        Image image = pictureObject.GetComponent<Image>();
                        image.sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].PictureId);

                        // マネージャー名にIDに対応するマネージャー名を設定
                        var nameObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i + "/Name");
                        Text nameText = nameObject.GetComponent<Text>();
                        nameText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].Name;

                        // 効果テキスト
                        var priceObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i + "/Price");
                        Text priceText = priceObject.GetComponent<Text>();

                        // 価格テーブルを取得し、マネージャーに応じて値段を設定
                        var frameObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i + "/Frame2");
                        Image frame = frameObject.GetComponent<Image>();

                        // The shared price field receives this manager's price. An unmatched price
                        // id leaves the previous value in place.
                        foreach (PriceEntity p in SingletonMonoBehaviour<DbData>.Instance.PriceList)
                        {
                            if (p.PriceId == SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].Price)
                            {
                                price = p.Price;
                                break;
                            }
                        }
                        priceText.text = price + "ポイント";
                        // 所持ポイントより高い場合は獲得できないように設定
                        if (SingletonMonoBehaviour<GameData>.Instance.Point - price < 0)
                        {
                            Button button = gameObject.GetComponent<Button>();
                            button.interactable = false;
                            frame.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                        }
                    }
                    else
                    {
                        // ボタン押せないようにしてロック画像を表示する
                        var pictureObject = GameObject.Find("Canvas/Scout/Manager/Chara" + i + "/Image");
                        Image image = pictureObject.GetComponent<Image>();
                        image.sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");

                        Button button = gameObject.GetComponent<Button>();
                        button.interactable = false;
                    }
                }
            }
            i++;
        }
        // Hides the selection frames of every manager slot that DbData lists.
        ResetManagerSelected();
    }

    // バックボタン押下
    public void OnClick_BackButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        // 結果ダイアログが非表示の場合
        if (backType == 0)
        {
            // 選手削除リストが空出ない場合
            if (0 < SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count)
            {
                SceneUtil.SceneChange(DeleteMemberScenesName, CommonConstants.FADE_TIME, Color.black);
            } else {
                SceneUtil.SceneChange(MainScenesName, CommonConstants.FADE_TIME, Color.black);
            }
        }
        // 結果ダイアログが表示中の場合
        else
        {
            // 確定ボタン音再生
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

            TabObj.SetActive(true);
            ResultObj.SetActive(false);
            // メインボタンを非表示
            MainButton.SetActive(false);

            // Reopening the tab through its own handler rebuilds it, so the new point total and
            // recruited flags are shown.
            switch (selectTabType)
            {
                case 0:
                    OnClick_MemberButton();
                    break;
                case 1:
                    OnClick_StarMemberButton();
                    break;
                case 2:
                    OnClick_CoachButton();
                    break;
                case 3:
                    OnClick_ManagerButton();
                    break;
            }
            // 背番号画像スクリプトを無効にする
            if (ScoutType == 0)
            {
                ScoutCharaImage.enabled = false;
                ScoutCharaName.text = string.Empty;
                ScoutGrade.text = string.Empty;
                ScoutDominantArm.text = string.Empty;
                ScoutCharaBackImage.enabled = false;
            }

            // Restores the star-count and comment panels that SetResultData hid for coach and
            // manager results.
            if (ScoutType == 1 || ScoutType == 2)
            {
                CollectCountObj.SetActive(true);
                CommentObj.SetActive(true);
            }

            // 勧誘タイプを初期化
            ScoutType = -1;
            // バックボタン押下状態を初期化
            backType = 0;
        }
    }

    // メインボタン押下
    public void OnClick_MainButton()
    {
        // Leaves the scene using the same DeleteMemberList rule as the back button.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        // 選手削除リストが空出ない場合
        if (0 < SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count)
        {
            SceneUtil.SceneChange(DeleteMemberScenesName, CommonConstants.FADE_TIME, Color.black);
        } else {
            SceneUtil.SceneChange(MainScenesName, CommonConstants.FADE_TIME, Color.black);
        }
    }

    // 確認ダイアログ[はい]ボタン押下
    public void OnClick_YesButton()
    {
        // ボタン2重押し防止
        ConfirmYesButton.interactable = false;
        // はいボタン音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // 選手の場合には行を削除する
        if (ScoutType == 0)
        {
            // 行を全て削除する
            DestroyMemberObject();
        }

        // Switches to the result view by hiding every tab panel and showing the result and bottom
        // buttons.
        ConfirmObj.SetActive(false);
        MemberFieldObj.SetActive(false);
        SwitchDispButton2Obj.SetActive(false);
        StarMemberObj.SetActive(false);
        CoachObj.SetActive(false);
        ManagerObj.SetActive(false);
        TabObj.SetActive(false);
        ResultObj.SetActive(true);
        LotteryObj.SetActive(false);
        BottomButtons.SetActive(true);
        // メインボタンを表示
        MainButton.SetActive(true);
        // backType 1 makes the back button return to the tabs instead of leaving the scene. Scout
        // runs before SetResultData: it returns the recruited serial id for a member and 0
        // otherwise, and the coach and manager results use their stored serial ids instead.
        backType = 1;
        // 結果ダイアログの表示
        SetResultData(Scout());
        // 勧誘完了音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
        // ボタン2重押し防止
        ConfirmYesButton.interactable = true;
    }

    // 確認ダイアログ[いいえ]ボタン押下
    public void OnClick_NoButton()
    {
        // Closes the dialog without recruiting.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        // Clears the pending type so a stale selection is not acted on later.
        ConfirmObj.SetActive(false);
        // 勧誘タイプを初期化
        ScoutType = -1;
    }

    // ちゅうせん選手獲得処理の確認ダイアログ[確定]ボタン押下
    public void OnClick_LotteryConfirmButton()
    {
        // The drawn member was already placed and saved by SetLottery. This handler only shows the
        // result, using scoutMemberSerialId.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        ConfirmObj.SetActive(false);
        MemberFieldObj.SetActive(false);
        SwitchDispButton2Obj.SetActive(false);
        StarMemberObj.SetActive(false);
        CoachObj.SetActive(false);
        ManagerObj.SetActive(false);
        TabObj.SetActive(false);
        ResultObj.SetActive(true);
        // Returns the lottery image to its starting sprite so the next draw's animation begins
        // from it.
        LotteryImage.sprite = LotterySprite0;
        LotteryObj.SetActive(false);
        BottomButtons.SetActive(true);
        // メインボタンを表示
        MainButton.SetActive(true);
        // Shows the back button again, which the consent path hides.
        BackButton.SetActive(true);
        backType = 1;
        // 結果ダイアログの表示
        SetResultData(scoutMemberSerialId);

        // 勧誘完了音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
    }

    // 勧誘処理
    private int Scout()
    {
        // Stays 0 for coach and manager recruits, because only ScoutType 0 is handled here.
        int resultId = 0;

        switch (ScoutType)
        {
            case 0:
                // 勧誘済み生徒を取得
                if (scoutTargetRow <= SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount)
                {
                    SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount--;
                }
                // The serial id is read before the entry is removed from ScoutList below.
                resultId = SingletonMonoBehaviour<GameData>.Instance.ScoutList[scoutTargetRow - 1].SerialId;
                // 控え選手1が5人未満の場合
                if (SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count < ConstValue.SUB_COUNT)
                {
                    SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(SingletonMonoBehaviour<GameData>.Instance.ScoutList[scoutTargetRow - 1]);
                    // ポジションの更新
                    SingletonMonoBehaviour<GameData>.Instance.SubMember1List[SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count - 1].Position = 10;
                }
                // 控え選手2が10人未満の場合
                else if (SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count < ConstValue.BENCH_COUNT)
                {
                    SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Add(SingletonMonoBehaviour<GameData>.Instance.ScoutList[scoutTargetRow - 1]);
                    // ポジションの更新
                    SingletonMonoBehaviour<GameData>.Instance.SubMember2List[SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count - 1].Position = 11;
                }
                // 削除リストに移動
                else
                {
                    SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.ScoutList[scoutTargetRow - 1]);
                    // ポジションの更新
                    SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count - 1].Position = 11;
                }
                // 指定行の生徒情報を削除
                SingletonMonoBehaviour<GameData>.Instance.ScoutList.Remove(SingletonMonoBehaviour<GameData>.Instance.ScoutList[scoutTargetRow - 1]);
                // 指定行の生徒情報を削除
                SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList.RemoveAt(scoutTargetRow - 1);
                break;
        }

        // Used by SetResultData only for a member recruit. The coach and manager cases ignore it.
        return resultId;       
    }

    // 結果ダイアログ表示
    private void SetResultData(int id)
    {
        // 背番号テキスト参照取得
        Text resultText = ResultTextObj.GetComponent<Text>();
        // 背画像参照取得
        Image charaImage = ResultCharaImageObj.GetComponent<Image>();

        // 選手の場合
        switch (ScoutType)
        {
            // Member and lottery results share this branch. Only a member recruit deducts points,
            // because a lottery draw is paid by ticket or purchase.
            case 0:
            case 3:
                MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMember(id);

                // 画像代入
                charaImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + memberEntity.PictureId);
                // キャラ名代入
                resultText.text = memberEntity.Name + "の勧誘に成功しました。";

                // 選手コレクションフラグの更新
                if (!SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[memberEntity.MemberId - 1])
                {
                    // MemberCollectionList is indexed by MemberId minus one. For example, MemberId
                    // 1 maps to element 0.
                    SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[memberEntity.MemberId - 1] = true;
                }

                // 通常勧誘時
                if (ScoutType == 0)
                {
                    // ポイントを減らす
                    SingletonMonoBehaviour<GameData>.Instance.Point -= scoutMemberPrice;   
                }
                // Saves the roster change made by Scout or SetLottery together with the point and
                // collection updates.
                SingletonMonoBehaviour<GameData>.Instance.Save();
                break;

            // Coach result. Hides the star-count and comment panels, which the confirm and back
            // handlers restore.
            case 1:
                // 監督獲得処理完了の結果画面の場合は星選手RemainingTextとCollectCountTextを非表示にする
                CollectCountObj.SetActive(false);
                CommentObj.SetActive(false);
                // 画像代入
                charaImage.sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + SingletonMonoBehaviour<DbData>.Instance.CoachList[scoutCoachSerialId - 1].PictureId);

                // キャラ名代入
                resultText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[scoutCoachSerialId - 1].Name + "の勧誘に成功しました。";

                // ポイントを減らす
                SingletonMonoBehaviour<GameData>.Instance.Point -= scoutMemberPrice;

                // Marks the coach as recruited so that SetCoachData shows it as recruited and
                // disabled from now on.
                SingletonMonoBehaviour<GameData>.Instance.CoachList[scoutCoachSerialId - 1] = true;
    
                // 監督コレクションフラグの更新
                if (!SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList[scoutCoachSerialId - 1])
                {
                    SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList[scoutCoachSerialId - 1] = true;
                }

                SingletonMonoBehaviour<GameData>.Instance.Save();
                break;

            // Manager result. It mirrors the coach case using the manager lists and
            // scoutManagerSerialId.
            case 2:
                // マネージャー獲得処理完了の結果画面の場合は星選手RemainingTextとCollectCountTextを非表示にする
                CollectCountObj.SetActive(false);
                CommentObj.SetActive(false);
                // 画像代入
                charaImage.sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + SingletonMonoBehaviour<DbData>.Instance.ManagerList[scoutManagerSerialId - 1].PictureId);

                // キャラ名代入
                resultText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[scoutManagerSerialId - 1].Name + "の勧誘に成功しました。";

                // ポイントを減らす
                SingletonMonoBehaviour<GameData>.Instance.Point -= scoutMemberPrice;

                // Marks the manager as recruited so that SetManagerData shows it as recruited and
                // disabled.
                SingletonMonoBehaviour<GameData>.Instance.ManagerList[scoutManagerSerialId - 1] = true;

                // マネージャーコレクションフラグの更新
                if (!SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList[scoutManagerSerialId - 1])
                {
                    SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList[scoutManagerSerialId - 1] = true;
                }

                SingletonMonoBehaviour<GameData>.Instance.Save();
                break;
        }

        // Refreshes the header so the deducted points are visible.
        GameDataDisplay gameDataDisplay = new GameDataDisplay();
        gameDataDisplay.SetTurnAndPoint();
        // 星選手の残り人数を表示する
        Text remainingText = CollectCountTextObj_Result.GetComponent<Text>();
        // Same collected-count formula as the star tab, written to the result dialog.
        remainingText.text = (ConstValue.STAR_MEMBER_COUNT - SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Count).ToString();

    }

    // 監督コレクションの選択状態解除
    private void ResetCoachSelected()
    {
        // Setting alpha to 0 and clearing the sprite hides a highlight. Every Chara1..N/Frame
        // object for the N coaches in DbData must exist, because each lookup result is used
        // directly.
        for (int i = 0; i < SingletonMonoBehaviour<DbData>.Instance.CoachList.Count; i++)
        {
            var image = GameObject.Find("Canvas/Scout/Coach/Chara" + (i + 1) + "/Frame").GetComponent<Image>();
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0f);
            image.sprite = null;
        }
    }

    // マネージャーコレクションの選択状態初期化
    private void ResetManagerSelected()
    {
        // Manager counterpart. It needs a Frame object for every manager in DbData.
        for (int i = 0; i < SingletonMonoBehaviour<DbData>.Instance.ManagerList.Count; i++)
        {
            var image = GameObject.Find("Canvas/Scout/Manager/Chara" + (i + 1) + "/Frame").GetComponent<Image>();
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0f);
            image.sprite = null;
        }
    }

    // 結果OKボタン押下
    public void OnClick_ConfirmButton()
    {
        // はいボタン音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Follows the same steps as the result branch of OnClick_BackButton, except that the main
        // button is left as it is.
        TabObj.SetActive(true);
        ResultObj.SetActive(false);

        switch (selectTabType)
        {
            case 0:
                OnClick_MemberButton();
                break;
            case 1:
                OnClick_StarMemberButton();
                break;
            case 2:
                OnClick_CoachButton();
                break;
            case 3:
                OnClick_ManagerButton();
                break;
        }
        if (ScoutType == 1 || ScoutType == 2)
        {
            CollectCountObj.SetActive(true);
            CommentObj.SetActive(true);
        }
        // 勧誘タイプを初期化
        ScoutType = -1;
        // バックボタン押下状態を初期化
        backType = 0;
    }

    // ちゅうせんボタン押下
    public void OnClick_LotteryButton(int type)
    {
        // 多重タップ防止
        if (buttonPressed) { return; }
        // The flag is set on entry and cleared on exit, so a call that arrives while the body is
        // running returns immediately.
        buttonPressed = true;

        // Only type 0 (ticket) is handled. Any other type does nothing apart from setting and
        // clearing the flag.
        switch (type)
        {
            // ちゅうせんチケットを消費する場合
            case 0:

                // ちゅうせんチケットが足りない場合はメッセージ表示
                if (SingletonMonoBehaviour<GameData>.Instance.Ticket < 1)
                {
                    // With no tickets, a notice is shown and no draw happens.
                    LotteryNoticeObj.SetActive(true);
                }
                else
                {
                    // Lotteryボタン音再生
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_lottery");

                    MemberFieldObj.SetActive(false);
                    SwitchDispButton2Obj.SetActive(false);
                    StarMemberObj.SetActive(false);
                    CoachObj.SetActive(false);
                    ManagerObj.SetActive(false);
                    TabObj.SetActive(false);
                    LotteryObj.SetActive(true);
                    LotteryAcceptButtonObj.SetActive(false);
                    BottomButtons.SetActive(false);
                    // 画像切り替え処理開始
                    ChangeLotteryImage();
                    ScoutType = 3;
                    // Passing type 0 makes SetLottery deduct one ticket.
                    SetLottery(type);
                }

                break;
        }
        buttonPressed = false;
    }

    // 課金処理
    public void OnClick_BuyItem(int index)
    {
        // The purchase result arrives later through OnMarketPurchase, which starts the draw for
        // the one-ticket pack.
        storeController.GetComponent<StoreController>().BuyItem(index);
    }

    // 選手勧誘同意[承認]ボタン押下
    public void OnClick_ConsentPolicyYesButton()
    {
        // Consent is stored and saved before the draw begins.
        SingletonMonoBehaviour<GameData>.Instance.ConsentPolicy = true;
        SingletonMonoBehaviour<GameData>.Instance.Save();
        // Lotteryボタン音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_lottery");
        MemberFieldObj.SetActive(false);
        SwitchDispButton2Obj.SetActive(false);
        StarMemberObj.SetActive(false);
        CoachObj.SetActive(false);
        ManagerObj.SetActive(false);
        TabObj.SetActive(false);
        LotteryObj.SetActive(true);
        LotteryAcceptButtonObj.SetActive(false);
        // Hides the back button during the reveal. OnClick_LotteryConfirmButton shows it again.
        BackButton.SetActive(false);

        // 画像切り替え処理開始
        ChangeLotteryImage();
        ScoutType = 3;
        // Type 1 means no ticket is deducted for this draw.
        SetLottery(1);
    }

    // 画像切り替え処理
    private void ChangeLotteryImage()
    {
        // The coroutine is started by method name, so renaming ChangeImage requires changing this
        // string.
        StartCoroutine("ChangeImage");
    }

    // 画像切り替え
    IEnumerator ChangeImage ()
    {
        //2秒後に画面を切り替える
        yield return new WaitForSeconds (2f);

        // Collapses the image to zero scale so that iTween can grow it back to full size.
        LotteryImageObj.transform.localScale = new Vector3(0f, 0f, 0f);
        // 乱数
        int rndNum = Random.Range(0, 3);
        switch (rndNum)
        {
            case 0:
                LotteryImage.sprite = LotterySprite1;
                break;
            case 1:
                LotteryImage.sprite = LotterySprite2;
                break;
            case 2:
                LotteryImage.sprite = LotterySprite3;
                break;
        }
        //1.0 秒かけて画像を大きく表示する
        iTween.ScaleTo (LotteryImageObj,
                        iTween.Hash(
                            "x", 1,
                            "y", 1,
                            "time", 1f, 
                            "oncomplete", "ChangeImageComplete", 
                            "oncompletetarget", gameObject)
                       );
    }

    // 画像切り替え処理完了
    void ChangeImageComplete ()
    {
        // 受諾ボタンを表示させる
        LotteryAcceptButtonObj.SetActive(true);
    }

    // ちゅうせん注意メッセージ[OK]ボタン押下
    public void OnClick_LotteryNoticeOKButton()
    {
        // はいボタン音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Closes the notice shown when there are no tickets.
        LotteryNoticeObj.SetActive(false);
    }

    // ちゅうせん画面表示処理
    private void SetLottery(int type)
    {

        // 乱数
        int rndNum = Random.Range(0, SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Count);

        // MemberEntity を 指定されている星選手で初期化
        MemberEntity memberEntity = new MemberEntity();
        // rndNum is in the range 0..Count-1, so at least one star member is required. The star tab
        // disables the lottery buttons when the list is empty. If no serial id matches,
        // memberEntity stays default-constructed.
        foreach (MemberEntity mem in SingletonMonoBehaviour<DbData>.Instance.MemberList)
        {
            if (mem.SerialId == SingletonMonoBehaviour<GameData>.Instance.StarMemberList[rndNum])
            {
                memberEntity = mem;
                scoutMemberSerialId = mem.SerialId;
                break;
            }
        }

        // Placement cascade: PitcherList until PITCHER_COUNT (Position 0), then SubMember1List
        // until SUB_COUNT (Position 10), then SubMember2List until BENCH_COUNT (Position 11),
        // otherwise DeleteMemberList (Position 11).
        LimitBreak limitBreak = new LimitBreak();
        if (SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count < ConstValue.PITCHER_COUNT)
        {
            int grade = 1;

            // 各ポジションに追加
            SingletonMonoBehaviour<GameData>.Instance.PitcherList.Add(new MemberData(memberEntity, 1));
            // Removes the drawn serial id, so a star member can be drawn only once and the
            // collected count goes up by one.
            SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.StarMemberList[rndNum]);
            // Sets grade 1 on the newly added last element, then runs the experience exchange once
            // per grade step.
            SingletonMonoBehaviour<GameData>.Instance.PitcherList[SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count - 1].Grade = grade;
            SingletonMonoBehaviour<GameData>.Instance.PitcherList[SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count - 1].Position = 0;

            // CompulsoryExpExchange runs once for each grade step. With grade = 1, it runs once.
            for (int i = 0; i < grade; i++)
            {
                limitBreak.CompulsoryExpExchange(SingletonMonoBehaviour<GameData>.Instance.PitcherList[SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count - 1]);
            }
        }
        else if (SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count < ConstValue.SUB_COUNT)
        {
            int grade = 1;
            // 各ポジションに追加
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(new MemberData(memberEntity, 1));
            SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.StarMemberList[rndNum]);
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List[SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count - 1].Grade = grade;
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List[SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count - 1].Position = 10;

            for (int i = 0; i < grade; i++)
            {
                limitBreak.CompulsoryExpExchange(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count - 1]);
            }
        }
        else if (SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count < ConstValue.BENCH_COUNT)
        {
            int grade = 1;
            // 各ポジションに追加
            SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Add(new MemberData(memberEntity, 1));
            SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.StarMemberList[rndNum]);
            SingletonMonoBehaviour<GameData>.Instance.SubMember2List[SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count - 1].Grade = grade;
            SingletonMonoBehaviour<GameData>.Instance.SubMember2List[SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count - 1].Position = 11;

            for (int i = 0; i < grade; i++)
            {
                limitBreak.CompulsoryExpExchange(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count - 1]);
            }
        }
        else
        {
            int grade = 1;
            // 各ポジションに追加
            SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Add(new MemberData(memberEntity, 1));
            SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.StarMemberList[rndNum]);                     
            SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count - 1].Grade = 1;
            SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count - 1].Position = 11;

            for (int i = 0; i < grade; i++)
            {
                limitBreak.CompulsoryExpExchange(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList[SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count - 1]);
            }
        }

        // ちゅうせんチケットを減らす
        if (type == 0)
        {
            // Only the ticket path (type 0) uses a ticket. The purchase and consent paths pass 1.
            SingletonMonoBehaviour<GameData>.Instance.Ticket--;
        }

        // Saved before the reveal animation, so the drawn member is kept even if the player leaves
        // before confirming.
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    // 選手コレクション選択状態の変更
    public void OnClick_Member(int num)
    {
        // num is the 1-based row number captured by the click listener in CreateMemberRows.
        SelectChara(0, num);
    }

    // 監督コレクション選択状態の変更
    public void OnClick_Coach(int num)
    {
        SelectChara(1, num);
    }

    // マネージャーコレクション選択状態の変更
    public void OnClick_Manager(int num)
    {
        SelectChara(2, num);
    }

    // コレクション選択状態の変更
    // 引数list：0選手、1監督、2マネージャー
    // 引数index：配列の添字
    private void SelectChara(int type, int index)
    {
        // Called by the three OnClick_ handlers with type 0 (member row), 1 (coach slot) or 2
        // (manager slot) and a 1-based index.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        GameObject gameObject = null;
        // The number of candidates to scan: ScoutList rows for members, and the DbData list sizes
        // for coaches and managers.
        int countGameObject = 0;
        switch (type)
        {
            case 0:
                countGameObject = SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count;
                break;
            case 1:
                countGameObject = SingletonMonoBehaviour<DbData>.Instance.CoachList.Count;
                break;
            case 2:
                countGameObject = SingletonMonoBehaviour<DbData>.Instance.ManagerList.Count;
                break;
        }
        // Walks every row or slot, highlighting the one at index and clearing the others. Only one
        // frame stays highlighted at a time.
        for (int i = 1; i < countGameObject + 1; i++)
        {
            switch (type)
            {
                case 0:
                    gameObject = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + 
                                                 i.ToString() + 
                                                 "/Frame");
                    break;
                case 1:
                    gameObject = GameObject.Find("Canvas/Scout/Coach/Chara" + 
                                                 i.ToString() + 
                                                 "/Frame");
                    break;
                case 2:
                    gameObject = GameObject.Find("Canvas/Scout/Manager/Chara" + 
                                                 i.ToString() + 
                                                 "/Frame");
                    break;
            }
           
            if (gameObject != null)
            {
                Image image = gameObject.GetComponent<Image>();
                if (i == index)
                {
                    if (type == 0)
                    {
                        image.sprite = SelectedFrame2;
                    } else
                    {
                        image.sprite = SelectedFrame;
                    }
                    // Raises alpha so the highlight frame becomes visible.
                    image.color = new Color(image.color.r, image.color.g, image.color.b, 255f);
                    // Opens the confirm dialog. Its Yes or No handler acts on the state recorded
                    // below.
                    ConfirmObj.SetActive(true);
                    switch (type)
                    {
                        case 0:
                            // 選手テーブルのデータを取得
                            foreach (MemberEntity m in SingletonMonoBehaviour<DbData>.Instance.MemberList)
                            {
                                // Fills the member detail panel from the master row whose serial
                                // id matches the selected scout entry.
                                if (m.SerialId == SingletonMonoBehaviour<GameData>.Instance.ScoutList[index - 1].SerialId)
                                {
                                    // 背番号画像スクリプトを有効にする
                                    ScoutCharaImage.enabled = true;
                                    ScoutCharaBackImage.enabled = true;

                                    ScoutCharaImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + m.PictureId);
                                    ScoutCharaName.text = m.Name;

                                    ScoutGrade.text = SingletonMonoBehaviour<GameData>.Instance.ScoutList[index - 1].Grade + "年生";

                                    // 利き腕テーブルを取得し、利き腕IDに応じて文字表示
                                    foreach (DominantArmEntity da in SingletonMonoBehaviour<DbData>.Instance.DominantArmList)
                                    {
                                        if (da.DominantArmId == m.DominantArm)
                                        {
                                            ScoutDominantArm.text = da.DominantArm;
                                            break;
                                        }
                                    }

                                    // 価格テーブルを取得し、選手に応じて値段を設定
                                    foreach (PriceEntity p in SingletonMonoBehaviour<DbData>.Instance.PriceList)
                                    {
                                        if (p.PriceId == m.Price)
                                        {
                                            // This price is what SetResultData later deducts. If
                                            // it is not found, the previous selection's price
                                            // remains.
                                            scoutMemberPrice = p.Price;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            confirmText.text = "この選手を勧誘しますか？";
                            // The 1-based row that Scout uses to index ScoutList and
                            // ScoutMemberElapsedTurnList.
                            scoutTargetRow = index;
                            ScoutType = 0;
                            break;
                        case 1:
                            confirmText.text = "この監督を勧誘しますか？";
                            // 監督IDを代入
                            scoutCoachSerialId = SingletonMonoBehaviour<DbData>.Instance.CoachList[index - 1].SerialId;
                            // 価格テーブルを取得し、監督に応じて値段を設定
                            foreach (PriceEntity p in SingletonMonoBehaviour<DbData>.Instance.PriceList)
                            {
                                if (p.PriceId == SingletonMonoBehaviour<DbData>.Instance.CoachList[index - 1].Price)
                                {
                                    scoutMemberPrice = p.Price;
                                    break;
                                }
                            }
                            ScoutType = 1;
                            break;
                        case 2:
                            confirmText.text = "このマネージャーを勧誘しますか？";
                            // マネージャーIDを代入
                            scoutManagerSerialId = SingletonMonoBehaviour<DbData>.Instance.ManagerList[index - 1].SerialId;
                            // 価格テーブルを取得し、マネージャーに応じて値段を設定
                            foreach (PriceEntity p in SingletonMonoBehaviour<DbData>.Instance.PriceList)
                            {
                                if (p.PriceId == SingletonMonoBehaviour<DbData>.Instance.ManagerList[index - 1].Price)
                                {
                                    scoutMemberPrice = p.Price;
                                    break;
                                }
                            }
                            ScoutType = 2;
                            break;
                    }
                }
                else
                {
                    image.color = new Color(image.color.r, image.color.g, image.color.b, 0f);
                    image.sprite = null;
                }
            }
        }
    }

    //表示切り替えボタン
    public void OnClick_DispChangeButton()
    {
        //ボタン音再生
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Switches the display pattern between 0 (letter grades) and 1 (raw numbers).
        if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == 0)
        {
            SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern = 1;
        } else
        {
            SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern = 0;
        }

        Image image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/DispChangeButton");

        // Pattern 0 converts the numbers currently shown. Pattern 1 calls SetMember to write the
        // raw numbers back.
        if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == 0)
        {
            ChangeValueToSg();
        }
        else
        {
            SetMember(SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType);
        }

        // The button sprite is flipped on its own, independent of the pattern, so the sprite and
        // the pattern must start out in step.
        if (image.sprite == DispChangeImage0)
        {
            image.sprite = DispChangeImage1;
        } else
        {
            image.sprite = DispChangeImage0;
        }

    }

    // 能力値を文字に変換
    private void ChangeValueToSg()
    {
        // Reads the numbers that SetMember wrote and replaces them with grade text.
        // Convert.ToInt32 throws on non-numeric text, so this must only run on freshly written
        // numbers.
        GameDataDisplay gameDataDisplay = new GameDataDisplay();
        for (int i = 1; i < memberCount + 1; i++)
        {
            for (int j = 1; j < 10; j++)
            {
                var gameObject = GameObject.Find("Canvas/Scout/MemberField/Member/DataField/Data/" + i + "/Data" + j);
                if (gameObject != null)
                {
                    Text text = gameObject.GetComponent<Text>();
                    // Columns that SetMember blanked are skipped.
                    if (text.text != string.Empty)
                    {
                        // 野手
                        if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType == 0)
                        {
                            // 総合
                            if (j == 1)
                            {
                                // Column 1 holds the overall value and uses the total scale. For a
                                // pitcher, column 2 is first mapped by SpeedToSgValue, and all
                                // other columns use valueToSg.
                                text.text = gameDataDisplay.totalValueToSg(System.Convert.ToInt32(text.text));
                            } else
                            {
                                text.text = gameDataDisplay.valueToSg(System.Convert.ToInt32(text.text));
                            }
                        }
                        // 投手
                        else if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType == 1)
                        {
                            // 総合
                            if (j == 1)
                            {
                                text.text = gameDataDisplay.totalValueToSg(System.Convert.ToInt32(text.text));
                            }
                            // 球速
                            else if (j == 2)
                            {
                                text.text = gameDataDisplay.valueToSg(gameDataDisplay.SpeedToSgValue(System.Convert.ToInt32(text.text)));
                            }
                            else
                            {
                                text.text = gameDataDisplay.valueToSg(System.Convert.ToInt32(text.text));
                            }
                        }
                        else
                        {
                            text.text = gameDataDisplay.valueToSg(System.Convert.ToInt32(text.text));
                        }
                    }
                }
            }
        }
    }

    //野手ボタン押下
    public void OnClick_FieldAbilityButton()
    {
        // The display type is set before the button is checked, so it changes even when the button
        // is only toggled off.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // 能力値セット
        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = 0;
        // ヘッダーイメージ変更
        Image memberImage = GameObjectUtil.GetImageComponent("Canvas/Scout/MemberField/Member/Image");
        memberImage.rectTransform.sizeDelta = new Vector2(180, 30);
        memberImage.sprite = HeaderImage1;

        Image image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/FielderButton");

        // If the fielder view is already selected, pressing again only returns the button to its
        // unselected sprite. Otherwise all four buttons are reset, this one is marked, and the
        // rows are refilled and converted if the pattern is 0.
        if (image.sprite.Equals(FielderImage1))
        {
            image.sprite = FielderImage0;
        }
        else
        {
            ResetDispImage();

            image.sprite = FielderImage1;
            SetMember(0);

            if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == 0)
            {
                ChangeValueToSg();
            }
        }

    }

    //投手ボタン押下
    public void OnClick_PitcherAbilityButton()
    {
        // Pitcher version of the fielder handler: type 1 and a header width of 270.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // 能力値セット
        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = 1;
        // ヘッダーイメージ変更
        Image memberImage = GameObjectUtil.GetImageComponent("Canvas/Scout/MemberField/Member/Image");
        memberImage.rectTransform.sizeDelta = new Vector2(270, 30);
        memberImage.sprite = HeaderImage2;

        Image image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/PitcherButton");

        if (image.sprite.Equals(PitcherImage1))
        {
            image.sprite = PitcherImage0;
        }
        else
        {
            ResetDispImage();

            image.sprite = PitcherImage1;
            SetMember(1);

            if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == 0)
            {
                ChangeValueToSg();
            }
        }

    }

    //守備ボタン押下
    public void OnClick_DefensceAbilityButton()
    {
        // Defence version of the fielder handler: type 2 and a header width of 210.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // 能力値セット
        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = 2;
        // ヘッダーイメージ変更
        Image memberImage = GameObjectUtil.GetImageComponent("Canvas/Scout/MemberField/Member/Image");
        memberImage.rectTransform.sizeDelta = new Vector2(210, 30);
        memberImage.sprite = HeaderImage3;

        Image image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/DefenceButton");

        if (image.sprite.Equals(DefenceImage1))
        {
            image.sprite = DefenceImage0;
        }
        else
        {
            ResetDispImage();

            image.sprite = DefenceImage1;
            SetMember(2);

            if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == 0)
            {
                ChangeValueToSg();
            }
        }

    }

    //打順ボタン押下
    public void OnClick_BattingAbilityButton()
    {
        // Batting-order version of the fielder handler: type 3 and a header width of 90.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // 能力値セット
        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = 3;
        // ヘッダーイメージ変更
        Image memberImage = GameObjectUtil.GetImageComponent("Canvas/Scout/MemberField/Member/Image");
        memberImage.rectTransform.sizeDelta = new Vector2(90, 30);
        memberImage.sprite = HeaderImage4;

        Image image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/BattingOrderButton");

        if (image.sprite.Equals(BattingImage1))
        {
            image.sprite = BattingImage0;
        }
        else
        {
            ResetDispImage();

            image.sprite = BattingImage1;
            SetMember(3);

            if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == 0)
            {
                ChangeValueToSg();
            }
        }
    }

    private void ResetDispImage()
    {
        // Puts all four ability buttons back to their unselected sprites before one is marked
        // selected.
        Image image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/FielderButton");
        image.sprite = FielderImage0;
        image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/PitcherButton");
        image.sprite = PitcherImage0;
        image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/DefenceButton");
        image.sprite = DefenceImage0;
        image = GameObjectUtil.GetImageComponent("Canvas/Scout/SwitchDispButtons2/BattingOrderButton");
        image.sprite = BattingImage0;
    }
}
