// Unity
using UnityEngine;
using UnityEngine.UI;

// Old
using System.Collections.Generic;

// Soomla In app purchase
using Soomla;
using Soomla.Store;

/// <summary>
/// Shows one team member's abilities and lets the player spend points on limit breaks and defence
/// training. It also applies a forced limit break, from a store purchase or from the consent
/// continue button, and clears the member's Rot state for 50 points. The static
/// UpdateMemberPosition pair, a list kind 0–3 followed by a 1-based index, selects the member.
/// SetUpdateMember resolves that pair to updateMember and fills the header, and SetData redraws the
/// rows for displayType. CheckRotStatus and CheckCanUseSeasoning then set button states. Navigation
/// and item handlers change the position or the member, rerun that sequence and persist through
/// GameData.Instance.Save.
/// </summary>
public class ExpExchangeController : MonoBehaviour
{
  //ScenesName
  public string MainScenesName;
  public string Main2ScenesName;
  public string MainScenesBgm;

  //Member List Positoin
  public static List<int> UpdateMemberPosition;

  //Member
  MemberData updateMember;
  /// <summary>
  /// Master record looked up by updateMember.SerialId in SetUpdateMember; it supplies the picture,
  /// name, dominant arm, skills and personality for the header, while updateMember holds the
  /// per-save values that this screen changes and saves.
  /// </summary>
  MemberEntity originalMember;

  //GameObjects
  public GameObject UseButtonsObj;

  public GameObject MemberImageObj;
	public GameObject MemberNameObj;
	public GameObject GradeObj;
  public GameObject DominantArmObj;
  public GameObject Abilitys;
  /// <summary>
  /// Field1 to Field8 are the ability rows; SetData reactivates all of them through ResetButtons,
  /// then hides the rows the current tab does not use (five fielder, eight pitcher, seven defence
  /// rows).
  /// </summary>
  public GameObject Field1;
  public GameObject Field2;
  public GameObject Field3;
  public GameObject Field4;
  public GameObject Field5;
  public GameObject Field6;
  public GameObject Field7;
  public GameObject Field8;
  /// <summary>
  /// Targets for the fielder and pitcher total-power displays; SetData refreshes both on every
  /// redraw, whichever tab is selected.
  /// </summary>
  public GameObject FielderPowerImageObj;
  public GameObject PitcherPowerImagObj;
  /// <summary>
  /// Confirmation dialogs for seasoning and preservative; Start closes both, and each opens from
  /// its use button and closes from its own Yes or No handler.
  /// </summary>
  public GameObject ConfirmSeasoningObj;
  public GameObject ConfirmPreservativeObj;
  public GameObject UseSeasoningButtonObj;
  public GameObject UsePreservativeButtonObj;
  /// <summary>
  /// Rot icon; CheckRotStatus hides it at Rot 0 and shows it with a level-specific sprite at Rot 1
  /// or 2.
  /// </summary>
  public GameObject RotObj;
  public GameObject ContinueButton;

  //Infomation
  public GameObject Infomation;
  /// <summary>
  /// Text inside the Infomation dialog; handlers set its message right before or after activating
  /// the dialog.
  /// </summary>
  public GameObject InfomationTextObj;

  //Skill
  public GameObject Skill1Obj;
  public GameObject Skill2Obj;
  public GameObject Skill3Obj;

  /// <summary>
  /// Receives originalMember.Personality in SetUpdateMember.
  /// </summary>
  public Text MemberDetail;
  /// <summary>
  /// Icon images for up to three skills; SetUpdateMember hides the three skill slots, then fills
  /// them in the order the skill list returns.
  /// </summary>
  public Image Skill1Image;
  public Image Skill2Image;
  public Image Skill3Image;

  //Scriptes
  public List<MemberData> AllMemberList;
  /// <summary>
  /// Found in Start with FindObjectOfType; OnMarketPurchase maps purchased item IDs through its
  /// CurrencyPackIdList, and OnClick_BuyItem forwards purchase requests to it.
  /// </summary>
  public StoreController storeController;

  //Privates
  private int displayType;
  private bool readFlg;
  private string signature;

  /// <summary>
  /// Local positions of the Current and Max bar images, captured from the first row the first time
  /// SetData runs; every row's bars are then placed relative to these, shifted right by a fraction
  /// of their own width.
  /// </summary>
  private Vector3 currentBarPosition;
  private Vector3 maxBarPosition;
  /// <summary>
  /// Guards the one-time capture above; once true, later SetData calls never read the positions
  /// again, so bars already moved by a previous redraw don't become the new origin.
  /// </summary>
  private bool setDefaltBarPositionFlg = false;

  /// <summary>
  /// Re-entry guard shared by both member navigation handlers, UseSesoning and
  /// OnClick_PreservativeYesButton; each returns at once if it is set, sets it on entry and clears
  /// it on the way out.
  /// </summary>
  bool buttonPressed = false;

  /// <summary>
  /// Fielder tab labels, read as FielderAbilityNames[row - 1]; their order must match StatusList
  /// entries 0–4, which SetData reads for the same rows.
  /// </summary>
  List<string> FielderAbilityNames = new List<string>
  {
    "ミート",
    "パワー",
    "走力",
    "肩力",
    "守備力",
  };

  /// <summary>
  /// Pitcher tab labels for StatusList entries 5–12; the first row is speed, which SetData grades
  /// through SpeedToSgValue and shifts by 70 for the bar.
  /// </summary>
  List<string> PitcherAbilityNames = new List<string>
  {
    "球速（km/h）",
    "コントロール",
    "スタミナ",
    "スライダー",
    "カーブ",
    "フォーク",
    "シンカー",
    "シュート",
  };

  /// <summary>
  /// Defence tab labels for StatusList entries 13–19, in the same order as the cases in
  /// OnClick_ExpExchangeButton, getDefenceExchangePoint and CheckCanDefenseAbilityExpExchange.
  /// </summary>
  List<string> DefenceAbilityNames = new List<string>
  {
    "投手",
    "捕手",
    "一塁手",
    "二塁手",
    "三塁手",
    "遊撃手",
    "外野",
  };

  //Start
	void Start ()
	{
    //Storecontroller Get
    storeController = FindObjectOfType<StoreController>();

    // Refreshes the shared turn and point display when the screen opens.
    GameDataDisplay gameDataDisplay = new GameDataDisplay();
    gameDataDisplay.SetTurnAndPoint();

    //display type init
    displayType = 0;

    // SetUpdateMember must run first, because SetData, CheckRotStatus and CheckCanUseSeasoning all
    // read the updateMember it assigns; SetData(0) matches the displayType just reset to the
    // fielder tab.
    SetUpdateMember();
    SetData(0);

    // Arriving from the title scene hides the whole group of use buttons, so seasoning and
    // preservative cannot be used from there.
    if(GameData.Instance.PreviousScenesId == SceneNumber.TITLE_NO ) {
      UseButtonsObj.SetActive(false);
    }

    //Setting Activer is False
    ConfirmSeasoningObj.SetActive(false);
    // The dialogs are closed at start regardless of their saved state in the scene.
    ConfirmPreservativeObj.SetActive(false);
    Infomation.SetActive(false);

    //くさりかけ状態かどうか判定
    CheckRotStatus ();

    //調味料が使える能力値があるかチェック
    if(!CheckCanUseSeasoning()) {
      // Start only disables the button; when some ability can still take seasoning the button
      // keeps its scene state.
      UseSeasoningButtonObj.GetComponent<Button>().interactable = false;
    }

    // バナー表示
		if (AdGenerationManager.Instance.IsBottomVisible == false) {
			// The bottom banner is requested only when it is not already visible, so entering from
			// a scene that left it showing does not show it again.
			AdGenerationManager.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
		}

    // 全画面広告
  	AdGenerationManager.Instance.ShowInterstitial (2);
	}

