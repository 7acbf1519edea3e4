/*
 * Builds the opposing team's roster screen and lets the player inspect one player at a time. Start
 * draws the shared header, sets the ability header images, and splits the opponent's players from
 * DbData into fielder, pitcher and substitute lists. Row click handlers share one path:
 * OnClick_MemberRow clears every row frame, then SetLabelColor highlights the clicked row and
 * fills the right-hand panel from the matching list entry. The display type and pattern come from
 * GameData, and the back button sets both to 0 before changing scene. SetMemberData must run
 * before any row click, because SetLabelColor indexes the lists it fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 対戦相手情報シーンのコントローラ
/// </summary>
public class EnemyTeamController : MonoBehaviour {

    /// <summary>
    /// Scene that OnClick_BackButton loads.
    /// </summary>
    [SerializeField]
    private string matchScenesName;             // 対戦相手情報シーン

    [SerializeField]
    private string matchScenesBgm;              // BGM

    /// <summary>
    /// SetAbilityImage gives all four header images the same sprite and width.
    /// </summary>
    public Image FielderAbilityImage;           // 野手アビリティ項目名
    public Image PitcherAbilityImage;           // 投手アビリティ項目名
    public Image SubAbilityImage;               // 交代野手アビリティ項目名
    public Image BenchAbilityImage;             // ベンチアビリティ項目名

    /// <summary>
    /// SetAbilityImage uses display type 0 to 3 to pick one of these four sprites, each paired with
    /// its own width.
    /// </summary>
    public Sprite HeaderImage1;                 // アビリティ画像(表記毎の長さが異なるので用意しておく)
    public Sprite HeaderImage2;
    public Sprite HeaderImage3;
    public Sprite HeaderImage4;

    /// <summary>
    /// These are filled in Start by SetMemberData. SetLabelColor reads them with the row number
    /// minus one.
    /// </summary>
    private List<EnemyEntity> fielderList;      // スポーンした野手のリスト
    private List<EnemyEntity> pitcherList;      // スポーンした投手のリスト
    private List<EnemyEntity> subList;          // スポーンした交代野手のリスト

    public Sprite SelectedFrame;                // メンバー選択時のフレーム画像

    // Use this for initialization
    void Start () {
        // ターン表示・獲得ポイント表示・地区大会表示等
        GameDataDisplay display = new GameDataDisplay();
        display.SetTurnAndPoint();                      // ターン・獲得ポイント表示
        display.SetTeamPower(2);                        // チーム総合力の表示
        // GameData's display type drives both the member values drawn here and the header images
        // set next.
        display.SetMember(SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType, 2);

        // アビリティ項目の表示を切り替える
        this.SetAbilityImage(SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType);

        // Only pattern 0 calls ChangeValueToSg on the member field. OnClick_BackButton sets the
        // pattern back to 0, so the next visit to this scene takes this path unless something sets
        // it again.
        if (SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern == 0) {
            display.ChangeValueToSg("Canvas/MemberField/Member", 2);
        }

        // データの表示
        this.SetMemberData();

        // 野手フィールドの長さを調整する
        GameObject memberField = GameObject.Find("Canvas/MemberField/Member");
        // Sets the member field to a height of 800 and leaves its width delta at 0, so its width
        // comes from its anchors.
        RectTransform memberFieldRect = memberField.GetComponent<RectTransform>();
        memberFieldRect.sizeDelta = new Vector2(0f, 800f);

        /***** アドジェネ関連 *****/
        // アドジェネの表示
        if (!AdGenerationManager.Instance.IsBottomVisible) {
            // The bottom banner is only requested when it is not already visible, so it is never
            // shown a second time.
            AdGenerationManager.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
        AdGenerationManager.Instance.ShowInterstitial(2);
    }


    /// <summary>
    /// アビリティ項目の表示を切り替える
    /// </summary>
    private void SetAbilityImage(int type) {
        // Covers the four header images in turn. Because i runs only from 0 to 3, targetImage is
        // always set before use.
        for (int i = 0; i < 4; i++) {

            Image targetImage = null;
            switch (i) {
                case 0:
                    targetImage = this.FielderAbilityImage;
                    break;
                case 1:
                    targetImage = this.PitcherAbilityImage;
                    break;
                case 2:
                    targetImage = this.SubAbilityImage;
                    break;
                case 3:
                    targetImage = this.BenchAbilityImage;
                    break;
            }

            // Sets width and sprite by type. For example, type 1 gives 270 by 30 with
            // HeaderImage2. Any type outside 0 to 3 leaves the image as it is.
            switch (type) {
                case 0:
                    targetImage.rectTransform.sizeDelta = new Vector2(180, 30);
                    targetImage.sprite = this.HeaderImage1;
                    break;
                case 1:
                    targetImage.rectTransform.sizeDelta = new Vector2(270, 30);
                    targetImage.sprite = this.HeaderImage2;
                    break;
                case 2:
                    targetImage.rectTransform.sizeDelta = new Vector2(210, 30);
                    targetImage.sprite = this.HeaderImage3;
                    break;
                case 3:
                    targetImage.rectTransform.sizeDelta = new Vector2(90, 30);
                    targetImage.sprite = this.HeaderImage4;
                    break;
            }
        }
    }

    // メンバーデータのセット
    private void SetMemberData() {

        // Fetches the opponent selected by GameData.EnemyTeamId. The lists below are rebuilt from
        // this result on every call.
        List<EnemyEntity> list = SingletonMonoBehaviour<DbData>.Instance.getEnemyTeamList(SingletonMonoBehaviour<GameData>.Instance.EnemyTeamId);

        this.fielderList = new List<EnemyEntity>();
        this.pitcherList = new List<EnemyEntity>();
        this.subList = new List<EnemyEntity>();


        // Counts how many players have been placed so far. Their position in batting order decides
        // which list each one goes to.
        int targetIndex = 0;
        // Looks for batting orders 1 to list.Count in sequence. For example, 15 players numbered 1
        // to 15 give orders 1 to 9 as fielders, 10 to 12 as pitchers and 13 to 15 as substitutes.
        // A gap in the numbering does not advance targetIndex, so later players move up a group. A
        // player whose order is above list.Count is never placed.
        for (int j = 0; j < list.Count; j++) {
            foreach (EnemyEntity entity in list) {
                if (entity.BattingOrder == j + 1) {
                    if (targetIndex < 9) {
                        this.fielderList.Add(entity);
                    } else if (9 <= targetIndex && targetIndex < 12) {
                        this.pitcherList.Add(entity);
                    } else if (12 <= targetIndex) {
                        this.subList.Add(entity);
                    }

                    targetIndex++;

                    // Takes only the first player found for each batting order, so a second player
                    // with the same order is skipped.
                    break;
                }
            }
        }
    }


    /*** ここからボタン対応 ***/
    // 戻るボタン
    public void OnClick_BackButton() {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        // Sets the display pattern and type back to their defaults before leaving this scene.
        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern = 0;
        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = 0;
        SceneUtil.SceneChange(this.matchScenesName, CommonConstants.FADE_TIME, Color.black);
    }


    /*** メンバー選択解除 ***/
    private void ResetMemberSelect() {

        // Clears the highlight on every group: fielders, pitchers, substitutes and bench.
        for (int i = 0; i < 4; i++) {

            int targetCount;
            switch (i) {
                case 0:
                    // Row counts here come from the player's own lists in GameData. SetLabelColor
                    // still caps each group at its ConstValue count and skips rows it cannot find.
                    targetCount = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
                    break;
                case 1:
                    targetCount = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
                    break;
                case 2:
                    targetCount = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
                    break;
                default:
                    targetCount = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
                    break;
            }

            // Row numbers start at 1, matching the numbered child objects that SetLabelColor looks
            // up.
            for (int j = 1; j < targetCount + 1; j++) {
                this.SetLabelColor(i, j, false);
            }
        }
    }

    // メンバー行クリック時の処理
    public void OnClick_MemberRow(int type, int num) {

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Fielder, pitcher and substitute rows are checked against the opponent lists built in
        // SetMemberData. Any type outside 0 to 3 leaves maxCount at 0.
        int maxCount = 0;
        switch (type) {
            case 0:
                maxCount = this.fielderList.Count;
                break;
            case 1:
                maxCount = this.pitcherList.Count;
                break;
            case 2:
                maxCount = this.subList.Count;
                break;
            case 3:
                maxCount = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
                break;
        }

        // A click is only handled if its row number falls within the opposing team's list size for
        // that group. Bench rows are checked against the player's bench, and SetLabelColor never
        // highlights them.
        if (num <= maxCount) {
            // Clearing every row first leaves at most one row highlighted at a time.
            this.ResetMemberSelect();
            this.SetLabelColor(type, num, true);
        }
    }

    // 野手選手情報行クリック時
    public void OnClick_FieldMemberRow(int num) {
        // Each of these wrappers passes its fixed group number to OnClick_MemberRow, so a button
        // only has to supply the row number.
        this.OnClick_MemberRow(0, num);
    }

    // 投手選手情報行クリック時
    public void OnClick_PitcherMemberRow(int num) {
        this.OnClick_MemberRow(1, num);
    }

    // 交代選手1選手情報行クリック時
    public void OnClick_SubMemberRow(int num) {
        this.OnClick_MemberRow(2, num);
    }

    // 交代選手2選手情報行クリック時
    public void OnClick_BenchMemberRow(int num) {
        this.OnClick_MemberRow(3, num);
    }

    // メンバー行の色を変える
    private void SetLabelColor(int type, int index, bool selected) {

        // Caps each group at its fixed size from ConstValue. The bench cap of 0 means no bench row
        // with a number of 1 or more is ever handled.
        int maxCount = 0;
        switch (type) {
            case 0:
                maxCount = ConstValue.FIELDER_COUNT;
                break;
            case 1:
                maxCount = ConstValue.PITCHER_COUNT;
                break;
            case 2:
                maxCount = ConstValue.SUB_COUNT;
                break;
            case 3:
                maxCount = 0;
                break;
        }

        // Does nothing if the row number is above the group's cap.
        if (index <= maxCount) {

            GameObject targetFrameObject = null;

            switch (type) {
                case 0:
                    // Each row is a child object named after its 1-based number and holds a Frame
                    // image.
                    targetFrameObject = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + index + "/Frame");
                    break;
                case 1:
                    targetFrameObject = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + index + "/Frame");
                    break;
                case 2:
                    targetFrameObject = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + index + "/Frame");
                    break;
                case 3:
                    targetFrameObject = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + index + "/Frame");
                    break;
            }

            // If the row object is not found, nothing changes.
            if (targetFrameObject != null) {
                Image targetFrame = targetFrameObject.GetComponent<Image>();

                if (selected) {
                    targetFrame.sprite = SelectedFrame;
                    // Sets alpha to 255f, which makes the frame visible again after the deselect
                    // branch set it to 0.
                    targetFrame.color = new Color(targetFrame.color.r, targetFrame.color.g, targetFrame.color.b, 255f);

                    // 右側への表示
                    GameObject targetObject = GameObject.Find("Canvas/RightInfoField/Member/BackImage");
                    // The right-hand panel background is made visible the same way as the row
                    // frame.
                    Image targetImage = targetObject.GetComponent<Image>();
                    targetImage.color = new Color(targetImage.color.r, targetImage.color.g, targetImage.color.b, 255f);

                    // 選手の画像部分
                    GameObject targetMemberImageObject = GameObject.Find("Canvas/RightInfoField/Member/BackImage/MemberImage");
                    Image targetMemberImage = targetMemberImageObject.GetComponent<Image>();

                    EnemyEntity entity = new EnemyEntity();
                    switch (type) {
                        case 0:
                            // Row n reads list entry n - 1. For clicks, OnClick_MemberRow's count
                            // check keeps n within the list's size.
                            entity = this.fielderList[index - 1];
                            break;
                        case 1:
                            entity = this.pitcherList[index - 1];
                            break;
                        case 2:
                            entity = this.subList[index - 1];
                            break;
                        case 3:
                            break;
                    }
                    // Loads the portrait from Resources by PictureId. If no sprite exists at that
                    // path, Resources.Load returns null and the image is left without a sprite.
                    targetMemberImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + entity.PictureId);
                    targetMemberImage.color = new Color(targetMemberImage.color.r, targetMemberImage.color.g, targetMemberImage.color.b, 255f);

                    // 選手名
                    GameObject targetNameObject = GameObject.Find("Canvas/RightInfoField/Member/Name");
                    Text targetNameText = targetNameObject.GetComponent<Text>();
                    targetNameText.text = entity.Name;

                    // 学年
                    GameObject targetGradeObject = GameObject.Find("Canvas/RightInfoField/Member/Grade");
                    Text targetGradeText = targetGradeObject.GetComponent<Text>();
                    // Adds the year suffix to the grade, so a grade of 2 shows as 2年生.
                    targetGradeText.text = entity.Grade + "年生";

                    // 利き腕
                    GameObject targetDominantArmObject = GameObject.Find("Canvas/RightInfoField/Member/DominantArm");
                    Text targetDominantArmText = targetDominantArmObject.GetComponent<Text>();

                    // Finds the display text for the player's dominant arm id. If no entry
                    // matches, the text keeps whatever it showed before.
                    foreach (DominantArmEntity da in SingletonMonoBehaviour<DbData>.Instance.DominantArmList) {
                        if (da.DominantArmId == entity.DominantArm) {

                            targetDominantArmText.text = da.DominantArm;

                            break;
                        }
                    }
                }
                else {
                    // Deselecting makes the frame fully transparent and removes its sprite.
                    targetFrame.color = new Color(targetFrame.color.r, targetFrame.color.g, targetFrame.color.b, 0 / 255f);
                    targetFrame.sprite = null;
                }
            }

        }

    }

}
