using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// タイトルコントローラー
/// </summary>
public class TitleController : MonoBehaviour
{
	/* Inspector設定 */

	// シーン名
	public string OpeningScenesName;
	public string OpeningScenesBgm;

	public string DefaultMemberScenesName;
	public string MainScenesName;
	public string Main2ScenesName;
	public string MatchScenesName;
	public string DeleteMemberScenesName;
	public string DraftScenesName;
	public string EndingScenesName;
	public string EndingScenesBgm;
	public string ContinueScenesBgm1;
	public string ContinueScenesBgm2;
	public string ContinueScenesBgm3;
	public string MyTeamScenesName;
	public string MyTeamScenesBgm;
	public string OthersScenesName;
	public string OthersScenesBgm;
	public string InputCodeScenesName;
	public string InputCodeScenesBgm;

	public GameObject Policy;
	public GameObject NewGame;
	public GameObject Continue;
	public GameObject MyTeam;
	public GameObject Ranking;
	public GameObject Others;
	public GameObject InputCode;
	public GameObject Confirm;
	public GameObject PolicyPanel;
	public GameObject NeedAgreePanel;
	public Button PolicyButton;
	public Button NewGameButton;
	public Button ContinueButton;
	public Button MyTeamButton;
	public Button RankingButton;
	public Button OthersButton;
	public Button InputCodeButton;
	public Button YesButton;
	public Button NoButton;
	public Image BackGround;
	public Sprite BackGroung1;
	public Sprite BackGround2;
	public Text VersionText;
    public GoogleAnalyticsV3 googleAnalytics;

    private List<Button> buttonList = null;

	/// <summary>
	/// Start is called just before any of the Update methods is called the first time.
	/// </summary>
	private void Start()
	{
		// LogoControllerの削除
		Destroy(FindObjectOfType(typeof(LogoController)));

		// データ読み込み
		GameData.Instance.Load();
        if (CommonConstants.TURN_MAX <= GameData.Instance.Turn && GameData.Instance.CurrentScenesId != SceneNumber.ENDING_NO)
        {
            GameData.Instance.CurrentScenesId = SceneNumber.DRAFT_NO;
            GameData.Instance.Turn = CommonConstants.TURN_MAX;
        }
#if UNITY_EDITOR
#else
		// 課金ユーザーの場合は広告を出さない
		AdGenerationManager.Instance.Disable = GameData.Instance.Sponser;
#endif
		// アプリ初起動時 or バージョンアップ時の初期データ設定
		if (GameData.Instance.IsFirstPlay == true)
		{
			GameDataUpdate gameDataUpdate = new GameDataUpdate();
			gameDataUpdate.SetFirstTimeData();
		}

		// ボタンをリストに格納
		SetButtonList();

		// 確認ダイアログの非表示
		Confirm.SetActive(false);
		NeedAgreePanel.SetActive(false);

		// データが存在するか
		if (GameData.Instance.NewGame == true)
		{
			ContinueButton.interactable = false;
		}

		// 規約同意済みか
		if (GameData.Instance.ConsentPolicy == true)
		{
			PolicyPanel.SetActive(false);
		}

		// シーン番号
		GameData.Instance.PreviousScenesId = SceneNumber.TITLE_NO;

		// Ranking
		RankingButton.interactable = false;
		RankingButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/S1/S1_btn_4_android");

		VersionText.text = "Ver.1.4";
		AdGenerationManager.Instance.ShowInterstitial(AdGenerationManager.InterstitialType.START);

    }

    /* Button */
    public void OnClick_Debud_BackgroundChangeButton()
    {
        if (BackGround.sprite == BackGroung1)
        {
            BackGround.sprite = BackGround2;
        }
        else
        {
            BackGround.sprite = BackGroung1;
        }

    }