  //On Enable
  void OnEnable () {
    // The static store events are subscribed while the component is enabled; OnDisable removes the
    // same two handlers, so purchases that finish after the screen is disabled don't reach this
    // instance.
    StoreEvents.OnMarketPurchase += OnMarketPurchase;
    StoreEvents.OnUnexpectedStoreError += OnUnexpectedStoreError;
  }

  //On Disable
  void OnDisable () {
    //Store Event Return
    StoreEvents.OnMarketPurchase -= OnMarketPurchase;
    StoreEvents.OnUnexpectedStoreError -= OnUnexpectedStoreError;
  }

  //OnMarketPurchase
  public void OnMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
    // Position of the purchased item's ID in CurrencyPackIdList; only position 3 triggers the
    // limit break, and any other ID, including one missing from the list (IndexOf gives -1), only
    // falls through to the save below.
    int pvi_id = storeController.CurrencyPackIdList.IndexOf(pvi.ID);

    switch(pvi_id) {
      //Item for currency pack 3
      case 3:
        //Play SE
        SoundManager.Instance.PlaySE("se_use_item");

        //くさるくさらない解除
        if (updateMember.Rot == 1) {
          // Only Rot 1 is cleared before the forced limit break; a Rot 2 member keeps that state.
          updateMember.Rot = 0;
        }
        // UseSesoning writes the limit-broken member back into its GameData list slot and saves;
        // CheckRotStatus then updates the icon and preservative button for the Rot value that may
        // have just changed.
        UseSesoning ();
        CheckRotStatus ();
        Infomation.SetActive(true);
        Text useItemMessage = InfomationTextObj.GetComponent<Text>();
        useItemMessage.text = "野手能力と投手能力全ての能力が１段階限界突破しました";
        break;
    }

