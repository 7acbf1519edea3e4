/*
 * Drives the team overview screen. It lists fielders, pitchers, two reserve groups and staff, and
 * opens the sub-scenes from the bottom menu. Start reads the shared GameData singleton and chooses
 * which panels, notices and ads to show from the previous scene id and the pending news lists. It
 * then builds the member rows and the condition icons. Two toggle modes, batting-order swap and
 * defence swap, collect two row taps in changeMember. The swap is written back into GameData's
 * lists, saved, and the display, team power and condition icons are refreshed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
#pragma warning disable 169

public class Main2Controller : MonoBehaviour {

	//メニュー押した時の遷移先のシーン名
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


	public GameObject BottomMenu;
	public GameObject BottomBackButton;
	public GameObject Notice;
	public GameObject NewMember;
	public GameObject InfomationPanel;
	public GameObject RightRot;
	public GameObject AdPanel;
	public GameObject Member;
	public GameObject MemberField;
	public GameObject AutoSortInfomationPanel;

	public Button ScoutButton;
	public Button TrainingButton;
	public Button ContributeButton;
	public Button OthersButton;
	public Button CoachButton;
	public Button ManagerButton;

	public Sprite SelectedFrame;

	public Sprite BattingOrderChangeImage0;
	public Sprite BattingOrderChangeImage1;
	public Sprite DefenceChangeImage0;
	public Sprite DefenceChangeImage1;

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
	public Text InfomationText;
	public Text HowToUseText;
	public Button InfomationButton;

	public GameObject ExpExchangeButton;
	public Button ExpExchangeButton2;
	/// <summary>
	/// Button component taken from ExpExchangeButton in Start. It stays locked until SetLabelColor
	/// selects a member while the previous scene was not the experience scene.
	/// </summary>
	Button expExchangButton;
	private GameDataDisplay disp;
	/// <summary>
	/// At most one of these two mode flags is true at a time. Every handler that sets one clears
	/// the other. When both are false, a row tap only highlights and shows the member.
	/// </summary>
	private bool battingOrderChangeFlg;
	private bool defenceChangeFlg;
	/// <summary>
	/// The two picks of a swap. Row 0 or 1 is the pick order. Column 0 holds the member type (0
	/// fielder, 1 pitcher, 2 first reserves, 3 second reserves) and column 1 holds the 1-based row
	/// number.
	/// </summary>
	private int[,] changeMember = new int[2, 2];
	/// <summary>
	/// Number of picks stored in changeMember, from 0 to 2. It goes back to 0 after each swap and
	/// whenever a mode button is pressed.
	/// </summary>
	private int changeCount;
	/// <summary>
	/// Condition-icon objects per group, in row order. Index k belongs to the member at index k of
	/// the matching GameData list.
	/// </summary>
	List<GameObject> rotImageObjectsFielderList;
	List<GameObject> rotImageObjectsPitcherList;
	List<GameObject> rotImageObjectsSubList;
	List<GameObject> rotImageObjectsBenchList;
	/// <summary>
	/// Time Start ran. Update measures the one-second delay before the news panel can be closed
	/// from it.
	/// </summary>
	System.DateTime preGetTime;
	bool wait = false;
	/// <summary>
	/// Set by the first menu button press so that repeated taps cannot start a second scene change.
	/// </summary>
	bool buttonPressed = false;

	void Start () {
		// Taken first so the one-second wait in Update counts from the moment the screen opens.
		preGetTime = System.DateTime.Now;

		expExchangButton = ExpExchangeButton.GetComponent<Button>();
		// Locked until a member row is selected, because the exchange needs a chosen member.
		expExchangButton.interactable = false;
	
		NewMember.SetActive(false);
		Notice.SetActive(false);
		RightRot.SetActive(false);
		AdPanel.SetActive(false);
		AutoSortInfomationPanel.SetActive(false);

		// Coming back from the experience scene keeps the scene ids as they are. Every other entry
		// stamps both ids as the match scene and saves. From here on, PreviousScenesId is either
		// EXPERIENCE or MATCH.
		if(SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != AppData.SCENES_ID_EXPERIENCE){
			SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = AppData.SCENES_ID_MATCH;
			SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = AppData.SCENES_ID_MATCH;
			SingletonMonoBehaviour<GameData>.Instance.Save();
		}

		// Pending news in any of the three lists keeps the info panel open and joins all entries
		// into InfomationText, one per line. The close button stays disabled until Update enables
		// it.
		if(0<SingletonMonoBehaviour<GameData>.Instance.RotInfomationList.Count ||
		   0<SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List.Count ||
		   0<SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList.Count){
			InfomationButton.interactable = false;
			foreach(var topics in SingletonMonoBehaviour<GameData>.Instance.RotInfomationList){
				InfomationText.text = InfomationText.text + topics + "\r\n";
			}
			foreach(var topics2 in SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List){
				InfomationText.text = InfomationText.text + topics2 + "\r\n";
			}
			foreach(var topics3 in SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList){
				InfomationText.text = InfomationText.text + topics3 + "\r\n";
			}
		}else{
			// With no news the panel is hidden at once. The training highlight runs now, when the
			// previous scene is the match scene and training succeeded. With news,
			// OnClick_RotInfomationButton shows the highlight after the panel closes.
			InfomationPanel.SetActive(false);
			if( SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == AppData.SCENES_ID_MATCH
			         && SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess ){
				SetEffect();
			}
			// Cleared here so the highlight plays only once, even if this scene is entered again.
			SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		}

		// Runs whenever the entry was not from the experience scene, because the id was stamped
		// above. It shows the notice, hides the back button and offers the match interstitial.
		if(SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == AppData.SCENES_ID_MATCH){

			Notice.SetActive(true);
			BottomBackButton.SetActive(false);

			// Turn 1 hides the new-member badge first. The scout flag below can still show it, and
			// consumes the flag so the badge appears only once.
			if(1 == SingletonMonoBehaviour<GameData>.Instance.Turn){
				NewMember.SetActive(false);
			}

			if(SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout) {
				NewMember.SetActive(true);
				SingletonMonoBehaviour<GameData>.Instance.CanNewMemberScout = false;

			}
			SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial((int)AppData.InterstitialType.Match);

		}
		// Coming from the experience scene turns the screen into a member picker. The bottom menu
		// and notice are hidden, and the second exchange button waits for a selection.
		if(SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == AppData.SCENES_ID_EXPERIENCE)
		{
			ExpExchangeButton2.interactable = false;

			BottomMenu.SetActive(false);
			Notice.SetActive(false);

			SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial((int)AppData.InterstitialType.ExpToPos);
		}

		Member.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 800f);
		//表示系の初期化
		disp = new GameDataDisplay();
		disp.SetTurnAndPoint();
		disp.SetTeamPower(0);
		disp.SetDefaultAbilityImage(FielderAbilityImage, PitcherAbilityImage, SubAbilityImage, BenchAbilityImage);
		// 表示中のタブ
		FindObjectOfType<DispController>().SetDispImage(SingletonMonoBehaviour<GameData>.Instance.DisplayType);
		disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);
		
		// Pattern 0 runs ChangeValueToSg over the member area after the rows are filled, so it
		// must stay after SetMember.
		if(SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0){
			disp.ChangeValueToSg("Canvas/MemberField/Member", 0);
		}
		disp.SetStaffData();

		// The lists are made fresh here and filled by SetRotImageObjects. SetRotImage depends on
		// them, so the order of these calls matters.
		rotImageObjectsFielderList = new List<GameObject>();
		rotImageObjectsPitcherList = new List<GameObject>();
		rotImageObjectsSubList = new List<GameObject>();
		rotImageObjectsBenchList = new List<GameObject>();

		SetRotImageObjects();
		SetRotImage();
		// Locks only the rows past each group's current member count, so empty slots cannot be
		// tapped.
		SetButtonInteractable(false);
		SingletonMonoBehaviour<GameData>.Instance.Save();
		// The sponsor flag from GameData decides whether ads are disabled. The bottom banner is
		// requested only when it is not already visible.
		SingletonMonoBehaviour<AdGenerationManager>.Instance.Disable = SingletonMonoBehaviour<GameData>.Instance.Sponser;
		if(!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible) {
			SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
		}

	}
	/// <summary>
	/// Polls each frame until one second has passed since Start while the news panel is active. It
	/// then unlocks the panel's button once. The wait flag latches, so the check stops after that.
	/// </summary>
	void Update(){
		//wait for 1sec and enable info button
		if(!wait){
			if(InfomationPanel.activeInHierarchy){
				var timeSpan = System.DateTime.Now - preGetTime;
				if(1d < timeSpan.TotalSeconds) {
					wait = true;
					InfomationButton.interactable = true;
				}
			}
		}
	}

	/// <summary>
	/// Looks up each row's "Rot" child by path. Rows are named 1 to N under each group's status
	/// object. Find returns null for a row missing from the scene, and that null is still added so
	/// that indexes keep matching.
	/// </summary>
	void SetRotImageObjects(){
		for(int i=0; i<AppData.FIELDER_TEAM_NUM; i++){
			GameObject rotImageObject =  GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/"+(i+1).ToString()+"/Rot");
			rotImageObjectsFielderList.Add(rotImageObject);
		}
		for(int i=0; i<AppData.PITCHER_TEAM_NUM; i++){
			GameObject rotImageObject =  GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/"+(i+1).ToString()+"/Rot");
			rotImageObjectsPitcherList.Add(rotImageObject);
		}
		for(int i=0; i<AppData.SUB_MEMBER_NUM; i++){
			GameObject rotImageObject =  GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/"+(i+1).ToString()+"/Rot");
			rotImageObjectsSubList.Add(rotImageObject);
		}
		for(int i=0; i<AppData.BENCH_MEMBER_NUM; i++){
			GameObject rotImageObject =  GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/"+(i+1).ToString()+"/Rot");
			rotImageObjectsBenchList.Add(rotImageObject);
		}

	}
	//表示用
	void SetRotImage(){
		// Walks the four groups in order: fielder, pitcher, first reserves, second reserves. Each
		// row object is paired with the member at the same index.
		for(int i=0; i<4; i++){
			int num = 0;
			List<GameObject> rotObject = new List<GameObject>();
			List<MemberData> memberList = new List<MemberData>();
			switch(i){
				case 0:
					rotObject = rotImageObjectsFielderList;
					memberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
					break;
				case 1:
					rotObject = rotImageObjectsPitcherList;
					memberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
					break;
				case 2:
					rotObject = rotImageObjectsSubList;
					memberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
					break;
				case 3:
					rotObject = rotImageObjectsBenchList;
					memberList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
					break;
			}

			foreach(var rotImage in rotObject){
				rotImage.SetActive(true);
				Image image = rotImage.GetComponent<Image>();
				// A row past the end of the member list, or holding a null member, is hidden.
				// Example: with 9 row objects and 7 members, rows 8 and 9 are hidden.
				if(num < memberList.Count && memberList[num] != null){
					// NORMAL hides the icon, and the good and bad states load their icon sprite.
					// Any other Rot value leaves the icon active with the sprite it already had.
					switch(memberList[num].Rot){
						case AppData.NORMAL:
							rotImage.SetActive(false);
							break;
						case AppData.GOOD_CONDITION:
							image.sprite = Resources.Load<Sprite>(AppData.ICON_ROT1_ROAD);
							break;
						case AppData.BAD_CONDITION:
							image.sprite = Resources.Load<Sprite>(AppData.ICON_ROT2_ROAD);
							break;
					}

				}else{
					rotImage.SetActive(false);
				}
				num++;
			}
		}
	}
	/// <summary>
	/// Sets interactability only for the empty slots. Each loop starts at the group's member count
	/// and runs to its capacity. Example: 7 fielders and a capacity of 9 touches rows 8 and 9 only,
	/// and a full group touches none.
	/// </summary>
	void SetButtonInteractable(bool flg){
		for(int i=SingletonMonoBehaviour<GameData>.Instance.FielderList.Count; i<AppData.FIELDER_TEAM_NUM; i++){
			GameObject fielder =  GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/"+(i+1).ToString());
			Button fielderButton = fielder.GetComponent<Button>();
			fielderButton.interactable = flg;
		}
		for(int i=SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i<AppData.PITCHER_TEAM_NUM; i++){
			GameObject pitcher =  GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/"+(i+1).ToString());
			Button pitcherButton = pitcher.GetComponent<Button>();
			pitcherButton.interactable = flg;
		}
		for(int i=SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i<AppData.SUB_MEMBER_NUM; i++){
			GameObject sub =  GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/"+(i+1).ToString());
			Button subButton = sub.GetComponent<Button>();
			subButton.interactable = flg;
		}
		for(int i=SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i<AppData.BENCH_MEMBER_NUM; i++){
			GameObject bench =  GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/"+(i+1).ToString());
			Button benchButton = bench.GetComponent<Button>();
			benchButton.interactable = flg;
		}
	}
	//特訓を行った際
	void SetEffect(){

		// Covers three groups (fielder, pitcher, first reserves) and tries rows 1 to
		// FIELDER_TEAM_NUM in each. Find returns null for rows that do not exist, and those are
		// skipped.
		for(int i=0; i<3; i++){
			string dataString = string.Empty;
			switch(i){
				case 0:
					dataString = AppData.FIELDER_TEAM_ROAD;
					break;
				case 1:
					dataString = AppData.PITCHER_TEAM_ROAD;
					break;
				case 2:
					dataString = AppData.SUB_MEMBER_ROAD;
					break;
			}
			for(int j=1; j<AppData.FIELDER_TEAM_NUM+1; j++){
				GameObject gameobject;
				// Each of the three trained stats is highlighted only if its type matches the tab
				// being shown. Its index picks the "DataN" text under every row.
				if(SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type == SingletonMonoBehaviour<GameData>.Instance.DisplayType){
					gameobject =  GameObject.Find(dataString + j + "/Data"+ SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index);
					if(gameobject != null){
						Effect(gameobject);
					}
				}
				if(SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type == SingletonMonoBehaviour<GameData>.Instance.DisplayType){
					gameobject =  GameObject.Find(dataString + j + "/Data"+ SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index);
					if(gameobject != null){
						Effect(gameobject);
					}
				}
				if(SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type == SingletonMonoBehaviour<GameData>.Instance.DisplayType){
					gameobject =  GameObject.Find(dataString + j + "/Data"+ SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index);
					if(gameobject != null){
						Effect(gameobject);
					}
				}
			}
		}
	}
	/// <summary>
	/// Marks a trained stat in red bold and scales it to 1.5 over one second. iTween then calls
	/// OnCompleteHandler on this controller with the same object.
	/// </summary>
	void Effect(GameObject data){
		Text text = data.GetComponent<Text>();
		text.color = Color.red;
		text.fontStyle = FontStyle.Bold;
		iTween.ScaleTo( data,iTween.Hash("scale",new Vector3(1.5f , 1.5f , 0f),"time",1f,"oncomplete","OnCompleteHandler","oncompleteparams",data,"oncompletetarget", this.gameObject));
	}
	public void OnCompleteHandler(GameObject data)
	{
		// Second half of the pulse. It scales back to normal size over one second and restores the
		// normal font style. The red colour set in Effect stays.
		iTween.ScaleTo(data, iTween.Hash("scale", new Vector3(1f, 1f, 0f), "time", 1f));
		Text text = data.GetComponent<Text>();
		text.fontStyle = FontStyle.Normal;
	}
				
	/****以下メニューのメソッド一覧****/

	//メニュー押した時の処理
	//コーチボタンを押した時
	public void OnClick_CoachSelectButton(){
		// A second tap, even on another menu button, returns here because the first one has
		// already started a scene change.
		if(buttonPressed)
		{
			return;
		}
		buttonPressed = true;
		
		CoachButton.interactable = false;
		// Each menu exit clears TrainingSuccess so the highlight does not play again when this
		// screen returns.
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		SceneUtil.SceneChange(CoachSelectScenesName, CommonConstants.FADE_TIME, Color.black);

	}
	//査定ボタンを押した時
	public void OnClick_ManagerSelectButton(){
		if(buttonPressed)
		{
			return;
		}
		buttonPressed = true;
		
		ManagerButton.interactable = false;
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		SceneUtil.SceneChange(ManagerScenesName, CommonConstants.FADE_TIME, Color.black);

	}
	//ボタンを押した時
	public void OnClick_ExpExChangeButton(){

		if(buttonPressed)
		{
			return;
		}
		buttonPressed = true;
		
		// Either of the two exchange buttons may be the one in use, depending on the previous
		// scene. Each is locked only if it exists and is active.
		if(expExchangButton != null && expExchangButton.isActiveAndEnabled){
			expExchangButton.interactable = false;
		}
		if(ExpExchangeButton2 != null && ExpExchangeButton2.isActiveAndEnabled){
			ExpExchangeButton2.interactable = false;
		}
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		// Unlike most menu buttons, this call and the training one pass only the scene name to
		// SceneChange, without the fade time and colour.
		SceneUtil.SceneChange(ExpExchangeScenesName);
	}

	//スカウトボタンを押した時
	public void OnClick_ScoutButton(){
		if(buttonPressed)
		{
			return;
		}
		buttonPressed = true;
		
		ScoutButton.interactable = false;
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		SceneUtil.SceneChange(ScoutScenesName, CommonConstants.FADE_TIME, Color.black);


	}
	//特訓ボタンを押した時
	public void OnClick_TrainingButton(){
		if(buttonPressed)
		{
			return;
		}
		buttonPressed = true;
		
		TrainingButton.interactable = false;
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		SceneUtil.SceneChange(TrainingScenesName);
	}
	//貢献ボタンを押した時
	public void OnClick_ContributeButton(){
		if(buttonPressed)
		{
			return;
		}
		buttonPressed = true;
		
		ContributeButton.interactable = false;
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		SceneUtil.SceneChange(ContributeScenesName,CommonConstants.FADE_TIME,Color.black);
	}
	//その他ボタンを押した時
	public void OnClick_OthersButton(){
		if(buttonPressed)
		{
			return;
		}
		buttonPressed = true;
		
		OthersButton.interactable = false;
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		SceneUtil.SceneChange(OthersScenesName, CommonConstants.FADE_TIME, Color.black);
	}
	//戻るボタンを押した時
	public void OnClick_BackButton(){
		// Leaves for the match scene with the cancel sound. This handler has no buttonPressed
		// check.
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CANCEL);
		SceneUtil.SceneChange(MatchScenesName, CommonConstants.FADE_TIME, Color.black);
	}
	/// <summary>
	/// Toggles batting-order swap mode by checking the button's current sprite. Any half-made
	/// selection is cleared in both directions.
	/// </summary>
	public void OnClick_BattingOrderChangeButton(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		ResetMemberSelect();
		changeMember = new int[2,2];
		changeCount = 0;
		Image image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");
		if(image.sprite.Equals(BattingOrderChangeImage0)){
			HowToUseText.text = "入れ替えたい選手２名をタップしてください。打順のほか、投手→野手、控え→野手なども自由に入れ替えができます。";
			// Defence mode had locked the pitcher and reserve rows. They are unlocked here and the
			// empty slots locked again before the mode switches.
			if(defenceChangeFlg){
				Setinteractable(1,true);
				Setinteractable(2,true);
				Setinteractable(3,true);
				SetButtonInteractable(false);
			}
			battingOrderChangeFlg = true;
			defenceChangeFlg = false;
			// Resets both mode buttons to their idle sprites first, so only this button shows as
			// active.
			ResetChangeDispImage();
			image.sprite = BattingOrderChangeImage1;
		}else{
			HowToUseText.text = string.Empty;
			battingOrderChangeFlg = false;
			defenceChangeFlg = false;
			image.sprite = BattingOrderChangeImage0;
			SetButtonInteractable(false);
		}
	}
	/// <summary>
	/// Pitcher and reserve rows are locked before the toggle, so only the fielders can be picked in
	/// defence mode. Turning the mode off unlocks them and relocks the empty slots.
	/// </summary>
	public void OnClick_DefenceChangeButton(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		//ボタンの有効無効処理を挟む
		Setinteractable(1,false);
		Setinteractable(2,false);
		Setinteractable(3,false);
		ResetMemberSelect();
		changeMember = new int[2,2];
		changeCount = 0;
		Image image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");
		if(image.sprite.Equals(DefenceChangeImage0)){
			HowToUseText.text = "野手９人の中でポジション入れ替えたい選手２名をタップしてください。";
			defenceChangeFlg = true;
			battingOrderChangeFlg = false;
			ResetChangeDispImage();
			image.sprite = DefenceChangeImage1;
		}else{
			HowToUseText.text = string.Empty;
			defenceChangeFlg = false;
			battingOrderChangeFlg = false;
			image.sprite = DefenceChangeImage0;
			Setinteractable(1,true);
			Setinteractable(2,true);
			Setinteractable(3,true);
			SetButtonInteractable(false);
		}
	}
	/// <summary>
	/// Only opens the confirmation panel. The follow-up happens in OnClick_AutoSortInfomationYes or
	/// No.
	/// </summary>
	public void OnClick_AutoSortButton(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		AutoSortInfomationPanel.SetActive(true);
	}
	/// <summary>
	/// Closes the news panel and plays any pending training highlight. Replacing the three news
	/// lists with empty ones keeps the panel from opening again on the next Start.
	/// </summary>
	public void OnClick_RotInfomationButton(){
		if( SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess ){
			SetEffect();
		}
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
		InfomationPanel.SetActive(false);
		SingletonMonoBehaviour<GameData>.Instance.RotInfomationList = new List<string>();
		SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List = new List<string>();
		SingletonMonoBehaviour<GameData>.Instance.NewMemberAndStaffInfomationList = new List<string>();

	}

	/// <summary>
	/// Index 0 to 3 selects fielder, pitcher, first reserves or second reserves, and every row in
	/// that group is set to flg. Because the branches are chained with else-if, index 4 only
	/// reaches the fielder branch.
	/// </summary>
	void Setinteractable(int index,bool flg){
		//野手
		if(index == 0 || index == 4){
			for(int i=0; i<AppData.FIELDER_TEAM_NUM; i++){
				GameObject fielder =  GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/"+(i+1).ToString());
				Button fielderButton = fielder.GetComponent<Button>();
				fielderButton.interactable = flg;
			}
		}
		//投手
		else if(index == 1 || index == 4){
			for(int i=0; i<AppData.PITCHER_TEAM_NUM; i++){
				GameObject pitcher =  GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/"+(i+1).ToString());
				Button pitcherButton = pitcher.GetComponent<Button>();
				pitcherButton.interactable = flg;
			}
		}
		//控一
		else if(index == 2 || index == 4){
			for(int i=0; i<AppData.SUB_MEMBER_NUM; i++){
				GameObject sub =  GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/"+(i+1).ToString());
				Button subButton = sub.GetComponent<Button>();
				subButton.interactable = flg;
			}
		}
		//控二
		else if(index == 3 || index == 4){
			for(int i=0; i<AppData.BENCH_MEMBER_NUM; i++){
				GameObject bench =  GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/"+(i+1).ToString());
				Button benchButton = bench.GetComponent<Button>();
				benchButton.interactable = flg;
			}
		}
	}

	/// <summary>
	/// Puts both mode buttons back to their idle sprites without changing the mode flags.
	/// </summary>
	void ResetChangeDispImage(){
		Image image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");
		image.sprite = BattingOrderChangeImage0;
		image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");
		image.sprite = DefenceChangeImage0;
	}
	//メンバー配置の入れ替えを行わせるメソッド
	public void OnClick_MemberRow(int memberType, int num){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		ExpExchangeController.UpdateMemberPosition = new List<int>();
		ExpExchangeController.UpdateMemberPosition.Add(memberType);
		ExpExchangeController.UpdateMemberPosition.Add(num);

		if(battingOrderChangeFlg && !defenceChangeFlg){
			// Picks are stored and highlighted until two are held. The swap runs on the tap that
			// brings changeCount to 2.
			if(changeCount < 2){
				SetLabelColor(memberType,num,true);
				changeMember[changeCount,0] = memberType;
				changeMember[changeCount,1] = num;
				changeCount ++;
			}
			if(2 <= changeCount){

				List<MemberData> changeMemberData = new List<MemberData>();
				// Takes references to both picked members before any list changes. Rows are
				// 1-based, so the list index is num minus 1.
				for(int i=0; i<2; i++){
					switch(changeMember[i,0]){
					case 0:
						changeMemberData.Add(SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[i,1]-1]);
						break;
					case 1:
						changeMemberData.Add(SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[i,1]-1]);
						break;
					case 2:
						changeMemberData.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[i,1]-1]);
						break;
					case 3:
						changeMemberData.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[i,1]-1]);
						break;
					}
				}
				// Positions are read before the swap. Each moved member is then written into the
				// other member's slot.
				int changeBaforePosition  = changeMemberData[0].Position;
				int changeAfterPosition = changeMemberData[1].Position;
				switch(changeMember[0,0]){
				case 0:
					SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[0,1]-1]=changeMemberData[1];
					// When both picks are fielders, only the batting order changes and each player
					// keeps their own Position. Otherwise the incoming member takes the outgoing
					// one's Position. Example: a pitcher at position 1 swapped with a fielder at
					// position 6 leaves the fielder slot holding the pitcher with position 6.
					if(!(changeMember[0,0]==0&&changeMember[1,0]==0)){
						SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[0,1]-1].Position = changeBaforePosition;
					}
					break;
				case 1:
					SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[0,1]-1]=changeMemberData[1];
					if(!(changeMember[0,0]==0&&changeMember[1,0]==0)){
						SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[0,1]-1].Position = changeBaforePosition;
					}
					break;
				case 2:
					SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[0,1]-1]=changeMemberData[1];
					if(!(changeMember[0,0]==0&&changeMember[1,0]==0)){
						SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[0,1]-1].Position = changeBaforePosition;
					}
					break;
				case 3:
					SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[0,1]-1]=changeMemberData[1];
					if(!(changeMember[0,0]==0&&changeMember[1,0]==0)){
						SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[0,1]-1].Position = changeBaforePosition;
					}
					break;
				}
				switch(changeMember[1,0]){
				case 0:
					SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[1,1]-1]=changeMemberData[0];
					if(!(changeMember[0,0]==0&&changeMember[1,0]==0)){
						SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[1,1]-1].Position = changeAfterPosition;
					}
					break;
				case 1:
					SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[1,1]-1]=changeMemberData[0];
					if(!(changeMember[0,0]==0&&changeMember[1,0]==0)){
						SingletonMonoBehaviour<GameData>.Instance.PitcherList[changeMember[1,1]-1].Position = changeAfterPosition;
					}
					break;
				case 2:
					SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[1,1]-1]=changeMemberData[0];
					if(!(changeMember[0,0]==0&&changeMember[1,0]==0)){
						SingletonMonoBehaviour<GameData>.Instance.SubMember1List[changeMember[1,1]-1].Position = changeAfterPosition;
					}
					break;
				case 3:
					SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[1,1]-1]=changeMemberData[0];
					if(!(changeMember[0,0]==0&&changeMember[1,0]==0)){
						SingletonMonoBehaviour<GameData>.Instance.SubMember2List[changeMember[1,1]-1].Position = changeAfterPosition;
					}
					break;
				}

				// Saves, redraws the rows and team power, and clears the highlights. The condition
				// icons are rebuilt because the members moved between rows.
				SingletonMonoBehaviour<GameData>.Instance.Save();
				disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);
				if(SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0){
					disp.ChangeValueToSg("Canvas/MemberField/Member", 0);
				}
				ResetMemberSelect();
				changeCount = 0;
				//総合力の更新
				disp.SetTeamPower(0);

				//ローテ
				SetRotImage();
			}
		}else if(defenceChangeFlg && !battingOrderChangeFlg){
			if(changeCount < 2){
				SetLabelColor(memberType,num,true);
				changeMember[changeCount,0] = memberType;
				changeMember[changeCount,1] = num;
				changeCount ++;
			}
			if(2 <= changeCount){
				// Both positions are read from deep copies taken before any write. This keeps the
				// first assignment from changing the value the second one reads.
				List<MemberData> dataList = new List<MemberData>();
				List<MemberData> dataList2 = new List<MemberData>();
				for(int i=0; i<2; i++){
					dataList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
					dataList2.Add(dataList[changeMember[i,1]-1]);
				}
				// Defence mode swaps only Position values inside FielderList. The members stay in
				// their batting-order rows. Example: rows 2 and 5 with positions 4 and 8 end up
				// with 8 and 4.
				SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[0,1]-1].Position=dataList2[1].Position;
				SingletonMonoBehaviour<GameData>.Instance.FielderList[changeMember[1,1]-1].Position=dataList2[0].Position;
				SingletonMonoBehaviour<GameData>.Instance.Save();
				disp.SetMember(SingletonMonoBehaviour<GameData>.Instance.DisplayType, 0);
				if(SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0){
					disp.ChangeValueToSg("Canvas/MemberField/Member", 0);
				}
				ResetMemberSelect();
				changeCount = 0;
				//総合力の更新
				disp.SetTeamPower(0);

				//ローテ
				SetRotImage();
			}
		}else{
			// With no mode active, a tap clears earlier highlights and selects just this row.
			// SetLabelColor then fills the info panel.
			ResetMemberSelect();
			SetLabelColor(memberType,num,true);
		}
	}
	/// <summary>
	/// Clears the highlight frame on every row of all four groups, 1 through each group's capacity.
	/// </summary>
	private void ResetMemberSelect(){
		for(int i=0; i< 4; i++){
			int num;
			switch(i){
				case 0:
					num = AppData.FIELDER_TEAM_NUM;
					break;
				case 1:
					num = AppData.PITCHER_TEAM_NUM;
					break;
				case 2:
					num = AppData.SUB_MEMBER_NUM;;
					break;
				default:
					num = AppData.BENCH_MEMBER_NUM;
					break;				
			}
			for(int j=1; j< num+1; j++){
				SetLabelColor(i,j,false);
			}
		}
	}
	/// <summary>
	/// These four wrappers give each group's row buttons a single-argument handler that passes the
	/// fixed type code on.
	/// </summary>
	public void OnClick_FieldMemberRow(int num){
		OnClick_MemberRow(0,num);
	}
	public void OnClick_PitcherMemberRow(int num){
		OnClick_MemberRow(1,num);
	}
	public void OnClick_SubMemberRow(int num){
		OnClick_MemberRow(2,num);
	}
	public void OnClick_BenchMemberRow(int num){
		OnClick_MemberRow(3,num);
	}

	/// <summary>
	/// Highlights or clears a row's "Frame". Selecting a row also fills the right-hand panel with
	/// the member's picture, name, grade, dominant arm and condition icon.
	/// </summary>
	private void SetLabelColor(int type, int index, bool selected){
		GameObject button = null;

		switch (type) {
			case 0:
				button = GameObject.Find("Canvas/MemberField/Member/Fielder/FielderStatus/" + index.ToString() + "/Frame");
				break;
			case 1:
				button = GameObject.Find("Canvas/MemberField/Member/Pitcher/PitcherStatus/" + index.ToString() + "/Frame");
							break;
			case 2:
				button = GameObject.Find("Canvas/MemberField/Member/Sub/SubStatus/" + index.ToString() + "/Frame");
				break;
			case 3:
				button = GameObject.Find("Canvas/MemberField/Member/Bench/BenchStatus/" + index.ToString() + "/Frame");
				break;
		}
		
		// A row missing from the scene gives a null Find result, and then nothing happens.
		if (button != null) 
		{
			Image image = button.GetComponent<Image>();
			if (selected == true) 
			{
				image.sprite = SelectedFrame;
				image.color = new Color (image.color.r, image.color.g, image.color.b, 255f);
				
				//setNameInfo
				GameObject rightField = GameObject.Find("Canvas/RightInfoField/Member/BackImage");
				Image rightFieldImage = rightField.GetComponent<Image> ();
				rightFieldImage.color = new Color (rightFieldImage.color.r, rightFieldImage.color.g, rightFieldImage.color.b, 255f);
				
				GameObject memberImageObject = GameObject.Find ("Canvas/RightInfoField/Member/BackImage/MemberImage");
				Image memberImage = memberImageObject.GetComponent<Image> ();
				// The member is read from the GameData list for the row, so the row must hold a
				// member. Its SerialId is used to look up the picture, name and arm in DbData.
				MemberData member = new MemberData ();
				
				switch (type) {
					case 0:
						member = SingletonMonoBehaviour<GameData>.Instance.FielderList [index - 1];
						break;
					case 1:
						member = SingletonMonoBehaviour<GameData>.Instance.PitcherList [index - 1];
						break;
					case 2:
						member = SingletonMonoBehaviour<GameData>.Instance.SubMember1List [index - 1];
						break;
					case 3:
						member = SingletonMonoBehaviour<GameData>.Instance.SubMember2List [index - 1];
						break;
				}

				MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId);


				memberImage.sprite = Resources.Load<Sprite> (AppData.MEMBER_PICTURE_FILE_ROOT + memberEntity.PictureId);
				memberImage.color = new Color (memberImage.color.r, memberImage.color.g, memberImage.color.b, 255f);
								
				GameObject memberNameObject = GameObject.Find ("Canvas/RightInfoField/Member/Name");
				Text memberName = memberNameObject.GetComponent<Text> ();
				memberName.text = memberEntity.Name;
				
				GameObject gradeObject = GameObject.Find ("Canvas/RightInfoField/Member/Grade");
				Text grade = gradeObject.GetComponent<Text> ();
				grade.text = member.Grade + "年生";
				
				GameObject dominantArmObject = GameObject.Find ("Canvas/RightInfoField/Member/DominantArm");
				Text dominantArm = dominantArmObject.GetComponent<Text> ();
				// Linear search of the arm table. If no id matches, the text keeps its previous
				// value.
				foreach (DominantArmEntity dominantArmEntity in SingletonMonoBehaviour<DbData>.Instance.DominantArmList)
				{
					if (dominantArmEntity.DominantArmId == memberEntity.DominantArm) 
					{
						dominantArm.text = dominantArmEntity.DominantArm;
						break;
					}
				}

				//ローテ
				switch(member.Rot){
					case AppData.NORMAL:
						if(RightRot.activeInHierarchy){
							RightRot.SetActive(false);
						}
						break;
					case AppData.GOOD_CONDITION:
						if(!RightRot.activeInHierarchy){
							RightRot.SetActive(true);
						}
						RightRot.GetComponent<Image>().sprite = Resources.Load<Sprite>(AppData.ICON_ROT1_ROAD);
						break;
					case AppData.BAD_CONDITION:
						if(!RightRot.activeInHierarchy){
							RightRot.SetActive(true);
						}
						RightRot.GetComponent<Image>().sprite = Resources.Load<Sprite>(AppData.ICON_ROT2_ROAD);
						break;
					default:
						break;
				}
											
				//経験点交換ボタン
				if(SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != AppData.SCENES_ID_EXPERIENCE){
					expExchangButton.interactable = true;
				}else{
					ExpExchangeButton2.interactable = true;
				}

			} else {
				// A cleared row gets a fully transparent frame and no sprite.
				image.color = new Color (image.color.r, image.color.g, image.color.b, 0f);
				image.sprite = null;
			}
		}
	}

	public void OnClick_AdButton(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		AdPanel.SetActive(true);
	}
	/// <summary>
	/// Yes and No both just close the ad panel. They differ only in the sound played.
	/// </summary>
	public void OnClick_AdButtonYes(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CLICK);
		AdPanel.SetActive(false);
	}
	public void OnClick_AdButtonNo(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CANCEL);
		AdPanel.SetActive(false);
	}
	/// <summary>
	/// Closes the panel and ends whichever swap mode is active, checking both the sprite and the
	/// flag. It then refreshes locks, condition icons and team power from the current GameData
	/// lists.
	/// </summary>
	public void OnClick_AutoSortInfomationYes(){
		AutoSortInfomationPanel.SetActive(false);
		Image image = GameObjectUtil.GetImageComponent("Canvas/RightButtons/BattingOrderChangeButton");
		if(image.sprite == BattingOrderChangeImage1 && battingOrderChangeFlg){
			HowToUseText.text = string.Empty;
			image.sprite = BattingOrderChangeImage0;
			battingOrderChangeFlg = false;
			defenceChangeFlg = false;
			SetButtonInteractable(false);
		}
		Image image2 = GameObjectUtil.GetImageComponent("Canvas/RightButtons/DefenceChangeButton");
		if(image2.sprite == DefenceChangeImage1 && defenceChangeFlg){
			HowToUseText.text = string.Empty;
			image2.sprite = DefenceChangeImage0;
			defenceChangeFlg = false;
			battingOrderChangeFlg = false;
		}
		// The sort may change the list sizes: every row is unlocked and the empty ones locked again.
		//ボタンの有効無効処理を挟む
		Setinteractable(0,true);
		Setinteractable(1,true);
		Setinteractable(2,true);
		Setinteractable(3,true);
		SetButtonInteractable(false);
		//ローテ
		SetRotImage();
		//総合力の更新
		disp.SetTeamPower(0);
	}
	public void OnClick_AutoSortInfomationNo(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundData.SE_CANCEL);
		AutoSortInfomationPanel.SetActive(false);
	}
	//能力ボタン用
	public void OnClick_FielderAbilityButton(){
		// The four ability buttons each put an explanation of their ability columns in the help
		// text line.
		HowToUseText.text = "ミ＝ミート、パ＝パワー、走＝走力、肩＝肩力、守＝守備力です。この能力が高いほど総＝野手総合力が上がります。";
	}
	public void OnClick_PitcherAbilityButton(){
		HowToUseText.text = "速＝球速、コ＝コントロール、ス＝スタミナ、矢印＝各方向変化球。この能力が高いほど総＝投手総合力が上がります。";

	}
	public void OnClick_DefenceAbilityButton(){
		HowToUseText.text = "各ポジションの適性です。誰がどこのポジションを守るかでチーム力が変わります。";

	}
	public void OnClick_BattingAbilitButton(){
		HowToUseText.text = "打順の適性です。上＝上位打線、ク＝クリーンナップ、下＝下位打線です。誰がどこを打つかでチーム力が変わります。";

	}
}
