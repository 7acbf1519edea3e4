/*
 * Shows one team member's detail page. Start finds the member from the static
 * TargetMemberPosition, then fills the picture, name, dominant arm, up to three skill icons and
 * the profile text from the database record, and opens the fielder tab. SetData redraws the
 * ability panel for one of three tabs, reusing the rows Field1 to Field8 found by hierarchy path,
 * and each tab button calls it again with 0, 1 or 2. The back button fades to the team scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MyTeamDetails : MonoBehaviour {

    [SerializeField]
    private string myTeamScenesName;
    [SerializeField]
    private string myTeamScenesBgm;

    /// <summary>
    /// Filled before this scene opens. [0] selects the list, which must be 0 to 3: 0 fielders, 1
    /// pitchers, 2 and 3 the two sub lists. [1] is a 1-based position in that list. Example: {1, 3}
    /// shows the third pitcher.
    /// </summary>
    public static List<int> TargetMemberPosition;

    public GameObject MemberImageObj;
    public GameObject MemberNameObj;
    public GameObject DominantArmObj;
    public GameObject Abilitys;
    public GameObject Field1;
    public GameObject Field2;
    public GameObject Field3;
    public GameObject Field4;
    public GameObject Field5;
    public GameObject Field6;
    public GameObject Field7;
    public GameObject Field8;
    public GameObject FielderPowerImageObj;
    public GameObject PitcherPowerImagObj;
    public GameObject Skill1Obj;
    public GameObject Skill2Obj;
    public GameObject Skill3Obj;
    public Image Skill1Image;
    public Image Skill2Image;
    public Image Skill3Image;
    public Text MemberDetail;

    /// <summary>
    /// target holds the team's status values. original is the database record for its SerialId,
    /// used for the fixed profile fields.
    /// </summary>
    private MemberData target;
    private MemberEntity original;
    /// <summary>
    /// Resting local position of the first bar cover, captured once and used as the origin of every
    /// row's bar.
    /// </summary>
    private Vector3 barPosition;

    private bool setDefaultBarPosition;
    /// <summary>
    /// Filled in the constructor. Their lengths of 5, 8 and 7 match the row counts SetData uses for
    /// each tab.
    /// </summary>
    private List<string> FielderAbilityNames  = new List<string>();
    private List<string> PitcherAbilityNames  = new List<string>();
    private List<string> DefenceAbilityNames  = new List<string>();

    public MyTeamDetails()
    {
      List<string> fielderAbilityNames = new List<string>();
      fielderAbilityNames.Add("ミート");
      fielderAbilityNames.Add("パワー");
      fielderAbilityNames.Add("走力");
      fielderAbilityNames.Add("肩力");
      fielderAbilityNames.Add("守備力");
      FielderAbilityNames = fielderAbilityNames;

      List<string> pitcherAbilityNames = new List<string>();
      pitcherAbilityNames.Add("球速");
      pitcherAbilityNames.Add("コントロール");
      pitcherAbilityNames.Add("スタミナ");
      pitcherAbilityNames.Add("スライダー");
      pitcherAbilityNames.Add("カーブ");
      pitcherAbilityNames.Add("フォーク");
      pitcherAbilityNames.Add("シンカー");
      pitcherAbilityNames.Add("シュート");
      PitcherAbilityNames = pitcherAbilityNames;

      List<string> defenceAbilityNames = new List<string>();
      defenceAbilityNames.Add("ピッチャー");
      defenceAbilityNames.Add("キャッチャー");
      defenceAbilityNames.Add("ファースト");
      defenceAbilityNames.Add("セカンド");
      defenceAbilityNames.Add("サード");
      defenceAbilityNames.Add("ショート");
      defenceAbilityNames.Add("外野");
      DefenceAbilityNames = defenceAbilityNames;
    }

    // Use this for initialization
    void Start () {
        SetTargetMember();
        SetData(0);
        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
          SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
    }
	
    private void SetTargetMember()
    {
        List<MemberData> list = new List<MemberData>();
        switch (TargetMemberPosition[0])
        {
            case 0:
                list = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                break;
            case 1:
                list = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                break;
            case 2:
                list = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                break;
            case 3:
                list = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                break;
        }
        // The position is 1-based, so one is subtracted.
        target = list[TargetMemberPosition[1] - 1];
        original = SingletonMonoBehaviour<DbData>.Instance.getMember(target.SerialId);

        // 画像
        Image image = MemberImageObj.GetComponent<Image>();
        image.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + original.PictureId);

        // 名前
        Text name = MemberNameObj.GetComponent<Text>();
        name.text = original.Name;

        // 利き腕
        Text txtDominantArmObj = DominantArmObj.GetComponent<Text>();
        // The arm label comes from the lookup table by id. If no id matches, the text keeps its
        // value from the scene.
        foreach (DominantArmEntity dominantArmEntity in SingletonMonoBehaviour<DbData>.Instance.DominantArmList)
        {
            if (dominantArmEntity.DominantArmId == original.DominantArm)
            {
                txtDominantArmObj.text = dominantArmEntity.DominantArm;
                break;
            }
        }

        // スキル
        List<MemberSkillEntity> memberSkills = SingletonMonoBehaviour<DbData>.Instance.getMemberSkills(original.MemberId);
        // All three slots are hidden first, so a member with fewer skills shows only that many.
        // Skills after the third are ignored.
        int index = 1;
        Skill1Obj.SetActive(false);
        Skill2Obj.SetActive(false);
        Skill3Obj.SetActive(false);

        foreach (MemberSkillEntity memberSkillEntity in memberSkills)
        {
            switch (index)
            {
                case 1:
                    Skill1Obj.SetActive(true);
                    Skill1Image.sprite = Resources.Load<Sprite>("Sprites/Common/Skill/icon_skill_" + memberSkillEntity.SkillId.ToString());
                    break;
                case 2:
                    Skill2Obj.SetActive(true);
                    Skill2Image.sprite = Resources.Load<Sprite>("Sprites/Common/Skill/icon_skill_" + memberSkillEntity.SkillId.ToString());
                    break;
                case 3:
                    Skill3Obj.SetActive(true);
                    Skill3Image.sprite = Resources.Load<Sprite>("Sprites/Common/Skill/icon_skill_" + memberSkillEntity.SkillId.ToString());
                    break;
                default:
                    break;
            };
            index++;
        }

        // 人物像
        MemberDetail.text = original.Personality;

    }

    /// <summary>
    /// type 0 is fielder, 1 pitcher, 2 defence. StatusList holds fielder values at 0 to 4, pitcher
    /// values at 5 to 12 and defence values at 13 to 19. Row i, which is 1-based, reads that offset
    /// plus i - 1.
    /// </summary>
    private void SetData(int type)
    {
        GameDataCalculate gdc = new GameDataCalculate();
        GameDataDisplay gdd = new GameDataDisplay();

        // Both total power gauges are redrawn on every tab change, whatever the type.
        for (int i = 0; i < 2; i++)
        {
            int totalPower;
            switch (i)
            {
                case 0:
                    totalPower = gdc.getFielderTotalPower(target);
                    gdd.SetTotalPower(FielderPowerImageObj, totalPower, 1);
                    break;
                case 1:
                    totalPower = gdc.getPitcherTotalPower(target);
                    gdd.SetTotalPower(PitcherPowerImagObj, totalPower, 1);
                    break;
            }
        }

        int repeatNum = 0;
        RectTransform rt = Abilitys.GetComponent<RectTransform>();
        // Rows must be active again before the lookups below, because GameObject.Find does not
        // return inactive objects. The tabs hide rows 6 to 8, or row 8.
        ResetButtons();
        switch (type)
        {
            case 0:
                repeatNum = 5;
                // The panel height fits the visible rows: 235 for 5 rows, 325 for 7 rows, 370 for
                // 8 rows.
                rt.sizeDelta = new Vector2(rt.sizeDelta.x, 235);

                for (int i = 6; i < 9; i++)
                {
                    GameObject obj = GameObject.Find("Canvas/MyTeamDetails/MyTeamDetailsField/AbilityField/Abilitys/Field" + i.ToString());
                    obj.SetActive(false);
                }
                break;
            case 1:
                repeatNum = 8;
                rt.sizeDelta = new Vector2(rt.sizeDelta.x, 370);
                break;
            case 2:
                repeatNum = 7;
                rt.sizeDelta = new Vector2(rt.sizeDelta.x, 325);
                Field8.SetActive(false);
                break;
        }

        for (int i = 1; i < repeatNum + 1; i++)
        {
            GameObject abilityNameObj = GameObject.Find("Canvas/MyTeamDetails/MyTeamDetailsField/AbilityField/Abilitys/Field" + i.ToString() + "/AbilityName");
            GameObject abilitySgObj = GameObject.Find("Canvas/MyTeamDetails/MyTeamDetailsField/AbilityField/Abilitys/Field" + i.ToString() + "/Sg");
            GameObject abilityValueObj = GameObject.Find("Canvas/MyTeamDetails/MyTeamDetailsField/AbilityField/Abilitys/Field" + i.ToString() + "/Value");
            Image abilityBar = GameObject.Find("Canvas/MyTeamDetails/MyTeamDetailsField/AbilityField/Abilitys/Field" + i.ToString() + "/Bar/Cover").GetComponent<Image>();

            Text abilityName = abilityNameObj.GetComponent<Text>();
            Text abilitySg = abilitySgObj.GetComponent<Text>();
            Text abilityValue = abilityValueObj.GetComponent<Text>();

            // Only the first row's bar is measured. All rows assume the same origin.
            if (!this.setDefaultBarPosition)
            {
                this.barPosition = abilityBar.rectTransform.localPosition;
                this.setDefaultBarPosition = true;
            }
            Vector3 barSizeDelta = abilityBar.rectTransform.sizeDelta;

            int value = 0;

            switch (type)
            {
                case 0:
                    value = target.StatusList[i - 1];

                    // 能力名
                    abilityName.text = FielderAbilityNames[i - 1];
                    // SG
                    abilitySg.text = gdd.valueToSg(target.StatusList[i - 1]);
                    // 値
                    abilityValue.text = value.ToString();
                    break;
                case 1:
                    value = target.StatusList[5 + i - 1];
                    // 能力名
                    abilityName.text = PitcherAbilityNames[i - 1];
                    // SG
                    if (i == 1)
                    {
                        // Speed uses its own scale and is converted before the grade lookup.
                        abilitySg.text = gdd.valueToSg(gdd.SpeedToSgValue(target.StatusList[5 + i - 1]));
                    }
                    else
                    {
                        abilitySg.text = gdd.valueToSg(target.StatusList[5 + i - 1]);
                    }
                    // 値
                    abilityValue.text = value.ToString();

                    // The speed bar is drawn from the value minus 70, while the label shows the
                    // raw value. Example: 145 gives a bar at 75 percent.
                    if (i == 1)
                    {
                        value -= 70;
                    }
                    break;
                case 2:
                    value = target.StatusList[13 + i - 1];
                    abilityName.text = DefenceAbilityNames[i-1];
                    abilitySg.text = gdd.valueToSg(target.StatusList[13 + i - 1]);
                    abilityValue.text = value.ToString();
                    break;
            }
            // The cover moves right by its width times value/100. Example: a width of 200 and a
            // value of 60 move it 120 units from the origin. Values over 100 push it past the full
            // width.
            abilityBar.transform.localPosition = new Vector3(barPosition.x + (barSizeDelta.x * (value / 100f)), barPosition.y, barPosition.z);
        }
    }

    private void ResetButtons()
    {
        GameObject scrollbarObject = GameObject.Find("Scrollbar");
        Scrollbar scrollbar = scrollbarObject.GetComponent<Scrollbar>();
        // Scrolls the ability list back to value 1 on every tab change.
        scrollbar.value = 1;
        Field4.SetActive(true);
        Field5.SetActive(true);
        Field6.SetActive(true);
        Field7.SetActive(true);
        Field8.SetActive(true);
    }

    public void OnClick_FielderAbilityButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        SetData(0);
    }

    public void OnClick_PitcherAbilityButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        SetData(1);
    }
    
    public void OnClick_DefenceAbilityButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        SetData(2);
    }

    public void OnClick_BackButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        SceneUtil.SceneChange(this.myTeamScenesName, CommonConstants.FADE_TIME, Color.black);
    }
    
}
