/*
 * Runs the manager-selection screen with the same flow as the coach screen, built on
 * GameData.ManagerList, ManagerScoutList and Manager and on DbData.ManagerList and
 * ManagerSkillList. Start fills every Manager{i} slot as owned, scouted or locked, then highlights
 * the manager whose id is stored and shows its skill comment and personality. Slot number i, row
 * i-1 and SerialId i must describe the same manager. A slot click redraws all nine frames, stores
 * the chosen id, and rebuilds the slots so the scouted tint returns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ManagerSelectController : MonoBehaviour 
{
    public string MainScenesName;
    public string Main2ScenesName;
    public string MainScenesBgm;

    /// <summary>
    /// Sprite placed on the highlighted manager slot's Frame2 image.
    /// </summary>
    public Sprite SelectedFrame;
    /// <summary>
    /// Receives the support-effect header, a line break and the matched ManagerSkillEntity's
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
        // Slots are set up first, so the highlight's frame sprite and alpha are applied after any
        // scouted tint.
        SetManagerData();
        SelectCurrentManager();
        // The banner is shown only when it is not already visible.
        if (!SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible)
        {
            SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
        }
        SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(2);
    }

    /// <summary>
    /// マネージャー情報設定
    /// </summary>
    private void SetManagerData()
    {
        // 1-based slot counter. It builds the Manager{i} path, and i-1 indexes ManagerScoutList
        // and DbData.ManagerList, which need at least as many entries as GameData.ManagerList.
        int i = 1;
        foreach (var manager in SingletonMonoBehaviour<GameData>.Instance.ManagerList)
        {
            // Owned manager: picture and name are shown, and the button is left interactable as
            // the scene set it.
            if (manager == true)
            {
                GameObject ManagerImageObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i + "/Image");
                if (ManagerImageObj != null) 
                {
                    Image ManagerImage = ManagerImageObj.GetComponent<Image>();
                    ManagerImage.sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].PictureId);
                }
                GameObject ManagerNameObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i + "/Name");
                if (ManagerNameObj != null) 
                {
                    Text ManagerName = ManagerNameObj.GetComponent<Text>();
                    ManagerName.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].Name;
                }
            }
            else if (SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList[i - 1])
            {
                // Scouted only: picture and name are shown as for an owned manager. The frame gets
                // a grey 0.4-alpha tint, and the button is disabled so the slot cannot be chosen.
                GameObject ManagerImageObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i + "/Image");
                if (ManagerImageObj != null) 
                {
                    Image ManagerImage = ManagerImageObj.GetComponent<Image>();
                    ManagerImage.sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].PictureId);
                }
                GameObject ManagerNameObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i + "/Name");
                if (ManagerNameObj != null) 
                {
                    Text ManagerName = ManagerNameObj.GetComponent<Text>();
                    ManagerName.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[i - 1].Name;
                }
                GameObject ManagerFrameObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i + "/Frame2");
                if (ManagerFrameObj != null) 
                {
                    Image ManagerFrame = ManagerFrameObj.GetComponent<Image>();
                    ManagerFrame.color = new Color(0.8f, 0.8f, 0.8f, 0.4f);
                }
                GameObject ManagerButtonObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i);
                if (ManagerButtonObj != null)
                {
                    Button button = ManagerButtonObj.GetComponent<Button>();
                    button.interactable = false;
                }
            }
            else
            {
                //未開放の場合ロック表示
                GameObject ManagerButtonObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i);
                // Not owned and not scouted: the lock icon is shown instead of a picture and the
                // button is disabled.
                if (ManagerButtonObj != null)
                {
                    GameObject ManagerImageObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i + "/Image");
                    Image ManagerImage = ManagerImageObj.GetComponent<Image>();
                    ManagerImage.sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");

                    Button button = ManagerButtonObj.GetComponent<Button>();
                    button.interactable = false;
                }
            }
            i++;
        }
    }

    //現在のマネージャーを選択中にする
    private void SelectCurrentManager()
    {
        int CurrentManagerId = SingletonMonoBehaviour<GameData>.Instance.Manager;
        ManagerEntity CurrentManager = new ManagerEntity();

        // The last row whose SerialId matches wins. With no match, the default-constructed
        // ManagerEntity is used, and the slot lookup below may find nothing.
        foreach (ManagerEntity manager in SingletonMonoBehaviour<DbData>.Instance.ManagerList)
        {
            if (manager.SerialId == CurrentManagerId)
            {
                CurrentManager = manager;
            }
        }

        // Because the path is built from SerialId, the highlight relies on SerialId matching the
        // slot number.
        GameObject ManagerFrameObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + CurrentManager.SerialId + "/Frame2");
        if (ManagerFrameObj != null)
        {
            Image ManagerFrame = ManagerFrameObj.GetComponent<Image>();
            ManagerFrame.sprite = SelectedFrame;
            ManagerFrame.color = new Color(ManagerFrame.color.r, ManagerFrame.color.g, ManagerFrame.color.b, 255f);

            // テキスト設定
            foreach (ManagerSkillEntity managerSkill in SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList)
            {
                // The first matching skill row is used. With no match, the previous AbilityText
                // stays.
                if (managerSkill.SkillId == CurrentManager.SkillId)
                {
                    AbilityText.text = "【支援効果】\r\n" + managerSkill.Comment;
                    break;
                }
            }

            // Read by position SerialId-1, so rows must be ordered by SerialId from 1 for this to
            // be the same manager.
            PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[CurrentManager.SerialId - 1].Personality;
        }
    }

	/// <summary>
	/// 戻るボタンをクリックした時の処理
	/// </summary>
	public void OnClick_BackButon()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        // No state is saved here; GameData.Manager already holds the last clicked id.
        SceneUtil.SceneChange(MainScenesName);
	}

    /// <summary>
    /// マネージャークリック時
    /// </summary>
    public void OnClick_Chara(int num)
    {
        // num is the slot that was clicked. Since only owned slots stay interactable, it normally
        // names an owned manager.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // 一度全て選択中を消す
        for (int i = 1; i < 10; i++)
        {
            // All nine Frame2 objects are used without a lookup check, so each must exist in the
            // scene.
            GameObject ManagerFrameObj = GameObject.Find("Canvas/Manager/ManagerField/List/Manager" + i + "/Frame2");
            Image ManagerFrame = ManagerFrameObj.GetComponent<Image>();

            // 選択中のアイテムであるか判定
            if (i == num)
            {
                //　選択した場合枠表示・設定データ代入
                ManagerFrame.sprite = SelectedFrame;
                ManagerFrame.color = new Color(ManagerFrame.color.r, ManagerFrame.color.g, ManagerFrame.color.b, 255f);
                // スキル・練習性表示データ代入
                foreach (ManagerEntity manager in SingletonMonoBehaviour<DbData>.Instance.ManagerList)
                {
                    // GameData.Manager is set only when a row with SerialId num exists; otherwise
                    // only the visuals change.
                    if (manager.SerialId == num)
                    {
                        //グローバルデータにマネージャーのシリアルId設定
                        SingletonMonoBehaviour<GameData>.Instance.Manager = num;
                        // スキル・練習性表示データ代入
                        foreach (ManagerSkillEntity managerSkill in SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList)
                        {
                            if (managerSkill.SkillId == manager.SkillId)
                            {
                                AbilityText.text = "【支援効果】\r\n" + managerSkill.Comment;
                                break;
                            }
                        }
                        break;
                    }
                }
                // Personality comes from row num-1 even when no row matched above.
                PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[num - 1].Personality;
            }
            else
            {
                // 選択していない場合一度全部枠を消す
                ManagerFrame.color = new Color(ManagerFrame.color.r, ManagerFrame.color.g, ManagerFrame.color.b, 0f);
                // Clearing sprite and alpha on unselected frames removes the scouted tint too, so
                // the SetManagerData call that follows reapplies it.
                ManagerFrame.sprite = null;

            }
       
        }
        // マネージャー情報設定
        SetManagerData();
    }
	
}