    // 法律表記
    public void OnClick_PolicyButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        Application.OpenURL("http://apps.example/kiyaku/");
    }

    // プライバシーポリシー
    public void OnClick_PrivacyPolicyButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        Application.OpenURL("http://www.example/policy/index.html");
    }

    // 同意する
    public void OnClick_AgreeButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        PolicyPanel.SetActive(false);
        GameData.Instance.ConsentPolicy = true;
        GameData.Instance.Save();
    }

    // 同意しない
    public void OnClick_DisagreeButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CANCEL);
        PolicyPanel.SetActive(false);
        NeedAgreePanel.SetActive(true);
    }

    public void OnClick_BackButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CANCEL);
        NeedAgreePanel.SetActive(false);
        PolicyPanel.SetActive(true);
    }

    // NewGame
    public void OnClick_NewGameButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        if (GameData.Instance.Turn == 0 && GameData.Instance.NewGame == true)
        {
            NewGameButton.interactable = false;

            // Analytics
            googleAnalytics.DispatchHits();

            Object.DestroyObject(GameObject.Find("GAv3"));
            SceneUtil.SceneChange(OpeningScenesName, OpeningScenesBgm, CommonConstants.FADE_TIME, Color.black);

        }
        else
        {
            Confirm.SetActive(true);
        }
    }

    // Continue
    public void OnClick_ContinueButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        ContinueButton.interactable = false;

        // Analytics
        googleAnalytics.DispatchHits();

        // 初めからの場合
        if (GameData.Instance.NewGame == true)
        {
            GameData.Instance.Turn = 0;
            Object.DestroyObject(GameObject.Find("GAv3"));
            SceneUtil.SceneChange(OpeningScenesName, OpeningScenesBgm, CommonConstants.FADE_TIME, Color.black);

        }
        else
        {
            // 遷移先シーン取得
            string nextSceneName = string.Empty;

            // 解雇処理中でない場合
            if (GameData.Instance.DeleteMemberList.Count <= 0)
            {
                switch (GameData.Instance.CurrentScenesId)
                {
                    case SceneNumber.OPENING_NO:
                        nextSceneName = OpeningScenesName;
                        break;

                    case SceneNumber.DEFAULTMEMBER_NO:
                        nextSceneName = DefaultMemberScenesName;
                        break;

                    case SceneNumber.MAIN_NO:
                        nextSceneName = MainScenesName;
                        break;

                    case SceneNumber.TRAINING_NO:
                        if (GameData.Instance.IsEndTraining == true)
                        {
                            GameData.Instance.IsEndTraining = false;
                            GameData.Instance.IsContinueScene = true;
                            GameData.Instance.Save();
                            gameObject.GetComponent<TrainingNextScenesProcess>().NextScenesProcess();
                            return;
                        }
                        else
                        {
                            nextSceneName = MainScenesName;
                        }
                        break;

                    case SceneNumber.EVENT_NO:
                        if (GameData.Instance.IsEndEvent == true)
                        {
                            GameData.Instance.IsEndEvent = false;
                            GameData.Instance.IsContinueScene = true;
                            GameData.Instance.Save();
                            gameObject.GetComponent<EventNextScenesProcess>().NextScenesProcess();
                            return;
                        }
                        else
                        {
                            nextSceneName = MainScenesName;
                        }
                        break;

                    case SceneNumber.MATCH_NO:
                        if (GameData.Instance.IsEndMatch == true)
                        {
                            GameData.Instance.IsEndMatch = false;
                            GameData.Instance.IsContinueScene = true;
                            GameData.Instance.Save();
                            gameObject.GetComponent<MatchNextScenesProcess>().NextScenesPocess();
                            return;
                        }
                        else
                        {
                            nextSceneName = MatchScenesName;
                        }
                        break;

                    case SceneNumber.DRAFT_NO:
                        nextSceneName = DraftScenesName;
                        break;

                    case SceneNumber.ENDING_NO:
                        Object.DestroyObject(GameObject.Find("GAv3"));
                        SceneUtil.SceneChange(EndingScenesName, EndingScenesBgm, 1f, Color.black);
                        return;

                    default:
                        nextSceneName = MainScenesName;
                        break;
                }
            }
            else
            {
                nextSceneName = DeleteMemberScenesName;
            }

            Object.DestroyObject(GameObject.Find("GAv3"));

            // シーン設定
            if (GameData.Instance.Turn < 49)
            {
                SceneUtil.SceneChange(nextSceneName, ContinueScenesBgm1, CommonConstants.FADE_TIME, Color.black);
            }
            else if (49 <= GameData.Instance.Turn && GameData.Instance.Turn < 97)
            {
                SceneUtil.SceneChange(nextSceneName, ContinueScenesBgm2, CommonConstants.FADE_TIME, Color.black);
            }
            else if (97 <= GameData.Instance.Turn)
            {
                SceneUtil.SceneChange(nextSceneName, ContinueScenesBgm3, CommonConstants.FADE_TIME, Color.black);
            }
        }
    }

    // アプリ規約
    public void OnClick_AppPolicyButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        Application.OpenURL("http://apps.example/kiyaku/oreno9/");
    }

    // MyTeam
    public void OnClick_MyTeamButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        MyTeamButton.interactable = false;
        Object.DestroyObject(GameObject.Find("GAv3"));
        SceneUtil.SceneChange(MyTeamScenesName, CommonConstants.FADE_TIME, Color.black);


    }

    // Ranking
    public void OnClick_RankingButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        GameCenterUtil.ShowLeaderboad();
    }

    // Others
    public void OnClick_OthersButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        OthersButton.interactable = false;
        Object.DestroyObject(GameObject.Find("GAv3"));
        SceneUtil.SceneChange(OthersScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    // InputCode
    public void OnClick_InputCodeButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        InputCodeButton.interactable = false;
        Object.DestroyObject(GameObject.Find("GAv3"));
        SceneUtil.SceneChange(InputCodeScenesName, CommonConstants.FADE_TIME, Color.black);
    }

    // Yes
    public void OnClick_YesButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CLICK);
        // Analytics
        googleAnalytics.DispatchHits();

        YesButton.interactable = false;
        Confirm.SetActive(false);
        GameDataUpdate gameDataUpdate = new GameDataUpdate();
        gameDataUpdate.TakeOverData(SceneNumber.OREKURO);
        Object.DestroyObject(GameObject.Find("GAv3"));
        SceneUtil.SceneChange(OpeningScenesName, OpeningScenesBgm, CommonConstants.FADE_TIME, Color.black);
    }

    // No
    public void OnClick_NoButton()
    {
        SoundManager.Instance.PlaySE(AudioCueSheetInfo.SE_CANCEL);
        Confirm.SetActive(false);
    }

    // ボタンリストに格納
    private void SetButtonList()
    {
        buttonList = new List<Button>();
        if (PolicyButton != null)
        {
            buttonList.Add(PolicyButton);
        }

        if (NewGameButton != null)
        {
            buttonList.Add(NewGameButton);
        }

        if (ContinueButton != null)
        {
            buttonList.Add(ContinueButton);
        }

        if (MyTeamButton != null)
        {
            buttonList.Add(MyTeamButton);
        }

        if (OthersButton != null)
        {
            buttonList.Add(OthersButton);
        }

        if (InputCodeButton != null)
        {
            buttonList.Add(InputCodeButton);
        }
    }

    private void SetInteractable(bool flg)
    {
        foreach (Button button in buttonList)
        {
            button.interactable = flg;
        }
    }
}
