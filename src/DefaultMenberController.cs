/*
 * Shows the default-roster screen. On first entry it draws a roster through DefaultMemberElection
 * and saves a flag, so later entries reuse that roster. A row tap goes through OnClick_MemberRow
 * to SetLabelColor, which highlights the row frame and fills the right-hand info panel. Once the
 * start button sets teamSelectFlg, the next highlighted row is stored in index, type and
 * targetMember and a confirmation panel opens. Confirming rebuilds that slot, marks the roster in
 * the collection, advances a turn and offers the tutorial. Groups are numbered 0 fielder, 1
 * pitcher, 2 sub and 3 bench, and rows are numbered from 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// デフォルトメンバー選択処理クラス
/// </summary>
public class DefaultMenberController : MonoBehaviour {
	
	// シーン移動先
	public string MainScenesName;
	public string Main2ScenesName;
	public string TutorialScenesName;
	// ボタン配置
	public GameObject Buttons;
	// 見出し
	public GameObject HeadText;
	// 説明文(普通)
	public GameObject InfoText1;
	// 説明文(選択時)
	public GameObject InfoText2;
	// 確認用パネル
	public GameObject Accept;
	// チュートリアル確認用パネル
	public GameObject Tutorial;
	public Sprite SelectedFrame;
	// ステータス
	public Image FielderAbilityImage;
	public Image PitcherAbilityImage;
	public Image SubAbilityImage;
	public Image BenchAbilityImage;
	
	// 各種ボタン
	public Button MemberResetButton;
	public Button AcceptYesNutton;
	public Button TutorialYesButton;

	/// <summary>
	/// Filled once by SetButtonList in Start. SetInteractable toggles every entry to lock the rows
	/// while the confirmation panel is open.
	/// </summary>
	private List<Button> buttonList = new List<Button>();


	private GameDataDisplay disp;
	private DefaultMemberElection memberElection;

	/// <summary>
	/// The 1-based row chosen for confirmation; OnClick_YesButton writes to slot index-1.
	/// </summary>
	private int index;
	/// <summary>
	/// The group of that row, matching the four GameData lists.
	/// </summary>
	private int type;
	/// <summary>
	/// Looked up from the chosen slot's own serial id, so confirming rebuilds the same member
	/// rather than swapping in another.
	/// </summary>
	private MemberEntity targetMember;

	/// <summary>
	/// Set by the start and No buttons, and cleared once a row is picked and again after Yes. While
	/// it is false, a row tap only highlights the row.
	/// </summary>
	private bool teamSelectFlg;
	
	/// <summary>
	/// 初期化
	/// </summary>
	private void Start () {
		
		// シーンIDの登録
		SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)GameData.SCENES_LIST.DEFAULT_MEMBER_SCENE;
		SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = (int)GameData.SCENES_LIST.DEFAULT_MEMBER_SCENE;
		SingletonMonoBehaviour<GameData>.Instance.Save ();
		
		memberElection = new DefaultMemberElection();

		// 初回のみ選手決定する
		if (!SingletonMonoBehaviour<GameData>.Instance.IsSetDefaultMemberData) {
			// The flag is saved together with the drawn roster, so re-entering the scene shows the
			// same draw. After that, only the reset button redraws.
			memberElection.StartMemberDecision();
			SingletonMonoBehaviour<GameData>.Instance.IsSetDefaultMemberData = true;
			SingletonMonoBehaviour<GameData>.Instance.Save();
		}

		// In this class these are revealed by OnClick_StartButton, a row pick in pick mode and
		// OnClick_YesButton.
		Accept.SetActive (false);
		Tutorial.SetActive (false);
		InfoText2.SetActive (false);
		
		SetButtonList ();
		
		SingletonMonoBehaviour<GameData>.Instance.DisplayType =(int)GameDataDisplay.DisplayMode.Member;

		disp = new GameDataDisplay ();
		disp.SetDefaultAbilityImage (FielderAbilityImage, PitcherAbilityImage, SubAbilityImage, BenchAbilityImage);
		disp.SetMember (SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);

		//ボタンの移動
		disp.ChangeValueToSg("Canvas/MemberField/Member",0);

		disp.SetStaffData ();
		GameObject.Find ("Canvas/MemberField/Member").GetComponent<RectTransform>().sizeDelta = new Vector2 (0, 800);
		// The bottom ad is shown only if it is not already visible. OnClick_TutorialYes hides it,
		// while OnClick_TutorialNo leaves it shown.
		if(!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible){
			SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
		}
	}
	
	/// <summary>
	/// 選手再抽選ボタン押下
	/// </summary>
	public void OnClick_MemberResetButton(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE ("se_click", 0);
		// Highlights are cleared against the current list sizes before StartMemberDecision
		// replaces the lists, so every old row frame is reset.
		ResetMemberSelect ();
		memberElection.StartMemberDecision();
		disp.SetMember (SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);
		// ポジションの時を除き、並べ替えてスクロール位置を戻す
		if(SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0){
			disp.ChangeValueToSg("Canvas/MemberField/Member",0);
		}
		
	}
	
	/// <summary>
	/// Clears the highlight on every row of all four groups. Rows are 1-based, so a group of 9 gets
	/// SetLabelColor calls for rows 1 through 9. The right-hand panel keeps its last content.
	/// </summary>
	private void ResetMemberSelect(){
		
		// ラベル反転解除
		for(int j=0;j<4;j++){
			int maxIndex = 0;
			switch(j){
			case 0:
				maxIndex = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
				break;
			case 1:
				maxIndex = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
				break;
			case 2:
				maxIndex = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
				break;
			default:
				maxIndex = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
				break;
			}
			
			for(int i=1; i < maxIndex + 1; i++){
				SetLabelColor(j, i, false);
			}
		}
	}

	/// <summary>
	/// Enters pick mode: it hides the action buttons, swaps the heading and help text, and sets
	/// teamSelectFlg so the next row tap opens the confirmation panel.
	/// </summary>
	public void OnClick_StartButton(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE ("se_click", 0);
		ResetMemberSelect ();
		
		// ボタン削除
		Buttons.SetActive (false);
		// 見出し変更
		Text headText = HeadText.GetComponent<Text> ();
		headText.text = "エース候補選択";
		// 説明文変更
		InfoText1.SetActive (false);
		InfoText2.SetActive (true);
		teamSelectFlg = true;
	}

	public void OnClick_YesButton(){
		// Disabled first so a second tap cannot run the rebuild and NextTurn twice; nothing in
		// this class enables it again.
		AcceptYesNutton.interactable = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE ("se_click", 0);
		
		// 変更対象のポジション
		int position = 0;

		// 変更対象の年生
		int grade = 0;

		// 変更対象の各学年開始時の覚醒
		int Kakusei = 0;

		LimitBreak limitBreak = new LimitBreak ();

		// The four cases differ only in which GameData list they touch. Position and Grade are
		// read before the slot is overwritten and copied back afterwards, so the rebuilt member
		// keeps its slot and year.
		switch(type){
		case 0:
			position = SingletonMonoBehaviour<GameData>.Instance.FielderList[index-1].Position;
			grade = SingletonMonoBehaviour<GameData>.Instance.FielderList[index-1].Grade;
			// Grades 1 and 2 give Kakusei 1 and grade 3 gives 2, one more than the initial draw
			// gave; any other grade leaves 0. For example, a grade-3 fielder in row 4 is rebuilt
			// at FielderList[3] with Kakusei 2 and receives two CompulsoryExpExchange calls.
			switch(grade){
			case 1:
				Kakusei = 1;
				break;
			case 2:
				Kakusei = 1;
				break;
			case 3:
				Kakusei = 2;
				break;
			}
			SingletonMonoBehaviour<GameData>.Instance.FielderList[index-1] = new MemberData(targetMember, Kakusei);
			SingletonMonoBehaviour<GameData>.Instance.FielderList[index-1].Position = position;
			SingletonMonoBehaviour<GameData>.Instance.FielderList[index-1].Grade = grade;

			// 開始時覚醒を再現
			for(int j=0;j<Kakusei;j++){
				limitBreak.CompulsoryExpExchange(SingletonMonoBehaviour<GameData>.Instance.FielderList[index-1]);
			}
			break;
		case 1:
			position = SingletonMonoBehaviour<GameData>.Instance.PitcherList[index-1].Position;
			grade = SingletonMonoBehaviour<GameData>.Instance.PitcherList[index-1].Grade;
			switch(grade){
			case 1:
				Kakusei = 1;
				break;
			case 2:
				Kakusei = 1;
				break;
			case 3:
				Kakusei = 2;
				break;
			}
			SingletonMonoBehaviour<GameData>.Instance.PitcherList[index-1] = new MemberData(targetMember, Kakusei);
			SingletonMonoBehaviour<GameData>.Instance.PitcherList[index-1].Position = position;
			SingletonMonoBehaviour<GameData>.Instance.PitcherList[index-1].Grade = grade;

			// 開始時覚醒を再現
			for(int j=0;j<Kakusei;j++){
				limitBreak.CompulsoryExpExchange(SingletonMonoBehaviour<GameData>.Instance.PitcherList[index-1]);
			}
			break;
		case 2:
			position = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index-1].Position;
			grade = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index-1].Grade;
			switch(grade){
			case 1:
				Kakusei = 1;
				break;
			case 2:
				Kakusei = 1;
				break;
			case 3:
				Kakusei = 2;
				break;
			}
			SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index-1] = new MemberData(targetMember, Kakusei);
			SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index-1].Position = position;
			SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index-1].Grade = grade;

			// 開始時覚醒を再現
			for(int j=0;j<Kakusei;j++){
				limitBreak.CompulsoryExpExchange(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index-1]);
			}
			break;
		case 3:
			position = SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index-1].Position;
			grade = SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index-1].Grade;
			switch(grade){
			case 1:
				Kakusei = 1;
				break;
			case 2:
				Kakusei = 1;
				break;
			case 3:
				Kakusei = 2;
				break;
			}
			SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index-1] = new MemberData(targetMember, Kakusei);
			SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index-1].Position = position;
			SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index-1].Grade = grade;

			// 開始時覚醒を再現
			for(int j=0;j<Kakusei;j++){
				limitBreak.CompulsoryExpExchange(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index-1]);
			}
			break;
		}

		// The collection is marked after the rebuild, so it records the final roster. NextTurn
		// follows, then CurrentScenesId switches to the first tutorial scene and is saved.
		SetMemeberCollectionData ();

		GameDataUpdate gdu = new GameDataUpdate ();
		gdu.NextTurn ();

		SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)GameData.SCENES_LIST.TUTORIAL_1_SCENE;
		SingletonMonoBehaviour<GameData>.Instance.Save ();


		teamSelectFlg = false;
		
		Accept.SetActive (false);
		Tutorial.SetActive (true);
	}

	/// <summary>
	/// 選手図鑑に使用される値をセットする
	/// </summary>
	private void SetMemeberCollectionData(){
		// Covers all four groups. Each member's serial id is mapped to its MemberId, and
		// MemberCollectionList is indexed from 0, so member id 5 sets element 4.
		for (int i=0; i < 4; i++) {
			List<MemberData> memberList = new List<MemberData> ();
			switch (i) {
			case 0:
				memberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
				break;
			case 1:
				memberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
				break;
			case 2:
				memberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
				break;
			case 3:
				memberList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
				break;
			}
			for (int j=0; j < memberList.Count; j++) {
				// 選手図鑑にセットする項目
				int memberId = SingletonMonoBehaviour<DbData>.Instance.getMember (
					memberList [j].SerialId).MemberId;
				if (!SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList [memberId-1]) {
					SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList [memberId-1] = true;
				}
			}

		}
	}

	
	
	/// <summary>
	/// Cancels the confirmation by unlocking the rows and setting teamSelectFlg again, so another
	/// row can be picked. The tapped row stays highlighted.
	/// </summary>
	public void OnClick_NoButton(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE ("se_cancel", 0);
		
		SetInteractable (true);
		Accept.SetActive (false);
		teamSelectFlg = true;
	}

	/// <summary>
	/// Shared handler behind the four row wrappers. Rows past the group's current size are ignored;
	/// otherwise all highlights are cleared, so only the tapped row stays selected.
	/// </summary>
	public void OnClick_MemberRow(int type, int num){

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE ("se_click", 0);
		
		int maxCount = 0;
		switch (type) {
		case 0:
			maxCount = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
			break;
		case 1:
			maxCount = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
			break;
		case 2:
			maxCount = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
			break;
		case 3:
			maxCount = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
			break;
		}
		
		if(num <= maxCount){
			ResetMemberSelect ();
			
			SetLabelColor(type, num, true);
		}
	}
	
	/// <summary>
	/// Each wrapper fixes the group number for a row button's click event.
	/// </summary>
	public void OnClick_FieldMemberRow(int num){
		OnClick_MemberRow(0, num);
	}
	
	public void OnClick_PitcherMemberRow(int num){
		OnClick_MemberRow(1, num);
	}
	
	public void OnClick_SubMemberRow(int num){
		OnClick_MemberRow(2, num);
	}
	
	public void OnClick_BenchMemberRow(int num){
		OnClick_MemberRow(3, num);
	}


	/// <summary>
	/// ラベルの色を変える
	/// </summary>
	/// <param name="index">行番号</param>
	/// <param name="selected">Selected.</param>
	private void SetLabelColor(int type, int index, bool selected){
		
		// This repeats the caller's size check so that index-1 below stays inside the list. An
		// unknown type leaves maxCount at 0.
		int maxCount = 0;
		switch (type) {
		case 0:
			maxCount = SingletonMonoBehaviour<GameData>.Instance.FielderList.Count;
			break;
		case 1:
			maxCount = SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count;
			break;
		case 2:
			maxCount = SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count;
			break;
		case 3:
			maxCount = SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count;
			break;
		}
		
		if (index <= maxCount) {
			
			// 背景のイメージを表示
			GameObject topFrameObj = null;
			switch(type){
			case 0:
				// The frame is found by a scene path built from the group and row, for example
				// Fielder/FielderStatus/3/Frame for row 3. A row missing from the scene is skipped
				// without error.
				topFrameObj = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + index.ToString() + "/Frame");
				break;
			case 1:
				topFrameObj = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + index.ToString() + "/Frame");
				break;
			case 2:
				topFrameObj = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + index.ToString() + "/Frame");
				break;
			case 3:
				topFrameObj = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + index.ToString() + "/Frame");				
				break;
				
			}
			
			if (topFrameObj != null) {
				Image topFrame = topFrameObj.GetComponent<Image> ();
				if (selected) {
					topFrame.sprite = SelectedFrame;
					topFrame.color = new Color (topFrame.color.r, topFrame.color.g, topFrame.color.b, 255);
					
					// Selecting a row fills the right-hand panel with the member's picture, name,
					// grade and dominant arm, whether or not pick mode is on.
					GameObject rightTopFrameObj = GameObject.Find("Canvas/RightInfoField/Member/BackImage");
					Image rightTopFrame = rightTopFrameObj.GetComponent<Image> ();
					rightTopFrame.color = new Color (rightTopFrame.color.r, rightTopFrame.color.g, rightTopFrame.color.b, 255);
					
					GameObject imageObject = GameObject.Find ("Canvas/RightInfoField/Member/BackImage/MemberImage");
					Image memberImage = imageObject.GetComponent<Image> ();
					
					MemberData memberData = new MemberData ();
					
					switch(type){
					case 0:
						memberData = SingletonMonoBehaviour<GameData>.Instance.FielderList[index-1];
						break;
					case 1:
						memberData = SingletonMonoBehaviour<GameData>.Instance.PitcherList[index-1];
						break;
					case 2:
						memberData = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index-1];
						break;
					case 3:
						memberData = SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index-1];
						break;
					}
					
					MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMember (memberData.SerialId);

					memberImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + memberEntity.PictureId);
					memberImage.color = new Color (memberImage.color.r, memberImage.color.g, memberImage.color.b, 255);
					
					GameObject nameObject = GameObject.Find ("Canvas/RightInfoField/Member/Name");
					Text nameText = nameObject.GetComponent<Text> ();
					nameText.text = memberEntity.Name;

					GameObject gradeObject = GameObject.Find ("Canvas/RightInfoField/Member/Grade");
					Text gradeText = gradeObject.GetComponent<Text> ();
					gradeText.text = memberData.Grade + "年生";

					GameObject dominantArmObject = GameObject.Find ("Canvas/RightInfoField/Member/DominantArm");
					Text dominantArmText = dominantArmObject.GetComponent<Text> ();
					
					// The text comes from the first DominantArmList entry with a matching id. If
					// none matches, the previous text stays.
					foreach(DominantArmEntity da in SingletonMonoBehaviour<DbData>.Instance.DominantArmList){
						if(da.DominantArmId == memberEntity.DominantArm){
							dominantArmText.text = da.DominantArm;
							break;
						}
					}
					
					// 確認用ポップアップの表示
					if (teamSelectFlg) {
						this.index = index;
						this.type = type;
						targetMember = memberEntity;
						SetInteractable (false);
						teamSelectFlg = false;
						Accept.SetActive (true);
					}
				} else {
					// Deselecting makes the frame fully transparent and removes its sprite.
					topFrame.color = new Color (topFrame.color.r, topFrame.color.g, topFrame.color.b, 0);
					topFrame.sprite = null;
				}
			}
		}
	}

	/// <summary>
	/// リストのボタンクラスをリスト格納
	/// </summary>
	private void SetButtonList(){
		// Rows are looked up by name: 1 to 9 for fielders, 1 to 4 for pitchers, 1 to 5 for subs
		// and 1 to 10 for the bench. Names missing from the scene are skipped, so buttonList holds
		// at most 28 entries.
		GameObject gameObject;
		Button button;

		// 野手系選手
		for (int i=1; i < 10; i++) {
			gameObject = GameObject.Find ("Canvas/MemberField/Member/Fielder/FielderStatus/" + i.ToString());
			if (gameObject != null ) {
				button = gameObject.GetComponent<Button>();
				buttonList.Add(button);
			}
		}

		// 投手員選手
		for (int i=1; i < 5; i++) {
			gameObject = GameObject.Find ("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + i.ToString());
			if (gameObject != null ) {
				button = gameObject.GetComponent<Button>();
				buttonList.Add(button);
			}
		}

		// サブメンバー
		for (int i=1; i < 6; i++) {
			gameObject = GameObject.Find ("Canvas/MemberField/Member/Sub/SubStatus/" + i.ToString());
			if (gameObject != null ) {
				button = gameObject.GetComponent<Button>();
				buttonList.Add(button);
			}
		}

		// ベンチメンバー
		for (int i=1; i < 11; i++) {
			gameObject = GameObject.Find ("Canvas/MemberField/Member/Bench/BenchStatus/" + i.ToString());
			if (gameObject != null ) {
				button = gameObject.GetComponent<Button>();
				buttonList.Add(button);
			}
		}
	}

	/// <summary>
	/// ボタンの操作性
	/// </summary>
	/// <param name="interactable">If set to <c>true</c> interactable.</param>
	private void SetInteractable(bool interactable){
		// The Yes, reset and tutorial buttons are not in buttonList, so this only affects the row
		// buttons.
		for (int i = 0; i < buttonList.Count; i++) {
			buttonList[i].interactable = interactable;
		}
	}

	public void OnClick_TutorialYes(){
		// Disabled before the scene change so repeated taps cannot start the change twice.
		TutorialYesButton.interactable = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE ("se_click", 0);
		if(SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible){
			SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
		}
		SceneUtil.SceneChange(TutorialScenesName, CommonConstants.FADE_TIME, Color.black);
	}
	public void OnClick_TutorialNo(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE ("se_cancel", 0);
		// Declining the tutorial goes to MainScenesName with the same fade and leaves the ad as it
		// is.
		SceneUtil.SceneChange(MainScenesName, CommonConstants.FADE_TIME, Color.black);
	}

}