    //Save Game Data
    GameData.Instance.Save();
  }

  //OnUnexpectedStoreError
  public void OnUnexpectedStoreError(int errorCode) {
    // Store errors are only logged; no UI state or game data changes.
    Debug.Log("error : " + errorCode);
  }

  //くさりかけ状態かどうか判定
  private void CheckRotStatus() {
    // Maps updateMember.Rot to UI state: 0 hides the icon and disables the preservative button; 1
    // shows the level-1 icon and enables it; 2 shows the level-2 icon, disables it and disables
    // the tab's ability buttons. Any other value leaves everything as it was.
    Button preservativeButton = UsePreservativeButtonObj.GetComponent<Button>();
    Image rotImage = RotObj.GetComponent<Image>();

    switch (updateMember.Rot) {
      //くさってない
      case 0:
        // The icon is hidden only when its Image is active and enabled; an icon that is already
        // hidden is left alone.
        if (rotImage.isActiveAndEnabled) {
          RotObj.SetActive(false);
        }
        preservativeButton.interactable = false;
        break;
      //くさりかけ
      case 1:
        if (!RotObj.activeInHierarchy) {
          RotObj.SetActive(true);
        }
        preservativeButton.interactable = true;
        rotImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Infomation/icon_rot_1");
        break;
      //くさり切り
      case 2:
        if (!RotObj.activeInHierarchy) {
          RotObj.SetActive(true);
        }
        preservativeButton.interactable = false;
        rotImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Infomation/icon_rot_2");
        // Disables the fielder or pitcher row buttons; on the defence tab SetInteractable finds no
        // rows, and SetData disables those buttons itself when Rot is 2.
        SetInteractable(false);
        break;
    }
  }

  //アップデート選手情報取得
  private void SetUpdateMember() {
    //Set Update Memeber
    List<MemberData> memberList = new List<MemberData>();

    // An index outside 0-3 leaves memberList as an empty list, and the lookup below throws.
    switch (UpdateMemberPosition[0]) {
      //Fielder
      case 0:
        memberList = GameData.Instance.FielderList;
        break;
      //Pitcher
      case 1:
        memberList = GameData.Instance.PitcherList;
        break;
      //Submember1
      case 2:
        memberList = GameData.Instance.SubMember1List;
        break;
      //Submember2
      case 3:
        memberList = GameData.Instance.SubMember2List;
        break;
    }

    // UpdateMemberPosition[1] is 1-based, so position 1 reads list entry 0; a value of 0 or one
    // past the list's end throws here.
    updateMember = memberList[UpdateMemberPosition[1]-1];
    // Loads the master record by SerialId; every header field below reads from it except the
    // grade, which comes from the save data in updateMember.
    originalMember = DbData.Instance.getMember(updateMember.SerialId);

    Image memberImage = MemberImageObj.GetComponent<Image>();
    // The sprite path is built from PictureId; Resources.Load returns null when no sprite exists
    // at that path, which leaves the image empty.
    memberImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Member/" + originalMember.PictureId);

    Text memberName = MemberNameObj.GetComponent<Text>();
    memberName.text = originalMember.Name;

    Text grade = GradeObj.GetComponent<Text>();
    // Grade number from the save data, followed by a fixed suffix.
    grade.text = updateMember.Grade + "年生";

    Text dominantArm = DominantArmObj.GetComponent<Text>();
    // Linear search of the dominant arm table; if no id matches, the text keeps whatever it showed
    // for the previous member.
    foreach (DominantArmEntity eachArm in DbData.Instance.DominantArmList) {
			if (eachArm.DominantArmId == originalMember.DominantArm) {
				dominantArm.text = eachArm.DominantArm;
				break;
			}
		}

    //スキルフィールド
    List<MemberSkillEntity> skillList = DbData.Instance.getMemberSkills(originalMember.MemberId);
    // 1-based slot counter for the skill loop; slots 1–3 go to Skill1 to Skill3, and any fourth or
    // later skill reaches the default case and is not shown.
    int i = 1;
    //非表示にしてから
    Skill1Obj.SetActive(false);
    Skill2Obj.SetActive(false);
    Skill3Obj.SetActive(false);
    //セットする
    foreach (MemberSkillEntity Skill in skillList) {
      switch (i) {
        case 1:
          Skill1Obj.SetActive(true);
          Skill1Image.sprite = Resources.Load<Sprite> ("Sprites/Common/Skill/icon_skill_" + Skill.SkillId);
          break;
        case 2:
          Skill2Obj.SetActive(true);
          Skill2Image.sprite = Resources.Load<Sprite> ("Sprites/Common/Skill/icon_skill_" + Skill.SkillId);
          break;
        case 3:
          Skill3Obj.SetActive(true);
          Skill3Image.sprite = Resources.Load<Sprite> ("Sprites/Common/Skill/icon_skill_" + Skill.SkillId);
          break;
        default:
          break;
      }
      i++;
    }

    //性格
    MemberDetail.text = originalMember.Personality;
  }

  //Back Button
	public void OnClick_BackButton()
	{
    //Play SE
    SoundManager.Instance.PlaySE("se_cancel");

		SceneUtil.SceneChange (MainScenesName);
	}

  //野手能力値
  public void OnClick_FielderAbilityButton() {
    //Play SE
    SoundManager.Instance.PlaySE("se_click");

    // displayType is set before SetData because CheckCanLimitBreak, and later redraws after
    // navigation or exchanges, read displayType rather than SetData's argument; ResetScrollBar
    // returns the list to its start for the new row count.
    displayType = 0;
    ResetScrollBar();
    SetData(0);
  }

  //投手能力値
  public void OnClick_PitcherAbilityButton() {
    //Play SE
    SoundManager.Instance.PlaySE("se_click");

    displayType = 1;
    ResetScrollBar();
    SetData(1);
	}

  //守備力
  public void OnClick_DefenceAbilityButton() {
    //Play SE
    SoundManager.Instance.PlaySE("se_click");

    displayType = 2;
    ResetScrollBar();
    SetData(2);
  }

  //前の選手へ
  public void OnClick_PreviousMemberButton() {
    // Ignores the click while buttonPressed is set by this or another guarded handler.
    if(buttonPressed) {
      return;
    }
    buttonPressed = true;

    //Play SE
    SoundManager.Instance.PlaySE("se_click");

    // Steps back through the order Fielder, Submember2, Submember1, Pitcher. Leaving the first
    // entry of a list lands on the last entry of the nearest earlier non-empty list and skips
    // empty ones. For example, at Pitcher 1 with no fielders and three Submember2 members, the
    // position becomes (3, 3).
    switch (UpdateMemberPosition[0]) {
      //Current = Fielder
      case 0:
        //Decrement Is Fielder
        if(UpdateMemberPosition[1]-1 < 1) {
          //search next exist player
          if(0 < GameData.Instance.SubMember2List.Count) {
            UpdateMemberPosition[0] = 3;
            UpdateMemberPosition[1] = GameData.Instance.SubMember2List.Count;
          } else if(0 < GameData.Instance.SubMember1List.Count) {
            UpdateMemberPosition[0] = 2;
            UpdateMemberPosition[1] = GameData.Instance.SubMember1List.Count;
          } else if(0 < GameData.Instance.PitcherList.Count) {
            UpdateMemberPosition[0] = 1;
            UpdateMemberPosition[1] =  GameData.Instance.PitcherList.Count;
          } else {
            UpdateMemberPosition[1]--;
          }
        } else {
          UpdateMemberPosition[1]--;
        }
        break;
      //Current = Pitcher
      case 1:
        if(UpdateMemberPosition[1]-1 < 1) {
          //search next exist player
          if(0 < GameData.Instance.FielderList.Count) {
            UpdateMemberPosition[0] = 0;
            UpdateMemberPosition[1] = GameData.Instance.FielderList.Count;
          }else if(0 < GameData.Instance.SubMember2List.Count) {
            UpdateMemberPosition[0] = 3;
            UpdateMemberPosition[1] = GameData.Instance.SubMember2List.Count;
          }else if(0 < GameData.Instance.SubMember1List.Count) {
            UpdateMemberPosition[0] = 2;
            UpdateMemberPosition[1] = GameData.Instance.SubMember1List.Count;
          } else {
            UpdateMemberPosition[1]--;
          }
        } else {
          UpdateMemberPosition[1]--;
        }
        break;
      //Current = Submember1
      case 2:
        if(UpdateMemberPosition[1]-1 < 1) {
          //search next exist player
          if(0 < GameData.Instance.PitcherList.Count) {
            UpdateMemberPosition[0] = 1;
            UpdateMemberPosition[1] = GameData.Instance.PitcherList.Count;
          } else if(0 < GameData.Instance.FielderList.Count) {
            UpdateMemberPosition[0] = 0;
            UpdateMemberPosition[1] = GameData.Instance.FielderList.Count;
          } else if(0 < GameData.Instance.SubMember2List.Count) {
            UpdateMemberPosition[0] = 3;
            UpdateMemberPosition[1] = GameData.Instance.SubMember2List.Count;
          } else {
            UpdateMemberPosition[1]--;
          }
        } else {
          UpdateMemberPosition[1]--;
        }
      break;
      //Current = Submember2
      case 3:
        if(UpdateMemberPosition[1]-1 < 1) {
          //search next exist player
          if(0 < GameData.Instance.SubMember1List.Count) {
            UpdateMemberPosition[0] = 2;
            UpdateMemberPosition[1] = GameData.Instance.SubMember1List.Count;
          } else if(0 < GameData.Instance.PitcherList.Count) {
            UpdateMemberPosition[0] = 1;
            UpdateMemberPosition[1] = GameData.Instance.PitcherList.Count;
          } else if(0 < GameData.Instance.FielderList.Count) {
            UpdateMemberPosition[0] = 0;
            UpdateMemberPosition[1] = GameData.Instance.FielderList.Count;
          } else {
            UpdateMemberPosition[1]--;
          }
        } else {
          UpdateMemberPosition[1]--;
        }
      break;
    }

    // Same refresh sequence as in Start: reload the member, redraw the current tab, then set the
    // rot state and the seasoning button. The order matters because each step reads the
    // updateMember that SetUpdateMember has just replaced.
    SetUpdateMember();
    SetData(displayType);

    //くさりかけ状態かどうか判定
    CheckRotStatus ();

    //初期化
    //調味料が使える能力値があるかチェック
    if(!CheckCanUseSeasoning()) {
      // Unlike Start, this also re-enables the button, because the previous member may have left
      // it disabled.
      UseSeasoningButtonObj.GetComponent<Button>().interactable = false;
    } else {
      UseSeasoningButtonObj.GetComponent<Button>().interactable = true;
    }

    buttonPressed = false;
  }

  //次の選手へ
  public void OnClick_NextMemberButton() {
    if(buttonPressed) {
      return;
    }
    buttonPressed = true;

    //Play SE
    SoundManager.Instance.PlaySE("se_click");

    // Steps forward through Fielder, Pitcher, Submember1, Submember2 and back to Fielder. Passing
    // the end of the current list lands on entry 1 of the next non-empty list in that order. For
    // example, at Fielder 9 of 9 with no pitchers and two Submember1 members, the position becomes
    // (2, 1).
    switch (UpdateMemberPosition[0]) {
      //Current = Fielder
      case 0:
        //Increment Is Fielder
        if(GameData.Instance.FielderList.Count < UpdateMemberPosition[1]+1) {
          //search next exist player
          if(0 < GameData.Instance.PitcherList.Count) {
            UpdateMemberPosition[0] = 1;
            UpdateMemberPosition[1] = 1;
          } else if(0 < GameData.Instance.SubMember1List.Count) {
            UpdateMemberPosition[0] = 2;
            UpdateMemberPosition[1] = 1;
          } else if( 0 < GameData.Instance.SubMember2List.Count) {
            UpdateMemberPosition[0] = 3;
            UpdateMemberPosition[1] = 1;
          } else {
            UpdateMemberPosition[1]++;
          }
        } else {
          UpdateMemberPosition[1]++;
        }
        break;
      //Current = Pitcher
      case 1:
        if(GameData.Instance.PitcherList.Count < UpdateMemberPosition[1]+1) {
          //search next exist player
          if(0 < GameData.Instance.SubMember1List.Count) {
            UpdateMemberPosition[0] = 2;
            UpdateMemberPosition[1] = 1;
          } else if(0 < GameData.Instance.SubMember2List.Count) {
            UpdateMemberPosition[0] = 3;
            UpdateMemberPosition[1] = 1;
          } else if(0 < GameData.Instance.FielderList.Count) {
            UpdateMemberPosition[0] = 0;
            UpdateMemberPosition[1] = 1;
          } else {
            UpdateMemberPosition[1]++;
          }
        } else {
          UpdateMemberPosition[1]++;
        }
        break;
      //Current = Submember1
      case 2:
        if(GameData.Instance.SubMember1List.Count < UpdateMemberPosition[1]+1) {
          //search next exist player
          if(0 < GameData.Instance.SubMember2List.Count) {
            UpdateMemberPosition[0] = 3;
            UpdateMemberPosition[1] = 1;
          } else if(0 < GameData.Instance.FielderList.Count) {
            UpdateMemberPosition[0] = 0;
            UpdateMemberPosition[1] = 1;
          } else if(0 < GameData.Instance.PitcherList.Count) {
            UpdateMemberPosition[0] = 1;
            UpdateMemberPosition[1] = 1;
          } else {
            UpdateMemberPosition[1]++;
          }
        } else {
          UpdateMemberPosition[1]++;
        }
        break;
      //Current = Submember2
      case 3:
        if(GameData.Instance.SubMember2List.Count < UpdateMemberPosition[1]+1) {
          //search next exist player
          if(0 < GameData.Instance.FielderList.Count) {
            UpdateMemberPosition[0] = 0;
            UpdateMemberPosition[1] = 1;
          } else if(0 < GameData.Instance.PitcherList.Count) {
            UpdateMemberPosition[0] = 1;
            UpdateMemberPosition[1] = 1;
          } else if( 0 < GameData.Instance.SubMember1List.Count) {
            UpdateMemberPosition[0] = 2;
            UpdateMemberPosition[1] = 1;
          } else {
            UpdateMemberPosition[1]++;
          }
        } else {
          UpdateMemberPosition[1]++;
        }
        break;
    }

    // Same refresh as after stepping back, so the header, rows, rot icon and seasoning button all
    // follow the newly selected member.
    SetUpdateMember();
    SetData(displayType);
    //くさりかけ状態かどうか判定
    CheckRotStatus ();

    //初期化
    //調味料が使える能力値があるかチェック
    if(!CheckCanUseSeasoning()) {
      UseSeasoningButtonObj.GetComponent<Button>().interactable = false;
    } else {
      UseSeasoningButtonObj.GetComponent<Button>().interactable = true;
    }

    buttonPressed = false;
  }

  //Reset Buttons All Setting Active
  void ResetButtons() {
    // Reactivates every row, so each SetData call starts with all eight rows visible and hides
    // only what its tab doesn't use; switching from the five-row fielder tab to the eight-row
    // pitcher tab depends on this.
    if(!Field1.activeInHierarchy) {
      Field1.SetActive(true);
    }
    if(!Field2.activeInHierarchy) {
      Field2.SetActive(true);
    }
    if(!Field3.activeInHierarchy) {
      Field3.SetActive(true);
    }
    if(!Field4.activeInHierarchy) {
      Field4.SetActive(true);
    }
    if(!Field5.activeInHierarchy) {
      Field5.SetActive(true);
    }
    if(!Field6.activeInHierarchy) {
      Field6.SetActive(true);
    }
    if(!Field7.activeInHierarchy) {
      Field7.SetActive(true);
    }
    if(!Field8.activeInHierarchy) {
      Field8.SetActive(true);
    }
  }

  //Reset Scroll Bar
  void ResetScrollBar() {
    // Looks the scrollbar up by name on each call and sets its value to 1; if no active object is
    // named Scrollbar, Find returns null and the GetComponent call throws.
    GameObject ScrollbarObj = GameObject.Find("Scrollbar");
    Scrollbar Scrollbar = ScrollbarObj.GetComponent<Scrollbar>();
    Scrollbar.value = 1;
  }

  //Set Data
  void SetData(int type) {
    GameDataDisplay gameDataDisplay = new GameDataDisplay();
    GameDataCalculate gameDataCalculate = new GameDataCalculate();

    // Both total powers are recomputed from updateMember on every call, whichever tab is shown, so
    // they stay current after any exchange; the loop simply runs the fielder case, then the
    // pitcher case.
    for(int i =0; i < 2; i++) {
      int totalPower = 0;
      switch (i) {
        //Fielder
        case 0:
          totalPower = gameDataCalculate.getFielderTotalPower(updateMember);
          gameDataDisplay.SetTotalPower(FielderPowerImageObj, totalPower, 1);
          break;
        //Pitcher
        case 1:
          totalPower = gameDataCalculate.getPitcherTotalPower(updateMember);
          gameDataDisplay.SetTotalPower(PitcherPowerImagObj, totalPower, 1);
          break;
      }
    }

    // count is the number of rows on the tab and drives both the button loop and the row-fill loop
    // below; a type outside 0–2 leaves it at 0, so no row is filled.
    int count = 0;
    RectTransform rectTransform = Abilitys.GetComponent<RectTransform>();
    ResetButtons();

    switch (type) {
      //野手の場合
      case 0:
        count = 5;
        // Resizes only the Abilitys container's height to 235 and keeps its width; the pitcher and
        // defence tabs use 370 and 325 for their eight and seven rows.
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, 235);
        Field6.SetActive(false);
        Field7.SetActive(false);
        Field8.SetActive(false);

        // Each row button starts disabled with the S7_btn_4 sprite; CheckCanLimitBreak then
        // enables only the rows whose ability can be limit broken, and it is skipped entirely at
        // Rot 2, so all rows stay disabled.
        for (int row = 0; row < count; row++) {
          // Rows are found by absolute hierarchy path, so renaming Canvas, ExpExchange or any
          // other parent in the scene makes Find return null and the next line throw.
          GameObject expButton = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (row+1).ToString() + "/Button");
          Button button = expButton.GetComponent<Button>();
          button.interactable = false;

          Image buttonImage = expButton.GetComponent<Image>();
          buttonImage.sprite = Resources.Load<Sprite> ("Sprites/S7/S7_btn_4");
        }

        if(updateMember.Rot != 2) {
          CheckCanLimitBreak();
        }
        break;
      //投手の場合
      case 1:
        count = 8;
        // The pitcher tab uses all eight rows, so none is hidden after ResetButtons.
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, 370);
        for (int row = 0; row < count; row++) {
          GameObject expButton = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (row+1).ToString() + "/Button");
          Button button = expButton.GetComponent<Button>();
          button.interactable = false;

          Image buttonImage = expButton.GetComponent<Image>();
          buttonImage.sprite = Resources.Load<Sprite> ("Sprites/S7/S7_btn_4");
        }

        if(updateMember.Rot != 2) {
          CheckCanLimitBreak();
        }
        break;

      //守備力の場合
      case 2:
        // Defence rows use the S7_btn_3 sprite, and each button is decided on its own: it is
        // enabled only when Rot is not 2, the value is under 100 and the points cover the cost of
        // the next step.
        count = 7;
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, 325);
        Field8.SetActive(false);

        for (int row = 0; row < count; row++) {
          GameObject expButton = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (row+1).ToString() + "/Button");
          Button button = expButton.GetComponent<Button>();
          Image buttonImage = expButton.GetComponent<Image>();
          buttonImage.sprite = Resources.Load<Sprite> ("Sprites/S7/S7_btn_3");
          if(updateMember.Rot != 2) {
            if(CheckCanDefenseAbilityExpExchange(row)) {
              button.interactable = true;
            } else {
              button.interactable = false;
            }
          } else {
            button.interactable = false;
          }
        }
        break;
    }

    //Set Member Condition
		for(int index = 1; index < count + 1; index++) {
			// index runs 1..count to match the FieldN object names, so the label and StatusList
			// lookups below subtract one.
			GameObject statusName = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (index).ToString() + "/AbilityName");
			GameObject statusSg = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (index).ToString() + "/Sg");
      GameObject statusValue = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (index).ToString() + "/Value");
      Image currentBar = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (index).ToString() + "/Bar/Current").GetComponent<Image>();
      Image maxBar = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (index).ToString() + "/Bar/Max").GetComponent<Image>();

      Text nameText = statusName.GetComponent<Text>();
      Text sgText = statusSg.GetComponent<Text>();
      Text valueText = statusValue.GetComponent<Text>();

      // The first row's bar positions become the origin for every row, which requires all rows to
      // lay out their Current and Max bars at the same local position.
      if(setDefaltBarPositionFlg == false) {
        currentBarPosition = currentBar.rectTransform.localPosition;
        maxBarPosition = maxBar.rectTransform.localPosition;
        setDefaltBarPositionFlg = true;
      }

      // Bar widths are read per row and scale that row's offset below; assigning the Vector2
      // sizeDelta to a Vector3 gives z = 0.
      Vector3 currentBarSize = currentBar.rectTransform.sizeDelta;
      Vector3 maxBarSize = maxBar.rectTransform.sizeDelta;

      int statusValueInt = 0;
      int maxStatusValueInt = 0;

      switch (type) {
        //野手の場合
        case 0:
          // Fielder abilities occupy StatusList 0–4, so row 1 reads entry 0; the max marker casts
          // the same index to StatusType, so the enum order must match the StatusList order.
          statusValueInt = updateMember.StatusList[0 + index - 1];

          //Limit Opend
          maxStatusValueInt = updateMember.GetLimitStatusValue((MemberEntity.StatusType)(0 + index - 1), 1);

          nameText.text = FielderAbilityNames[index-1];
          sgText.text = gameDataDisplay.valueToSg(updateMember.StatusList[0 + index - 1]);
          valueText.text = statusValueInt.ToString();
          break;
        //投手の場合
        case 1:
          // Pitcher abilities occupy StatusList 5–12, so row 1 reads entry 5, which is speed, and
          // the max marker uses the same cast as the fielder case.
          statusValueInt = updateMember.StatusList[5 + index - 1];

          //Limit Opend
          maxStatusValueInt = updateMember.GetLimitStatusValue((MemberEntity.StatusType)(5 + index - 1), 1);

          nameText.text = PitcherAbilityNames[index-1];
          if(index == 1) {
            // Speed goes through SpeedToSgValue before grading; the other pitcher rows grade their
            // raw values.
            sgText.text = gameDataDisplay.valueToSg(gameDataDisplay.SpeedToSgValue(statusValueInt));
          } else {
            sgText.text = gameDataDisplay.valueToSg(statusValueInt);
          }
          valueText.text = statusValueInt.ToString();

          if(index == 1) {
            // The 70 is subtracted only after the text is set, so the raw value still shows while
            // the bars use the shifted one; for example, a speed of 140 places the bar as if the
            // value were 70, 70% along its width.
            statusValueInt -= 70;
            maxStatusValueInt -= 70;
          }

          break;
        //守備力の場合
        case 2:
          // Defence values occupy StatusList 13–19 and no limit is read, so maxStatusValueInt
          // stays 0 and the Max bar sits at its origin.
          statusValueInt = updateMember.StatusList[13 + index - 1];
          nameText.text = DefenceAbilityNames[index-1];
          sgText.text = gameDataDisplay.valueToSg(statusValueInt);
          valueText.text = statusValueInt.ToString();
          break;
      }

      // Shifts each bar right from its origin by value/100 of its width; for example, a value of
      // 45 on a 300-wide bar moves it 135 units, and values above 100 go past the full width.
      currentBar.transform.localPosition = new Vector3(currentBarPosition.x + (currentBarSize.x * (statusValueInt / 100f)), currentBarPosition.y, currentBarPosition.z);
      maxBar.transform.localPosition = new Vector3(maxBarPosition.x + (maxBarSize.x * (maxStatusValueInt / 100f)), maxBarPosition.y, maxBarPosition.z);
    }
  }

  //Onclick Use Sesoning
  public void OnClick_UseSeasoningButton() {
    //Play SE
    SoundManager.Instance.PlaySE("se_click");
    // Only opens the confirmation; the limit break runs later from a purchase or from the consent
    // continue button.
    ConfirmSeasoningObj.SetActive(true);

  }

  //アプリ内課金のアイテム購入ボタンを押下した時のイベント
  public void OnClick_BuyItem(int index) {

    //Close
    ConfirmSeasoningObj.SetActive(false);
    //Buy Items
    storeController.GetComponent<StoreController>().BuyItem(index);
  }

  //インフォメーションボタンを押下した時のイベント
  public void OnClick_InfomationOKButton() {
    //SE再生
    SoundManager.Instance.PlaySE("se_click");

    //インフォメーションダイアログを閉める
		Infomation.SetActive(false);
  }

  //	Continueを押下した時のイベント
	public void OnClick_ConsentPolicyContinue()
	{
		//SE再生
    SoundManager.Instance.PlaySE("se_use_item");

    // 再度表示させないために課金完了を保存
    GameData.Instance.ConsentPolicy = true;
    GameData.Instance.Save();

    //くさるくさらない解除
    if (updateMember.Rot == 1) {
      // Same Rot 1 reset and forced limit break as the purchase path in OnMarketPurchase, but
      // reached without a store purchase.
      updateMember.Rot = 0;
    }
    // UseSesoning saves again after the consent flag was saved above, so both changes end up in
    // the stored data.
    UseSesoning ();

    Infomation.SetActive(true);
    Text useItemMessage = InfomationTextObj.GetComponent<Text>();
    useItemMessage.text = "野手能力と投手能力全ての能力が１段階限界突破しました";
  }

  //Back
	public void OnClick_ConsentPolicyBack()
	{
		//SE再生
    SoundManager.Instance.PlaySE("se_cancel");
  }

  //ExpExchangeButton 調味料使用するのボタンを押したイベント
  public void UseSesoning() {
    if(buttonPressed) {
      return;
    }
    buttonPressed = true;

    // CompulsoryExpExchange's result is stored back into the same list slot SetUpdateMember read
    // from, addressed by the 1-based position, so the saved team reflects the limit break.
    LimitBreak limitBreak = new LimitBreak();
    switch (UpdateMemberPosition[0]) {
      //野手
      case 0:
        GameData.Instance.FielderList[UpdateMemberPosition[1]-1] = limitBreak.CompulsoryExpExchange(updateMember);
        break;
      //投手
      case 1:
        GameData.Instance.PitcherList[UpdateMemberPosition[1]-1] = limitBreak.CompulsoryExpExchange(updateMember);
        break;
      //Submember1
      case 2:
        GameData.Instance.SubMember1List[UpdateMemberPosition[1]-1] = limitBreak.CompulsoryExpExchange(updateMember);
        break;
      //Submember2
      case 3:
        GameData.Instance.SubMember2List[UpdateMemberPosition[1]-1] = limitBreak.CompulsoryExpExchange(updateMember);
        break;
    }

    //アイテムだった場合は強制限界突破したら使用できるか再度チェック
    GameData.Instance.Save();
    // Redraws the current tab, then checks again whether any ability can still take seasoning;
    // this method only ever disables the button and never re-enables it.
    SetData(displayType);

    if(!CheckCanUseSeasoning()) {
      UseSeasoningButtonObj.GetComponent<Button>().interactable = false;
    }

    buttonPressed = false;
  }

  //いいえボタンを押したイベント
  public void OnClick_SeasoningNoButton() {
    //SE再生
    SoundManager.Instance.PlaySE("se_cancel");

    ConfirmSeasoningObj.SetActive(false);
  }

  //くさりどめを使用するボタンを押下した時のイベント
  public void OnClick_UsePreservativeButton() {
    //SE再生
    SoundManager.Instance.PlaySE("se_click");

    ConfirmPreservativeObj.SetActive(true);
  }

  //はいを押下した時のイベント
  public void OnClick_PreservativeYesButton() {
    if(buttonPressed) {
      return;
    }
    buttonPressed = true;

    // Closes the confirmation first, so the information dialog shown by either branch is the only
    // one open.
    ConfirmPreservativeObj.SetActive(false);

    GameDataDisplay gameDataDisplay = new GameDataDisplay();

    //まんげきで50pt消費するので、ポイントが足りない時はインフォメーションを表示させて処理を抜ける
    if (GameData.Instance.Point - 50 < 0) {
      //SE再生
      SoundManager.Instance.PlaySE("se_click");

      // With 49 points, 49 − 50 is negative, so only the message is shown and neither Rot nor the
      // points change; 50 points is enough and leaves 0.
      Infomation.SetActive(true);
      Text useItemMessage = InfomationTextObj.GetComponent<Text>();
      useItemMessage.text = "ポイントが足りません";
    } else {
      //SE再生
      SoundManager.Instance.PlaySE("se_use_item");

      // Rot is set straight to 0, and CheckRotStatus then hides the icon and disables the
      // preservative button.
      updateMember.Rot = 0;

      CheckRotStatus ();
      // Points are deducted and saved before the shared turn and point display is refreshed, so
      // the display shows the reduced total.
      GameData.Instance.Point -= 50;
      GameData.Instance.Save();
      gameDataDisplay.SetTurnAndPoint();

      Infomation.SetActive(true);
      Text useItemMessage = InfomationTextObj.GetComponent<Text>();
      useItemMessage.text = "くさりかけから回復しました";

      // The redraw runs after the deduction, so the defence buttons check affordability against
      // the reduced points.
      SetData(displayType);
    }

    buttonPressed = false;
  }

  //いいえボタンを押したイベント
  public void OnClick_PreservativeNoButton() {
    //SE再生
    SoundManager.Instance.PlaySE("se_cancel");

    ConfirmPreservativeObj.SetActive(false);
  }

  //Check Can Use Seasoning
  bool CheckCanUseSeasoning() {
    // Returns true as soon as the member reports that any of the 13 fielder and pitcher abilities,
    // Meet through Shoot, can take seasoning; defence positions are not checked, and false means
    // none of the 13 can.
    for (int i = 0; i < 13; i ++) {
      switch (i) {
        //ミート
        case 0:
          //済み -> false
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Meet)) {
            return true;
          }
          break;
        //パワー
        case 1:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Power)) {
            return true;
          }
          break;
        //走力
        case 2:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Run)) {
            return true;
          }
          break;
        //肩力
        case 3:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Throw)) {
            return true;
          }
          break;
        //守備
        case 4:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Defensive)) {
            return true;
          }
          break;
        //球速
        case 5:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Speed)) {
            return true;
          }
          break;
        //コントロール
        case 6:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Control)) {
            return true;
          }
          break;
        //スタミナ
        case 7:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Stamina)) {
            return true;
          }
          break;
        //スライダー
        case 8:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Slider)) {
            return true;
          }
          break;
        //カーブ
        case 9:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Curve)) {
            return true;
          }
          break;
        //フォーク
        case 10:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Fork)) {
            return true;
          }
          break;
        //シンカー
        case 11:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Sinker)) {
            return true;
          }
          break;
        //シュート
        case 12:
          if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Shoot)) {
            return true;
          }
          break;
      }
    }
    return false;
  }

	//	経験値交換ボタンを押したときのイベント
	public void OnClick_ExpExchangeButton(int index)
	{
    //SE再生
    SoundManager.Instance.PlaySE("se_use_item");

    //Point 野手・投手の場合
    if (displayType != 2) {
      //初めの配列番号を取得する
      int firstNum = 0;
      // index is the 1-based row of the pressed button. Each ability owns four consecutive
      // LimitterStatusList flags, so firstNum is 4 × (row − 1), and pitcher rows start after the
      // 20 fielder flags. For example, pitcher row 3 gives 20 + 8 = 28.
      switch (displayType) {
        case 0:
          switch (index) {
            case 1:
              firstNum = 0;
              break;
            case 2:
              firstNum = 4;
              break;
            case 3:
              firstNum = 8;
              break;
            case 4:
              firstNum = 12;
              break;
            case 5:
              firstNum = 16;
              break;
          }
          break;

        case 1:
          switch (index) {
            case 1:
              firstNum = 20;
              break;
            case 2:
              firstNum = 24;
              break;
            case 3:
              firstNum = 28;
              break;
            case 4:
              firstNum = 32;
              break;
            case 5:
              firstNum = 36;
              break;
            case 6:
              firstNum = 40;
              break;
            case 7:
              firstNum = 44;
              break;
            case 8:
              firstNum = 48;
              break;
          }
          break;
      }

      //何枠目かカウントする
      int count = 0;
      // Counts the leading run of true flags among the ability's four, stopping at the first
      // false; for example, flags true, true, false, true give count 2, so the third flag is the
      // next one set.
      for (int counter = firstNum; counter < firstNum+4; counter++) {

        if(updateMember.LimitterStatusList[counter] == true) {
          count++;
        } else {
          break;
        }
      }

      // Sets flag firstNum + count and takes the cost constant for that ability and step; with all
      // four flags already set, count is 4, no case matches, nothing is set and the cost stays 0.
      int updatePoint = 0;
      //LimitterStatusListを変更してポイントを算出する
      switch (displayType) {
        case 0:
          switch (index) {
            case 1:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[0] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Meet0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[1] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Meet1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[2] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Meet2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[3] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Meet3;
                  break;
              }
              break;

            case 2:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[4] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Power0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[5] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Power1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[6] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Power2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[7] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Power3;
                  break;
              }
              break;

            case 3:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[8] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Run0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[9] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Run1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[10] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Run2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[11] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Run3;
                  break;
              }
              break;

            case 4:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[12] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Throw0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[13] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Throw1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[14] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Throw2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[15] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Throw3;
                  break;
              }
              break;

            case 5:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[16] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Defense0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[17] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Defense1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[18] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Defense2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[19] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Defense3;
                  break;
              }
              break;
          }
          break;

        case 1:
          switch (index) {
            case 1:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[20] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Speed0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[21] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Speed1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[22] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Speed2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[23] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Speed3;
                  break;
              }
              break;

            case 2:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[24] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Control0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[25] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Control1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[26] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Control2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[27] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Control3;
                  break;
              }
              break;

            case 3:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[28] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Stamina0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[29] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Stamina1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[30] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Stamina2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[31] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Stamina3;
                  break;
              }
              break;

            case 4:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[32] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Slider0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[33] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Slider1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[34] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Slider2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[35] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Slider3;
                  break;
              }
              break;

            case 5:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[36] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Curve0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[37] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Curve1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[38] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Curve2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[39] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Curve3;
                  break;
              }
              break;

            case 6:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[40] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Fork0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[41] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Fork1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[42] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Fork2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[43] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Fork3;
                  break;
              }
              break;

            case 7:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[44] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Sinker0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[45] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Sinker1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[46] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Sinker2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[47] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Sinker3;
                  break;
              }
              break;

            case 8:
              switch (count) {
                case 0:
                  updateMember.LimitterStatusList[48] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Shoot0;
                  break;
                case 1:
                  updateMember.LimitterStatusList[49] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Shoot1;
                  break;
                case 2:
                  updateMember.LimitterStatusList[50] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Shoot2;
                  break;
                case 3:
                  updateMember.LimitterStatusList[51] = true;
                  updatePoint = ConstValue.LimitBreakPoint_Shoot3;
                  break;
              }
              break;
          }
          break;
      }

      //他に使うものがないか判定
      GameData.Instance.Point -= updatePoint;

      // After the cost is deducted, the seasoning button is disabled if the member now reports no
      // ability that can take seasoning.
      if(!CheckCanUseSeasoning()) {
        UseSeasoningButtonObj.GetComponent<Button>().interactable = false;
      }

    //守備力の場合
    } else {
      // Defence rows raise StatusList[13 + row − 1] by one; if the step costs something and the
      // points can't cover it, the method returns before any change, save or redraw.
      int updatePoint = 0;
      switch (index-1) {
        //投手（0）
        case 0:
          // The cost depends on the value before the increment; for example, a pitcher defence of
          // 35 is in the 20–39 band and costs PowerUpPoint_Pitcher1.
          updatePoint = getDefenceExchangePoint (updateMember.StatusList[13], index -1);

          //costLimited
          if(updatePoint != 0 && GameData.Instance.Point-updatePoint < 0) {
            return;
          }

          updateMember.StatusList[13]++;

           break;
        //捕手（1）
        case 1:
          updatePoint = getDefenceExchangePoint (updateMember.StatusList[14], index -1);

          //costLimited
          if(updatePoint != 0 && GameData.Instance.Point-updatePoint < 0) {
            return;
          }

          updateMember.StatusList[14]++;

          break;
        //一塁手（2）
        case 2:
          updatePoint = getDefenceExchangePoint (updateMember.StatusList[15], index -1);

          //costLimited
          if(updatePoint != 0 && GameData.Instance.Point-updatePoint < 0) {
            return;
          }

          updateMember.StatusList[15]++;

          break;
        //二塁手（3）
        case 3:
          updatePoint = getDefenceExchangePoint (updateMember.StatusList[16], index -1);

          //costLimited
          if(updatePoint != 0 && GameData.Instance.Point-updatePoint < 0) {
            return;
          }

          updateMember.StatusList[16]++;

          break;
        //三塁手（4）
        case 4:
          updatePoint = getDefenceExchangePoint(updateMember.StatusList[17], index -1);

          //costLimited
          if(updatePoint != 0 && GameData.Instance.Point-updatePoint < 0) {
            return;
          }

          updateMember.StatusList[17]++;

          break;
        //遊撃手 (5)
        case 5:
          updatePoint = getDefenceExchangePoint (updateMember.StatusList[18], index -1);

          //costLimited
          if(updatePoint != 0 && GameData.Instance.Point-updatePoint < 0) {
            return;
          }

          updateMember.StatusList[18]++;

          break;
        //外野（6)
        case 6:
          updatePoint = getDefenceExchangePoint (updateMember.StatusList[19], index -1);

          //costLimited
          if(updatePoint != 0 && GameData.Instance.Point-updatePoint < 0) {
            return;
          }

          updateMember.StatusList[19]++;
          break;
      }
      // A cost of 0 skips the points check above and raises the value without deducting anything;
      // CheckCanDefenseAbilityExpExchange keeps the button disabled from 100 up.
      GameData.Instance.Point -= updatePoint;
    }

    //Save
    GameData.Instance.Save();

    //Display Point
    GameDataDisplay gameDataDisplay = new GameDataDisplay();
    // Both branches end here with a save, a point display refresh and a redraw; an early return
    // for too few points skips all three.
    gameDataDisplay.SetTurnAndPoint();

    //Display
    SetData(displayType);
  }

  //if you check point;
  int getDefenceExchangePoint(int status, int statusType) {
    //0~19 -->
    if(status < 20) {
      // Picks the cost by the band of the current value (under 20, including negatives; 20–39;
      // 40–49; 50–59; 60–69; 70–79; 80–99) and by position statusType 0–6; 100 or more, or any
      // other statusType, costs 0.
      switch(statusType) {
        //投手
        case 0:
          return ConstValue.PowerUpPoint_Pitcher0;
        //捕手
        case 1:
          return ConstValue.PowerUpPoint_Catcher0;
        //一塁手
        case 2:
          return ConstValue.PowerUpPoint_First0;
        //二塁手
        case 3:
          return ConstValue.PowerUpPoint_Second0;
        //三塁手
        case 4:
          return ConstValue.PowerUpPoint_Third0;
        //遊撃手
        case 5:
          return ConstValue.PowerUpPoint_Short0;
        //外野守備
        case 6:
          return ConstValue.PowerUpPoint_OutFielder0;
        default:
          return 0;
      }
    }

    //20~39 -->
    if(20 <= status && status < 40) {
      switch(statusType) {
        //投手
        case 0:
          return ConstValue.PowerUpPoint_Pitcher1;
        //捕手
        case 1:
          return ConstValue.PowerUpPoint_Catcher1;
        //一塁手
        case 2:
          return ConstValue.PowerUpPoint_First1;
        //二塁手
        case 3:
          return ConstValue.PowerUpPoint_Second1;
        //三塁手
        case 4:
          return ConstValue.PowerUpPoint_Third1;
        //遊撃手
        case 5:
          return ConstValue.PowerUpPoint_Short1;
        //外野守備
        case 6:
          return ConstValue.PowerUpPoint_OutFielder1;
        default:
          return 0;
      }
    }

    //40~49 -->
    if(40 <= status && status < 50) {
      switch(statusType) {
        //投手
        case 0:
          return ConstValue.PowerUpPoint_Pitcher2;
        //捕手
        case 1:
          return ConstValue.PowerUpPoint_Catcher2;
        //一塁手
        case 2:
          return ConstValue.PowerUpPoint_First2;
        //二塁手
        case 3:
          return ConstValue.PowerUpPoint_Second2;
        //三塁手
        case 4:
          return ConstValue.PowerUpPoint_Third2;
        //遊撃手
        case 5:
          return ConstValue.PowerUpPoint_Short2;
        //外野守備
        case 6:
          return ConstValue.PowerUpPoint_OutFielder2;
        default:
          return 0;
      }
    }

    //50~59 -->
    if(50 <= status && status < 60) {
      switch(statusType) {
        //投手
        case 0:
          return ConstValue.PowerUpPoint_Pitcher3;
        //捕手
        case 1:
          return ConstValue.PowerUpPoint_Catcher3;
        //一塁手
        case 2:
          return ConstValue.PowerUpPoint_First3;
        //二塁手
        case 3:
          return ConstValue.PowerUpPoint_Second3;
        //三塁手
        case 4:
          return ConstValue.PowerUpPoint_Third3;
        //遊撃手
        case 5:
          return ConstValue.PowerUpPoint_Short3;
        //外野守備
        case 6:
          return ConstValue.PowerUpPoint_OutFielder3;
        default:
          return 0;
      }
    }

    //60~69 -->
    if(60 <= status && status < 70) {
      switch(statusType) {
        //投手
        case 0:
          return ConstValue.PowerUpPoint_Pitcher4;
        //捕手
        case 1:
          return ConstValue.PowerUpPoint_Catcher4;
        //一塁手
        case 2:
          return ConstValue.PowerUpPoint_First4;
        //二塁手
        case 3:
          return ConstValue.PowerUpPoint_Second4;
        //三塁手
        case 4:
          return ConstValue.PowerUpPoint_Third4;
        //遊撃手
        case 5:
          return ConstValue.PowerUpPoint_Short4;
        //外野守備
        case 6:
          return ConstValue.PowerUpPoint_OutFielder4;
        default:
          return 0;
      }
    }

    //70~79 -->
    if(70 <= status && status < 80) {
      switch(statusType) {
        //投手
        case 0:
          return ConstValue.PowerUpPoint_Pitcher5;
        //捕手
        case 1:
          return ConstValue.PowerUpPoint_Catcher5;
        //一塁手
        case 2:
          return ConstValue.PowerUpPoint_First5;
        //二塁手
        case 3:
          return ConstValue.PowerUpPoint_Second5;
        //三塁手
        case 4:
          return ConstValue.PowerUpPoint_Third5;
        //遊撃手
        case 5:
          return ConstValue.PowerUpPoint_Short5;
        //外野守備
        case 6:
          return ConstValue.PowerUpPoint_OutFielder5;
        default:
          return 0;
      }
    }

    //80~99 -->
    if(80 <= status && status < 100) {
      // For example, a value of 85 is in the 80–99 band, so a shortstop (5) costs
      // PowerUpPoint_Short6.
      switch(statusType) {
        //投手
        case 0:
          return ConstValue.PowerUpPoint_Pitcher6;
        //捕手
        case 1:
          return ConstValue.PowerUpPoint_Catcher6;
        //一塁手
        case 2:
          return ConstValue.PowerUpPoint_First6;
        //二塁手
        case 3:
          return ConstValue.PowerUpPoint_Second6;
        //三塁手
        case 4:
          return ConstValue.PowerUpPoint_Third6;
        //遊撃手
        case 5:
          return ConstValue.PowerUpPoint_Short6;
        //外野守備
        case 6:
          return ConstValue.PowerUpPoint_OutFielder6;
        default:
          return 0;
      }
    }
    return 0;
  }

  //Check CanLimitBreak
  void CheckCanLimitBreak() {

    // Enables the button of each row whose ability the member reports as limit-breakable and never
    // disables any, so it relies on SetData having just disabled every row; it switches on
    // displayType and does nothing on the defence tab.
    bool limitBreakFlg = false;

    switch(displayType) {
      //野手
      case 0:
        for (int i = 0; i < 5; i++) {
          switch (i) {
            //Meet
            case 0:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Meet);
              break;
            //Power
            case 1:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Power);
              break;
            //Run
            case 2:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Run);
              break;
            //Throw
            case 3:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Throw);
              break;
            //Defensive
            case 4:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Defensive);
              break;
          }
          //Limit Break
          if(limitBreakFlg) {
            // Row i + 1 holds the ability checked as case i, matching the row order SetData fills
            // from StatusList.
            GameObject expButton = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (i+1).ToString() + "/Button");

            Button button = expButton.GetComponent<Button>();
            button.interactable = true;
          }
          limitBreakFlg = false;
        }
        break;
      //投手
      case 1:
        for (int i = 0; i < 8; i++) {
          switch (i) {
            //Speed
            case 0:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Speed);
              break;
            //Control
            case 1:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Control);
              break;
            //Stamina
            case 2:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Stamina);
              break;
            //Slider
            case 3:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Slider);
              break;
            //Curve
            case 4:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Curve);
              break;
            //Fork
            case 5:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Fork);
              break;
            //Sinker
            case 6:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Sinker);
              break;
            //Shoot
            case 7:
              limitBreakFlg = updateMember.IsCanLimitBreake(MemberEntity.StatusType.Shoot);
              break;
          }
          //Limit Break
          if(limitBreakFlg) {
            GameObject expButton = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (i+1).ToString() + "/Button");

            Button button = expButton.GetComponent<Button>();
            button.interactable = true;
          }
          limitBreakFlg = false;
        }
        break;
    }
  }

  /// <summary>
  /// Row 0–6 maps to StatusList 13–19; the result is true only when the value is below 100 and the
  /// points minus the next step's cost are zero or more. For example, 30 points and a cost of 30
  /// enable the row and leave 0. Any other index returns false.
  /// </summary>
  bool CheckCanDefenseAbilityExpExchange(int index) {
    switch (index) {
      //投手
      case 0:
        //if not maximum
        if(updateMember.StatusList[13] < 100) {
          if(0 <= GameData.Instance.Point - getDefenceExchangePoint(updateMember.StatusList[13], index)) {
            return true;
          }
        }
        break;
      //捕手
      case 1:
        //if not maximum
        if(updateMember.StatusList[14] < 100) {
          if(0 <= GameData.Instance.Point - getDefenceExchangePoint(updateMember.StatusList[14], index)) {
            return true;
          }
        }
        break;
      //一塁手
      case 2:
        //if not maximum
        if(updateMember.StatusList[15] < 100) {
          if(0 <= GameData.Instance.Point - getDefenceExchangePoint(updateMember.StatusList[15], index)) {
            return true;
          }
        }
        break;
      //二塁手
      case 3:
        //if not maximum
        if(updateMember.StatusList[16] < 100) {
          if(0 <= GameData.Instance.Point - getDefenceExchangePoint(updateMember.StatusList[16], index)) {
            return true;
          }
        }
        break;
      //三塁手
      case 4:
        //if not maximum
        if(updateMember.StatusList[17] < 100) {
          if(0 <= GameData.Instance.Point - getDefenceExchangePoint(updateMember.StatusList[17], index)) {
            return true;
          }
        }
        break;
      //遊撃手
      case 5:
        //if not maximum
        if(updateMember.StatusList[18] < 100) {
          if(0 <= GameData.Instance.Point - getDefenceExchangePoint(updateMember.StatusList[18], index)) {
            return true;
          }
        }
        break;
      //外野
      case 6:
        //if not maximum
        if(updateMember.StatusList[19] < 100) {
          if(0 <= GameData.Instance.Point - getDefenceExchangePoint(updateMember.StatusList[19], index)) {
            return true;
          }
        }
        break;
      default:
        return false;
    }
    return false;
  }

  //Set Interactable
   private void SetInteractable(bool interactable) {

    // Sets every fielder or pitcher row button to the given state; on the defence tab count stays
    // 0 and nothing changes. CheckRotStatus calls it with false at Rot 2.
    int count = 0;
    switch (displayType) {
      //野手の場合
      case 0:
        count = 5;
      break;

      //投手の場合
      case 1:
        count = 8;
      break;
    }

    for (int row = 0; row < count; row++) {
      GameObject expButton = GameObject.Find("Canvas/ExpExchange/ExpExchangeField/AbilityField/Abilitys/Field" + (row+1).ToString() + "/Button");
      Button button = expButton.GetComponent<Button>();
      button.interactable = interactable;
    }
  }
}
