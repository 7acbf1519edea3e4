/*
 * Runs one match screen: it picks the opponent, simulates an 18 half-inning game, applies the
 * result to saved game data and animates the scoreboard. Start reads the current turn's event to
 * choose the enemy team. It then calls CalculatePower for the own team and then the enemy. Both
 * calls reuse the shared fielder, pitcher and sub lists and write the attack and defence fields
 * that SetScore reads. The match button builds every score and result line before DisplayScore
 * animates the board through iTween callbacks. The next button shows the result panel, then the
 * SNS prompt, which must be closed before the next scene opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Inspector supplies the panels, texts and buttons. Private fields carry state between Start,
/// the button handlers and the iTween callbacks, so these handlers must run in screen order.
/// </summary>
public class MatchController : MonoBehaviour {

	// ドラフト画面の名前
	[SerializeField]
	private string DraftScenesName;
	// ドラフト画面のBGM
	[SerializeField]
	private string DraftScenesBgm;
	// 遷移先メイン画面の名前
	[SerializeField]
	private string mainScenesName;

	public string Main2ScenesName;
	public string MainScenesBgm1;
	public string MainScenesBgm2;
	public string MainScenesBgm3;

	/// <summary>
	/// Scene that OnClick_EnemyTeamButton loads.
	/// </summary>
	[SerializeField]
	private string enemyTeamScenesName;
	[SerializeField]
	private string enemyTeamScenesBgm;

	[SerializeField]
	private string eventScenesName;
	[SerializeField]
	private string eventScenesBgm;

	// 試合前（自分と対戦相手）
	public GameObject BeforeMatch;
	// 試合（対戦中表示）
	public GameObject Match;
	// 試合結果
	public GameObject MatchResult;
	// SNS投稿確認画面
	public GameObject SNS;
	// 対戦表の相手の合計得点
	public GameObject MatchTotalScore1Obj;
	// 対戦表の自分の合計得点
	public GameObject MatchTotalScore2Obj;
	// 試合結果の相手の合計得点
	public GameObject ResultTotalScore1Obj;
	// 試合結果の自分の合計得点
	public GameObject ResultTotalScore2Obj;
	// 試合前、対戦相手のチーム名
	public GameObject EnemyTeamNameObj;
	// 対戦前、対戦相手の表示名
	public GameObject MatchEnemyTeamNameObj;
	// 試合結果、対戦相手の表示名
	public GameObject ResultEnemyTeamNameObj;
	// 対戦相手のセリフ
	public GameObject EnemyCommentObj;
	// 投稿前、SNSのヘッダーテキスト
	public GameObject SNSHeadTextObj;
	// 試合結果、自分のチーム名の下の点数
	public GameObject MyTeamScoreTextObj;
	// 試合結果、相手のチーム名の下の点数
	public GameObject EnemyTeamScoreTextObj;
	// 試合結果、勝利か敗北かを示す画像
	public GameObject ResultImageObj;
	// 試合結果、強化された能力の表示
	public GameObject ResultTextObj;
	// 試合前のスコアボード
	public GameObject ScoreBoard1;
	// 試合結果のスコアボード
	public GameObject ScoreBoard2;
	/// <summary>
	/// On the result screen this area's height is set to 25 units per result line.
	/// </summary>
	public GameObject ResultTextArea;

	/// <summary>
	/// Each SNS button turns its own component off after one post. A button can therefore add its
	/// 50 points only once per visit to this scene.
	/// </summary>
	public Button FacebookButton;
	public Button TwitterButton;
	public Button LineButton;
	/// <summary>
	/// These three stay non-interactable from Start until Update has seen more than one second
	/// pass.
	/// </summary>
	public Button OrderSettingButton;
	public Button EnemyTeamButton;
	public Button MatchButton;
	public Button NextButton;
	/// <summary>
	/// Made non-interactable when the result panel opens. Only closing the SNS prompt makes it
	/// interactable again.
	/// </summary>
	public Button NextSceneButton;

	// 対戦表の相手の合計得点テキスト（数字を足していくため）
	private Text totalScore1Text;
	// 対戦表の自分の合計得点テキスト（数字を足していくため）
	private Text totalScore2Text;

	/// <summary>
	/// Set to "-" between the two result scores.
	/// </summary>
	public Text ResultHyphenText;

	// SNS投稿確認画面を閉じたかどうか
	private bool closeSNSFlg;

	/// <summary>
	/// One-based number of the scoreboard cell DisplayScore shows next, from 1 to 18. Odd numbers
	/// are the enemy's top halves and even numbers the own team's bottom halves. The animation
	/// chain ends when it reaches 19.
	/// </summary>
	private int scoreNum = 1;

	/// <summary>
	/// Working rosters for whichever team CalculatePower loaded last. Start loads the own team and
	/// then the enemy, so once Start returns these hold the enemy team.
	/// </summary>
	List<MemberData> fielderList;
	List<MemberData> pitcherList;
	List<MemberData> subList;

	// 打撃力
	private int knockPower;
	// 機動力
	private int mobilityPower;
	// 守備力
	private int defencePower;
	// 投手力
	private int pitcherPower;

	// 自チームの攻撃力
	private int myTeamAttackPower;
	// 自チームの防御力
	private int myTeamDefencePower;
	// 敵チームの攻撃力
	private int enemyTeamAttackPower;
	// 敵チームの防御力
	private int enemyTeamDefencePower;

	// 両チームの合計得点
	private int totalScore = 0;
	// 対戦表の相手の合計得点
	private int totalScore1 = 0;
	// 対戦表の自分の合計得点
	private int totalScore2 = 0;

	// 対戦表の得点リスト
	private List<int> allScoreList;

	// 敵チームの番号
	int enemyTeamId;

    /// <summary>
    /// Percentage points summed from the own members' triggered skills. SetScore adds value / 100
    /// to the own side's random rate: for example, 10 adds 0.10 to the attack rate.
    /// </summary>
    int rndNum_Attack;
    int rndNum_Defence;

	// 試合結果に表示される情報のリスト
	List<string> allResultText = new List<string>();
	// 練習レベルがアップしたかどうか
	bool trainingLevelAddFlg;

	// 試合結果勝敗の画像
	public Sprite LoseImage;
	public Sprite WinImage;

	/// <summary>
	/// Loaded from Resources using the event's PictureId.
	/// </summary>
	public Image MemberImage;

	/// <summary>
	/// Messages for the attribute and combination skills that triggered for the own team. The list
	/// is rebuilt by SetStatusCorrectValue and printed when the match button is pressed.
	/// </summary>
	List<string> AllSkillList;
	public Text SkillText;

	/// <summary>
	/// Set in Start from the turn's event. CalculatePower(1) and the three opponent-name labels
	/// read it.
	/// </summary>
	private EnemyTeamNameEntity enemyTeamData;

	/// <summary>
	/// Redraws the turn and point display after points change.
	/// </summary>
	private GameDataDisplay disp;

	/// <summary>
	/// preGetTime is when Start ran. wait turns true once Update has unlocked the buttons, and
	/// after that Update does nothing.
	/// </summary>
	private DateTime preGetTime;
	private bool wait;

	/// <summary>
	/// Runs once when the scene loads. It records this scene as both current and previous, clears
	/// the end-of-match flag and saves. It hides every panel except the pre-match one, resolves the
	/// opponent and computes both teams' powers before any button can be pressed.
	/// </summary>
	void Start() {
		// 現在のシーン
		SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = SceneNumber.MATCH_NO;

		// Clears the flag that forced the move into this scene, so a reload does not force it
		// again.
		if(SingletonMonoBehaviour<GameData>.Instance.IsMustMoveMatch){
			SingletonMonoBehaviour<GameData>.Instance.IsMustMoveMatch = false;
		}
		// Stays false until the match button runs, and is saved at once so the saved state shows
		// the match has not yet been played.
		SingletonMonoBehaviour<GameData>.Instance.IsEndMatch = false;
		SingletonMonoBehaviour<GameData>.Instance.Save();

		// Update unlocks the buttons one second after this time.
		preGetTime = DateTime.Now;
		OrderSettingButton.interactable = false;
		EnemyTeamButton.interactable = false;
		MatchButton.interactable = false;

		// 訓練で一つでも上がったかどうか
		SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        // These labels hold the running totals that DisplayScore adds to.
        totalScore1Text = MatchTotalScore1Obj.GetComponent<Text>();
		totalScore2Text = MatchTotalScore2Obj.GetComponent<Text>();

		disp = new GameDataDisplay();
		disp.SetTurnAndPoint();

		// Only the pre-match panel stays visible. The match button and next button switch the
		// others on in order.
		Match.SetActive(false);
		ScoreBoard1.SetActive(false);
		MatchResult.SetActive(false);
		ScoreBoard2.SetActive(false);
		SNS.SetActive(false);

		// 前のシーン
		SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = SceneNumber.MATCH_NO;

		// Filled by SetScoreList with 18 entries before any scoreboard code reads it.
		allScoreList = new List<int>();

		// イベントリストの取得
		List<EventEntity> eventEntityList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);

		// This loop must run before the power calculation below, because CalculatePower(1) reads
		// enemyTeamData and enemyTeamId set here. If several events name a team, the last one
		// overwrites the others.
		if (0 < eventEntityList.Count) {
			foreach (EventEntity eventEntity in eventEntityList) {
				// Events whose enemy team is null or 0 are skipped.
				if (eventEntity.EnemyTeamId.GetValueOrDefault() != 0) {
					// 対戦相手のセリフ
					if(eventEntity.EnemyTeamId.HasValue){
						// 対戦相手のセリフのUI
						Text text_obj = EnemyCommentObj.GetComponent<Text> ();
						text_obj.text = eventEntity.Message;
						// 敵チームの番号
						enemyTeamId = eventEntity.EnemyTeamId.Value;

						// The portrait sprite is chosen by the event's PictureId.
						MemberImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Member/" + eventEntity.PictureId);
	
						// 敵チーム名UIの取得
						Text enemyTeam = EnemyTeamNameObj.GetComponent<Text>();
						// 敵チームのマスタデータの取得
						enemyTeamData = SingletonMonoBehaviour<DbData>.Instance.getEnemyTeamName(enemyTeamId);
						// 敵チーム名の取得
						enemyTeam.text = enemyTeamData.Name;
					}
				}
			}
		}

		// 自チームの攻撃力、防御力
		CalculatePower(0);
		// 敵チームの攻撃力、防御力
		CalculatePower(1);

		// These log the final powers. For the own team that includes the batting-order, position
		// and skill adjustments.
		Debug.Log("myTeamAttackPower = " + myTeamAttackPower);
		Debug.Log("myTeamDefencePower = " + myTeamDefencePower);
		Debug.Log("enemyTeamAttackPower = " + enemyTeamAttackPower);
		Debug.Log("enemyTeamDefencePower = " + enemyTeamDefencePower);

		// ADG画面下部表示
		if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible) {
			// The bottom ad is shown only if it is not already visible.
			SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
		}
		// ADG全面
		SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
	}

    /// <summary>
    /// Polls the clock each frame until more than one second has passed since Start, then enables
    /// the three pre-match buttons once.
    /// </summary>
    private void Update()
    {
        if(!wait)
        {
            // Elapsed wall-clock time since Start. It uses DateTime, not Unity's time scale.
            TimeSpan timeSpan = DateTime.Now - preGetTime;
            if (1 < timeSpan.TotalSeconds)
            {
                // Setting wait stops any further checks, so the buttons are enabled only once.
                wait = true;
				OrderSettingButton.interactable = true;
				EnemyTeamButton.interactable = true;
				MatchButton.interactable = true;
			}
        }
    }

    // 打順・守備設定画面ボタン押下時
    public void OnClick_OrderSettingButton() {
		// Disabled first, so a second tap during the fade cannot start another scene change.
		OrderSettingButton.interactable = false;
		// サウンド
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Loads the main scene with the shared fade time.
		SceneUtil.SceneChange(mainScenesName, CommonConstants.FADE_TIME);
	}

	// 対戦相手ボタン押下時
	public void OnClick_EnemyTeamButton() {
		// Disabled first, so a second tap during the fade cannot start another scene change.
		EnemyTeamButton.interactable = false;
		// サウンド
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Loads the enemy-team scene with the shared fade time.
		SceneUtil.SceneChange(enemyTeamScenesName, CommonConstants.FADE_TIME);
	}

	// Facebook投稿ボタン押下時
	public void OnClick_FacebookButton() {
		// サウンド
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Turning the component off stops repeat posts from this button.
		FacebookButton.enabled = false;
		// Facebook投稿
		SnsUtil.PostMessage(SnsUtil.SnsType.Facebook, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Facebook), "http://apps.example/oreno9", "Sprites/Common/Sns/Image_Sns", SnsUtil.ImageType.PNG);

		// 称号解禁 SNS投稿
		if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6]) {
			// Sets title flag 6 if it is not already set.
			SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
		}
		// Each post adds 50 points, and the point display is redrawn straight away.
		SingletonMonoBehaviour<GameData>.Instance.Point += 50;
		disp.SetTurnAndPoint();
	}

	// Twitter投稿ボタン押下時
	public void OnClick_TwitterButton() {
		// サウンド
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Same flow as the other SNS buttons: disable, post, set title flag 6, add 50 points.
		TwitterButton.enabled = false;
		// Twitter投稿
		SnsUtil.PostMessage(SnsUtil.SnsType.Twitter, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Twitter), "http://apps.example/oreno9");

		// 称号解禁 SNS投稿
		if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6]) {
			SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
		}
		SingletonMonoBehaviour<GameData>.Instance.Point += 50;
		disp.SetTurnAndPoint();
	}

	// LINE投稿ボタン押下時
	public void OnClick_LineButton() {
		// サウンド
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Same flow as the other SNS buttons: disable, post, set title flag 6, add 50 points.
		LineButton.enabled = false;
		// LINE投稿
		SnsUtil.PostMessage(SnsUtil.SnsType.Line, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Line), "http://apps.example/oreno9");

		// 称号解禁 SNS投稿
		if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6]) {
			SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
		}
		SingletonMonoBehaviour<GameData>.Instance.Point += 50;
		disp.SetTurnAndPoint();
	}

	// 試合ボタン押下時
	public void OnClick_MatchButton() {
		// The whole match is decided here in one step. MatchResultProcess fills allScoreList, the
		// totals and allResultText, and IsEndMatch is saved. Only then does DisplayScore animate
		// scores that already exist.
		MatchButton.interactable = false;
		// サウンド
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		// ADG画面下部非表示
		if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible) {
			// Hides the bottom ad while the match view is shown.
			SingletonMonoBehaviour<AdGenerationManager>.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
		}

		// 対戦前部分非表示、試合部分表示
		BeforeMatch.SetActive(false);
		// Swaps the pre-match panel for the match panel.
		Match.SetActive(true);

		// スコアボード1表示
		ScoreBoard1.SetActive(true);

		// 対戦相手の表示名
		Text matchEnemyTeam = MatchEnemyTeamNameObj.GetComponent<Text>();
		// The scoreboard uses the enemy's short name.
		matchEnemyTeam.text = enemyTeamData.ScoreboardName;

		// スキル
		if (0 < AllSkillList.Count) {
			foreach (string skill in AllSkillList) {
				// スキルUIの取得
				SkillText.text += skill + "\n";
			}
		} else {
			// Shown instead when no team or combination skill triggered.
			SkillText.text = "選手同士の特殊スキルは発動しませんでした。";
		}

		// リザルト処理
		MatchResultProcess();

		// 試合終了フラグ
		SingletonMonoBehaviour<GameData>.Instance.IsEndMatch = true;
		// The end flag and all result changes are saved before the animation starts.
		SingletonMonoBehaviour<GameData>.Instance.Save();

		// Starts the self-repeating animation at cell 1. OnCompleteHandler calls DisplayScore
		// again for each later cell.
		DisplayScore();
	}

	// SNS投稿確認画面を閉じるボタン押下時
	public void OnClick_CloseSNSButton() {
		// サウンド
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
		// Closing the prompt is the only step that enables the next-scene button.
		SNS.SetActive(false);
		NextSceneButton.interactable = true;
		// OnClick_NextSceneButton does nothing until this flag is set.
		closeSNSFlg = true;
	}

	// 次のためにボタン押下時
	public void OnClick_NextSceneButton() {
		// SNS投稿確認画面を閉じていたら
		if(closeSNSFlg){
			NextSceneButton.interactable = false;
			// サウンド
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

			// Scene switching is handled by the MatchNextScenesProcess component on this same
			// GameObject.
			gameObject.GetComponent<MatchNextScenesProcess>().NextScenesPocess();
		}
	}

	// 次へボタンが押されたとき
	public void OnCilck_NextButton() {
		// Locked until the SNS prompt opened below is closed.
		NextSceneButton.interactable = false;

		// 勝利ボーナスポイントを加算
		if(SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint != 0){
			// MatchGetPoint was set by SetMatchResult for bonus turns. It is added here, then
			// zeroed and saved, so pressing again adds nothing.
			SingletonMonoBehaviour<GameData>.Instance.Point += SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint;
			// This local display object hides the disp field and is used only for this redraw.
			GameDataDisplay disp = new GameDataDisplay();
			disp.SetTurnAndPoint();
			SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = 0;
			SingletonMonoBehaviour<GameData>.Instance.Save();
		}

		// サウンド
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		// Swaps the match panel and scoreboard 1 for the result panel and scoreboard 2.
		Match.SetActive(false);
		ScoreBoard1.SetActive(false);
		MatchResult.SetActive(true);
		ScoreBoard2.SetActive(true);
		// 前のシーン
		SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = 4;

		// 試合結果（対戦相手の名前）
		Text enemyTeam = ResultEnemyTeamNameObj.GetComponent<Text>();
		// The enemy's short name on the result panel.
		enemyTeam.text = enemyTeamData.ScoreboardName;

		// 試合結果（自分の得点）
		Text myTeamScoreText = MyTeamScoreTextObj.GetComponent<Text>();
		// Own score on the left and enemy score on the right.
		myTeamScoreText.text = totalScore2.ToString();

		// 試合結果（ハイフン）
		ResultHyphenText.text = "-";

		// 試合結果（対戦相手の得点）
		Text enemyTeamScoreText = EnemyTeamScoreTextObj.GetComponent<Text>();
		// Enemy score on the right of the hyphen.
		enemyTeamScoreText.text = totalScore1.ToString();

		// 試合結果（勝利か敗北かを示す画像）
		Image resultImage = ResultImageObj.GetComponent<Image>();
		// The lose image appears only when the own score is strictly lower. Any other outcome
		// shows the win image.
		if(totalScore2 < totalScore1){
			resultImage.sprite = LoseImage;
		} else {
			resultImage.sprite = WinImage;
		}

		// 点数表部分の点数計算
		Text resultTotalScore1 = ResultTotalScore1Obj.GetComponent<Text>();
		Text resultTotalScore2 = ResultTotalScore2Obj.GetComponent<Text>();
		// 得点リストから点数を取ってきてスコアボード2 反映
		for (int i = 1; i < 19; i++) {
			// Each cell is found by its full hierarchy path, so renaming or moving the cells
			// breaks this lookup.
			GameObject obj = GameObject.Find ("Canvas/ScoreBoards/ScoreBoard2/Score/Score" + i.ToString ());
			Text score = obj.GetComponent<Text> ();
			if(i == 18){
				if(totalScore1 == totalScore2 - allScoreList[allScoreList.Count - 1]){
					// サヨナラで決着
					score.text = allScoreList[allScoreList.Count - 1].ToString() + "x";
				} else if(totalScore2 - allScoreList[allScoreList.Count - 1] < totalScore1 &&
					totalScore1 < totalScore2){
					// サヨナラで決着
					score.text = allScoreList[allScoreList.Count - 1].ToString() + "x";
				}else if(totalScore1 < totalScore2){
					// 9回裏の攻撃なしの為、Xにする
					score.text = "X";
				}else{
					// The own team lost, so the bottom-ninth runs are shown as a plain number.
					score.text = allScoreList[i-1].ToString ();
				}
			} else{
				// Cells 1 to 17 show their runs directly, and cell i reads index i − 1.
				score.text = allScoreList[i-1].ToString ();
			}
		}
		// Totals shown beside scoreboard 2.
		resultTotalScore1.text = totalScore1.ToString ();
		resultTotalScore2.text = totalScore2.ToString ();

		// レベルアップしたならベルSE再生
		if(trainingLevelAddFlg){
			// サウンド
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
		}

		// 試合結果文言欄の調節
		RectTransform rectsize = ResultTextArea.GetComponent<RectTransform>();//対象gameobjectのsizeDelta取得
		rectsize.sizeDelta = new Vector2(rectsize.sizeDelta.x, allResultText.Count * 25);//sizeDeltaから新規Vector2生成して代入

		// 試合結果文言
		Text resultText = ResultTextObj.GetComponent<Text> ();
		// Appends each line followed by CRLF to whatever text the label already holds.
		foreach (string line in allResultText) {
			resultText.text += line + "\r\n";
		}

		// ADG全面
		SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(3);

		// Started by name, so DispSNS must keep that exact name.
		StartCoroutine("DispSNS");
	}

	/// <summary>
	/// 試合結果の処理
	/// </summary>
	private void MatchResultProcess() {
		// 試合結果の表
		ChangeScoreBoard();

		// Scores are computed first. A tie counts as a win here, matching the result image.
		// SetMatchResult then appends to allResultText and returns that same list, so the win or
		// loss line stays first.
		if(totalScore2 < totalScore1){
			SingletonMonoBehaviour<GameData>.Instance.IsMatchWin = false;
			allResultText.Add ("試合に敗北・・・");
		} else {
			SingletonMonoBehaviour<GameData>.Instance.IsMatchWin = true;
			allResultText.Add ("試合に勝利！");
		}

		// 試合結果リストのセット
		allResultText = SetMatchResult(SingletonMonoBehaviour<GameData>.Instance.IsMatchWin);

		// ゲームデータの保存
		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	/// <summary>
	/// 試合結果画面でのSNS投稿画面の表示
	/// </summary>
	IEnumerator DispSNS() {
		// Waits one second after the result panel opens before showing the SNS prompt.
		yield return new WaitForSeconds (1.0f);
		SNS.SetActive (true);
		// SNS投稿画面テキストの処理
		Text snsHeadText = SNSHeadTextObj.GetComponent<Text> ();
		// The header text depends on the outcome. The comparisons match the ones used elsewhere in
		// this class.
		if (totalScore2 < totalScore1) {
			// 試合に敗北
			snsHeadText.text = "敗北したけれど\r\n俺のナインを投稿してみないか？";
		} else if (totalScore1 == totalScore2) {
			// 試合に引き分け
			snsHeadText.text = "引き分けたけど\r\n俺のナインを投稿してみないか？";
		} else if (totalScore2 > totalScore1) {
			// 試合に勝利
			snsHeadText.text = "せっかく勝利したんだし\r\n俺のナインを投稿してみないか？";
		}
	}

	// スコアボードの得点を計算する
	private void ChangeScoreBoard() {
		// 得点の計算
		SetScoreList();
	}

	// 表のスコアボードに得点をセットしていく
	private void DisplayScore() {
		// Shows one cell per call. It writes the value, highlights it, adds it to the running
		// total and pops the cell with iTween. That tween's oncomplete calls OnCompleteHandler,
		// which advances scoreNum and tweens back to DisplayScore, so the chain repeats until
		// scoreNum reaches 19.
		if (scoreNum < 19) {
			// Scoreboard 1 cells are found by path, just like scoreboard 2's.
			GameObject obj = GameObject.Find ("Canvas/ScoreBoards/ScoreBoard1/Score/Score" + scoreNum.ToString ());
			Text score = obj.GetComponent<Text>();
			// Cell 18 uses the same walk-off and "X" rules as the result screen, so both boards
			// show the same marks.
			if (scoreNum == 18) {
				if (totalScore1 == totalScore2 - allScoreList [allScoreList.Count - 1]) {
					// サヨナラで決着
					score.text = allScoreList [allScoreList.Count - 1].ToString () + "x";
				} else if (totalScore2 - allScoreList [allScoreList.Count - 1] < totalScore1 &&
					totalScore1 < totalScore2) {
					// サヨナラで決着
					score.text = allScoreList [allScoreList.Count - 1].ToString () + "x";
				} else if(totalScore1 < totalScore2) {
					// 9回裏の攻撃なしの為、Xにする
					score.text = "X";
				}else{
					score.text = allScoreList [scoreNum-1].ToString ();
				}
			} else{
				score.text = allScoreList[scoreNum-1].ToString ();
			}

			// Revealed cells turn white and bold. OnCompleteHandler turns the bold off again.
			score.color = Color.white;
			// UIのボールドをONにする
			score.fontStyle = FontStyle.Bold;

			// 表なら相手、裏なら自分のTotalの数字を変更
			if (scoreNum % 2 == 1) {
				// UI totalScoreText1の文字数字を書き換える
				totalScore1Text.text = (System.Convert.ToInt32 (totalScore1Text.text) + allScoreList[scoreNum-1]).ToString ();
				// The total label's current text is parsed with Convert.ToInt32 and this half's
				// runs are added to it, so the label must hold a number before the first call. The
				// total only pops when the half scored.
				if (allScoreList [scoreNum - 1] != 0) {
					// ポップアップ演出
					iTween.ScaleTo (MatchTotalScore1Obj, iTween.Hash (
						"scale", new Vector3 (1.2f, 1.2f, 0.0f),
						"time", 0.2f,
						"oncomplete", "TotalScoreDisplayHandler", 
						"oncompleteparams", MatchTotalScore1Obj,
						"oncompletetarget", gameObject
					));
				}
			} else {
				// UI totalScoreText2の文字数字を書き換える
				totalScore2Text.text = (System.Convert.ToInt32 (totalScore2Text.text) + allScoreList[scoreNum-1]).ToString ();
				// Same running-total update and pop for the own team on even cells.
				if (allScoreList [scoreNum - 1] != 0) {
					// ポップアップ演出
					iTween.ScaleTo (MatchTotalScore2Obj, iTween.Hash (
						"scale", new Vector3 (1.2f, 1.2f, 0.0f),
						"time", 0.2f,
						"oncomplete", "TotalScoreDisplayHandler", 
						"oncompleteparams", MatchTotalScore2Obj,
						"oncompletetarget", gameObject
					));
				}
			}

			// ポップアップ演出
			iTween.ScaleTo (obj, iTween.Hash (
				"scale", new Vector3 (1.2f, 1.2f, 0.0f),
				"time", 0.2f,
				"oncomplete", "OnCompleteHandler",
				"oncompleteparams", obj,
				"oncompletetarget", gameObject
			));
		}
	}
	/// <summary>
	/// ポップアップ演出の後始末
	/// </summary>
	/// <param name="obj">Object.</param>
	private void OnCompleteHandler(GameObject obj) {
		// オブジェクトを元の大きさに戻して次の得点を表示
		iTween.ScaleTo(obj, iTween.Hash(
			"scale", new Vector3(1.0f, 1.0f, 0.0f),
			"time", 0.2f,
			"oncomplete", "DisplayScore",
			"oncompletetarget", gameObject
		));
		// Runs when a cell's grow tween ends. It starts the shrink tween, whose completion calls
		// DisplayScore for the next cell.
		Text score = obj.GetComponent<Text>();
		// UIのボールドをOFFにする
		score.fontStyle = FontStyle.Normal;
		// Advanced here, before the shrink tween ends, so the next DisplayScore call reads the
		// next cell.
		scoreNum++;
	}
	/// <summary>
	/// Totalの数字を元の大きさに戻す
	/// </summary>
	/// <param name="obj"></param>
	private void TotalScoreDisplayHandler(GameObject obj) {
		// Has no oncomplete, so the total's pop does not affect the cell chain.
		iTween.ScaleTo(obj, iTween.Hash(
			"scale", new Vector3(1.0f, 1.0f, 0.0f),
			"time", 0.2f
		));
	}

	// 得点をリストにセット
	private void SetScoreList() {
		// 得点をセットしていく
		for(int i = 1; i < 19; i++) {
			// Simulates all 18 halves in order and keeps the totals up to date, because the
			// bottom-of-the-ninth rules depend on the score going into it.
			int score = SetScore (i);
			// Odd halves belong to the enemy.
			if(i % 2 == 1) {
				// 表 相手の攻撃
				totalScore1 += score;
			} else if(18 == i){
				// 9回裏
				if(totalScore1 == totalScore2 && score == 0){
					// 同点ならサヨナラ
					totalScore2++;
					// Tied and no runs rolled: one run is forced, so the game never ends tied this
					// way.
					score++;
				} else {
                    // 既にリードしていれば9回裏の攻撃はなし
                    if (totalScore1 < totalScore2)
                    {
                        // If own already leads, the bottom of the ninth is not played. Otherwise
                        // the next branch caps it so own finishes at most four runs ahead.
                        // Example: enemy 5, own 3, roll 8 gives 5 + 4 < 3 + 8, so score becomes 9
                        // − 3 = 6 and own ends at 9.
                        score = 0;
                    }
                    else if(totalScore1 + 4 < totalScore2 + score)
                    {
                        // 相手の得点+4より上に行ってしまったら、相手の得点+4で止める
                        score = (totalScore1 + 4) - totalScore2;
                    }
                    // 処理
                    totalScore2 += score;
					// サヨナラの処理
					if(totalScore1 == totalScore2) {
						// If the runs only tied the game, one more is added as the winning run.
						// Example: enemy 4, own 2, roll 2 reaches 4-4, so the half is stored as 3
						// and own wins 5-4.
						totalScore2++;
						score++;
					}
				}
			} else{
				// 裏 自分の攻撃
				totalScore2 += score;
			}
			// リスト格納
			allScoreList.Add(score);
			// Every half's final runs, after any bottom-of-the-ninth change, go into allScoreList
			// and totalScore.
			totalScore += score;
		}
	}
	/// <summary>
	/// 得点計算
	/// </summary>
	/// <returns></returns>
	/// <param name="halfInning">Value.</param>
	private int SetScore(int halfInning) {
		// 0.01～0.3のランダム値
		float rndDamageRate = UnityEngine.Random.Range(0.01f, 0.3f);
		// Each call draws two rates between 0.01 and 0.3: one raises the attacker's power and one
		// the defender's.
		float rndDefenceRate = UnityEngine.Random.Range(0.01f, 0.3f);
		float attack = 0.0f;
		float defence = 0.0f;
		float damage = 0.0f;
		// In odd halves the enemy's attack faces the own defence, and the own defence rate also
		// gains rndNum_Defence / 100.
		if(halfInning % 2 == 1){
			// Example: enemy attack 500 at rate 0.2 gives 600.0, and own defence 400 at rate 0.1
			// gives 440.0. Damage 600 / 440 = 1.36 is truncated to 1.3.
			attack = ToRoundDown(enemyTeamAttackPower + enemyTeamAttackPower * rndDamageRate, 1);
			defence = ToRoundDown(myTeamDefencePower + myTeamDefencePower * (rndDefenceRate + rndNum_Defence/100f), 1);
			damage = ToRoundDown(attack / defence, 1);

			//デバッグ用
			debug_damageList.Add("ダメージ : " + damage + "   \t敵攻撃 : " + attack +  "   \t自防御 : " + defence +  "   \t敵攻撃乱数 : " + Mathf.FloorToInt(rndDamageRate * 100) + "%" +  "   \t自防御乱数 : " + Mathf.FloorToInt((rndDefenceRate + rndNum_Defence/100f) * 100) + "%" + "\r\n");
		} else {
			// In even halves the own attack gains rndNum_Attack / 100 and faces the enemy defence.
			attack = ToRoundDown(myTeamAttackPower + myTeamAttackPower * (rndDamageRate + rndNum_Attack/100f), 1);
			defence = ToRoundDown(enemyTeamDefencePower + enemyTeamDefencePower * rndDefenceRate, 1);
			damage = ToRoundDown(attack / defence, 1);

			//デバッグ用
			debug_damageList.Add("ダメージ : " + damage + "   \t自攻撃 : " + attack + "   \t敵防御 : " + defence + "   \t自攻撃乱数 : " + Mathf.FloorToInt((rndDamageRate + rndNum_Attack/100f) * 100) + "%" + "   \t敵防御乱数 : " + Mathf.FloorToInt(rndDefenceRate * 100) + "%" + "\r\n");
		}
		// Scaled to a whole number that picks the run table below.
		int rndDamageNum = Mathf.FloorToInt (damage * 10);

		// 抽選結果による得点の乱数計算
		int score = 0;
		// Values up to 5 use table 1, and 6 to 7 use table 2. The second test also accepts 5, but
		// the first branch has already taken it.
		if (rndDamageNum <= 5) {
			score = CalculateScore (1);
		} else if (5 <= rndDamageNum && rndDamageNum <= 7) {
			score = CalculateScore (2);
		}
		// The loop below covers 8 to 21, so together with the branches above and below, every
		// value from 0 upward maps to exactly one table.
		int lowerBound = 7;
		// lowerBound starts at 7 and rises with i, so table i is chosen exactly when rndDamageNum == i +
		// 5. For example, damage 1.3 gives 13, which gives table 8.
		for (int i = 3; i < 17; i++) {
			if (lowerBound < rndDamageNum && rndDamageNum <= lowerBound + 1) {
				// 抽選結果による得点の乱数計算
				score = CalculateScore (i);
				break;
			}
			lowerBound++;
		}
		// 抽選結果による得点の乱数計算
		if (21 < rndDamageNum) {
			score = CalculateScore (17);
		}
		// Logs each half's damage and runs.
		Debug.Log("damage = " + damage + ", score = " + score);
		return score;
	}
	/// <summary>
	/// 抽選結果による得点の乱数計算
	/// </summary>
	/// <returns>The score.</returns>
	/// <param name="calcType">Calc type.</param>
	private int CalculateScore(int calcType) {
		// 抽選用リスト
		List<int> lottery = new List<int>(100);

		// 回数
		int lotteryLoopNum = 10;
		// 0点
		int lotteryNum_0 = 0;
		// 1点
		int lotteryNum_1 = 0;
		// 2点
		int lotteryNum_2 = 0;
		// 3点
		int lotteryNum_3 = 0;
		// 4点
		int lotteryNum_4 = 0;
		// 5点
		int lotteryNum_5 = 0;
		// 6点
		int lotteryNum_6 = 0;
		// 7点
		int lotteryNum_7 = 0;
		// 8点
		int lotteryNum_8 = 0;
		// 9点
		int lotteryNum_9 = 0;

		// Each table gives a weight to each run count from 0 to 9, and lotteryLoopNum limits how
		// many of those counts, starting at 0, are put in the draw. In every table the weights sum
		// to 100, so each weight is a percentage. In table 1, for example, 1 run comes up 1% of
		// the time.
		switch (calcType) {
			// Lowest damage: 99% no runs, at most 1.
			case 1:
			// 回数
			lotteryLoopNum = 2;
			// 0点
			lotteryNum_0 = 99;
			// 1点
			lotteryNum_1 = 1;
			break;
		case 2:
			// 回数
			lotteryLoopNum = 2;
			// 0点
			lotteryNum_0 = 95;
			// 1点
			lotteryNum_1 = 5;
			break;
		// Five values (0 to 4) take part, weighted 80, 10, 5, 4 and 1.
		case 3:
			// 回数
			lotteryLoopNum = 5;
			// 0点
			lotteryNum_0 = 80;
			// 1点
			lotteryNum_1 = 10;
			// 2点
			lotteryNum_2 = 5;
			// 3点
			lotteryNum_3 = 4;
			// 4点
			lotteryNum_4 = 1;
			break;
		case 4:
			// 回数
			lotteryLoopNum = 7;
			// 0点
			lotteryNum_0 = 60;
			// 1点
			lotteryNum_1 = 20;
			// 2点
			lotteryNum_2 = 10;
			// 3点
			lotteryNum_3 = 7;
			// 4点
			lotteryNum_4 = 1;
			// 5点
			lotteryNum_5 = 1;
			// 6点
			lotteryNum_6 = 1;
			break;
		case 5:
			// 回数
			lotteryLoopNum = 8;
			// 0点
			lotteryNum_0 = 50;
			// 1点
			lotteryNum_1 = 25;
			// 2点
			lotteryNum_2 = 12;
			// 3点
			lotteryNum_3 = 8;
			// 4点
			lotteryNum_4 = 2;
			// 5点
			lotteryNum_5 = 1;
			// 6点
			lotteryNum_6 = 1;
			// 7点
			lotteryNum_7 = 1;
			break;
		case 6:
			// 回数
			lotteryLoopNum = 8;
			// 0点
			lotteryNum_0 = 40;
			// 1点
			lotteryNum_1 = 25;
			// 2点
			lotteryNum_2 = 20;
			// 3点
			lotteryNum_3 = 10;
			// 4点
			lotteryNum_4 = 2;
			// 5点
			lotteryNum_5 = 1;
			// 6点
			lotteryNum_6 = 1;
			// 7点
			lotteryNum_7 = 1;
			break;
		// From table 7 on, lotteryLoopNum stays at 10, so all run counts from 0 to 9 can be drawn.
		case 7:
			// 0点
			lotteryNum_0 = 30;
			// 1点
			lotteryNum_1 = 20;
			// 2点
			lotteryNum_2 = 20;
			// 3点
			lotteryNum_3 = 12;
			// 4点
			lotteryNum_4 = 6;
			// 5点
			lotteryNum_5 = 5;
			// 6点
			lotteryNum_6 = 3;
			// 7点
			lotteryNum_7 = 2;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 8:
			// 0点
			lotteryNum_0 = 20;
			// 1点
			lotteryNum_1 = 20;
			// 2点
			lotteryNum_2 = 25;
			// 3点
			lotteryNum_3 = 15;
			// 4点
			lotteryNum_4 = 7;
			// 5点
			lotteryNum_5 = 6;
			// 6点
			lotteryNum_6 = 3;
			// 7点
			lotteryNum_7 = 2;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 9:
			// 0点
			lotteryNum_0 = 20;
			// 1点
			lotteryNum_1 = 18;
			// 2点
			lotteryNum_2 = 26;
			// 3点
			lotteryNum_3 = 16;
			// 4点
			lotteryNum_4 = 7;
			// 5点
			lotteryNum_5 = 6;
			// 6点
			lotteryNum_6 = 3;
			// 7点
			lotteryNum_7 = 2;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 10:
			// 0点
			lotteryNum_0 = 20;
			// 1点
			lotteryNum_1 = 16;
			// 2点
			lotteryNum_2 = 27;
			// 3点
			lotteryNum_3 = 17;
			// 4点
			lotteryNum_4 = 7;
			// 5点
			lotteryNum_5 = 6;
			// 6点
			lotteryNum_6 = 3;
			// 7点
			lotteryNum_7 = 2;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 11:
			// 0点
			lotteryNum_0 = 20;
			// 1点
			lotteryNum_1 = 12;
			// 2点
			lotteryNum_2 = 26;
			// 3点
			lotteryNum_3 = 20;
			// 4点
			lotteryNum_4 = 8;
			// 5点
			lotteryNum_5 = 7;
			// 6点
			lotteryNum_6 = 3;
			// 7点
			lotteryNum_7 = 2;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 12:
			// 0点
			lotteryNum_0 = 20;
			// 1点
			lotteryNum_1 = 10;
			// 2点
			lotteryNum_2 = 25;
			// 3点
			lotteryNum_3 = 22;
			// 4点
			lotteryNum_4 = 9;
			// 5点
			lotteryNum_5 = 7;
			// 6点
			lotteryNum_6 = 3;
			// 7点
			lotteryNum_7 = 2;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 13:
			// 0点
			lotteryNum_0 = 20;
			// 1点
			lotteryNum_1 = 8;
			// 2点
			lotteryNum_2 = 20;
			// 3点
			lotteryNum_3 = 22;
			// 4点
			lotteryNum_4 = 14;
			// 5点
			lotteryNum_5 = 8;
			// 6点
			lotteryNum_6 = 4;
			// 7点
			lotteryNum_7 = 2;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 14:
			// 0点
			lotteryNum_0 = 20;
			// 1点
			lotteryNum_1 = 4;
			// 2点
			lotteryNum_2 = 16;
			// 3点
			lotteryNum_3 = 22;
			// 4点
			lotteryNum_4 = 18;
			// 5点
			lotteryNum_5 = 10;
			// 6点
			lotteryNum_6 = 5;
			// 7点
			lotteryNum_7 = 3;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 15:
			// 0点
			lotteryNum_0 = 10;
			// 1点
			lotteryNum_1 = 2;
			// 2点
			lotteryNum_2 = 16;
			// 3点
			lotteryNum_3 = 22;
			// 4点
			lotteryNum_4 = 22;
			// 5点
			lotteryNum_5 = 14;
			// 6点
			lotteryNum_6 = 8;
			// 7点
			lotteryNum_7 = 4;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		case 16:
			// 0点
			lotteryNum_0 = 10;
			// 1点
			lotteryNum_1 = 2;
			// 2点
			lotteryNum_2 = 14;
			// 3点
			lotteryNum_3 = 20;
			// 4点
			lotteryNum_4 = 22;
			// 5点
			lotteryNum_5 = 16;
			// 6点
			lotteryNum_6 = 9;
			// 7点
			lotteryNum_7 = 5;
			// 8点
			lotteryNum_8 = 1;
			// 9点
			lotteryNum_9 = 1;
			break;
		// Table 17 gives 6 or more runs 30% of the time.
		case 17:
			// 0点
			lotteryNum_0 = 10;
			// 1点
			lotteryNum_1 = 2;
			// 2点
			lotteryNum_2 = 10;
			// 3点
			lotteryNum_3 = 14;
			// 4点
			lotteryNum_4 = 18;
			// 5点
			lotteryNum_5 = 16;
			// 6点
			lotteryNum_6 = 14;
			// 7点
			lotteryNum_7 = 10;
			// 8点
			lotteryNum_8 = 4;
			// 9点
			lotteryNum_9 = 2;
			break;
		}

		// 抽選用リストを埋めていく
		// lotteryLoopNum
		for (int i = 0; i < lotteryLoopNum; i ++) {
			switch (i) {
				case 0:
				// lotteryNum_0
				for (int j = 0; j < lotteryNum_0; j++) {
					lottery.Add (0);
				}
				break;
			case 1:
				// lotteryNum_1
				for (int j = 0; j < lotteryNum_1; j++) {
					lottery.Add (1);
				}
				break;
			case 2:
				// lotteryNum_2
				for (int j = 0; j < lotteryNum_2; j++) {
					lottery.Add (2);
				}
				break;
			case 3:
				// lotteryNum_3
				for (int j = 0; j < lotteryNum_3; j++) {
					lottery.Add (3);
				}
				break;
			case 4:
				// lotteryNum_4
				for (int j = 0; j < lotteryNum_4; j++) {
					lottery.Add (4);
				}
				break;
			case 5:
				// lotteryNum_5
				for (int j = 0; j < lotteryNum_5; j++) {
					lottery.Add (5);
				}
				break;
			case 6:
				// lotteryNum_6
				for (int j = 0; j < lotteryNum_6; j++) {
					lottery.Add (6);
				}
				break;
			case 7:
				// lotteryNum_7
				for (int j = 0; j < lotteryNum_7; j++) {
					lottery.Add (7);
				}
				break;
			case 8:
				// lotteryNum_8
				for (int j = 0; j < lotteryNum_8; j++) {
					lottery.Add (8);
				}
				break;
			case 9:
				// lotteryNum_9
				for (int j = 0; j < lotteryNum_9; j++) {
					lottery.Add (9);
				}
				break;
			}
		}

		// 抽選用リストから乱数で選ぶ
		int lotteryIndex = UnityEngine.Random.Range (0, lottery.Count);

		// The drawn run count, from 0 to 9.
		return lottery[lotteryIndex];
	}

	/// <summary>
	/// 自分と敵のチームパワーを計算
	/// </summary>
	/// <param name="teamType">対象チームの種別</param>
	private void CalculatePower(int teamType)
    {
        // 選手リスト作成
		fielderList = new List<MemberData>();
		// New lists each call, so the second call does not add to the first team's members.
		pitcherList = new List<MemberData>();
		subList = new List<MemberData>();

		switch (teamType)
        {
		// The own team comes from MemberDataDeepCopy of the saved lists. The adjustment steps
		// below write into the StatusList of these entries.
		case 0:
			// 自分のチーム
			fielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
			pitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.PitcherList);
			subList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember1List);
			break;
		// The enemy team's rows come from the database by the TeamId of enemyTeamData. That TeamId
		// is stored and saved in GameData.
		case 1:
            // 対戦相手
			List<EnemyEntity> enemyTeams = SingletonMonoBehaviour<DbData>.Instance.getEnemyTeamList(enemyTeamData.TeamId);

			// 敵チームのIDを保存しておく
			SingletonMonoBehaviour<GameData>.Instance.EnemyTeamId = enemyTeamData.TeamId;
			SingletonMonoBehaviour<GameData>.Instance.Save();

			// 打順の順番に野手、投手、補欠のリストへ振り分けていく
			int assignedCount = 0;
			// Enemy members are taken in BattingOrder 1, 2, 3 … up to the row count. The first 9
			// found become fielders, the next 3 pitchers and the rest subs. An order number with
			// no row is skipped without advancing assignedCount.
			for (int j = 0; j < enemyTeams.Count; j++) {
				// 1,2,3...
				int order = j+1;
				foreach(EnemyEntity enemy in enemyTeams){
					if(enemy.BattingOrder == order){
						// DBから持ってきたデータをMemberData型にinsertしていく
						if(assignedCount < 9){
							fielderList.Add(new MemberData(enemy));
						} else if(9 <= assignedCount && assignedCount < 12){
							pitcherList.Add(new MemberData(enemy));
						} else if(12 <= assignedCount){
							subList.Add(new MemberData(enemy));
						}
						// Only a matched row moves the count on. For example, 14 rows numbered 1
						// to 14 give 9 fielders, orders 10 to 12 as pitchers, and 13 and 14 as
						// subs.
						assignedCount++;
						break;
					}
				}
			}

			// Kept so the debug text can list the enemy roster after the lists are refilled.
			debug_enemyFielderList = fielderList;
			debug_enemyPitcherList = pitcherList;
			debug_enemySubList = subList;

			break;
		}

		// For the own team, the power is computed once before any adjustment and saved in the
		// debug "before" fields. The last CalculateTeamPower call then overwrites the live values
		// with the adjusted ones.
		if(teamType == 0){
			CalculateTeamPower(0);
			debug_knockPower2 = knockPower;
			debug_mobilityPower2 = mobilityPower;
			debug_defencePower2 = defencePower;
			debug_pitcherPower2 = pitcherPower;
			myTeamAttackPower2 = myTeamAttackPower;
			myTeamDefencePower2 = myTeamDefencePower;
		}

		// 打順補正
		CalculateBattingOrder(teamType);
		// ポジショニング適性補正
		CalculatePosition(teamType);

		// 自チームの場合
		if(teamType == 0){
			// メンバースキル計算
			SetMemberSkill();

			// スキルによるステータス補正
			SetStatusCorrectValue();
		}

		// チームパワーの計算
		CalculateTeamPower(teamType);
	}

	// 打順による打順適性補正
	private void CalculateBattingOrder(int teamType){
		// List position is the batting slot. Slots 1-2, 3-5 and 6 onward each adjust different
		// statuses using the member's aptitude for that group. Own members are looked up with
		// getMember and enemy members with getEnemyData.
		GameDataCalculate calc = new GameDataCalculate();
		for(int i = 0; i < fielderList.Count; i++){
			// それぞれの野手の打順次第で補正をかける
			if(0 <= i && i < 2){
				// 1-2番打者の打順適正補正
				if(0 == teamType){
					// Slots 1 and 2 adjust status 0 (ミート) and 2 (走力) by TopGroup.
					fielderList[i].StatusList[0] = calc.CalculateAptitude(fielderList[i].StatusList [0], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).TopGroup);
					fielderList[i].StatusList[2] = calc.CalculateAptitude(fielderList[i].StatusList [2], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).TopGroup);
				} else {
					fielderList[i].StatusList[0] = calc.CalculateAptitude(fielderList[i].StatusList [0], SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList[i].SerialId).TopGroup);
					fielderList[i].StatusList[2] = calc.CalculateAptitude(fielderList[i].StatusList [2], SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList[i].SerialId).TopGroup);
				}
			} else if(2 <= i && i < 5) {
				// 3~5番打者の打順適正補正
				if(0 == teamType){
					// Slots 3 to 5 adjust status 0 (ミート) and 1 (パワー) by MiddleGroup.
					fielderList[i].StatusList[0] = calc.CalculateAptitude(fielderList[i].StatusList [0], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).MiddleGroup);
					fielderList[i].StatusList[1] = calc.CalculateAptitude(fielderList[i].StatusList [1], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).MiddleGroup);
				} else {
					fielderList[i].StatusList[0] = calc.CalculateAptitude(fielderList[i].StatusList [0], SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList[i].SerialId).MiddleGroup);
					fielderList[i].StatusList[1] = calc.CalculateAptitude(fielderList[i].StatusList [1], SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList[i].SerialId).MiddleGroup);
				}
			} else if(5 <= i){
				// 6番以降の打者の打順適正補正
				if(0 == teamType){
					// Slot 6 onward adjusts only status 0 (ミート), by LastGroup.
					fielderList [i].StatusList [0] = calc.CalculateAptitude(fielderList [i].StatusList [0], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList [i].SerialId).LastGroup);
				} else {
					fielderList [i].StatusList [0] = calc.CalculateAptitude(fielderList [i].StatusList [0], SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).LastGroup);
				}
			}
		}
	}

	// ポジション適性補正
	private void CalculatePosition(int teamType) {
		// Adjusts status 3 (肩力) and 4 (守備力) by the aptitude stored at a position-specific index.
		// Positions 0, 1, 2, 3, 4 and 5 use indexes 13, 15, 16, 17, 14 and 18, and positions 6 to
		// 8 share 19. Any other position is left unchanged.
		GameDataCalculate calc = new GameDataCalculate();
		for (int i = 0; i < fielderList.Count; i++) {
			int pos = fielderList [i].Position;
			switch(pos) {
				case 0:
				// The own team adjusts its current values. The enemy starts from the database
				// Throw and Defensive values instead.
				if(0 == teamType){
					// ポジション適正補正
					fielderList [i].StatusList [3] = calc.CalculateAptitude(fielderList [i].StatusList [3], fielderList [i].StatusList [13]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(fielderList [i].StatusList [4], fielderList [i].StatusList [13]);
				} else {
					fielderList [i].StatusList [3] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Throw, fielderList [i].StatusList [13]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Defensive, fielderList [i].StatusList [13]);
				}
				break;
			case 1:
				if(0 == teamType){
					fielderList [i].StatusList [3] = calc.CalculateAptitude(fielderList [i].StatusList [3], fielderList [i].StatusList [15]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(fielderList [i].StatusList [4], fielderList [i].StatusList [15]);
				} else {
					fielderList [i].StatusList [3] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Throw, fielderList [i].StatusList [15]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Defensive, fielderList [i].StatusList [15]);
				}
				break;
			case 2:
				if(0 == teamType){
					fielderList [i].StatusList [3] = calc.CalculateAptitude(fielderList [i].StatusList [3], fielderList [i].StatusList [16]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(fielderList [i].StatusList [4], fielderList [i].StatusList [16]);
				} else {
					fielderList [i].StatusList [3] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Throw, fielderList [i].StatusList [16]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Defensive, fielderList [i].StatusList [16]);
				}
				break;
			case 3:
				if(0 == teamType){
					fielderList [i].StatusList [3] = calc.CalculateAptitude(fielderList [i].StatusList [3], fielderList [i].StatusList [17]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(fielderList [i].StatusList [4], fielderList [i].StatusList [17]);
				} else {
					fielderList [i].StatusList [3] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Throw, fielderList [i].StatusList [17]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Defensive, fielderList [i].StatusList [17]);
				}
				break;
			case 4:
				if(0 == teamType){
					fielderList [i].StatusList [3] = calc.CalculateAptitude(fielderList [i].StatusList [3], fielderList [i].StatusList [14]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(fielderList [i].StatusList [4], fielderList [i].StatusList [14]);
				} else {
					fielderList [i].StatusList [3] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Throw, fielderList [i].StatusList [14]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Defensive, fielderList [i].StatusList [14]);
				}
				break;
			case 5:
				if(0 == teamType){
					fielderList [i].StatusList [3] = calc.CalculateAptitude(fielderList [i].StatusList [3], fielderList [i].StatusList [18]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(fielderList [i].StatusList [4], fielderList [i].StatusList [18]);
				} else {
					fielderList [i].StatusList [3] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Throw, fielderList [i].StatusList [18]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Defensive, fielderList [i].StatusList [18]);
				}
				break;
			case 6:
			case 7:
			case 8:
				if(0 == teamType){
					fielderList [i].StatusList [3] = calc.CalculateAptitude(fielderList [i].StatusList [3], fielderList [i].StatusList [19]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(fielderList [i].StatusList [4], fielderList [i].StatusList [19]);
				} else {
					fielderList [i].StatusList [3] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Throw, fielderList [i].StatusList [19]);
					fielderList [i].StatusList [4] = calc.CalculateAptitude(SingletonMonoBehaviour<DbData>.Instance.getEnemyData(fielderList [i].SerialId).Defensive, fielderList [i].StatusList [19]);
				}
				break;
			}
		}
	}

	// 選手のスキル処理
	private void SetMemberSkill() {
		// Rolls every database skill of every own member in all three lists. Each roll is 0 to 99
		// and triggers when it is below TriggerPercentage, so 30 means a 30% chance. Each trigger
		// adds to the attack and defence random boosts used by SetScore.
		for (int i = 0; i < 3; i++) {
			List<MemberData> memberList = new List<MemberData>();
			// 野手、投手、補欠のそれぞれで繰り返す
			switch(i){
			case 0:
				memberList = fielderList;
				break;
			case 1:
				memberList = pitcherList;
				break;
			case 2:
				memberList = subList;
				break;
			}
			int num = 0;
			foreach (MemberData data in memberList) {
				// 選手スキルリスト
				List<MemberSkillEntity> memberSkillList = SingletonMonoBehaviour<DbData>.Instance.getMemberSkills(SingletonMonoBehaviour<DbData>.Instance.getMember(data.SerialId).MemberId);
				if (0 < memberSkillList.Count) {
					foreach (MemberSkillEntity memberSkill in memberSkillList) {
						// 抽選
						int rndNum = UnityEngine.Random.Range(0, 100);
						// 発動判定
						if (rndNum < memberSkill.TriggerPercentage) {
							// 攻撃時、防御時の乱数補正値を加算
							rndNum_Attack += memberSkill.RandomNumAttack;
							// The boosts add up across all triggered skills and are never capped
							// here.
							rndNum_Defence += memberSkill.RandomNumDefence;
						}
					}
				}
				num++;
			}
		}
	}

	// スキルによるステータス補正
	private void SetStatusCorrectValue() {
		// Every multiplier starts at 1.0, and each source adds (value − 100) / 100. Example: a
		// coach Meet of 110 and a manager Meet of 105 make 1.15, which turns a ミート of 60 into 69
		// at the end.
		float mitTeamSkillCorrectValue = 1.0f;
		float powTeamSkillCorrectValue = 1.0f;
		float runTeamSkillCorrectValue = 1.0f;
		float throTeamSkillCorrectValue = 1.0f;
		float defTeamSkillCorrectValue = 1.0f;
		float spdTeamSkillCorrectValue = 1.0f;
		float conTeamSkillCorrectValue = 1.0f;
		float staTeamSkillCorrectValue = 1.0f;
		float sliTeamSkillCorrectValue = 1.0f;
		float curTeamSkillCorrectValue = 1.0f;
		float forTeamSkillCorrectValue = 1.0f;
		float sinTeamSkillCorrectValue = 1.0f;
		float shoTeamSkillCorrectValue = 1.0f;

		// コーチと監督で2回
		for (int j = 0; j < 2; j++) {
            switch (j)
            {
			case 0:
                // 選んでいるコーチ
                int coachId = SingletonMonoBehaviour<GameData>.Instance.Coach;

				// Used only if no coach matches the selected SerialId.
				CoachEntity coachData = new CoachEntity();
				// 選んでいるコーチのデータを取得
				foreach(CoachEntity coach in SingletonMonoBehaviour<DbData>.Instance.CoachList) {
					// Takes the first coach whose SerialId matches the saved choice.
					if(coach.SerialId == coachId) {
						coachData = coach;
						break;
					}
				}

				// Only the first skill row with the coach's SkillId is applied.
				foreach (CoachSkillEntity coachSkill in SingletonMonoBehaviour<DbData>.Instance.CoachSkillList) {
					// コーチのスキルによる補正
					if (coachData.SkillId == coachSkill.SkillId) {
						mitTeamSkillCorrectValue    += (coachSkill.Meet-100) / 100f;
						powTeamSkillCorrectValue    += (coachSkill.Power-100) / 100f;
						runTeamSkillCorrectValue	+= (coachSkill.Run-100) / 100f;
						throTeamSkillCorrectValue	+= (coachSkill.Throw-100) / 100f;
						defTeamSkillCorrectValue	+= (coachSkill.Defensive-100) / 100f;
						spdTeamSkillCorrectValue	+= (coachSkill.Speed-100) / 100f;
						conTeamSkillCorrectValue	+= (coachSkill.Control-100) / 100f;
						staTeamSkillCorrectValue	+= (coachSkill.Stamina-100) / 100f;
						sliTeamSkillCorrectValue	+= (coachSkill.Slider-100) / 100f;
						curTeamSkillCorrectValue	+= (coachSkill.Curve-100) / 100f;
						forTeamSkillCorrectValue	+= (coachSkill.Fork-100) / 100f;
						sinTeamSkillCorrectValue	+= (coachSkill.Sinker-100) / 100f;
						shoTeamSkillCorrectValue	+= (coachSkill.Shoot-100) / 100f;
                        // Stops after the first matching skill row.
                        break;
					}
				}
				break;
			case 1:
                // 選んでいる監督
                int managerId = SingletonMonoBehaviour<GameData>.Instance.Manager;

				// Same lookup and adjustment for the selected manager.
				ManagerEntity managerData = new ManagerEntity();
				// 選んでいる監督のデータを取得
				foreach(ManagerEntity manager in SingletonMonoBehaviour<DbData>.Instance.ManagerList) {
					if(manager.SerialId == managerId) {
						managerData = manager;
						break;
					}
				}

				// Only the first skill row with the manager's SkillId is applied.
				foreach (ManagerSkillEntity managerSkill in SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList) {
					// 監督のスキルによる補正
					if (managerData.SkillId == managerSkill.SkillId) {
						mitTeamSkillCorrectValue    += (managerSkill.Meet - 100) / 100f;
						powTeamSkillCorrectValue    += (managerSkill.Power - 100) / 100f;
						runTeamSkillCorrectValue    += (managerSkill.Run - 100) / 100f;
						throTeamSkillCorrectValue   += (managerSkill.Throw - 100) / 100f;
						defTeamSkillCorrectValue    += (managerSkill.Defensive - 100) / 100f;
						spdTeamSkillCorrectValue    += (managerSkill.Speed - 100) / 100f;
						conTeamSkillCorrectValue    += (managerSkill.Control - 100) / 100f;
						staTeamSkillCorrectValue    += (managerSkill.Stamina - 100) / 100f;
						sliTeamSkillCorrectValue    += (managerSkill.Slider - 100) / 100f;
						curTeamSkillCorrectValue    += (managerSkill.Curve - 100) / 100f;
						forTeamSkillCorrectValue    += (managerSkill.Fork - 100) / 100f;
						sinTeamSkillCorrectValue    += (managerSkill.Sinker - 100) / 100f;
						shoTeamSkillCorrectValue    += (managerSkill.Shoot - 100) / 100f;
                        break;
					}
				}
				break;
			}
		}

		//ここからチームスキル

		// 属性ごとの人数リスト
		List<int> mentoringList = new List<int>(6);
		// One counter per attribute. AttributeId 1 to 6 maps to indexes 0 to 5, and other ids are
		// not counted.
		for (int i = 0; i < 6; i++) {
			mentoringList.Add (0);
		}

		for (int i = 0; i < 3; i++) {
			List<MemberData> memberList = new List<MemberData>();
			// 野手、投手、補欠のそれぞれで繰り返す
			switch(i){
			case 0:
				memberList = fielderList;
				break;
			case 1:
				memberList = pitcherList;
				break;
			case 2:
				memberList = subList;
				break;
			}
			// 属性ごとに人数を数える
			foreach (MemberData data in memberList) {
				// Each member is matched to the first MemberList row with the same SerialId.
				foreach (MemberEntity memberEntity in SingletonMonoBehaviour<DbData>.Instance.MemberList) {
					if(data.SerialId == memberEntity.SerialId) {
						switch(memberEntity.AttributeId) {
						case 1:
							mentoringList[0]++;
							break;
						case 2:
							mentoringList[1]++;
							break;
						case 3:
							mentoringList[2]++;
							break;
						case 4:
							mentoringList[3]++;
							break;
						case 5:
							mentoringList[4]++;
							break;
						case 6:
							mentoringList[5]++;
							break;
						}
						break;
					}
				}
			}
		}

		// 属性ごとにチーム能力の発動を判定する
		int mentoringListNum = 0;
		AllSkillList = new List<string> ();
		// An attribute held by 9 or more members across all three lists gets one roll. The
		// AttributeList entry at the same position as the counter supplies its chance, name and
		// adjustments.
		foreach (int attributeCount in mentoringList) {
			// チーム能力が発動条件を満たしているかどうか
			if (9 <= attributeCount) {
				AttributeEntity attribute = SingletonMonoBehaviour<DbData>.Instance.AttributeList[mentoringListNum];
				int percenteg = attribute.TriggerPercentage;

				// 抽選
				int result = UnityEngine.Random.Range (0, 100);

				// 発動判定
				if (result < percenteg) {
					// A triggered attribute adds its message and its adjustments to the
					// multipliers.
					AllSkillList.Add("チーム能力" + attribute.Name + "が発動！");

					mitTeamSkillCorrectValue	+= (attribute.Meet-100) / 100f;
					powTeamSkillCorrectValue	+= (attribute.Power-100) / 100f;
					runTeamSkillCorrectValue	+= (attribute.Run-100) / 100f;
					throTeamSkillCorrectValue	+= (attribute.Throw-100) / 100f;
					defTeamSkillCorrectValue	+= (attribute.Defensive-100) / 100f;
					spdTeamSkillCorrectValue	+= (attribute.Speed-100) / 100f;
					conTeamSkillCorrectValue	+= (attribute.Control-100) / 100f;
					staTeamSkillCorrectValue	+= (attribute.Stamina-100) / 100f;
					sliTeamSkillCorrectValue	+= (attribute.Slider-100) / 100f;
					curTeamSkillCorrectValue	+= (attribute.Curve-100) / 100f;
					forTeamSkillCorrectValue	+= (attribute.Fork-100) / 100f;
					sinTeamSkillCorrectValue	+= (attribute.Sinker-100) / 100f;
					shoTeamSkillCorrectValue	+= (attribute.Shoot-100) / 100f;
				}
			}
			mentoringListNum++;
		}

		// 組み合わせスキル
		// 組み合わせIDごとに、必要なメンバーがすべてチームにいるかを調べる
		for (int goodMatchId = 1; goodMatchId < SingletonMonoBehaviour<DbData>.Instance.GoodMatch2List[SingletonMonoBehaviour<DbData>.Instance.GoodMatch2List.Count-1].GoodMatchId+1; goodMatchId++) {
			// 組み合わせに必要なメンバーIDのリスト
			List<int> goodMatchMemberId = new List<int>();
			// 見つかったメンバーのリスト
			List<MemberEntity> memberList = new List<MemberEntity>();
			// Combination IDs run from 1 to the GoodMatchId of the last GoodMatch2List row. For
			// each ID, this collects the MemberIds that must all be on the team.
			foreach (GoodMatch2Entity goodMatchMember in SingletonMonoBehaviour<DbData>.Instance.GoodMatch2List) {
				if (goodMatchMember.GoodMatchId == goodMatchId) {
					goodMatchMemberId.Add (goodMatchMember.MemberId);
				}
			}

			// 必要なメンバーごとに見つかったかどうか
			List<bool> memberFindFlg = new List<bool>();
			for (int i = 0; i < goodMatchMemberId.Count; i++) {
				memberFindFlg.Add (false);
			}

			// 野手、投手、補欠のリストから必要なメンバーを探す
			for (int i = 0; i < 3; i++) {
				List<MemberData> itrList = new List<MemberData>();
				// 野手、投手、補欠のそれぞれで繰り返す
				switch(i){
				case 0:
					itrList = fielderList;
					break;
				case 1:
					itrList = pitcherList;
					break;
				case 2:
					itrList = subList;
					break;
				}
				int requiredIndex = 0;
				// memberFindFlg is shared across the three lists, so a required member found in
				// any of them counts. Only in the last list does the search stop at the first
				// required member not yet found, as the combination then fails anyway.
				foreach (int requiredMemberId in goodMatchMemberId) {
					foreach (MemberData member in itrList) {
						// Team members are compared by the MemberId of their database row, not by
						// SerialId.
						MemberEntity memberEntitiy = SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId);
						if (requiredMemberId == memberEntitiy.MemberId) {
							memberList.Add (memberEntitiy);
							memberFindFlg [requiredIndex] = true;
						}
					}
					if (!memberFindFlg [requiredIndex] && i == 2) {
						break;
					}
					requiredIndex++;
				}
			}
			// すべてのメンバーが揃っているかどうか
			bool allFound = true;
			// A combination is complete only if every required member was found in at least one
			// list.
			foreach (bool found in memberFindFlg) {
				if (!found) {
					allFound = false;
					break;
				}
			}
			// ここから組み合わせスキル計算の始まり
			if(allFound){
				// Each GoodMatchList row with this ID gets its own roll, and the first success is
				// applied. The message joins the found names with "と" and ends the last one with
				// "が": for A and B it reads "AとBが…を発動！".
				foreach (GoodMatchEntitiy goodMatch in SingletonMonoBehaviour<DbData>.Instance.GoodMatchList) {
					if (goodMatch.GoodMatchId == goodMatchId) {
						int percent = goodMatch.TriggerPercentage;
						// 抽選
						int result = UnityEngine.Random.Range (0, 100);
						if (result < percent) {
							string skillMessage = string.Empty;
							int nameIndex = 0;
							foreach (MemberEntity data in memberList) {
								if (nameIndex < memberList.Count-1) {
									skillMessage += data.Name + "と";
								} else {
									skillMessage += data.Name + "が";
								}
								nameIndex++;
							}
							skillMessage += goodMatch.Name + "を発動！";
							AllSkillList.Add (skillMessage);

							mitTeamSkillCorrectValue		+= (goodMatch.Meet-100) / 100f;
							powTeamSkillCorrectValue		+= (goodMatch.Power-100) / 100f;
							runTeamSkillCorrectValue		+= (goodMatch.Run-100) / 100f;
							throTeamSkillCorrectValue		+= (goodMatch.Throw-100) / 100f;
							defTeamSkillCorrectValue		+= (goodMatch.Defensive-100) / 100f;
							spdTeamSkillCorrectValue		+= (goodMatch.Speed-100) / 100f;
							conTeamSkillCorrectValue		+= (goodMatch.Control-100) / 100f;
							staTeamSkillCorrectValue		+= (goodMatch.Stamina-100) / 100f;
							sliTeamSkillCorrectValue		+= (goodMatch.Slider-100) / 100f;
							curTeamSkillCorrectValue		+= (goodMatch.Curve-100) / 100f;
							forTeamSkillCorrectValue		+= (goodMatch.Fork-100) / 100f;
							sinTeamSkillCorrectValue		+= (goodMatch.Sinker-100) / 100f;
							shoTeamSkillCorrectValue		+= (goodMatch.Shoot-100) / 100f;
							break;
						}
					}
				}
			}
		}

		// Applies the summed multipliers to statuses 0 to 12 of every member, rounding down.
		for (int i = 0; i < 3; i++) {
			List<MemberData> memberList = new List<MemberData>();
			// 野手、投手、補欠のそれぞれで繰り返す
			switch(i){
			case 0:
				memberList = fielderList;
				break;
			case 1:
				memberList = pitcherList;
				break;
			case 2:
				memberList = subList;
				break;
			}
			// チーム能力ステータス補正値
			foreach (MemberData data in memberList) {
				data.StatusList[0] = Mathf.FloorToInt(data.StatusList[0] * mitTeamSkillCorrectValue);
				data.StatusList[1] = Mathf.FloorToInt(data.StatusList[1] * powTeamSkillCorrectValue);
				data.StatusList[2] = Mathf.FloorToInt(data.StatusList[2] * runTeamSkillCorrectValue);
				data.StatusList[3] = Mathf.FloorToInt(data.StatusList[3] * throTeamSkillCorrectValue);
				data.StatusList[4] = Mathf.FloorToInt(data.StatusList[4] * defTeamSkillCorrectValue);
				data.StatusList[5] = Mathf.FloorToInt(data.StatusList[5] * spdTeamSkillCorrectValue);
				data.StatusList[6] = Mathf.FloorToInt(data.StatusList[6] * conTeamSkillCorrectValue);
				data.StatusList[7] = Mathf.FloorToInt(data.StatusList[7] * staTeamSkillCorrectValue);
				data.StatusList[8] = Mathf.FloorToInt(data.StatusList[8] * sliTeamSkillCorrectValue);
				data.StatusList[9] = Mathf.FloorToInt(data.StatusList[9] * curTeamSkillCorrectValue);
				data.StatusList[10] = Mathf.FloorToInt(data.StatusList[10] * forTeamSkillCorrectValue);
				data.StatusList[11] = Mathf.FloorToInt(data.StatusList[11] * sinTeamSkillCorrectValue);
				data.StatusList[12] = Mathf.FloorToInt(data.StatusList[12] * shoTeamSkillCorrectValue);
			}
		}
	}

	//チームパワーの計算
	private void CalculateTeamPower(int teamType){

		// 打撃力の計算
		knockPower = CalculatePower1(0);
		// 機動力の計算
		mobilityPower = CalculatePower1(1);
		// 守備力の計算
		defencePower = CalculatePower1(2);
		// 投手力の計算
		pitcherPower = CalculatePower2();

		// Copies the four powers into debug fields: suffix 0 holds the own team after adjustments
		// and suffix 1 the enemy.
		switch (teamType)
		{
		case 0:
			debug_knockPower0 = knockPower;
			debug_mobilityPower0 = mobilityPower;
			debug_defencePower0 = defencePower;
			debug_pitcherPower0 = pitcherPower;
			break;
		case 1:
			debug_knockPower1 = knockPower;
			debug_mobilityPower1 = mobilityPower;
			debug_defencePower1 = defencePower;
			debug_pitcherPower1 = pitcherPower;
			break;
		}

        // Example: knock 300 and mobility 200 give attack 800. Pitcher 350 and defence 250 give
        // defence 950.
        switch (teamType)
        {
		case 0:
			// 攻撃力
			myTeamAttackPower = knockPower * 2 + mobilityPower;
			// 防御力
			myTeamDefencePower = pitcherPower * 2 + defencePower;
			break;
		case 1:
			// 攻撃力
			enemyTeamAttackPower = knockPower * 2 + mobilityPower;
			// 防御力
			enemyTeamDefencePower = pitcherPower * 2 + defencePower;
			break;
		}
	}

	/// <summary>
	/// 打撃力、機動力、守備力の計算
	/// </summary>
	/// <returns>The power.</returns>
	/// <param name="calcType">Calc type.</param>
	private int CalculatePower1(int calcType) {
		// （野手の1つ目の能力 + 野手の2つ目の能力 × 3
		// + （最も優れた補欠 × 6 + 残りの補欠）÷ 10）÷ 割る数

		// 補欠の2つ目の能力にかける倍率
		int subRate = 0;
		// 最後に割る数
		int divisor = 0;
		// Sets the weight on the subs' second status and the final divisor. Types 0, 1 and 2 use
		// 3/4, 5/6 and 2/3.
		switch (calcType) {
		case 0:
			subRate = 3;
			divisor = 4;
			break;
		case 1:
			subRate = 5;
			divisor = 6;
			break;
		case 2:
			subRate = 2;
			divisor = 3;
			break;
		}

		int power = 0;
		// 野手の1つ目の能力の合計
		int b = 0;
		// 野手の2つ目の能力の合計
		int p = 0;

		// Sums the two relevant statuses over all fielders. Type 0 uses 0 and 1, type 1 uses 0 and
		// 2, and type 2 uses 3 and 4.
		for (int i = 0; i < fielderList.Count; i++) {
			switch (calcType) {
			case 0:
				// 打撃力=ミート、パワー
				b += fielderList [i].StatusList [0];
				p += fielderList [i].StatusList [1];
				break;
			case 1:
				// 機動力=ミート、走力
                b += fielderList[i].StatusList[0];
                p += fielderList[i].StatusList[2];
                break;
			case 2:
				// 守備力=肩力、守備力
				b += fielderList [i].StatusList [3];
				p += fielderList [i].StatusList [4];
				break;
			}
		}

		// q and r are the subs' first and second status indexes. Every loop pass sets the same
		// pair, and with no subs both sub terms stay 0.
		int q = 0;
		int r = 0;
		for(int i = 0; i < subList.Count; i++){
			switch(calcType){
				// 打撃力
			case 0:
				// 補欠のミート、パワー
				q = 0;
				r = 1;
				break;
				// 機動力
			case 1:
				// 補欠のミート、走力
				q = 0;
				r = 2;
				break;
				// 守備力
			case 2:
				// 補欠の肩力、守備力
				q = 3;
				r = 4;
				break;
			}
		}

		int SubMemberNum1_1 = 0;
		int SubMemberNum1_2 = 0;
		if(0 < subList.Count){

			List<KeyValuePair<int, int>> rankedSubs = new List<KeyValuePair<int, int>>();
			for (int i = 0; i < subList.Count; i++) {
				// Each sub's weighted value is first + second × subRate.
				rankedSubs.Add (new KeyValuePair<int, int>(i, subList[i].StatusList[q] + subList[i].StatusList[r] * subRate));
			}
				
			// This is a descending selection sort on the weighted value, so rankedSubs[0].Key is the
			// index of the strongest sub. On a tie the earlier index stays in front.
			for (int i = 0; i < rankedSubs.Count-1; i++) {
				for (int j = i+1; j < rankedSubs.Count; j++) {
					if(rankedSubs[i].Value < rankedSubs[j].Value){
						KeyValuePair<int, int> tmp = new KeyValuePair<int, int>(rankedSubs[i].Key, rankedSubs[i].Value);
						rankedSubs[i] = rankedSubs[j];
						rankedSubs[j] = tmp;
					}
				}
			}

			// 「最も優れた補欠」
			SubMemberNum1_1 = subList[rankedSubs[0].Key].StatusList[q] + subList[rankedSubs[0].Key].StatusList[r] * subRate;
			// 「残りの補欠」すべての数
			int SubMemberNum1_2_1 = 0;
			int SubMemberNum1_2_2 = 0;
			// 最も優れた補欠以外のデータの合算なので、最初から始める
			for (int j = 0; j < subList.Count; j++) {
				// The best sub is excluded by its index, and all the others are summed.
				if(j != rankedSubs[0].Key){
					SubMemberNum1_2_1 += subList[j].StatusList[q];
					SubMemberNum1_2_2 += subList[j].StatusList[r];
				}
			}
			SubMemberNum1_2 = SubMemberNum1_2_1 + SubMemberNum1_2_2 * subRate;
		}

		// All terms are int, so each division already truncates. Example for type 0: b 500, p 400,
		// best sub 230, rest 190 gives (1380 + 190) / 10 = 157, then (500 + 1200 + 157) / 4 = 464.
		// The result is capped at 1000.
		power = Mathf.FloorToInt((b + p * 3 + Mathf.FloorToInt((SubMemberNum1_1 * 6 + SubMemberNum1_2) / 10)) / divisor);
		if (1000 < power) {
			power = 1000;
		}
		return power;
	}
	/// <summary>
	/// 投手力の計算
	/// </summary>
	/// <returns>The power.</returns>
	private int CalculatePower2() {
		int power = 0;
		// GameDataCalculate supplies each member's combined pitching value.
		GameDataCalculate calc = new GameDataCalculate();

		// 投手力に含める選手のリスト
		// 最初に見つかったポジション0の野手を先頭に入れる
		List<MemberData> pitcherMemberList = new List<MemberData> ();

		// Only the first fielder at position 0 is added, ahead of the pitchers.
		foreach(MemberData fielder in fielderList){
			if(0 == fielder.Position){
				pitcherMemberList.Add(fielder);
				break;
			}
		}

		// 続けて投手を入れる
		List<MemberData> pitcherList2 = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(pitcherList);
		// The pitchers follow in list order, taken from a copy made by MemberDataDeepCopy.
		foreach(MemberData pitcher in pitcherList2){
			pitcherMemberList.Add(pitcher);
		}
		// 投手力 = 1人目 × 6 + 2人目 × 2 + 残りの合計

		power += calc.getPitcherTotalPower(pitcherMemberList[0]) * 6;
		// The list needs at least two entries. Example: values 100, 80, 60 and 50 give 600 + 160 +
		// 110 = 870, capped at 1000.
		power += calc.getPitcherTotalPower(pitcherMemberList[1]) * 2;
		// 残り
		for (int i = 2; i < pitcherMemberList.Count; i++) {
			power += calc.getPitcherTotalPower(pitcherMemberList[i]);
		}
		if (1000 < power) {
			power = 1000;
		}
		return power;
	}

	/// <summary>
	/// 試合結果のセット
	/// </summary>
	/// <param name="isWin"></param>
	private List<string> SetMatchResult(bool isWin) {
		// 選手ごとの出来事の発生確率リスト
		List<int> matchResultList = new List<int>();
		// 練習レベル増減の抽選
		int rndNum = UnityEngine.Random.Range(1, 101);
		// 練習レベルの増減値
		int trainingLevelAdd;
		// ターンごとの獲得ポイント
		int pointNum1;
		// Points paid if this turn is one of the bonus turns listed below.
		int pointNum2;
		int pointNum3;
		int pointNum4;
		// A tie reaches this as a win, because isWin comes from IsMatchWin.
		if (isWin) {
			// 10点以上の差で勝った場合
			if ((10 <= totalScore2 - totalScore1)) {
				// 大勝時
				matchResultList.Add(100);  // まあまあの活躍
				// The seven percentages go in a fixed event order. Each event's index later
				// chooses its message and status change.
				matchResultList.Add(90);  // 大活躍
				matchResultList.Add(80);  // 超活躍
				matchResultList.Add(1);  // エラー連発
				matchResultList.Add(1);  // 試合中にケガ
				matchResultList.Add(1);  // 三振しまくり
				matchResultList.Add(1);  // 併殺打連発
				// レベルアップの確率
				if(rndNum <= 20){
					// A win by 10 or more raises training by 2 with a 20% chance, otherwise by 1.
					trainingLevelAdd = 2;
				} else {
					trainingLevelAdd = 1;
				}
				// 獲得ポイント
				pointNum1 = 300;
				pointNum2 = 500;
				pointNum3 = 700;
				pointNum4 = 2000;
				// Big wins also add to achievement counter 1.
				SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[1]++;
			} else {
				// 勝利時
				matchResultList.Add(100);  // まあまあの活躍
				matchResultList.Add(50);  // 大活躍
				matchResultList.Add(20);  // 超活躍
				matchResultList.Add(5);  // エラー連発
				matchResultList.Add(5);  // 試合中にケガ
				matchResultList.Add(5);  // 三振しまくり
				matchResultList.Add(5);  // 併殺打連発
				// レベルアップの確率
				if(rndNum <= 80){
					// A normal win raises training by 1 with an 80% chance.
					trainingLevelAdd = 1;
				} else {
					trainingLevelAdd = 0;
				}
				// 獲得ポイント
				pointNum1 = 200;
				pointNum2 = 300;
				pointNum3 = 500;
				pointNum4 = 1000;
			}
		} else {
			// 10点以上の差で負けた場合
			if ((10 <= totalScore1 - totalScore2)) {
				// 大敗時
				matchResultList.Add(5);  // まあまあの活躍
				matchResultList.Add(1);  // 大活躍
				matchResultList.Add(1);  // 超活躍
				matchResultList.Add(80);  // エラー連発
				matchResultList.Add(40);  // 試合中にケガ
				matchResultList.Add(100);  // 三振しまくり
				matchResultList.Add(90);  // 併殺打連発
				// レベルダウンの確率
				if(rndNum <= 20){
					// A loss by 10 or more lowers training by 1 with an 80% chance.
					trainingLevelAdd = 0;
				} else {
					trainingLevelAdd = -1;
				}
				// 獲得ポイント
				pointNum1 = 10;
				pointNum2 = 10;
				pointNum3 = 10;
				pointNum4 = 10;
			} else {
				// 敗北時
				matchResultList.Add(30);  // まあまあの活躍
				matchResultList.Add(5);  // 大活躍
				matchResultList.Add(1);  // 超活躍
				matchResultList.Add(20);  // エラー連発
				matchResultList.Add(10);  // 試合中にケガ
				matchResultList.Add(60);  // 三振しまくり
				matchResultList.Add(50);  // 併殺打連発
				// レベルダウンの確率
				if(rndNum <= 90){
					// A normal loss lowers training by 1 with only a 10% chance.
					trainingLevelAdd = 0;
				} else {
					trainingLevelAdd = -1;
				}
				// 獲得ポイント
				pointNum1 = 50;
				pointNum2 = 50;
				pointNum3 = 50;
				pointNum4 = 50;
			}
		}

		// ターンボーナスポイント
		SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = 0;
		// Only the turns listed here pay points. Each group pays a different amount and, on a win,
		// adds to a different achievement counter. All other turns leave MatchGetPoint at 0.
		switch (SingletonMonoBehaviour<GameData>.Instance.Turn) {
		case 9:
		case 21:
		case 57:
		case 69:
		case 105:
		case 45:
		case 93:
		case 33:
		case 81:
			SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = pointNum1;
			if(SingletonMonoBehaviour<GameData>.Instance.IsMatchWin){
				SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[0]++;
			}
			break;
		case 14:
		case 15:
		case 62:
		case 63:
		case 110:
		case 111:
			SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = pointNum2;
			if(SingletonMonoBehaviour<GameData>.Instance.IsMatchWin){
				SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[2]++;
			}
			break;

		case 17:
		case 18:
		case 65:
		case 66:
		case 113:
		case 114:
		case 47:
		case 95:
			SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = pointNum3;
			if(SingletonMonoBehaviour<GameData>.Instance.IsMatchWin){
				SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[3]++;
			}
			break;

		case 19:
		case 67:
		case 115:
		case 48:
		case 96:
			SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = pointNum4;
			if(SingletonMonoBehaviour<GameData>.Instance.IsMatchWin){
				SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[4]++;
			}
			break;
		default:
			break;
		}

		// A line is added only for bonus turns. The points themselves are added later by the next
		// button.
		if (SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint != 0) {
			// 文言追加
			allResultText.Add(SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint + "ポイントを獲得。\r\n");
		}

		// 練習レベルアップの処理
		if(0 != trainingLevelAdd) {
			// 0～5のどれかの数字
			int trainingNum = UnityEngine.Random.Range (0, 6);
			// 最大レベルならアップさせないようにする
			if(5 > SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[trainingNum] || 0 >= trainingLevelAdd){
				// Lv1ならダウンさせないようにする
				if(1 != SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[trainingNum] || trainingLevelAdd >= 0){
					// The guards above skip raising a level at 5 or lowering a level at 1. The
					// clamp here keeps the result between 1 and 5: level 4 with +2 changes by only
					// 1, to 5.
					int trainingLevelMin = 1;
					int trainingLevelMax = 5;
					int trainingLevelChange;
					// 増減後のレベルが範囲外にならないように増減値を調整する
					if(SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList [trainingNum] + trainingLevelAdd < trainingLevelMin){
						trainingLevelChange = (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList [trainingNum] - trainingLevelMin) * -1;
					} else if(trainingLevelMax < SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList [trainingNum] + trainingLevelAdd) {
						trainingLevelChange = trainingLevelMax - SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList [trainingNum];
					} else {
						trainingLevelChange = trainingLevelAdd;
					}

					// The random index from 0 to 5 picks which training level changes, and this
					// sets its label.
					switch(trainingNum){
					case 0:
						// #項目追加
						allResultText.Add("打撃練習レベルが");
						break;
					case 1:
						// #項目追加
						allResultText.Add("守備練習レベルが");
						break;
					case 2:
						// #項目追加
						allResultText.Add("走りこみ練習レベルが");
						break;
					case 3:
						// #項目追加
						allResultText.Add("座学練習レベルが");
						break;
					case 4:
						// #項目追加
						allResultText.Add("遠投練習レベルが");
						break;
					case 5:
						// #項目追加
						allResultText.Add("ピッチング練習レベルが");
						break;
					}
					// #項目追加  UpDown
					allResultText[allResultText.Count-1] += "" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[trainingNum] + "→" +
						+ (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[trainingNum] + trainingLevelChange) + "";
					// The level change is written onto the end of the line just added. Only a rise
					// sets the bell flag.
					if(trainingLevelAdd < 0){
						// #項目追加
						allResultText[allResultText.Count-1] += "にダウン・・・\r\n";
					}else{
						allResultText[allResultText.Count-1] += "にアップ！\r\n";
						// ベルを鳴らす用フラグ
						trainingLevelAddFlg = true;
					}
					// The change is applied to the saved level after the message shows the old and
					// new values.
					SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList [trainingNum] += trainingLevelChange;
				}
			}
		}

		// 選手の活躍・不調の処理
		int resultIndex = 0;
		// SerialIds already given an event, so each member gets at most one.
		List<int> playerOccurred = new List<int>();
		GameDataUpdate gameDataUpdate = new GameDataUpdate();
		gameDataUpdate.SetRot();
		foreach (int percentage in matchResultList) {
			bool memberChosen = false;
			// Each event rolls 1 to 100 against its percentage, so 80 means 80%.
			int rndNum1 = UnityEngine.Random.Range(1, 101);
			if (rndNum1 <= percentage) {
				MemberData memberData = new MemberData();
				MemberEntity memberEntity = new MemberEntity();
				// Draws a group and a member, repeating until the member has no event yet. With no
				// subs it draws from fielders or pitchers. With subs but no pitchers it draws only
				// fielders.
				do {
					// 対象選手の選出 野手、投手、補欠
					int randomNum;
					if(SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count == 0){
						// 補欠なし
						randomNum = UnityEngine.Random.Range(0, 2);
					}
					else if(SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count == 0){
						// 投手なし
						randomNum = 0;
					}else {
						// 野手投手補欠すべてあり
						randomNum = UnityEngine.Random.Range(0, 3);
					}
					switch(randomNum){
					case 0:
						int fielderIndex = UnityEngine.Random.Range(0, SingletonMonoBehaviour<GameData>.Instance.FielderList.Count);
						// Members are taken from the GameData lists, not the working lists used
						// for power, so StatusChange edits saved member data.
						memberData = SingletonMonoBehaviour<GameData>.Instance.FielderList[fielderIndex];
						break;
					case 1:
						int pitcherIndex = UnityEngine.Random.Range(0, SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count);
						memberData = SingletonMonoBehaviour<GameData>.Instance.PitcherList[pitcherIndex];
						break;
					case 2:
						int subIndex = UnityEngine.Random.Range(0, SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count);
						memberData = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[subIndex];
						break;
					}

					// まだ選ばれていない選手が出るまでループ
					foreach (MemberEntity member in SingletonMonoBehaviour<DbData>.Instance.MemberList) {
						if (member.SerialId == memberData.SerialId) {
							// まだ選ばれていなければ今回の対象にする
							if (!playerOccurred.Contains(member.SerialId)) {
								memberEntity = member;
								playerOccurred.Add(memberEntity.SerialId);
								memberChosen = true;
							}
							break;
						}
					}
				} while(!memberChosen);
				// 活躍 or 不調
				switch(resultIndex){
				case 0:
					allResultText.Add(memberEntity.Name + "がまあまあの活躍！");
					StatusChange(memberData, 3, 0);
					break;
				case 1:
					allResultText.Add(memberEntity.Name + "が大活躍！！");
					StatusChange(memberData, 3, 1);
					break;
				case 2:
					allResultText.Add(memberEntity.Name + "が超活躍！！！");
					StatusChange(memberData, 4, 2);
					break;
				case 3:
					allResultText.Add(memberEntity.Name + "がエラー連発！");
					StatusChange(memberData, 0, 3);
					break;
				case 4:
					allResultText.Add(memberEntity.Name + "が試合中にケガ！");
					StatusChange(memberData, -3, 4);
					break;
				case 5:
					allResultText.Add(memberEntity.Name + "が三振しまくり！");
					StatusChange(memberData, -1, 5);
					break;
				case 6:
					allResultText.Add(memberEntity.Name + "が併殺打連発！");
					StatusChange(memberData, -2, 6);
					break;
				}
			}
			resultIndex++;
		}

		return allResultText;
	}

	/// <summary>
	/// 対象の選手のステータスを増減させる
	/// </summary>
	/// <param name="memberData">Member data.</param>
	/// <param name="statusCount">Status count.</param>
	/// <param name="type">Type.</param>
	private void StatusChange(MemberData memberData, int statusCount, int type) {
		// The database row supplies the name for messages and GrowthSpeed.
		MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMember(memberData.SerialId);

		int rolledIndex = 0;
		// ステータスの増減量
		float addStatus = 0;
		List<int> rndList = new List<int>();

		// Events 0 to 2 raise statuses and 4 to 6 lower them. Event 3 only moves Rot from 0 to 1
		// and logs it in two places.
		switch (type) {
		case 0:
			// まあまあの活躍
			addStatus = 3.0f;
			break;
		case 1:
			// 大活躍
			addStatus = 5.0f;
			break;
		case 2:
			// 超活躍
			addStatus = 5.0f;
			break;
		case 3:
			// くさりかけにする
			if (memberData.Rot == 0) {
				memberData.Rot = 1;
				allResultText.Add(memberEntity.Name + "がくさりかけになりました。");
				// くさり挙動表示リストに追加
				SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List.Add (memberEntity.Name + "がくさりかけになりました。");
			}
			break;
		case 4:
			// 試合中にケガ
			addStatus = -5.0f;
			break;
		case 5:
			// 三振しまくり
			addStatus = -3.0f;
			break;
		case 6:
			// 併殺打連発
			addStatus = -3.0f;
			break;
		}

		// With statusCount 0 no status changes.
		if (statusCount != 0) {
			// 重複しないステータス番号を選ぶ
			do {
				// Draws indexes 0 to 12 until it has |statusCount| distinct ones: 3 draws for −3.
				rolledIndex = UnityEngine.Random.Range(0, 13);
				if (!rndList.Contains(rolledIndex)) {
					rndList.Add(rolledIndex);
				}
			} while (rndList.Count < Math.Abs (statusCount));

			if (0 < addStatus) {
				// くさっている選手は上がらない
				if (memberData.Rot == 2) {
					return;
				}

				foreach (int statusIndex in rndList) {
					int addLimitStatus = memberData.GetLimitStatusValue ((MemberEntity.StatusType)statusIndex, 1);
					// Example: GrowthSpeed 120 and +5 give floor(6.0) = 6.
					int addSpeed = Mathf.FloorToInt (memberEntity.GrowthSpeed / 100f * addStatus);
					// A full raise applies when it stays within the upper limit. Otherwise the
					// status is set to the limit and the smaller gain is reported: 58 with limit
					// 60 and +6 becomes 60, reported as 2. A limit of 0 means no change.
					if(memberData.StatusList [statusIndex] < addLimitStatus && memberData.StatusList [statusIndex] + addSpeed <= addLimitStatus && addLimitStatus != 0){
						allResultText.Add(memberEntity.Name + "の" + StatusIndexToName(statusIndex) + "が" + addSpeed + "上がった。");
						memberData.StatusList [statusIndex] += addSpeed;
					}else if(memberData.StatusList [statusIndex] < addLimitStatus && addLimitStatus < memberData.StatusList [statusIndex] + addSpeed && addLimitStatus != 0){
						allResultText.Add(memberEntity.Name + "の" + StatusIndexToName(statusIndex) + "が" + (addLimitStatus - memberData.StatusList [statusIndex]) + "上がった。");
						memberData.StatusList [statusIndex] = addLimitStatus;
					}
				}
			} else {
				foreach (int statusIndex in rndList) {
					int addLimitStatus = memberData.GetLimitStatusValue ((MemberEntity.StatusType)statusIndex, 0);
					int addSpeed = Mathf.FloorToInt (memberEntity.GrowthSpeed / 100f * Math.Abs(addStatus));
					// This mirrors the raise for decreases, clamping at the lower limit. A status
					// already at or below that limit, or a limit of 0, is left alone.
					if (addLimitStatus < memberData.StatusList [statusIndex] && addLimitStatus <= memberData.StatusList [statusIndex] - addSpeed && addLimitStatus != 0) {
						allResultText.Add(memberEntity.Name + "の" + StatusIndexToName(statusIndex) + "が" + addSpeed + "下がった。");
						memberData.StatusList [statusIndex] -= addSpeed;
					}else if(addLimitStatus < memberData.StatusList [statusIndex] && memberData.StatusList [statusIndex] - addSpeed < addLimitStatus && addLimitStatus != 0){
						allResultText.Add(memberEntity.Name + "の" + StatusIndexToName(statusIndex) + "が" + (memberData.StatusList[statusIndex] - addLimitStatus) + "下がった。");
						memberData.StatusList [statusIndex] = addLimitStatus;
					}
				}
			}
		}
	}
	/// <summary>
	/// ステータス番号を渡したらステータス名を返却する処理
	/// </summary>
	/// <returns>The to name.</returns>
	/// <param name="index">Index.</param>
	private string StatusIndexToName (int index){
		// Indexes outside 0 to 12 return the empty string.
		string name = string.Empty;
		switch(index){
		case 0:
			name = "ミート";
			break;
		case 1:
			name = "パワー";
			break;
		case 2:
			name = "走力";
			break;
		case 3:
			name = "肩力";
			break;
		case 4:
			name = "守備力";
			break;
		case 5:
			name = "球速";
			break;
		case 6:
			name = "コントロール";
			break;
		case 7:
			name = "スタミナ";
			break;
		case 8:
			name = "スライダー";
			break;
		case 9:
			name = "カーブ";
			break;
		case 10:
			name = "フォーク";
			break;
		case 11:
			name = "シンカー";
			break;
		case 12:
			name = "シュート";
			break;
		}
		return name;
	}

	/// <summary>
	/// One line per SetScore call, in half-inning order, so index i matches allScoreList[i].
	/// </summary>
	private List<string> debug_damageList = new List<string>();

	/// <summary>
	/// デバッグテキスト
	/// </summary>
	private void SetDebugText() {
		// デバッグログの表示先
		GameObject obj = GameObject.Find ("Canvas/Match/Debug/DebugLog/Text");
		// The target label is found by path under the match panel.
		Text text = obj.GetComponent<Text>();

		// Builds a report from the debug fields: own powers before and after adjustments, then the
		// enemy's. It needs both CalculatePower calls and SetScoreList to have run.
		text.text = "自チーム\r\n\r\n相性、属性、打順、守備適性、監督、マネージャースキル適用前\r\n"
			+ "攻撃力 : " + myTeamAttackPower2 + "  防御力 : " + myTeamDefencePower2 + "\r\n"
			+ "打撃力 : " + debug_knockPower2 + "  機動力 : " + debug_mobilityPower2 + " 守備力 : " + debug_defencePower2 + " 投手力 : " + debug_pitcherPower2
			+ "\r\n\r\n適用後\r\n"
			+ "攻撃力 : " + myTeamAttackPower + "  防御力 : " + myTeamDefencePower + "\r\n"
			+ "打撃力 : " + debug_knockPower0 + "  機動力 : " + debug_mobilityPower0 + " 守備力 : " + debug_defencePower0 + " 投手力 : " + debug_pitcherPower0 
			+ "\r\n\r\n敵チーム\r\n\r\n"
			+ "攻撃力 : " + enemyTeamAttackPower + "  防御力 :" + enemyTeamDefencePower + "\r\n"
			+ "打撃力 : " + debug_knockPower1 + "  機動力 : " + debug_mobilityPower1 + " 守備力 : " + debug_defencePower1 + " 投手力 : " + debug_pitcherPower1
			+ "\r\n\r\n自チーム選手データ\r\n\r\n"
			+ "野手\r\n";

		int tmpNum = 0;
		// Own rosters are read from GameData and enemy rosters from the lists saved in
		// CalculatePower(1).
		foreach (MemberData data in SingletonMonoBehaviour<GameData>.Instance.FielderList) {
			text.text += (tmpNum+1) + " シリアルID : " + data.SerialId + "   学年 : " + data.Grade + "   名前 : " + SingletonMonoBehaviour<DbData>.Instance.getMember(data.SerialId).Name + "\r\n";
			tmpNum++;
		}
		tmpNum = 0;
		text.text += "投手\r\n";
		foreach (MemberData data in SingletonMonoBehaviour<GameData>.Instance.PitcherList) {
			text.text += (tmpNum+1) + " シリアルID : " + data.SerialId + "   学年 : " + data.Grade + "   名前 : " + SingletonMonoBehaviour<DbData>.Instance.getMember(data.SerialId).Name + "\r\n";
			tmpNum++;
		}
		tmpNum = 0;
		text.text += "補欠\r\n";
		foreach (MemberData data in SingletonMonoBehaviour<GameData>.Instance.SubMember1List) {
			text.text += (tmpNum+1) + " シリアルID : " + data.SerialId + "   学年 : " + data.Grade + "   名前 : " + SingletonMonoBehaviour<DbData>.Instance.getMember(data.SerialId).Name + "\r\n";
			tmpNum++;
		}
		tmpNum = 0;
		text.text += "\r\n敵チーム選手データ\r\n\r\n"
			+ "野手\r\n";
		foreach (MemberData data in debug_enemyFielderList) {
			text.text += (tmpNum+1) + " シリアルID : " + data.SerialId + "   名前 : " + SingletonMonoBehaviour<DbData>.Instance.getEnemyData(data.SerialId).Name + "\r\n";
			tmpNum++;
		}
		tmpNum = 0;
		text.text += "投手\r\n";
		foreach (MemberData data in debug_enemyPitcherList) {
			text.text += (tmpNum+1) + " シリアルID : " + data.SerialId + "   名前 : " + SingletonMonoBehaviour<DbData>.Instance.getEnemyData(data.SerialId).Name + "\r\n";
			tmpNum++;
		}
		tmpNum = 0;
		text.text += "補欠\r\n";
		foreach (MemberData data in debug_enemySubList) {
			text.text += (tmpNum+1) + " シリアルID : " + data.SerialId + "   名前 : " + SingletonMonoBehaviour<DbData>.Instance.getEnemyData(data.SerialId).Name + "\r\n";
			tmpNum++;
		}

		// Reads indexes 0 to 17 of both lists, so it needs the full 18 halves.
		text.text += "\r\n表 : " + debug_damageList[0] + "スコア : " + allScoreList[0] + "\r\n"
					+ "\r\n1裏 : " + debug_damageList[1] + "スコア : " + allScoreList[1]
					+ "\r\n\r\n2表 : " + debug_damageList[2] + "スコア : " + allScoreList[2]
					+ "\r\n\r\n2裏 : " + debug_damageList[3] + "スコア : " + allScoreList[3]
					+ "\r\n\r\n3表 : " + debug_damageList[4] + "スコア : " + allScoreList[4]
					+ "\r\n\r\n3裏 : " + debug_damageList[5] + "スコア : " + allScoreList[5]
					+ "\r\n\r\n4表 : " + debug_damageList[6] + "スコア : " + allScoreList[6]
					+ "\r\n\r\n4裏 : " + debug_damageList[7] + "スコア : " + allScoreList[7]
					+ "\r\n\r\n5表 : " + debug_damageList[8] + "スコア : " + allScoreList[8]
					+ "\r\n\r\n5裏 : " + debug_damageList[9] + "スコア : " + allScoreList[9]
					+ "\r\n\r\n6表 : " + debug_damageList[10] + "スコア : " + allScoreList[10]
					+ "\r\n\r\n6裏 : " + debug_damageList[11] + "スコア : " + allScoreList[11]
					+ "\r\n\r\n7表 : " + debug_damageList[12] + "スコア : " + allScoreList[12]
					+ "\r\n\r\n7裏 : " + debug_damageList[13] + "スコア : " + allScoreList[13]
					+ "\r\n\r\n8表 : " + debug_damageList[14] + "スコア : " + allScoreList[14]
					+ "\r\n\r\n8裏 : " + debug_damageList[15] + "スコア : " + allScoreList[15]
					+ "\r\n\r\n9表 : " + debug_damageList[16] + "スコア : " + allScoreList[16]
					+ "\r\n\r\n9裏 : " + debug_damageList[17] + "スコア : " + allScoreList[17]
					+ "\r\n\r\n\r\n自攻撃スキル乱数補正値 : " + rndNum_Attack
					+ "\r\n自防御スキル乱数補正値 : " + rndNum_Defence + "\r\n\r\n";

		// Ends with the triggered team and combination skills.
		foreach (string skill in AllSkillList) {
			text.text += skill + "\r\n";
		}
	}

	public GameObject Debug_Log;

	// デバッグ表示の切り替え
	public void OnClick_HideDebugText() {
		// Toggles the debug log each time it is pressed.
		if(Debug_Log.activeInHierarchy){
			Debug_Log.SetActive(false);
		} else {
			Debug_Log.SetActive(true);
		}
	}

	/// <summary>
	/// Truncates toward zero to iDigits decimals. Example: 1.369 with 1 digit gives floor(13.69) /
	/// 10 = 1.3, and −1.369 gives ceiling(−13.69) / 10 = −1.3.
	/// </summary>
	private static float ToRoundDown(float dValue, int iDigits) {
		float dCoef = (float)System.Math.Pow(10, iDigits);

		return dValue > 0 ? (float)System.Math.Floor(dValue * dCoef) / dCoef :
			(float)System.Math.Ceiling(dValue * dCoef) / dCoef;
	}

	/// <summary>
	/// Suffix 0 holds the own team's final powers and suffix 1 the enemy's. They are written in
	/// CalculateTeamPower and read only by the debug text.
	/// </summary>
	private int debug_knockPower0;
	private int debug_knockPower1;
	private int debug_mobilityPower0;
	private int debug_mobilityPower1;
	private int debug_defencePower0;
	private int debug_defencePower1;
	private int debug_pitcherPower0;
	private int debug_pitcherPower1;

	/// <summary>
	/// The enemy rosters as last built in CalculatePower(1).
	/// </summary>
	private List<MemberData> debug_enemyFielderList;
	private List<MemberData> debug_enemyPitcherList;
	private List<MemberData> debug_enemySubList;

	/// <summary>
	/// Own-team powers before batting-order, position and skill adjustments.
	/// </summary>
	private int debug_knockPower2;
	private int debug_mobilityPower2;
	private int debug_defencePower2;
	private int debug_pitcherPower2;

	/// <summary>
	/// Own attack and defence before any adjustment.
	/// </summary>
	private int myTeamAttackPower2;
	private int myTeamDefencePower2;
}
