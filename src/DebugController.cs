/*
 * Debug screen that shows and edits a few GameData values and switches the Debug_ flags GameData
 * carries. Start copies Turn, Ticket and Point into the numbered EditArea input rows; the two
 * update handlers write parsed numbers back, and of those only the update-and-back one saves.
 * Other buttons turn flags on or off, reset some member Rot values, or wipe data and restart at
 * the logo scene. OnClick_DebugButton records the current scene in DebugContext.previousScene so
 * the close and update-and-back buttons can return there.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DebugController : MonoBehaviour
{
    public Text Infomation;
    public Text Infomation2;
    public InputField Input1;
    public InputField Input2;

    /// <summary>
    /// Number of EditArea rows bound, found as children named "1", "2" and so on, with row n
    /// mapping to switch case n-1. Raising it to 5 also binds the Debug_LastScoreNum and
    /// Debug_LastTeamPowerNum cases and needs rows "4" and "5" in the scene.
    /// </summary>
    private int rowCount = 3;

    void Start()
    {
        // 下部広告が表示されていれば非表示にする
        if (AdGenerationManager.Instance.IsBottomVisible)
        {
            AdGenerationManager.Instance.HideADG(AdGenerationManager.ADGType.Bottom);
        }

        for (int i = 0; i < rowCount; i++)
        {
            // Start skips a missing row, but the update handlers do not check, so every row up to
            // rowCount must exist.
            GameObject obj = GameObject.Find("Canvas/EditArea/" + (i + 1) + "/InputField/");

            if (obj != null)
            {
                InputField inputField = obj.GetComponent<InputField>();

                switch (i)
                {
                    case 0:
                        inputField.text = GameData.Instance.Turn.ToString();
                        break;
                    case 1:
                        inputField.text = GameData.Instance.Ticket.ToString();
                        break;
                    case 2:
                        inputField.text = GameData.Instance.Point.ToString();
                        break;
                    case 3:
                        inputField.text = GameData.Instance.Debug_LastScoreNum.ToString();
                        break;
                    case 4:
                        inputField.text = GameData.Instance.Debug_LastTeamPowerNum.ToString();
                        break;
                }
            }
        }

    }

    //イベントを進めるボタンを押した時
    public void OnClick_EventTriggerONButton()
    {
        // Each ON/OFF pair only sets a GameData flag and a message; none of these handlers calls
        // Save.
        GameData.Instance.Debug_EventTrigger = true;
        Infomation2.text = "有効化しました。";
    }

    //イベントを進めるボタンを押した時
    public void OnClick_EventTriggerOFFButton()
    {
        GameData.Instance.Debug_EventTrigger = false;
        Infomation2.text = "無効化しました。";
    }

    //野手のランダムイベントを強制的に起こすボタンを押した時
    public void OnClick_EventTriggerONButton2()
    {
        GameData.Instance.Debug_RandomEventFielder1 = true;
        Infomation2.text = "有効化しました。";
    }

    //野手のランダムイベントを強制的に起こすボタンを押した時
    public void OnClick_EventTriggerOFFButton2()
    {
        GameData.Instance.Debug_RandomEventFielder1 = false;
        Infomation2.text = "無効化しました。";
    }

    //最終回の結果をForceモードで決めるボタンを押した時
    public void OnClick_EventTriggerONButton3()
    {
        GameData.Instance.Debug_LastScore = true;
        Infomation2.text = "有効化しました。";
        // Empty or non-numeric text keeps the number set before.
        int lastScoreNum;
        if (int.TryParse(Input1.text, out lastScoreNum))
        {
            GameData.Instance.Debug_LastScoreNum = lastScoreNum;
        }
    }

    //最終回の結果をForceモードで決めるボタンを押した時
    public void OnClick_EventTriggerOFFButton3()
    {
        GameData.Instance.Debug_LastScore = false;
        Infomation2.text = "無効化しました。";
    }

    //チームパワーを強制的に決めるボタンを押した時
    public void OnClick_EventTriggerONButton4()
    {
        // Same rule as the score handler: the flag is set first and the number changes only when
        // Input2 holds an integer, so an empty box turns forcing on with the old number.
        GameData.Instance.Debug_LastTeamPower = true;
        int lastTeamPowerNum;
        if (int.TryParse(Input2.text, out lastTeamPowerNum))
        {
            GameData.Instance.Debug_LastTeamPowerNum = lastTeamPowerNum;
        }
        Infomation2.text = "有効化しました。";
    }

    //チームパワーを強制的に決めるボタンを押した時
    public void OnClick_EventTriggerOFFButton4()
    {
        GameData.Instance.Debug_LastTeamPower = false;
        Infomation2.text = "無効化しました。";
    }

    public void OnClick_FreshButton()
    {
        // Walks four member lists in turn: fielders, pitchers and the two sub lists.
        for (int i = 0; i < 4; i++)
        {
            var memberDataList = new List<MemberData>();

            switch (i)
            {
                case 0:
                    memberDataList = GameData.Instance.FielderList;
                    break;
                case 1:
                    memberDataList = GameData.Instance.PitcherList;
                    break;
                case 2:
                    memberDataList = GameData.Instance.SubMember1List;
                    break;
                case 3:
                    memberDataList = GameData.Instance.SubMember2List;
                    break;
            }

            if (0 < memberDataList.Count)
            {
                foreach (var member in memberDataList)
                {
                    // Only Rot 1 and 2 are cleared to 0; any other value is kept, so a member at 3
                    // stays at 3.
                    if (member.Rot == 1 || member.Rot == 2)
                    {
                        member.Rot = 0;
                    }
                }
            }
        }

        // Save runs once, after all four lists are walked.
        GameData.Instance.Save();
        Infomation.text = "解除しました。";
    }

    // 更新ボタンを押した時
    public void OnClick_UpdateButton()
    {
        // Reads the rows Start filled; text "25" sets Turn to 25 on row 1, Ticket on row 2, Point
        // on row 3.
        for (int i = 0; i < rowCount; i++)
        {
            GameObject obj = GameObject.Find("Canvas/EditArea/" + (i + 1) + "/InputField/");
            InputField inputField = obj.GetComponent<InputField>();

            // This path does not save; only the update-and-back handler calls Save. A row whose
            // text is empty or not a number is left as it was.
            int value;
            if (int.TryParse(inputField.text, out value))
            {
                switch (i)
                {
                    case 0:
                        GameData.Instance.Turn = value;
                        break;
                    case 1:
                        GameData.Instance.Ticket = value;
                        break;
                    case 2:
                        GameData.Instance.Point = value;
                        break;
                    case 3:
                        GameData.Instance.Debug_LastScoreNum = value;
                        break;
                    case 4:
                        GameData.Instance.Debug_LastTeamPowerNum = value;
                        break;

                }
            }
        }
    }

    // 更新||前の場面に戻るボタンを押した時
    public void OnClick_UpdateBackButton()
    {
        for (int i = 0; i < rowCount; i++)
        {
            GameObject obj = GameObject.Find("Canvas/EditArea/" + (i + 1) + "/InputField/");
            InputField inputField = obj.GetComponent<InputField>();

            // A row whose text is empty or not a number is left as it was, so Save and the scene
            // change still follow.
            int value;
            if (!int.TryParse(inputField.text, out value))
            {
                continue;
            }
            switch (i)
            {
                case 0:
                    GameData.Instance.Turn = value;
                    break;
                case 1:
                    GameData.Instance.Ticket = value;
                    break;
                case 2:
                    GameData.Instance.Point = value;
                    break;
                case 3:
                    GameData.Instance.Debug_LastScoreNum = value;
                    break;
                case 4:
                    GameData.Instance.Debug_LastTeamPowerNum = value;
                    break;
            }
        }

        // Save follows all rows being applied and comes before the scene change, so the new values
        // are written before this screen unloads.
        GameData.Instance.Save();

        SceneUtil.SceneChange(DebugContext.previousScene);
    }

    //デバッグボタンを押した時
    public void OnClick_DebugButton()
    {
        // Recorded before switching, since the close and update-and-back handlers return to
        // DebugContext.previousScene.
        DebugContext.previousScene = Application.loadedLevelName;

        SceneUtil.SceneChange("S99_Debug");
    }

    //クリアし、初期化ボタンを押した時
    public void OnClick_AllClearButton()
    {
        SoundManager.Instance.StopBGM();

        // DataClear runs first, then the four collection lists are replaced with empty ones;
        // nothing here calls Save before the logo scene loads.
        GameData.Instance.DataClear();
        GameData.Instance.MemberCollectionList = new List<bool>();
        GameData.Instance.CoachCollectionList = new List<bool>();
        GameData.Instance.ManagerCollectionList = new List<bool>();
        GameData.Instance.TitleCollectionList = new List<bool>();

        SceneUtil.SceneChange("S0_Logo");
    }

    public void OnClick_CloseButton()
    {
        // Returns without saving; previousScene is only set by OnClick_DebugButton, so it holds
        // whichever scene last opened this screen through that button.
        SceneUtil.SceneChange(DebugContext.previousScene);
    }

    public void OnClick_DataEditButton()
    {
        SceneUtil.SceneChange("S98_DbDataEdit");
    }
}
