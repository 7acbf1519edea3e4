/*
 * Runs one training session: the player picks one of six drills, a bar slides along a track, and a
 * tap stops it. The stop position is graded against five coloured zones into one of four outcomes.
 * The three better outcomes award points and raise three stats on every member who has not left,
 * scaled by several growth multipliers. Result lines are paged into a TextController. After Update
 * has saved, a click hands off to TrainingNextScenesProcess. The order matters: SetUpStatusData
 * fills the drill's stat fields before Judge and UpdateStatus read them, and GetSize must run
 * before DefaultPosition and TargetMove use the sizes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainingController : MonoBehaviour {
	/// <summary>
	/// Scene loaded by OnClick_BackButton.
	/// </summary>
	public string MainScenesName;
	public string Main2ScenesName;
	public string MainScenesBgm1;
	public string MainScenesBgm2;
	public string MainScenesBgm3;
	public string EventScenesName;
	public string EventScenesBgm;
	public string MatchScenesName;
	public string MatchScenesBgm;

	/// <summary>
	/// Panel holding the bar minigame; it is hidden in Start and shown once a drill is confirmed.
	/// </summary>
	public GameObject training;
	public GameObject trainingButtonGroup1;
	public GameObject trainingButtonGroup2;
	public GameObject trainingInfo;
	/// <summary>
	/// Five coloured bands whose widths GetSize reads and whose positions DefaultPosition sets;
	/// stopZone1 is the innermost, highest-scoring band.
	/// </summary>
	public GameObject stopZone1;
	public GameObject stopZone2;
	public GameObject stopZone3;
	public GameObject stopZone4;
	public GameObject stopZone5;
	/// <summary>
	/// The moving bar; TargetMove advances its localPosition.x and Judge measures it against the
	/// zones.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// The track; its width and x centre give moveZoneMin and moveZoneMax.
	/// </summary>
	public GameObject moveZone;
	/// <summary>
	/// The first-stage buttons A1 to F1 select drills 1 to 6; the matching second-stage buttons A2
	/// to F2 confirm that drill.
	/// </summary>
	public GameObject trainingA1Button;
	public GameObject trainingB1Button;
	public GameObject trainingC1Button;
	public GameObject trainingD1Button;
	public GameObject trainingE1Button;
	public GameObject trainingF1Button;
	public GameObject trainingA2Button;
	public GameObject trainingB2Button;
	public GameObject trainingC2Button;
	public GameObject trainingD2Button;
	public GameObject trainingE2Button;
	public GameObject trainingF2Button;
	public GameObject trainingInfoText;
	public GameObject bottomBackButton;

	public GameObject result;
	public GameObject trainingInfoTextObj;
	public GameObject TapButton;
	/// <summary>
	/// One icon per stat in the order Meet, Power, Run, Throw, Defence, Speed, Control, Stamina,
	/// BreakingBall, filled by SetTrainingInfo.
	/// </summary>
	public Image Up1Image;
	public Image Up2Image;
	public Image Up3Image;
	public Image Up4Image;
	public Image Up5Image;
	public Image Up6Image;
	public Image Up7Image;
	public Image Up8Image;
	public Image Up9Image;
	/// <summary>
	/// Set by SetUpStatusData; SetTrainingInfo reads its degree fields, so SetUpStatusData must run
	/// first.
	/// </summary>
	private TrainingEntity trainingData;

	private Text gameInfo;
	/// <summary>
	/// Distance per frame, with the sign giving direction; TargetMove flips it at the walls and
	/// Judge sets it to zero.
	/// </summary>
	private float moveSpeed;
	/// <summary>
	/// Track edges in local space, computed by GetSize and compared with the bar and zone
	/// localPositions.
	/// </summary>
	private float moveZoneMin;
	private float moveZoneMax;
	/// <summary>
	/// Full widths of the zones, whereas targetSize holds half of the bar's width.
	/// </summary>
	private float stopZone1Size;
	private float stopZone2Size;
	private float stopZone3Size;
	private float stopZone4Size;
	private float stopZone5Size;
	/// <summary>
	/// Half the bar width, so the bar's edge rather than its centre stops at the walls.
	/// </summary>
	private float targetSize;
	private float successZoneSize;
	/// <summary>
	/// Set last in SelectDifficulty; it gates both bar movement and the final scene change in
	/// Update.
	/// </summary>
	private bool defaultFlg = false; //初期化したかどうか
	private bool finishFlg = false;	//プレイヤーが停止させたかどうか
	private bool confirmFlg = false;
	/// <summary>
	/// 0 or 1, drawn in Start; it selects the zone layout in DefaultPosition, the motion in
	/// TargetMove and the grading in Judge.
	/// </summary>
	private int trainingType;
	/// <summary>
	/// The first of three (label, stat type, base gain) triples set by SetUpStatusData and consumed
	/// by UpdateStatus.
	/// </summary>
	private string upStatus1Name;
	private MemberEntity.StatusType upStatus1type;
	private int upStatus1;
	private string upStatus2Name;
	private MemberEntity.StatusType upStatus2type;
	private int upStatus2;
	private string upStatus3Name;
	private MemberEntity.StatusType upStatus3type;
	private int upStatus3;
	private string resultStatusText;
	/// <summary>
	/// Collects the outcome header from Judge and the per-member gain lines from UpdateStatus;
	/// Judge then pages it for display.
	/// </summary>
	private List<string> allResultStatusList;
	private Text allResultStatusText;
	/// <summary>
	/// Set when the scene change starts, so later clicks cannot trigger it again.
	/// </summary>
	private bool lockFlg = false;
	/// <summary>
	/// Raised by OnClick_TapButton and consumed once by Update, which performs the save.
	/// </summary>
	private bool saveFlg = false;
	/// <summary>
	/// The click that continues is accepted only after this is set by Update's save.
	/// </summary>
	private bool isSaveFinished = false;
	/// <summary>
	/// -1 means no drill is chosen, and 1 to 6 mean drills A to F; each confirm button acts only
	/// when the value matches its drill.
	/// </summary>
	private int selectingTraining = -1;
	/// <summary>
	/// Assigned only in Judge. Update reads it only after finishFlg is set, which happens right
	/// after Judge, so it is assigned by then.
	/// </summary>
	private TextController textController;

	/// <summary>
	/// Picture shown in the info panel for drills 1 to 6 in turn.
	/// </summary>
	public Sprite TrainingImage1;
	public Sprite TrainingImage2;
	public Sprite TrainingImage3;
	public Sprite TrainingImage4;
	public Sprite TrainingImage5;
	public Sprite TrainingImage6;

	/// <summary>
	/// Records the scene, saves once, hides every panel except the first-stage buttons, picks the
	/// minigame type, resets the success flag and shows ads.
	/// </summary>
	void Start()
	{
		//シーン情報保存
		SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = SceneNumber.TRAINING_NO;
		SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = SceneNumber.TRAINING_NO;
		// The save stores IsEndTraining as false; Update stores true and saves again only after
		// the bar is stopped.
		SingletonMonoBehaviour<GameData>.Instance.IsEndTraining = false;
		SingletonMonoBehaviour<GameData>.Instance.Save();

		// The minigame, the confirm buttons, the info panel and the result panel stay hidden until
		// the player acts.
		training.SetActive(false);
		trainingA2Button.SetActive(false);
		trainingB2Button.SetActive(false);
		trainingC2Button.SetActive(false);
		trainingD2Button.SetActive(false);
		trainingE2Button.SetActive(false);
		trainingF2Button.SetActive(false);
		trainingInfo.SetActive(false);
		result.SetActive(false);

		//トレーニングの数字を決める
		trainingType = UnityEngine.Random.Range(0, 2); //0が縮小タイプ、1が同時タイプ

		GameDataDisplay gameDataDisplay = new GameDataDisplay();
		gameDataDisplay.SetTurnAndPoint();
		//成功失敗判定用のフラグ
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

		// Created here so Judge and UpdateStatus can append to it.
		allResultStatusList = new List<string>();

		//ADG広告表示
		if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
		{
			SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
		}
		SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
	}

	/// <summary>
	/// Three steps run each frame in a fixed order: the pending save, the click that continues, and
	/// then bar movement.
	/// </summary>
	void Update()
	{
		if (saveFlg) //停止ボタンが押されるまでは実行しない
		{
			// Cleared before saving so the save runs once, on the frame after the tap rather than
			// inside the button handler.
			saveFlg = false;
			SingletonMonoBehaviour<GameData>.Instance.IsEndTraining = true;
			SingletonMonoBehaviour<GameData>.Instance.Save();
			isSaveFinished = true;
		}

		//リザルト画面表示後で画面をタッチしたときにシーン交代
		if (lockFlg == false && defaultFlg && isSaveFinished && finishFlg && textController.IsCompleteDisplayAllTexts && Input.GetMouseButtonDown((int)MouseButton.LEFT_CLICK))
		{
			// Reached only when the bar has been stopped, the save is done, all result text has
			// been shown and the left button goes down this frame.
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
			lockFlg = true;
			// The next scene is chosen by another component on the same GameObject.
			gameObject.GetComponent<TrainingNextScenesProcess>().NextScenesProcess();
		}

		// The bar moves once per rendered frame with no Time.deltaTime scaling, so speed 15 means
		// 15 units per frame whatever the frame rate.
		if (defaultFlg && finishFlg == false)
		{
			TargetMove();
		}
	}

	void FixedUpdate()
	{
	}

	/// <summary>
	/// トレーニング後にイベント処理を行うかを判定するメソッド
	/// </summary>
	/// <param name="turn">現在ターン</param>
	/// <returns>イベント発生フラグ</returns>
	private bool CheckEventResult(int turn)
	{
		// Maps specific turn numbers to EventResult slots 0 to 17 in ascending turn order; for
		// example, turn 47 reads slot 4. Any other turn returns false.
		bool eventFlg = false;
		switch (turn)
		{
			//担架
			case 15:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[0])
				{
					eventFlg = true;
				}
				break;
			//骨折
			case 17:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[1])
				{
					eventFlg = true;
				}
				break;
			//DL
			case 18:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[2])
				{
					eventFlg = true;
				}
				break;
			//減量
			case 19:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[3])
				{
					eventFlg = true;
				}
				break;
			//DL
			case 47:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[4])
				{
					eventFlg = true;
				}
				break;
			//減量
			case 48:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[5])
				{
					eventFlg = true;
				}
				break;
			//練習後体調不良
			case 62:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[6])
				{
					eventFlg = true;
				}
				break;
			//担架
			case 63:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[7])
				{
					eventFlg = true;
				}
				break;
			//骨折
			case 65:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[8])
				{
					eventFlg = true;
				}
				break;
			//DL
			case 66:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[9])
				{
					eventFlg = true;
				}
				break;
			//減量
			case 67:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[10])
				{
					eventFlg = true;
				}
				break;
			//DL
			case 95:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[11])
				{
					eventFlg = true;
				}
				break;
			//担架
			case 96:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[12])
				{
					eventFlg = true;
				}
				break;
			//練習後体調不良
			case 110:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[13])
				{
					eventFlg = true;
				}
				break;
			//減量
			case 111:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[14])
				{
					eventFlg = true;
				}
				break;
			//骨折
			case 113:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[15])
				{
					eventFlg = true;
				}
				break;
			//担架
			case 114:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[16])
				{
					eventFlg = true;
				}
				break;
			//DL
			case 115:
				if (SingletonMonoBehaviour<GameData>.Instance.EventResult[17])
				{
					eventFlg = true;
				}
				break;
		}
		return eventFlg;
	}

	//ステータスバーの表示するステータスやスタート位置の変更
	private void DefaultPosition()
	{
		// Needs the sizes from GetSize. Type 0 stacks the zones leftward from the right edge; type
		// 1 centres zone 1 at a random point with zones 2 and 4 to its right and zones 3 and 5 to
		// its left.
		switch (trainingType)
		{
			case 0: //縮小バーの時
				// For example, with moveZoneMax 200 and widths 12, 20, 20, 40, 40, the zone
				// centres come out at 194, 178, 158, 128 and 88, each band touching the next.
				stopZone1.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size / 2, moveZone.transform.localPosition.y);
				stopZone2.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size - stopZone2Size / 2, moveZone.transform.localPosition.y);
				stopZone3.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size - stopZone2Size - stopZone3Size / 2, moveZone.transform.localPosition.y);
				stopZone4.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size - stopZone2Size - stopZone3Size - stopZone4Size / 2, moveZone.transform.localPosition.y);
				stopZone5.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size - stopZone2Size - stopZone3Size - stopZone4Size - stopZone5Size / 2, moveZone.transform.localPosition.y);
				break;

			case 1: //同時バーの時
				// The bounds keep the whole cluster on the track. With a track from -200 to 200
				// and the widths above, the range is -128 to 128, and zone 5's left edge at middle
				// - 66 stays at or above -194.
				float middlePosition = UnityEngine.Random.Range(moveZoneMin + stopZone1Size + stopZone3Size + stopZone5Size, moveZoneMax - (stopZone1Size + stopZone2Size + stopZone4Size));
				stopZone1.transform.localPosition = new Vector2(middlePosition, moveZone.transform.localPosition.y);
				// Each outer zone's centre is placed so that its edge touches the inner zone's
				// edge.
				stopZone2.transform.localPosition = new Vector2(middlePosition + stopZone1Size / 2 + stopZone2Size / 2, moveZone.transform.localPosition.y);
				stopZone3.transform.localPosition = new Vector2(middlePosition - stopZone1Size / 2 - stopZone3Size / 2, moveZone.transform.localPosition.y);
				stopZone4.transform.localPosition = new Vector2(middlePosition + stopZone1Size / 2 + stopZone2Size + stopZone4Size / 2, moveZone.transform.localPosition.y);
				stopZone5.transform.localPosition = new Vector2(middlePosition - stopZone1Size / 2 - stopZone3Size - stopZone5Size / 2, moveZone.transform.localPosition.y);
				break;
		}
	}

	/// <summary>
	/// 難易度の変更を行うメソッド
	/// このメソッド内でバーの移動速度、バーのサイズ調整を行っている
	/// </summary>
	/// <param name="difficulty">難易度</param>
	private void SelectDifficulty(int difficulty)
	{
		training.SetActive(true);
		// Only 1 to 3 set a speed; any other value leaves moveSpeed and the sizes unchanged. Every
		// caller in this class passes 3.
		switch (difficulty)
		{
			case 1:
				moveSpeed = 5;
				SetSize(1);
				break;

			case 2:
				moveSpeed = 10;
				SetSize(2);
				break;

			case 3:
				moveSpeed = 15;
				SetSize(3);
				break;

		}
		// SetSize runs first so GetSize reads the new widths, GetSize runs before DefaultPosition,
		// which uses them, and defaultFlg is set last so movement starts only once layout is done.
		GetSize();
		DefaultPosition();
		defaultFlg = true;
	}

	/// <summary>
	/// バーのサイズ調整を行うメソッド
	/// </summary>
	/// <param name="type">バーの難易度(基本的には下記の３種類)</param>
	private void SetSize(int type)
	{
		// Types 1 and 2 keep the widths from the scene; type 3 sets the bar to 10 wide and the
		// zones to 12, 20, 20, 40 and 40, all 65 high.
		switch (type)
		{
			case 1:
				break;

			case 2:
				break;

			case 3:
				Image ta = GameObjectUtil.GetImageComponent(target);
				ta.rectTransform.sizeDelta = new Vector2(10, 65);
				Image ss1 = GameObjectUtil.GetImageComponent(stopZone1);
				ss1.rectTransform.sizeDelta = new Vector2(12, 65);
				Image ss2 = GameObjectUtil.GetImageComponent(stopZone2);
				ss2.rectTransform.sizeDelta = new Vector2(20, 65);
				Image ss3 = GameObjectUtil.GetImageComponent(stopZone3);
				ss3.rectTransform.sizeDelta = new Vector2(20, 65);
				Image ss4 = GameObjectUtil.GetImageComponent(stopZone4);
				ss4.rectTransform.sizeDelta = new Vector2(40, 65);
				Image ss5 = GameObjectUtil.GetImageComponent(stopZone5);
				ss5.rectTransform.sizeDelta = new Vector2(40, 65);
				break;
		}
	}

	/// <summary>
	/// トレーニングバーを移動するメソッド
	/// </summary>
	private void TargetMove()
	{
		// The bar starts wherever the scene placed it; DefaultPosition moves only the zones.
		Vector2 pos1 = target.transform.localPosition;
		pos1.x += moveSpeed;
		if (trainingType == 0) //縮小タイプの場合
		{
			// Type 0 bounces between the inner walls. For example, with min -200, half-width 5 and
			// speed -15, x = -190 would move to -205, so it is clamped to -195 and the speed
			// becomes +15.
			if (pos1.x < moveZoneMin + targetSize)
			{
				pos1.x = moveZoneMin + targetSize;
				moveSpeed *= -1;
			}
			if (moveZoneMax - targetSize < pos1.x)
			{
				pos1.x = moveZoneMax - targetSize;
				moveSpeed *= -1;
			}
		}
		if (trainingType == 1) //同時タイプの場合
		{
			// Type 1 never reverses. Once the centre passes moveZoneMax, the bar jumps back to the
			// left start, so it sweeps left to right repeatedly.
			if (moveZoneMax < pos1.x)
			{
				pos1.x = moveZoneMin + targetSize;
			}
		}
		target.transform.localPosition = pos1;
	}

	//サイズ情報を取得するメソッド
	public void GetSize()
	{
		//バーの大きさを取得
		RectTransform targetRect = target.GetComponent<RectTransform>();
		// Halved so the bounds in TargetMove keep the bar's edge inside the track.
		targetSize = targetRect.rect.width / 2;

		//move zoneの大きさと座標
		RectTransform moveZoneRect = moveZone.GetComponent<RectTransform>();
		// Treats localPosition.x as the track centre. For example, width 400 at x 0 gives min -200
		// and max 200. These are compared with the bar's and zones' localPositions, so all of them
		// must share one parent space.
		moveZoneMax = moveZoneRect.rect.width / 2 + moveZone.transform.localPosition.x;
		moveZoneMin = moveZone.transform.localPosition.x - (moveZoneRect.rect.width / 2);

		//stop zoneの大きさ
		RectTransform stopZone1Rect = stopZone1.GetComponent<RectTransform>();
		stopZone1Size = stopZone1Rect.rect.width;
		RectTransform stopZone2Rect = stopZone2.GetComponent<RectTransform>();
		stopZone2Size = stopZone2Rect.rect.width;
		RectTransform stopZone3Rect = stopZone3.GetComponent<RectTransform>();
		stopZone3Size = stopZone3Rect.rect.width;
		RectTransform stopZone4Rect = stopZone4.GetComponent<RectTransform>();
		stopZone4Size = stopZone4Rect.rect.width;
		RectTransform stopZone5Rect = stopZone5.GetComponent<RectTransform>();
		stopZone5Size = stopZone5Rect.rect.width;
	}

	//判定
	/// <summary>
	/// プレイヤーが止めたバーの位置により成功度合い判定を行うメソッド
	/// トレーニング強化値などもステータスに適用している
	/// </summary>
	private void Judge()
	{
		// Stops the bar, measures its distance to the zone centres, records the outcome tier,
		// points and stat gains, and then pages the result text into the TextController.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_training", 0);
		// Freezes the bar immediately, even before finishFlg stops Update from calling TargetMove.
		moveSpeed = 0f;
		Vector2 pos1 = target.transform.localPosition; //黄色いバー
		Vector2 pos2 = stopZone1.transform.localPosition; //ピンク
		Vector2 pos3 = stopZone2.transform.localPosition; //オレンジ
		Vector2 pos4 = stopZone3.transform.localPosition; //黄色
		Vector2 pos5 = stopZone4.transform.localPosition; //緑
		Vector2 pos6 = stopZone5.transform.localPosition; //水色

		//判定
		result.SetActive(true);
		float distance1;
		float distance2 = 0f;
		float distance3 = 0f;
		float distance4 = 0f;
		float distance5 = 0f;

		//縮小タイプ
		distance1 = Vector2.Distance(pos1, pos2);
		if (trainingType == 0)
		{
			// Type 0 groups zones 2 and 3 into one band left of zone 1, and zones 4 and 5 into a
			// band further left. From the example layout, the band centres are 168 (±20) and 108
			// (±40). The comparison point uses the bar's own y, so only horizontal distance
			// counts.
			distance2 = Vector2.Distance(pos1, new Vector2(pos2.x - (stopZone1Size / 2) - ((stopZone2Size + stopZone3Size) / 2), pos1.y));
			distance3 = Vector2.Distance(pos1, new Vector2(pos2.x - (stopZone1Size / 2) - stopZone2Size - stopZone3Size - ((stopZone4Size + stopZone5Size) / 2), pos1.y));
		}

		//同時タイプ
		if (trainingType == 1)
		{
			// Type 1 measures to each zone's own centre, because zones lie on both sides of zone
			// 1.
			distance2 = Vector2.Distance(pos1, pos3);
			distance3 = Vector2.Distance(pos1, pos4);
			distance4 = Vector2.Distance(pos1, pos5);
			distance5 = Vector2.Distance(pos1, pos6);
		}

		if (trainingType == 0)
		{
			// Tiers are tested best first and the bounds are inclusive, so the best matching tier
			// wins. Index 0, 1 or 2 goes to UpdateStatus; failure awards no points and changes no
			// stats.
			if (distance1 <= stopZone1Size / 2)
			{
				allResultStatusList.Add("超成功！");
				allResultStatusList.Add("50ポイントを獲得。");
				allResultStatusList.Add(string.Empty);
				SingletonMonoBehaviour<GameData>.Instance.Point += 50;
				UpdateStatus(0);
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
			}
			else if (distance2 <= (stopZone2Size + stopZone3Size) / 2)
			{
				allResultStatusList.Add("大成功！");
				allResultStatusList.Add("30ポイントを獲得。");
				allResultStatusList.Add(string.Empty);
				SingletonMonoBehaviour<GameData>.Instance.Point += 30;
				UpdateStatus(1);
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
			}
			else if (distance3 <= (stopZone4Size + stopZone5Size) / 2)
			{
				allResultStatusList.Add("成功！");
				allResultStatusList.Add("10ポイントを獲得。");
				allResultStatusList.Add(string.Empty);
				SingletonMonoBehaviour<GameData>.Instance.Point += 10;
				UpdateStatus(2);
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
			}
			else
			{
				allResultStatusList.Add("失敗！");
				allResultStatusList.Add(string.Empty);
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
			}
		}

		if (trainingType == 1)
		{
			// Type 1 grading: zone 1 gives the top tier, zone 2 or 3 the middle tier, and zone 4
			// or 5 the lowest success tier.
			if (distance1 <= stopZone1Size / 2 || distance1 <= stopZone1Size / 2)
			{
				allResultStatusList.Add("超成功！");
				allResultStatusList.Add("50ポイントを獲得。");
				allResultStatusList.Add(string.Empty);
				SingletonMonoBehaviour<GameData>.Instance.Point += 50;
				UpdateStatus(0);
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
			}
			else if (distance2 <= stopZone2Size / 2 || distance3 <= stopZone3Size / 2)
			{
				allResultStatusList.Add("大成功！");
				allResultStatusList.Add("30ポイントを獲得。");
				allResultStatusList.Add(string.Empty);
				SingletonMonoBehaviour<GameData>.Instance.Point += 30;
				UpdateStatus(1);
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
			}
			else if (distance4 <= stopZone4Size / 2 || distance5 <= stopZone5Size / 2)
			{
				allResultStatusList.Add("成功！");
				allResultStatusList.Add("10ポイントを獲得。");
				allResultStatusList.Add(string.Empty);
				SingletonMonoBehaviour<GameData>.Instance.Point += 10;
				UpdateStatus(2);
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
			}
			else
			{
				allResultStatusList.Add("失敗！");
				allResultStatusList.Add(string.Empty);
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
			}
		}

		// Groups every 17 entries into one page string, ending each entry with CRLF. For example,
		// 20 entries become one page of 17 and one page of 3.
		List<string> resultList = new List<string>();
		int entryCount = 0; //スペースを分ける処理(１７こでスペースが入る)
		foreach (var v in allResultStatusList)
		{
			if (entryCount % 17 == 0)
			{
				resultList.Add(v + "\r\n");
			}
			else
			{
				resultList[resultList.Count - 1] += v + "\r\n";
			}
			entryCount++;
		}


		// The TextController is fetched from the same GameObject, and the pages are handed over
		// for display.
		textController = gameObject.GetComponent<TextController>();
		textController.SetScenarios(resultList);
	}

	private float GetCoachCorrectValue()
	{
		// If no coach matches, coach keeps default values and is matched against the skill list as it
		// stands; with no skill match the value is 0.
		CoachEntity coach = new CoachEntity();
		float coachCorrect = 0;

		// Linear search for the coach whose SerialId equals GameData.Coach; the first match wins.
		foreach (var c in SingletonMonoBehaviour<DbData>.Instance.CoachList)
		{
			if (c.SerialId == SingletonMonoBehaviour<GameData>.Instance.Coach)
			{
				coach = c;
				break;
			}
		}

		foreach (var c in SingletonMonoBehaviour<DbData>.Instance.CoachSkillList)
		{
			if (coach.SkillId == c.SkillId)
			{
				// GrowthSpeed is a percentage, so 120 becomes 1.2. When no skill matches, the
				// value stays 0, and since CalculateUpStatus multiplies by it, every gain then
				// floors to 0.
				coachCorrect = c.GrowthSpeed / 100f;
				break;
			}
		}

		return coachCorrect;
	}

	private float GetManagerCorrectValue()
	{
		// Works like GetCoachCorrectValue for the manager. When no manager matches, the default
		// entity's SkillId is still compared against the skill list.
		ManagerEntity manager = new ManagerEntity();
		float managerCorrect = 0;

		foreach (var c in SingletonMonoBehaviour<DbData>.Instance.ManagerList)
		{
			if (c.SerialId == SingletonMonoBehaviour<GameData>.Instance.Manager)
			{
				manager = c;
				break;
			}
		}

		foreach (var c in SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList)
		{
			if (manager.SkillId == c.SkillId)
			{
				managerCorrect = c.GrowthSpeed / 100f;
				break;
			}
		}

		return managerCorrect;
	}

	private void UpdateStatus(int result)
	{
		// Both multipliers are looked up once and reused for every member and all three stats.
		float coachCorrectValue = GetCoachCorrectValue();
		float managerCorrectValue = GetManagerCorrectValue();
		List<MemberData> mdl = new List<MemberData>();
		//野手と投手の対象能力が上昇
		for (int m = 0; m < 3; m++)
		{
			// The loop walks GameData's fielder, pitcher and SubMember1List lists in turn, so
			// messages appear in that member order.
			switch (m)
			{
				case 0:
					mdl = SingletonMonoBehaviour<GameData>.Instance.FielderList;
					break;

				case 1:
					mdl = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
					break;

				case 2:
					mdl = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
					break;
			}
			foreach (var md in mdl)
			{
				//退部者
				if (md.Rot == 2)
					continue;

				// The master-data row supplies Name for the messages and GrowthSpeed for
				// CalculateUpStatus.
				MemberEntity me = SingletonMonoBehaviour<DbData>.Instance.getMember(md.SerialId);
				int allCorrectionValue = 0;
				int cap = 0;
				//一つめのステータス
				allCorrectionValue = CalculateUpStatus(result, me, md, upStatus1, coachCorrectValue, managerCorrectValue);

				// For a single stat, the gain applies only while the stat is below its cap, and it
				// is trimmed to the cap. For example, current 48, cap 50 and gain 5 set the stat
				// to 50 and report and score +2. A stat at its cap, or a zero gain, adds no
				// message.
				if (upStatus1type != MemberEntity.StatusType.Slider)
				{
					cap = md.GetLimitStatusValue(upStatus1type, 1);
					if (allCorrectionValue != 0)
					{
						if (md.StatusList[(int)upStatus1type] < cap)
						{
							if (cap <= md.StatusList[(int)upStatus1type] + allCorrectionValue)
							{
								allResultStatusList.Add(me.Name + "の" + upStatus1Name + "が" + (cap - md.StatusList[(int)upStatus1type]) + "上がった!");
								SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += cap - md.StatusList[(int)upStatus1type];
								md.StatusList[(int)upStatus1type] = cap;
							}
							else
							{
								allResultStatusList.Add(me.Name + "の" + upStatus1Name + "が" + allCorrectionValue + "上がった!");
								SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += allCorrectionValue;
								md.StatusList[(int)upStatus1type] += allCorrectionValue;
							}
						}
					}
				}
				else
				{
					// For Slider, the loop runs five times, with k only counting, and raises five
					// consecutive slots starting at Slider's index, each capped on its own. For
					// example, gain 3 with headroom 1, 3, 0, 5, 2 gives rises of 1, 3, 0, 3, 2;
					// the score gains 9 and the message reports the largest rise, 3.
					int j = 0, maxUpStatus = 0;
					if (allCorrectionValue != 0)
					{
						for (int k = 8; k < 13; k++)
						{
							cap = md.GetLimitStatusValue((MemberEntity.StatusType)((int)upStatus1type + j), 1);
							if (md.StatusList[(int)upStatus1type + j] < cap)
							{
								if (cap <= md.StatusList[(int)upStatus1type + j] + allCorrectionValue)
								{
									if (maxUpStatus < (cap - md.StatusList[(int)upStatus1type + j]))
									{
										maxUpStatus = cap - md.StatusList[(int)upStatus1type + j];
									}
									SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += cap - md.StatusList[(int)upStatus1type + j];
									md.StatusList[(int)upStatus1type + j] = cap;
								}
								else
								{
									if (maxUpStatus < allCorrectionValue)
									{
										maxUpStatus = allCorrectionValue;
									}
									SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += allCorrectionValue;
									md.StatusList[(int)upStatus1type + j] += allCorrectionValue;
								}
							}
							j++;
						}
						if (maxUpStatus != 0)
						{
							allResultStatusList.Add(me.Name + "の" + upStatus1Name + "が" + maxUpStatus + "上がった!");
						}
					}
				}

				//二つめのステータス
				cap = 0;
				// The second stat follows the same rules; cap is reset first so no value carries
				// over.
				allCorrectionValue = CalculateUpStatus(result, me, md, upStatus2, coachCorrectValue, managerCorrectValue);

				if (upStatus2type != MemberEntity.StatusType.Slider)
				{
					cap = md.GetLimitStatusValue(upStatus2type, 1);
					if (allCorrectionValue != 0)
					{
						if (md.StatusList[(int)upStatus2type] < cap)
						{
							if (cap <= md.StatusList[(int)upStatus2type] + allCorrectionValue)
							{
								allResultStatusList.Add(me.Name + "の" + upStatus2Name + "が" + (cap - md.StatusList[(int)upStatus2type]) + "上がった!");
								SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += cap - md.StatusList[(int)upStatus2type];
								md.StatusList[(int)upStatus2type] = cap;
							}
							else
							{
								allResultStatusList.Add(me.Name + "の" + upStatus2Name + "が" + allCorrectionValue + "上がった!");
								SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += allCorrectionValue;
								md.StatusList[(int)upStatus2type] += allCorrectionValue;
							}
						}
					}
				}
				else
				{
					int j = 0, maxUpStatus = 0;
					if (allCorrectionValue != 0)
					{
						for (int k = 8; k < 13; k++)
						{
							cap = md.GetLimitStatusValue((MemberEntity.StatusType)((int)upStatus2type + j), 1);
							if (md.StatusList[(int)upStatus2type + j] < cap)
							{
								if (cap <= md.StatusList[(int)upStatus2type + j] + allCorrectionValue)
								{
									if (maxUpStatus < (cap - md.StatusList[(int)upStatus2type + j]))
									{
										maxUpStatus = cap - md.StatusList[(int)upStatus2type + j];
									}
									SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += cap - md.StatusList[(int)upStatus2type + j];
									md.StatusList[(int)upStatus2type + j] = cap;
								}
								else
								{
									if (maxUpStatus < allCorrectionValue)
									{
										maxUpStatus = allCorrectionValue;
									}
									SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += allCorrectionValue;
									md.StatusList[(int)upStatus2type + j] += allCorrectionValue;
								}
							}
							j++;
						}
						if (maxUpStatus != 0)
						{
							allResultStatusList.Add(me.Name + "の" + upStatus2Name + "が" + maxUpStatus + "上がった!");
						}
					}
				}

				//三つめのステータス
				cap = 0;
				// The third stat follows the same rules, using the third triple from
				// SetUpStatusData.
				allCorrectionValue = CalculateUpStatus(result, me, md, upStatus3, coachCorrectValue, managerCorrectValue);

				if (upStatus3type != MemberEntity.StatusType.Slider)
				{
					cap = md.GetLimitStatusValue(upStatus3type, 1);
					if (allCorrectionValue != 0)
					{
						if (md.StatusList[(int)upStatus3type] < cap)
						{
							if (cap <= md.StatusList[(int)upStatus3type] + allCorrectionValue)
							{
								allResultStatusList.Add(me.Name + "の" + upStatus3Name + "が" + (cap - md.StatusList[(int)upStatus3type]) + "上がった!");
								SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += cap - md.StatusList[(int)upStatus3type];
								md.StatusList[(int)upStatus3type] = cap;
							}
							else
							{
								allResultStatusList.Add(me.Name + "の" + upStatus3Name + "が" + allCorrectionValue + "上がった!");
								SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += allCorrectionValue;
								md.StatusList[(int)upStatus3type] += allCorrectionValue;
							}
						}
					}
				}
				else
				{
					int j = 0, maxUpStatus = 0;
					if (allCorrectionValue != 0)
					{
						for (int k = 8; k < 13; k++)
						{
							cap = md.GetLimitStatusValue((MemberEntity.StatusType)((int)upStatus3type + j), 1);
							if (md.StatusList[(int)upStatus3type + j] < cap)
							{
								if (cap <= md.StatusList[(int)upStatus3type + j] + allCorrectionValue)
								{
									if (maxUpStatus < (cap - md.StatusList[(int)upStatus3type + j]))
									{
										maxUpStatus = cap - md.StatusList[(int)upStatus3type + j];
									}
									SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += cap - md.StatusList[(int)upStatus3type + j];
									md.StatusList[(int)upStatus3type + j] = cap;
								}
								else
								{
									if (maxUpStatus < allCorrectionValue)
									{
										maxUpStatus = allCorrectionValue;
									}
									SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue += allCorrectionValue;
									md.StatusList[(int)upStatus3type + j] += allCorrectionValue;
								}
							}
							j++;
						}
						if (maxUpStatus != 0)
						{
							allResultStatusList.Add(me.Name + "の" + upStatus3Name + "が" + maxUpStatus + "上がった!");
						}
					}
				}
			}
		}
	}

	private int CalculateUpStatus(int trainingResult, MemberEntity original, MemberData member, int trainingValue, float coachCorrectValue, float managerCorrectValue)
	{
		// The gain is floor(base × outcome × member growth × power band × coach × manager). For
		// example, base 10, outcome 0 (1.3), growth 100 (1.0), power 45 (1.0), coach 1.2 and
		// manager 1.0 give 15.6, which floors to 15.
		GameDataCalculate gdc = new GameDataCalculate();
		int fielderPower = gdc.getFielderTotalPower(member);
		int pitcherPower = gdc.getPitcherTotalPower(member);
		int memberPower = 0;
		float resultCorrectValue = 0;
		float growthCorrectValue = 0;
		float originalCorrectValue = original.GrowthSpeed / 100f;
		int allCorrectionValue = 0;
		//レベルが高い方の戦闘力を選択する
		if (fielderPower < pitcherPower)
		{
			memberPower = pitcherPower;
		}
		else
		{
			memberPower = fielderPower;
		}
		// Stronger members grow more slowly: below 20 gives 1.5, 40 to 59 give 1.0, 65 gives 0.8,
		// and 100 or more gives 0.2.
		if (memberPower < 20)
		{
			growthCorrectValue = 1.5f;
		}
		else if (20 <= memberPower && memberPower < 40)
		{
			growthCorrectValue = 1.3f;
		}
		else if (40 <= memberPower && memberPower < 50)
		{
			growthCorrectValue = 1.0f;
		}
		else if (50 <= memberPower && memberPower < 60)
		{
			growthCorrectValue = 1.0f;
		}
		else if (60 <= memberPower && memberPower < 70)
		{
			growthCorrectValue = 0.8f;
		}
		else if (70 <= memberPower && memberPower < 80)
		{
			growthCorrectValue = 0.4f;
		}
		else if (80 <= memberPower && memberPower < 100)
		{
			growthCorrectValue = 0.3f;
		}
		else if (100 <= memberPower)
		{
			growthCorrectValue = 0.2f;
		}

		// Judge passes only 0 to 2; 3, or any unlisted value, leaves the multiplier at 0, so the
		// gain is 0.
		switch (trainingResult)
		{
			case 0:
				resultCorrectValue = 1.3f;
				break;

			case 1:
				resultCorrectValue = 1.1f;
				break;

			case 2:
				resultCorrectValue = 1;
				break;

			case 3:
				resultCorrectValue = 0;
				break;
		}

		// A product below 1 floors to 0, and UpdateStatus then skips that stat with no message.
		allCorrectionValue = Mathf.FloorToInt(trainingValue * resultCorrectValue * originalCorrectValue * growthCorrectValue * coachCorrectValue * managerCorrectValue);
		return allCorrectionValue;
	}


	//ボタン用メソッド
	public void OnClick_TrainingA1Button()
	{
		// First tap on drill 1. If another drill was selected, its buttons are reset first.
		// selectingTraining is set before SetUpStatusData and SetTrainingInfo because both switch
		// on it.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);

		if (selectingTraining != -1 && selectingTraining != 1)
		{
			SetDefaultTrainingButton();
		}
		selectingTraining = 1;

		SetUpStatusData();
		SetTrainingInfo();
		trainingA1Button.SetActive(false);
		trainingA2Button.SetActive(true);

	}
	/// <summary>
	/// Confirm tap: it starts the minigame only if drill 1 is the current selection; otherwise it
	/// reverts this pair to the first stage.
	/// </summary>
	public void OnClick_TrainingA2Button()
	{
		if (selectingTraining == 1)
		{
			SelectDifficulty(3);
			VisibleChangeTraining();

			// Stores this drill's three TrainingUpStatus index values in GameData for later use.
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 2;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 3;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 4;
		}
		else
		{
			trainingA1Button.SetActive(true);
			trainingA2Button.SetActive(false);
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		}
	}

	/// <summary>
	/// First tap for drill 2, following the same flow as drill 1.
	/// </summary>
	public void Onclick_TrainingB1Button()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		if (selectingTraining != -1 && selectingTraining != 2)
		{
			SetDefaultTrainingButton();
		}
		selectingTraining = 2;

		SetUpStatusData();
		SetTrainingInfo();
		trainingB1Button.SetActive(false);
		trainingB2Button.SetActive(true);

	}
	/// <summary>
	/// Confirm for drill 2; it stores the index values 5, 6 and 3.
	/// </summary>
	public void Onclick_TrainingB2Button()
	{
		if (selectingTraining == 2)
		{
			SelectDifficulty(3);
			VisibleChangeTraining();

			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 5;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 6;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 3;
		}
		else
		{
			trainingB1Button.SetActive(true);
			trainingB2Button.SetActive(false);
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		}
	}

	/// <summary>
	/// First tap for drill 3, following the same flow as drill 1.
	/// </summary>
	public void Onclick_TrainingC1Button()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		if (selectingTraining != -1 && selectingTraining != 3)
		{
			SetDefaultTrainingButton();
		}
		selectingTraining = 3;

		SetUpStatusData();
		SetTrainingInfo();
		trainingC1Button.SetActive(false);
		trainingC2Button.SetActive(true);

	}
	/// <summary>
	/// Confirm for drill 3; its index values 3, 4 and 4 repeat the value 4.
	/// </summary>
	public void Onclick_TrainingC2Button()
	{
		if (selectingTraining == 3)
		{
			SelectDifficulty(3);
			VisibleChangeTraining();

			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 3;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 4;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 4;
		}
		else
		{
			trainingC1Button.SetActive(true);
			trainingC2Button.SetActive(false);
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		}
	}

	/// <summary>
	/// First tap for drill 4; this drill's third stat is Slider, which uses the five-slot path in
	/// UpdateStatus.
	/// </summary>
	public void Onclick_TrainingD1Button()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		if (selectingTraining != -1 && selectingTraining != 4)
		{
			SetDefaultTrainingButton();
		}
		selectingTraining = 4;

		SetUpStatusData();
		SetTrainingInfo();
		trainingD1Button.SetActive(false);
		trainingD2Button.SetActive(true);

	}
	/// <summary>
	/// Confirm for drill 4; it stores the index values 2, 6 and 5.
	/// </summary>
	public void Onclick_TrainingD2Button()
	{
		if (selectingTraining == 4)
		{
			SelectDifficulty(3);
			VisibleChangeTraining();

			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 2;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 6;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 5;
		}
		else
		{
			trainingD1Button.SetActive(true);
			trainingD2Button.SetActive(false);
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		}
	}

	/// <summary>
	/// First tap for drill 5, following the same flow as drill 1.
	/// </summary>
	public void Onclick_TrainingE1Button()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		if (selectingTraining != -1 && selectingTraining != 5)
		{
			SetDefaultTrainingButton();
		}
		selectingTraining = 5;

		SetUpStatusData();
		SetTrainingInfo();
		trainingE1Button.SetActive(false);
		trainingE2Button.SetActive(true);

	}
	/// <summary>
	/// Confirm for drill 5; it stores the index values 5, 2 and 4.
	/// </summary>
	public void Onclick_TrainingE2Button()
	{
		if (selectingTraining == 5)
		{
			SelectDifficulty(3);
			VisibleChangeTraining();

			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 5;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 2;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 4;
		}
		else
		{
			trainingE1Button.SetActive(true);
			trainingE2Button.SetActive(false);
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		}
	}

	/// <summary>
	/// First tap for drill 6; its third stat is also Slider.
	/// </summary>
	public void Onclick_TrainingF1Button()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		if (selectingTraining != -1 && selectingTraining != 6)
		{
			SetDefaultTrainingButton();
		}
		selectingTraining = 6;

		SetUpStatusData();
		SetTrainingInfo();
		trainingF1Button.SetActive(false);
		trainingF2Button.SetActive(true);

	}
	/// <summary>
	/// Confirm for drill 6; it stores the index values 2, 3 and 5.
	/// </summary>
	public void Onclick_TrainingF2Button()
	{
		if (selectingTraining == 6)
		{
			SelectDifficulty(3);
			VisibleChangeTraining();

			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 2;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 3;
			SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 5;
		}
		else
		{
			trainingF1Button.SetActive(true);
			trainingF2Button.SetActive(false);
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		}
	}

	private void SetUpStatusData()
	{
		// Loads the drill's row by drill number and by its level from TrainingLevelList[drill -
		// 1]. For a value outside 1 to 6, a default entity remains and the upStatus fields keep
		// their previous values.
		trainingData = new TrainingEntity();
		switch (selectingTraining)
		{
			case 1:
				trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[0]);
				upStatus1Name = "ミート";
				upStatus1type = MemberEntity.StatusType.Meet;
				upStatus1 = trainingData.Meet;
				// Each TrainingUpStatus type flag is 0 alongside Meet, Power, Run, Throw and
				// Defensive, and 1 alongside Control, Stamina, Speed and Slider.
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;
				upStatus2Name = "パワー";
				upStatus2type = MemberEntity.StatusType.Power;
				upStatus2 = trainingData.Power;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 0;
				upStatus3Name = "走力";
				upStatus3type = MemberEntity.StatusType.Run;
				upStatus3 = trainingData.Run;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 0;
				break;

			case 2:
				trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[1]);
				upStatus1Name = "肩力";
				upStatus1type = MemberEntity.StatusType.Throw;
				upStatus1 = trainingData.Throw;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;
				upStatus2Name = "守備力";
				upStatus2type = MemberEntity.StatusType.Defensive;
				upStatus2 = trainingData.Defence;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 0;
				upStatus3Name = "コントロール";
				upStatus3type = MemberEntity.StatusType.Control;
				upStatus3 = trainingData.Controll;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
				break;

			case 3:
				trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[2]);
				upStatus1Name = "パワー";
				upStatus1type = MemberEntity.StatusType.Power;
				upStatus1 = trainingData.Power;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;
				upStatus2Name = "走力";
				upStatus2type = MemberEntity.StatusType.Run;
				upStatus2 = trainingData.Run;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 0;
				upStatus3Name = "スタミナ";
				upStatus3type = MemberEntity.StatusType.Stamina;
				upStatus3 = trainingData.Stamina;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
				break;

			case 4:
				trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[3]);
				upStatus1Name = "ミート";
				upStatus1type = MemberEntity.StatusType.Meet;
				upStatus1 = trainingData.Meet;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;
				upStatus2Name = "守備力";
				upStatus2type = MemberEntity.StatusType.Defensive;
				upStatus2 = trainingData.Defence;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 0;
				upStatus3Name = "変化球";
				upStatus3type = MemberEntity.StatusType.Slider;
				upStatus3 = trainingData.BreakingBall;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
				break;

			case 5:
				trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[4]);
				upStatus1Name = "肩力";
				upStatus1type = MemberEntity.StatusType.Throw;
				upStatus1 = trainingData.Throw;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;
				upStatus2Name = "球速";
				upStatus2type = MemberEntity.StatusType.Speed;
				upStatus2 = trainingData.Speed;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 1;
				upStatus3Name = "スタミナ";
				upStatus3type = MemberEntity.StatusType.Stamina;
				upStatus3 = trainingData.Stamina;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
				break;

			case 6:
				trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[5]);
				upStatus1Name = "球速";
				upStatus1type = MemberEntity.StatusType.Speed;
				upStatus1 = trainingData.Speed;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 1;
				upStatus2Name = "コントロール";
				upStatus2type = MemberEntity.StatusType.Control;
				upStatus2 = trainingData.Controll;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 1;
				upStatus3Name = "変化球";
				upStatus3type = MemberEntity.StatusType.Slider;
				upStatus3 = trainingData.BreakingBall;
				SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
				break;

		}
	}

	private void SetTrainingInfo()
	{
		// Shows the info panel, then sets the drill's picture, its level label and one degree icon
		// per stat.
		trainingInfo.SetActive(true);
		Text trainingLevelText = trainingInfoText.GetComponent<Text>();
		// The image is located through a hierarchy path string, so it depends on that scene
		// layout.
		Image trainingInfoImage = GameObjectUtil.GetImageComponent("Canvas/TrainingInfo/Image");
		switch (selectingTraining)
		{
			case 1:
				trainingInfoImage.sprite = TrainingImage1;
				trainingLevelText.text = "打撃 レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[0];
				break;
			case 2:
				trainingInfoImage.sprite = TrainingImage2;
				trainingLevelText.text = "守備 レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[1];
				break;
			case 3:
				trainingInfoImage.sprite = TrainingImage3;
				trainingLevelText.text = "走りこみ レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[2];
				break;
			case 4:
				trainingInfoImage.sprite = TrainingImage4;
				trainingLevelText.text = "座学 レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[3];
				break;
			case 5:
				trainingInfoImage.sprite = TrainingImage5;
				trainingLevelText.text = "遠投 レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[4];
				break;
			case 6:
				trainingInfoImage.sprite = TrainingImage6;
				trainingLevelText.text = "ピッチング レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[5];
				break;
		}

		//ステータス上昇イメージ
		for (int i = 0; i < 9; i++)
		{
			// The nine cases follow the same stat order as Up1Image to Up9Image.
			int degree = 0;
			switch (i)
			{
				case 0:
					degree = trainingData.MeetDegree;
					break;

				case 1:
					degree = trainingData.PowerDegree;
					break;

				case 2:
					degree = trainingData.RunDegree;
					break;

				case 3:
					degree = trainingData.ThrowDegree;
					break;

				case 4:
					degree = trainingData.DefenceDegree;
					break;

				case 5:
					degree = trainingData.SpeedDegree;
					break;

				case 6:
					degree = trainingData.ControllDegree;
					break;

				case 7:
					degree = trainingData.StaminaDegree;
					break;

				case 8:
					degree = trainingData.BreakingBallDegree;
					break;
			}
			Sprite image = new Sprite();
			// Degree 0 hides the icon; degrees 1, 2 and 3 load the icon files numbered 3, 2 and 1
			// respectively.
			switch (degree)
			{
				case 0:
					break;

				case 1:
					image = Resources.Load<Sprite>("Sprites/S5/S5_icon_3");
					break;

				case 2:
					image = Resources.Load<Sprite>("Sprites/S5/S5_icon_2");
					break;

				case 3:
					image = Resources.Load<Sprite>("Sprites/S5/S5_icon_1");
					break;
			}
			switch (i)
			{
				case 0:
					if (degree == 0)
					{
						Up1Image.enabled = false;
					}
					else
					{
						// isActiveAndEnabled is also false when the GameObject is inactive;
						// setting enabled changes only the component, not the GameObject.
						if (!Up1Image.isActiveAndEnabled)
						{
							Up1Image.enabled = true;
						}
						Up1Image.sprite = image;
					}
					break;

				case 1:
					if (degree == 0)
					{
						Up2Image.enabled = false;
					}
					else
					{
						if (!Up2Image.isActiveAndEnabled)
						{
							Up2Image.enabled = true;
						}
						Up2Image.sprite = image;
					}
					break;

				case 2:
					if (degree == 0)
					{
						Up3Image.enabled = false;
					}
					else
					{
						if (!Up3Image.isActiveAndEnabled)
						{
							Up3Image.enabled = true;
						}
						Up3Image.sprite = image;
					}
					break;

				case 3:
					if (degree == 0)
					{
						Up4Image.enabled = false;
					}
					else
					{
						if (!Up4Image.isActiveAndEnabled)
						{
							Up4Image.enabled = true;
						}
						Up4Image.sprite = image;
					}
					break;

				case 4:
					if (degree == 0)
					{
						Up5Image.enabled = false;
					}
					else
					{
						if (!Up5Image.isActiveAndEnabled)
						{
							Up5Image.enabled = true;
						}
						Up5Image.sprite = image;
					}
					break;

				case 5:
					if (degree == 0)
					{
						Up6Image.enabled = false;
					}
					else
					{
						if (!Up6Image.isActiveAndEnabled)
						{
							Up6Image.enabled = true;
						}
						Up6Image.sprite = image;
					}
					break;

				case 6:
					if (degree == 0)
					{
						Up7Image.enabled = false;
					}
					else
					{
						if (!Up7Image.isActiveAndEnabled)
						{
							Up7Image.enabled = true;
						}
						Up7Image.sprite = image;
					}
					break;

				case 7:
					if (degree == 0)
					{
						Up8Image.enabled = false;
					}
					else
					{
						if (!Up8Image.isActiveAndEnabled)
						{
							Up8Image.enabled = true;
						}
						Up8Image.sprite = image;
					}
					break;

				case 8:
					if (degree == 0)
					{
						Up9Image.enabled = false;
					}
					else
					{
						if (!Up9Image.isActiveAndEnabled)
						{
							Up9Image.enabled = true;
						}
						Up9Image.sprite = image;
					}
					break;
			}

		}
	}

	private void VisibleChangeTraining()
	{
		// Hides both button groups, the info panel and the back button, which removes the way back
		// to the main scene once the minigame starts.
		trainingButtonGroup1.SetActive(false);
		trainingButtonGroup2.SetActive(false);
		trainingInfo.SetActive(false);
		training.SetActive(true);
		bottomBackButton.SetActive(false);
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
	}

	private void SetDefaultTrainingButton()
	{
		// Returns all six drills to their first-stage button.
		trainingA1Button.SetActive(true);
		trainingA2Button.SetActive(false);
		trainingB1Button.SetActive(true);
		trainingB2Button.SetActive(false);
		trainingC1Button.SetActive(true);
		trainingC2Button.SetActive(false);
		trainingD1Button.SetActive(true);
		trainingD2Button.SetActive(false);
		trainingE1Button.SetActive(true);
		trainingE2Button.SetActive(false);
		trainingF1Button.SetActive(true);
		trainingF2Button.SetActive(false);
	}

	public void OnClick_BackButton()
	{
		// Leaves for the main scene; no save happens here.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0f);
		SceneUtil.SceneChange(MainScenesName);
	}

	public void OnClick_TapButton()
	{
		// The guard makes the tap count once. Judge runs before the flags are set, and the save is
		// left to Update through saveFlg.
		if (!finishFlg)
		{
			Judge();
			finishFlg = true;
			saveFlg = true;
		}
	}

	public void OnPointerDown()
	{
		// Darkens the tap button to 80% grey while it is pressed; OnPointerUp restores white.
		TapButton.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
	}

	public void OnPointerUp()
	{
		TapButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
	}
}
