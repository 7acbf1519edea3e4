/*
 * Runs the draft screen, where the player picks one grade 3 member from the four roster lists
 * (fielder, pitcher, sub, bench) to add to the MyTeam lists. Start lays out the roster and greys
 * out every row whose member is not grade 3, unless GameData already holds a pick, in which case
 * it jumps straight to OnClick_YesButton. A row click goes through OnClick_MemberRow and
 * SetLabelColor, which store the list type and index in GameData and fill draftMember,
 * draftMemberMemberId and draftMemberName. OnClick_YesButton rates the pick, sets achievement
 * flags and hands event text to TextController. Update then waits for clicks: it overwrites a
 * MyTeam member with the same MemberId, sends the pick to the delete-member scene when the bench
 * is full, or appends it to the bench. When no grade 3 member exists, two clicks lead straight to
 * the ending scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DraftController : MonoBehaviour
{
	/// <summary>
	/// Scene name and BGM used by SceneChange when the MyTeam bench list is already at BENCH_COUNT
	/// and the pick has to go through the delete-member scene.
	/// </summary>
	[SerializeField] string deleteMemberScenesName;

	[SerializeField] string deleteMemberScenesBgm;

	[SerializeField] string endingScenesName;
	
	[SerializeField] string endingScenesBgm;
	
	public GameObject MemberField;
	public GameObject RightInfoField;
	public GameObject RightButtons;
	public GameObject SwitchDispButtons;
	public GameObject Selected;
	public GameObject Confirm;
	public GameObject InfoText;
	public GameObject DraftTextObj;
	public GameObject ConfirmUpdateMemberObj;
	public GameObject ResultInfomationObj;
	public GameObject InfomationPanel;
	
	public Image FielderAbilityImage;
	public Image PitcherAbilityImage;
	public Image SubAbilityImage;
	public Image BenchAbilityImage;
	
	public Text ConfirmUpdateMemberText;
	public Text ResultInfomationText;

	public Sprite SelectedFrame;

	/// <summary>
	/// Set by OnClick_YesButton and cleared by the first click Update handles, so the roster
	/// decision in Update runs once per pick.
	/// </summary>
	bool selectFlg;

	/// <summary>
	/// The picked member and its MemberId and name, filled by SetLabelColor on a fresh pick or by
	/// GetDraftRaning when a saved pick is resumed.
	/// </summary>
	MemberData draftMember;
	int draftMemberMemberId;
	string draftMemberName;
	/// <summary>
	/// List and index of the MyTeam member whose MemberId matches the pick, written by
	/// CheckMyTeamTeamId and read by OnClick_UpdateMemberButtonYes.
	/// </summary>
	List<MemberData> changeList;
	int changeIndex = 0;
	
	TextController textController;
	/// <summary>
	/// True once OnClick_YesButton has loaded the scenario text; Update reads textController only
	/// after this is set.
	/// </summary>
	bool setFlg = false;
	/// <summary>
	/// Ensures the delight sound plays only once.
	/// </summary>
	bool delightFlg = false;
	/// <summary>
	/// Computed once in Start; when false there is nothing to draft and Update takes the two-click
	/// path to the ending.
	/// </summary>
	bool findGrade3Member = false;
	
	/// <summary>
	/// Set by the first click when no grade 3 member exists, after the information panel is shown;
	/// the next click triggers the scene change.
	/// </summary>
	bool notDraftConfirm = false;
	
	/// <summary>
	/// Blocks a second save and scene change from later clicks once the ending transition has
	/// started.
	/// </summary>
	bool lockFlg = false;
	// Use this for initialization
	void Start()
	{
		// シーンIDセット
		SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = SceneNumber.DRAFT_NO;
		// The scene id is saved before anything else, so the stored game state records that play
		// is on the draft screen.
		SingletonMonoBehaviour<GameData>.Instance.Save();

		// 表示パターンは必ず「通常」から
		SingletonMonoBehaviour<GameData>.Instance.DisplayPattern = 0;
		SingletonMonoBehaviour<GameData>.Instance.DisplayType = 0;
		
		GameDataDisplay gameDataDisplay = new GameDataDisplay();
		gameDataDisplay.SetTurnAndPoint();
		
		gameDataDisplay.SetDefaultAbilityImage(FielderAbilityImage, PitcherAbilityImage, SubAbilityImage, BenchAbilityImage);
		Confirm.SetActive(false);
		Selected.SetActive(false);
		ConfirmUpdateMemberObj.SetActive(false);
		ResultInfomationObj.SetActive(false);
		InfomationPanel.SetActive(false);
		
		// Fixes the height of the roster content area to 800.
		RectTransform m_Rect = GameObject.Find("Canvas/MemberField/Member").GetComponent<RectTransform>();
        m_Rect.sizeDelta = new Vector2(0, 800);
		
		findGrade3Member = IsFindGrade3member();
		
		// IsSelectDraftMember is true only after OnClick_YesButton has run, so a reload with a
		// saved pick skips selection and replays the result, restoring the member through
		// GetDraftRaning.
		if (!SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember)
		{
			gameDataDisplay.SetMember(SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);
			
			if (SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0) {
				gameDataDisplay.ChangeValueToSg("Canvas/MemberField/Member", 0);
			}
			// 選手ボタン非活性化
			DisableMemberButton();
			// Turns off the empty slot rows that lie past each list's count (see
			// SetButtonInteractable).
			SetButtonInteractable(false);
		}else{
			OnClick_YesButton();
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Plays the sound when the text reaches the fourth line from the end. For example, with
		// ScenarioCount 10 it fires at CurrentLine 6.
		if (setFlg && !delightFlg && textController.ScenarioCount - 4 == textController.CurrentLine){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight", 0f);
			delightFlg = true;
		}
		
		// This check comes before the one that sets notDraftConfirm. The first click therefore
		// only opens the panel, and the second click saves, hides the bottom ad and changes scene.
		if(!lockFlg && notDraftConfirm && !findGrade3Member && Input.GetMouseButtonDown((int)MouseButton.LEFT_CLICK)){
			lockFlg = true;
			SingletonMonoBehaviour<GameData>.Instance.Save();
			
			if(SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible){
				SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
			}
			
			SceneUtil.SceneChange(endingScenesName, endingScenesBgm, 1f, Color.black);
		}
		
		// Each click while no grade 3 member exists shows the information panel and arms the check
		// above.
		if(!findGrade3Member && Input.GetMouseButtonDown((int)MouseButton.LEFT_CLICK)){
			InfomationPanel.SetActive(true);
			notDraftConfirm = true;
		}
		
		// Runs only after a pick is confirmed and all scenario text is shown. Clearing selectFlg
		// first keeps one click from handling the pick twice.
		if (Input.GetMouseButtonDown((int)MouseButton.LEFT_CLICK) && setFlg && textController.IsCompleteDisplayAllTexts && selectFlg && Input.GetMouseButtonDown((int)MouseButton.LEFT_CLICK))
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click",0f);
			selectFlg = false;
			// A MyTeam member with the same MemberId opens the overwrite dialog. Its Yes/No
			// handlers take over from here.
			if(CheckMyTeamTeamId()){
				ConfirmUpdateMemberObj.SetActive(true);
		    	ConfirmUpdateMemberText.text = draftMemberName + "はすでに登録されています。上書きしますか？";
		    }else{
		    	// When the MyTeam bench list already holds BENCH_COUNT or more, the pick is queued
		    	// in DeleteMemberList and the delete-member scene opens. Otherwise it is appended
		    	// to the bench. Both branches set Position to 11 and save before changing scene.
		    	if(ConstValue.BENCH_COUNT <= SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count){
					draftMember.Position = 11;
					SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Add(draftMember);
					SingletonMonoBehaviour<GameData>.Instance.Save();
					SceneUtil.SceneChange(deleteMemberScenesName,CommonConstants.FADE_TIME, Color.black);
		    	}else{
					draftMember.Position = 11;
					SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Add(draftMember);
					SingletonMonoBehaviour<GameData>.Instance.Save();
					if(SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible){
						SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
					}
					SceneUtil.SceneChange(endingScenesName, endingScenesBgm, 1f, Color.black);
		    	}
		    }
		}
	}
	
	/// <summary>
	/// Scans fielders, pitchers, subs and bench in that order and returns true at the first member
	/// with Grade 3. It returns false when all four lists are empty.
	/// </summary>
	private bool IsFindGrade3member(){
		for(int i=0;i<4;i++){
			List<MemberData> targetList = new List<MemberData>();
			switch(i){
				case 0:
					targetList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
					break;
				case 1:
					targetList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
					break;
				case 2:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
					break;
				case 3:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
					break;
				default:
					break;
			}
			foreach(MemberData member in targetList){
				if(member.Grade == 3){
					return true;
				}
			}
		}
		return false;
	}
	
	// 3年生以外の選手はボタンを非活性化する
	private void DisableMemberButton() {
		// Uses the same four lists and order as IsFindGrade3member. Rows of members who are not
		// grade 3 lose button interaction and get a grey Frame2 tint of (0.5, 0.5, 0.5).
		for (int i = 0; i < 4; i++) {
			List<MemberData> targetList = new List<MemberData>();
			switch (i) {
				case 0:
					targetList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
					break;
				case 1:
					targetList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
					break;
				case 2:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
					break;
				case 3:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
					break;
				default:
					break;
			}
			
			// Row objects are named from 1. index advances for every member, grade 3 included, so
			// row n always matches list element n-1.
			int index = 1;
			foreach(MemberData member in targetList){
				if(member.Grade!=3){
					GameObject DisableObj = null;
					GameObject GrayFrameObj = null;
					switch(i){
						case 0:
							DisableObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + index.ToString());
							GrayFrameObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + index.ToString() + "/Frame2");
							break;
						case 1:
							DisableObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + index.ToString());
							GrayFrameObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + index.ToString() + "/Frame2");
							break;
						case 2:
							DisableObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + index.ToString());
							GrayFrameObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + index.ToString() + "/Frame2");
							break;
						case 3:
							DisableObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + index.ToString());
							GrayFrameObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + index.ToString() + "/Frame2");
							break;
						default:
							break;
					}
					Button DisableButton = DisableObj.GetComponent<Button>();
					DisableButton.interactable = false;
					
					Image GrayFrameImg = GrayFrameObj.GetComponent<Image>();
					GrayFrameImg.color = new Color(0.5f,0.5f,0.5f);
				}
				index++;
			}
		}
	}
	
	/// <summary>
	/// Matches by MemberId, not SerialId: each MyTeam member's SerialId is resolved through
	/// DbData.MemberList and compared with draftMemberMemberId. On the first match it records the
	/// list and position and leaves all loops through the resultFlg breaks. changeList is left
	/// unchanged when nothing matches.
	/// </summary>
	private bool CheckMyTeamTeamId()
	{
		bool resultFlg = false;
		for (int i = 0; i < 4; i++)
		{
			List<MemberData> targetList = new List<MemberData>();

			switch (i)
			{
				case 0:
					targetList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
					break;
				case 1:
					targetList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
					break;
				case 2:
					targetList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
					break;
				case 3:
					targetList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
					break;
				default:
					break;
			}

			// idCnt counts the members visited in this list, so it equals the matching member's
			// index when the break happens.
			if (0 < targetList.Count)
			{
				int idCnt = 0;
				foreach (MemberData member in targetList)
				{
					foreach (MemberEntity memberEntity in SingletonMonoBehaviour<DbData>.Instance.MemberList)
					{
						if (member.SerialId == memberEntity.SerialId)
						{
							// MemberIdが一緒
							if (memberEntity.MemberId == draftMemberMemberId)
							{
								//入れ替える配列
					            changeList = targetList;
					            //入れ替えるIndex
					            changeIndex = idCnt;
					            
								resultFlg = true;
								break;
							}
						}
					}
					if (resultFlg)
					{
						break;
					}
					idCnt++;
				}
			}

			if (resultFlg)
			{
				break;
			}
		}

		return resultFlg;
	}
	
	/// <summary>
	/// For each list, toggles only the slot rows between the member count and the list's capacity
	/// constant. For example, with 7 fielders and a FIELDER_COUNT of 9, rows 8 and 9 change. Full
	/// lists are left untouched.
	/// </summary>
	private void SetButtonInteractable(bool flg)
	{
		for (int i = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count; i < ConstValue.FIELDER_COUNT; i++)
		{
			GameObject gameObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (i+1).ToString());
			Button imgBtn = gameObj.GetComponent<Button>();
			imgBtn.interactable = flg;
		}
		for (int i = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i < ConstValue.PITCHER_COUNT; i++)
		{
			GameObject gameObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (i+1).ToString());
			Button imgBtn = gameObj.GetComponent<Button>();
			imgBtn.interactable = flg;
		}
		for (int i = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i < ConstValue.SUB_COUNT; i++)
		{
			GameObject gameObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (i+1).ToString());
			Button imgBtn = gameObj.GetComponent<Button>();
			imgBtn.interactable = flg;
		}
		for (int i = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i < ConstValue.BENCH_COUNT; i++)
		{
			GameObject gameObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (i+1).ToString());
			Button imgBtn = gameObj.GetComponent<Button>();
			imgBtn.interactable = flg;
		}
	}

	/// <summary>
	/// Requires CheckMyTeamTeamId to have set changeList and changeIndex. The old member's Position
	/// is read before the slot is replaced, then copied onto the new entry, so the pick takes over
	/// the same position.
	/// </summary>
	public void OnClick_UpdateMemberButtonYes()
	{
	    int changePosition = changeList[changeIndex].Position;
	    changeList[changeIndex] = draftMember;
	    changeList[changeIndex].Position = changePosition;
		SingletonMonoBehaviour<GameData>.Instance.Save();
		ConfirmUpdateMemberObj.SetActive(false);
		ResultInfomationObj.SetActive(true);
		ResultInfomationText.text = "上書きしました";
	}

	/// <summary>
	/// Declining leaves the MyTeam lists as they are. OnClick_ResultInfomationYes then moves to the
	/// ending.
	/// </summary>
	public void OnClick_UpdateMemberButtonNo()
	{
		ConfirmUpdateMemberObj.SetActive(false);
		ResultInfomationObj.SetActive(true);
		ResultInfomationText.text = "上書きせずゲームを終了します";
	}

	/// <summary>
	/// Shared exit for both overwrite answers. It hides the bottom ad if it is showing, then loads
	/// the ending scene.
	/// </summary>
	public void OnClick_ResultInfomationYes()
	{
		if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible) {
			SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
		}
		
		SceneUtil.SceneChange(endingScenesName, endingScenesBgm, 1f, Color.black);
	}

	/// <summary>
	/// Called by the confirm button or by Start on resume. The click sound plays only on the first
	/// pass, while IsSelectDraftMember is still false.
	/// </summary>
	public void OnClick_YesButton()
	{
		if (!SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click",0f);
		}
		Confirm.SetActive(false);
		MemberField.SetActive(false);
		RightInfoField.SetActive(false);
		RightButtons.SetActive(false);
		SwitchDispButtons.SetActive(false);
		
		Selected.SetActive(true);
		selectFlg = true;
		InfoText.SetActive(false);

		// Rating 1 sets LastScoreAchievementList[6] and unlocks TitleCollectionList[7]. Ratings 2
		// and 3 set LastScoreAchievementList[7]. Any other rating sets nothing.
		int rating = GetDraftRaning();
		
		switch(rating){
			case 1:
				SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[6] = 1;
				if(!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[7]){
					SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[7] = true;
				}
				break;
			case 2:
			case 3:
				SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[7] = 1;
				break;
			default:
				break;
		}
		

		// Only events for the current turn with no enemy team (0 or null) are used. If the turn
		// has no events, textController stays unset.
		List<EventEntity> eventList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);
		if (0 < eventList.Count)
		{
			List<string> nextScenarioList = new List<string>();
			List<string> nextImageIdList = new List<string>();
			foreach (EventEntity eventEntity in eventList)
			{
				if(eventEntity.EnemyTeamId == 0 || eventEntity.EnemyTeamId == null){
					string message = eventEntity.Message.ToString();
					// The placeholders are plain text swaps. With a rating of 2, "RANK" becomes
					// "2", and "NAME" becomes the picked member's name.
					message = message.Replace("RANK", rating.ToString());
					message = message.Replace("NAME", draftMemberName);
					nextScenarioList.Add(message);
					nextImageIdList.Add(eventEntity.PictureId.ToString());
				}
			}
			
			textController = gameObject.GetComponent<TextController>();
			textController.SetPicturePathList(nextImageIdList);
			textController.SetScenarios(nextScenarioList);
		}

		// The pick is marked done and saved last, after the rating and text are prepared, so a
		// reload of this scene resumes through Start.
		setFlg = true;
		SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember = true;
		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	/// <summary>
	/// Only closes the confirm dialog. The highlighted row and the stored pick stay as they are.
	/// </summary>
	public void OnClick_NoButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel",0f);
		Confirm.SetActive(false);
	}

	/// <summary>
	/// num is the 1-based row number. Clicks beyond the list's count are ignored. Otherwise every
	/// highlight is cleared before the clicked row is marked.
	/// </summary>
	public void OnClick_MemberRow(int type, int num)
	{

		int memberCount = 0;
		switch (type)
		{
			case 0:
				memberCount = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
				break;
			case 1:
				memberCount = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
				break;
			case 2:
				memberCount = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
				break;
			case 3:
				memberCount = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
				break;
		}

		if (num <= memberCount)
		{
			ResetMemberSelect();

			SetLabelColor(type, num, true);
		}
	}

//野手、投手、先発、中継ぎのメンバー選択
	public void OnClick_FieldMemberRow(int num)
	{
		// Of the four row handlers, only the fielder one plays a click sound.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click",0f);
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
	/// Takes the same 1-based index as OnClick_MemberRow. With selected false, it only hides the
	/// row's Frame. With selected true, it also loads the member into the right panel, stores the
	/// pick, and opens the confirm dialog.
	/// </summary>
	private void SetLabelColor(int type, int index, bool selected)
	{
		int memberCount = 0;
		switch (type)
		{
			case 0:
				memberCount = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
				break;
			case 1:
				memberCount = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
				break;
			case 2:
				memberCount = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
				break;
			case 3:
				memberCount = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
				break;
		}

		if (index <= memberCount)
		{
			GameObject gameObj = null;
			switch (type)
			{
				case 0:
					gameObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + (index).ToString() + "/Frame");
					break;
				case 1:
					gameObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + (index).ToString() + "/Frame");
					break;
				case 2:
					gameObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + (index).ToString() + "/Frame");
					break;
				case 3:
					gameObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + (index).ToString() + "/Frame");
					break;
			}

			if (gameObj != null)
			{
	            
				Image imgBtn = gameObj.GetComponent<Image>();

				if (selected)
				{
					imgBtn.sprite = SelectedFrame;
					imgBtn.color = new Color(imgBtn.color.r, imgBtn.color.g, imgBtn.color.b, 255);
					
					GameObject backImageObj = GameObject.Find("Canvas/RightInfoField/Member/BackImage");
					Image backImage = backImageObj.GetComponent<Image>();
					backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, 255);
					
					GameObject memberImageObj = GameObject.Find("Canvas/RightInfoField/Member/BackImage/MemberImage");
					Image memberImage = memberImageObj.GetComponent<Image>();

					MemberData member = new MemberData();
					switch (type)
					{
						case 0:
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
						default:
							break;
					}

					// The list type and 0-based index are saved, so GetDraftRaning can find the
					// same member again after a reload.
					SingletonMonoBehaviour<GameData>.Instance.DraftMemberListId = type;
					SingletonMonoBehaviour<GameData>.Instance.DraftMemberIndex = index - 1;
					SingletonMonoBehaviour<GameData>.Instance.Save();
					
					MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId);
					draftMember = member;
					draftMemberMemberId = memberEntity.MemberId;
					draftMemberName = memberEntity.Name;

					// The portrait is loaded from Resources by the member's PictureId.
					memberImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Member/" + memberEntity.PictureId);
					memberImage.color = new Color(memberImage.color.r, memberImage.color.g, memberImage.color.b, 255);

					GameObject nameObj = GameObject.Find("Canvas/RightInfoField/Member/Name");
					Text nameText = nameObj.GetComponent<Text>();
					nameText.text = memberEntity.Name;
					
					GameObject gradeObj = GameObject.Find("Canvas/RightInfoField/Member/Grade");
					Text gradeText = gradeObj.GetComponent<Text>();
					gradeText.text = member.Grade.ToString() + "年生";
					
					GameObject DominantArmObj = GameObject.Find("Canvas/RightInfoField/Member/DominantArm");
					Text DominantArmTxt = DominantArmObj.GetComponent<Text>();
					// The handedness label is the first DominantArmList entry whose id matches. It
					// keeps its previous text if none matches.
					foreach (DominantArmEntity DominantArmEntity in SingletonMonoBehaviour<DbData>.Instance.DominantArmList){
						if(DominantArmEntity.DominantArmId == memberEntity.DominantArm){
							DominantArmTxt.text = DominantArmEntity.DominantArm;
							break;
						}
					}
					
					Confirm.SetActive(true);
				}
				else
				{
					// Deselecting makes the frame transparent and clears its sprite. Rows are
					// never removed.
					imgBtn.color = new Color(imgBtn.color.r, imgBtn.color.g, imgBtn.color.b, 0);
					imgBtn.sprite = null;
				}
			}
		}
	}

	/// <summary>
	/// Runs SetLabelColor(false) on rows 1 through each list's count, using the 1-based numbering
	/// SetLabelColor expects.
	/// </summary>
	private void ResetMemberSelect()
	{
		for (int j = 0; j < 4; j++)
		{
			int length = 0;

			switch (j)
			{
				case 0:
					length = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
					break;
				case 1:
					length = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
					break;
				case 2:
					length = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
					break;
				case 3:
					length = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
					break;
			}

			for (int i = 1; i < length + 1; i++)
			{
				SetLabelColor(j, i, false);
			}
		}
	}
	
	/// <summary>
	/// Returns 0 when the stronger power lies outside 0–100, since no band matches and result keeps
	/// its start value.
	/// </summary>
	private int GetDraftRaning(){
		// ドラフト順位SSS(0)、SS(1)、S(2)、A(3)、B(4)、C(5)、D(6)
		int result = 0;
		GameDataCalculate gdc = new GameDataCalculate();

		// On resume, draftMember is rebuilt from the saved list type and index, because this
		// scene's fields start empty.
		if(SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember){
			List<MemberData> targetList = new List<MemberData>();
			switch(SingletonMonoBehaviour<GameData>.Instance.DraftMemberListId){
				case 0:
					targetList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
					break;
				case 1:
					targetList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
					break;
				case 2:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
					break;
				case 3:
					targetList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
					break;
				default:
					break;
			}
			
			MemberData member = targetList[SingletonMonoBehaviour<GameData>.Instance.DraftMemberIndex];
		    draftMember = member;
			draftMemberName = SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId).Name;
			draftMemberMemberId = SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId).MemberId;
		}
		int totalFieldPower = gdc.getFielderTotalPower(draftMember);
		int totalPitcherPower = gdc.getPitcherTotalPower(draftMember);
		
		int maxPower = 0;
		
		// The larger of the fielder and pitcher totals decides the rank. On a tie, the fielder
		// total is used, which is the same value.
		if(totalFieldPower < totalPitcherPower){
			maxPower = totalPitcherPower;
		} else {
			maxPower = totalFieldPower;
		}
		
		// Bands are inclusive. For example, fielder 55 and pitcher 62 give maxPower 62, which
		// falls in 60–69, so the result is 2.
		if(0<=maxPower && maxPower<=19){
			result = 6;
		} else 	if(20<=maxPower && maxPower<=39){
			result = 5;
		} else 	if(40<=maxPower && maxPower<=49){
			result = 4;
		} else 	if(50<=maxPower && maxPower<=59){
			result = 3;
		} else 	if(60<=maxPower && maxPower<=69){
			result = 2;
		} else 	if(70<=maxPower && maxPower<=100){
			result = 1;
		}
		
		return result;
	}
}
