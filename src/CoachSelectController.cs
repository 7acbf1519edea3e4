/*
 * Runs the coach-selection screen. On start it fills each numbered slot under
 * Canvas/Coach/CoachField/List from GameData's per-slot flags and DbData's coach rows, then
 * highlights the coach whose serial id GameData.Coach holds and shows that coach's skill comment
 * and personality. Throughout, slot number i, object name Coach{i}, row i-1 of DbData.CoachList
 * and SerialId i must refer to the same coach. A click on a slot redraws the highlight on all nine
 * frames, stores the new id in GameData and reruns the slot setup so scouted slots get their grey
 * tint back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CoachSelectController : MonoBehaviour 
{
    public string MainScenesName;
    public string Main2ScenesName;
    public string MainScenesBgm;

    /// <summary>
    /// Sprite given to the chosen slot's Frame2 image, both when the screen opens and on each
    /// click.
    /// </summary>
    public Sprite SelectedFrame;
    /// <summary>
    /// Receives a fixed support-effect header, a line break and then the matched skill row's
    /// Comment.
    /// </summary>
    public Text AbilityText;
    public Text PersonalityText;

    /// <summary>
    /// 開始
    /// </summary>
    void Start()
    {
        GameDataDisplay gameDataDisplay = new GameDataDisplay();
        gameDataDisplay.SetTurnAndPoint();
        // Slots are built before the highlight, so the scouted-slot tint is applied first and the
        // current coach's frame sprite and alpha are applied on top of it.
        SetCoachData();
        SelectCurrentCoach();
        // The bottom banner is requested only when it is not already visible, so reopening this
        // screen does not request a second one.
        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
        SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
    }

    /// <summary>
    /// コーチ情報設定
    /// </summary>
    private void SetCoachData()
    {
        // i is the 1-based slot number. It names the Coach{i} object, and i-1 indexes
        // CoachScoutList and DbData.CoachList, so both lists need at least as many entries as
        // GameData.CoachList.
        int i = 1;
        foreach (var coach in SingletonMonoBehaviour<GameData>.Instance.CoachList)
        {
            // Owned coach: only the picture and name are filled in, and the button keeps its scene
            // state.
            if (coach == true)
            {
                GameObject CoachImageObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i + "/Image");
                if (CoachImageObj != null) 
                {
                    Image CoachImage = CoachImageObj.GetComponent<Image>();
                    CoachImage.sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].PictureId);
                }
                GameObject CoachNameObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i + "/Name");
                if (CoachNameObj != null) 
                {
                    Text CoachName = CoachNameObj.GetComponent<Text>();
                    CoachName.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].Name;
                }
            }
            else if (SingletonMonoBehaviour<GameData>.Instance.CoachScoutList[i - 1])
            {
                // Scouted but not owned: the slot gets the same picture and name as an owned
                // coach. Its frame is tinted grey at 0.4 alpha and its button is made
                // non-interactable, so the slot cannot raise OnClick_Chara.
                GameObject CoachImageObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i + "/Image");
                if (CoachImageObj != null) 
                {
                    Image CoachImage = CoachImageObj.GetComponent<Image>();
                    CoachImage.sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].PictureId);
                }
                GameObject CoachNameObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i + "/Name");
                if (CoachNameObj != null) 
                {
                    Text CoachName = CoachNameObj.GetComponent<Text>();
                    CoachName.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[i - 1].Name;
                }
                GameObject CoachFrameObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i + "/Frame2");
                if (CoachFrameObj != null) 
                {
                    Image CoachFrame = CoachFrameObj.GetComponent<Image>();
                    CoachFrame.color = new Color(0.8f, 0.8f, 0.8f, 0.4f);
                }
                GameObject CoachButtonObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i);
                if (CoachButtonObj != null)
                {
                    Button button = CoachButtonObj.GetComponent<Button>();
                    button.interactable = false;
                }
            }
            else
            {
                //未開放の場合ロック表示
                GameObject CoachButtonObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i);
                // Neither owned nor scouted: the lock icon replaces the picture, no name is
                // written, and the button is disabled.
                if (CoachButtonObj != null)
                {
                    GameObject CoachImageObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i + "/Image");
                    Image CoachImage = CoachImageObj.GetComponent<Image>();
                    CoachImage.sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");

                    Button button = CoachButtonObj.GetComponent<Button>();
                    button.interactable = false;
                }
            }
            i++;
        }
    }

    //現在のコーチを選択中にする
    private void SelectCurrentCoach()
    {
        int CurrentCoachId = SingletonMonoBehaviour<GameData>.Instance.Coach;
        CoachEntity CurrentCoach = new CoachEntity();

        // The search has no break, so if several rows share the id the last one wins. If no row
        // matches, the freshly constructed CoachEntity remains, and the Find below decides whether
        // anything is highlighted.
        foreach (CoachEntity coach in SingletonMonoBehaviour<DbData>.Instance.CoachList)
        {
            if (coach.SerialId == CurrentCoachId)
            {
                CurrentCoach = coach;
            }
        }

        // The slot object is located by SerialId, so the highlight only lands correctly when
        // SerialId equals the slot number.
        GameObject CoachFrameObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + CurrentCoach.SerialId + "/Frame2");
        if (CoachFrameObj != null)
        {
            Image CoachFrame = CoachFrameObj.GetComponent<Image>();
            CoachFrame.sprite = SelectedFrame;
            CoachFrame.color = new Color(CoachFrame.color.r, CoachFrame.color.g, CoachFrame.color.b, 255f);

            // テキスト設定
            foreach (CoachSkillEntity coachSkill in SingletonMonoBehaviour<DbData>.Instance.CoachSkillList)
            {
                // The first skill row with a matching SkillId supplies the text. If none matches,
                // AbilityText keeps whatever it showed before.
                if (coachSkill.SkillId == CurrentCoach.SkillId)
                {
                    AbilityText.text = "【支援効果】\r\n" + coachSkill.Comment;
                    break;
                }
            }

            // Personality is read by position SerialId-1, not from CurrentCoach itself. This gives
            // the same row only when the rows are ordered by SerialId starting at 1.
            PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[CurrentCoach.SerialId - 1].Personality;
        }
    }

	/// <summary>
	/// 戻るボタンをクリックした時の処理
	/// </summary>
	public void OnClick_BackButon()
	{
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        // GameData.Coach keeps whatever id the last successful click stored.
        SceneUtil.SceneChange(MainScenesName);
	}

    /// <summary>
    /// コーチクリック時
    /// </summary>
    public void OnClick_Chara(int num)
    {
        // num is the clicked slot number; a highlight appears only for values 1 to 9.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // 一度全て選択中を消す
        for (int i = 1; i < 10; i++)
        {
            // Walks slots 1 to 9 and uses each Frame2 directly, so all nine frames must exist in
            // the scene.
            GameObject CoachFrameObj = GameObject.Find("Canvas/Coach/CoachField/List/Coach" + i + "/Frame2");
            Image CoachFrame = CoachFrameObj.GetComponent<Image>();

            // 選択中のアイテムであるか判定
            if (i == num)
            {
                //　選択した場合枠表示・設定データ代入
                CoachFrame.sprite = SelectedFrame;
                CoachFrame.color = new Color(CoachFrame.color.r, CoachFrame.color.g, CoachFrame.color.b, 255f);
                // スキル・練習性表示データ代入
                foreach (CoachEntity coach in SingletonMonoBehaviour<DbData>.Instance.CoachList)
                {
                    // GameData.Coach changes only when some row has SerialId num. Otherwise the
                    // highlight moves, but the stored coach stays the same.
                    if (coach.SerialId == num)
                    {
                        //グローバルデータにコーチのシリアルId設定
                        SingletonMonoBehaviour<GameData>.Instance.Coach = num;
                        // スキル・練習性表示データ代入
                        foreach (CoachSkillEntity coachSkill in SingletonMonoBehaviour<DbData>.Instance.CoachSkillList)
                        {
                            if (coachSkill.SkillId == coach.SkillId)
                            {
                                AbilityText.text = "【支援効果】\r\n" + coachSkill.Comment;
                                break;
                            }
                        }
                        break;
                    }
                }
                // Runs whether or not a row matched, reading row num-1 by position.
                PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[num - 1].Personality;
              
            }
            else
            {
                // 選択していない場合一度全部枠を消す
                CoachFrame.color = new Color(CoachFrame.color.r, CoachFrame.color.g, CoachFrame.color.b, 0f);
                // Unselected frames become transparent and lose their sprite, which also wipes the
                // scouted grey tint. The SetCoachData call that follows reapplies that tint.
                CoachFrame.sprite = null;

            }
       
        }
        // コーチ情報設定
        SetCoachData();
    }
}
