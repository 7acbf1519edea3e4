/*
 * Runs the ending scene. On start it marks the save as the ending turn, unlocks titles by team
 * power, turns the achievement list into a final score and grade, and passes the matching event
 * messages to the TextController on this object. Update waits until the text is fully shown, then
 * a click opens the share panel. After the panel is closed, another click grants the grade bonus
 * once, carries data over and returns to the title scene. Each share handler adds 50 to a saved
 * share bonus that is paid out with that final grant.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class EndingController : MonoBehaviour
{
    [SerializeField]
    private string titleScenesName;
    [SerializeField]
    private string titleSceneBgm;
    /// <summary>
    /// Share panel. Start hides it, and DispSNS shows it one second after the first click that
    /// follows the full text display.
    /// </summary>
    public GameObject Sns;
    public Button FacebookButton;
    public Button TwitterButton;
    public Button LineButton;
    /// <summary>
    /// Grade rewards chosen in SetData. They are written into the ending messages and added to the
    /// save on the exit click.
    /// </summary>
    private int bonusPoint;
    private int bonusLotteryTickets;
    private TextController textController;
    /// <summary>
    /// setFlg: SetData has finished. snsSetFlg: the panel coroutine has started. snsClickFlg: the
    /// panel was closed. clickFlg: the exit click was handled, so the bonus and the scene change
    /// run only once.
    /// </summary>
    private bool setFlg;
    private bool snsSetFlg;
    private bool snsClickFlg;
    private bool clickFlg;

    // Use this for initialization
    void Start()
    {
        // Turn 117 must be stored before SetData, which loads the ending events for the current
        // turn.
        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = SceneNumber.ENDING_NO;
        SingletonMonoBehaviour<GameData>.Instance.Turn = 117;
        SingletonMonoBehaviour<GameData>.Instance.Save();

        Sns.SetActive(false);
        CheckTeamPowerTitleUnlock();
        SetData();
        SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowInterstitial(4);
    }

    private void SetGameCenterScore(int lastScore)
    {
        GameCenterUtil.SendScore("mynine", lastScore);
    }

    /// <summary>
    /// Disables the button of each service whose shared flag is already saved, so a share rewarded
    /// earlier cannot be clicked again from this panel.
    /// </summary>
    public void CheckSnsShere()
    {
        // sns
        if (SingletonMonoBehaviour<GameData>.Instance.IsShereEndingFacebook)
        {
            FacebookButton.interactable = false;
        }

        if (SingletonMonoBehaviour<GameData>.Instance.IsShereEndingTwitter)
        {
            TwitterButton.interactable = false;
        }

        if (SingletonMonoBehaviour<GameData>.Instance.IsShereEndingLine)
        {
            LineButton.interactable = false;
        }
        // sns
    }

    void Update()
    {
        // Nothing happens until SetData has run and every text line is displayed.
        if (setFlg && Input.GetMouseButtonDown((int)MouseButton.LEFT_CLICK) && textController.IsCompleteDisplayAllTexts)
        {
            // The first qualifying click only starts the delayed panel. snsClickFlg is still false
            // on that click, so the exit branch below cannot run yet.
            if (!snsSetFlg)
            {
                snsSetFlg = true;
                StartCoroutine("DispSNS");
            }

            // The exit click needs the panel to have been closed. clickFlg blocks repeats while
            // the faded scene change is in progress and Update keeps running.
            if (snsClickFlg && Input.GetMouseButtonDown((int)MouseButton.LEFT_CLICK) && !clickFlg)
            {
                clickFlg = true;
                // IsGetLastBonus is saved, so the grade bonus plus all share bonuses are paid once
                // per save. Example: grade C (100 points, 1 ticket) with two shares adds 200
                // points and 1 ticket.
                if (!SingletonMonoBehaviour<GameData>.Instance.IsGetLastBonus)
                {
                    // セーブデータ更新
                    SingletonMonoBehaviour<GameData>.Instance.Point += this.bonusPoint + SingletonMonoBehaviour<GameData>.Instance.SnsBonusPoint;
                    SingletonMonoBehaviour<GameData>.Instance.Ticket += this.bonusLotteryTickets;
                    SingletonMonoBehaviour<GameData>.Instance.IsGetLastBonus = true;
                    SingletonMonoBehaviour<GameData>.Instance.Save();
                }

                // 引き継ぎデータ（VitaminZ）
                GameDataUpdate gameDataUpdate = new GameDataUpdate();
                gameDataUpdate.TakeOverData(0);
                SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();

                // シーン遷移
                SceneUtil.SceneChange(this.titleScenesName, 1.0f, Color.black);
            }
        }
    }

    /// <summary>
    /// Unlocks titles in cumulative tiers. 800 or more sets titles 3, 4 and 5; 650 to 799 sets 3
    /// and 4; 600 to 649 sets only 3; below 600 sets none. Example: power 700 unlocks 3 and 4.
    /// Titles that are already set stay set, and the save is written in every case.
    /// </summary>
    private void CheckTeamPowerTitleUnlock()
    {
        GameDataCalculate gameDataCalculate = new GameDataCalculate();
        // TEAM POWERを算出
        int teamPower = gameDataCalculate.GetTeamPower(0);
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_LastTeamPower)
        {
            teamPower = SingletonMonoBehaviour<GameData>.Instance.Debug_LastTeamPowerNum;
        }
        if (800 <= teamPower)
        {
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3] = true;
            }
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[4])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[4] = true;
            }
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[5])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[5] = true;
            }
        }
        else if (650 <= teamPower && teamPower < 800)
        {
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3] = true;
            }
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[4])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[4] = true;
            }
        }
        else if (600 <= teamPower && teamPower < 650)
        {
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3] = true;
            }
        }
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    /// <summary>
    /// SetLastScoreAchievementList must run before CalculateLastScore, which reads the entries it
    /// writes.
    /// </summary>
    private void SetData()
    {
        SetLastScoreAchievementList();
        int lastScore = CalculateLastScore();

        // DEBUG
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_LastScore)
        {
            lastScore = SingletonMonoBehaviour<GameData>.Instance.Debug_LastScoreNum;
        }
        SetGameCenterScore(lastScore);

        string teamEvaluation = string.Empty;
        // Grades are checked from the highest lower bound down: S 15000, A 11000, B 9000, C 6000,
        // D 4000, E 3000, F 2000, G below that. Every int matches exactly one branch. Example:
        // 7000 gives C, 100 points and 1 ticket.
        if (15000 <= lastScore)
        {
            teamEvaluation = "S";
            this.bonusPoint = 300;
            this.bonusLotteryTickets = 4;
        }
        else if (11000 <= lastScore && lastScore < 15000)
        {
            teamEvaluation = "A";
            this.bonusPoint = 200;
            this.bonusLotteryTickets = 3;
        }
        else if (9000 <= lastScore && lastScore < 11000)
        {
            teamEvaluation = "B";
            this.bonusPoint = 150;
            this.bonusLotteryTickets = 2;
        }
        else if (6000 <= lastScore && lastScore < 9000)
        {
            teamEvaluation = "C";
            this.bonusPoint = 100;
            this.bonusLotteryTickets = 1;
        }
        else if (4000 <= lastScore && lastScore < 6000)
        {
            teamEvaluation = "D";
            this.bonusPoint = 80;
            this.bonusLotteryTickets = 1;
        }
        else if (3000 <= lastScore && lastScore < 4000)
        {
            teamEvaluation = "E";
            this.bonusPoint = 60;
            this.bonusLotteryTickets = 1;
        }
        else if (2000 <= lastScore && lastScore < 3000)
        {
            teamEvaluation = "F";
            this.bonusPoint = 40;
            this.bonusLotteryTickets = 1;
        }
        else if (lastScore < 2000)
        {
            teamEvaluation = "G";
            this.bonusPoint = 20;
            this.bonusLotteryTickets = 1;
        }

        List<EventEntity> eventList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);
        // With no events, no messages are set and textController stays unassigned, but setFlg
        // still becomes true.
        if (0 < eventList.Count)
        {
            List<string> messages = new List<string>();
            List<string> picturePathList = new List<string>();
            foreach (EventEntity eventEntity in eventList)
            {
                // 対戦相手がenemy_team_idを持たないイベント、もしくは最下位の場合のみ有効
                if (eventEntity.EnemyTeamId.HasValue && eventEntity.EnemyTeamId.Value != 0)
                {
                  continue;
                }
                // Placeholders are plain substrings. BONUSPOINT has to be replaced before POINT;
                // in the other order, POINT would consume the end of BONUSPOINT and leave BONUS
                // followed by the number.
                string message = eventEntity.Message;
                // [SCORE]をscoreの数値に置き換える
                message = message.Replace("SCORE", lastScore.ToString());
                // [EVA]をチーム評価に置き換える
                message = message.Replace("EVA", teamEvaluation);
                // [BONUSPOINT]をboanusPointの数値に置き換える
                message = message.Replace("BONUSPOINT", bonusPoint.ToString());
                // [BONUSTICKET]をboanusLotteryTicketsの数値に置き換える
                message = message.Replace("BONUSTICKET", bonusLotteryTickets.ToString());
                // [POINT]をbonusPointの数値に置き換える
                message = message.Replace("POINT", bonusPoint.ToString());
                // Messages and picture ids are added together, so the same index in both lists
                // refers to the same event.
                messages.Add(message);
                picturePathList.Add(eventEntity.PictureId);
            }
            textController = gameObject.GetComponent<TextController>();
            textController.SetPicturePathList(picturePathList);
            textController.SetScenarios(messages);
        }
        setFlg = true;
    }

    /// <summary>
    /// Writes the entries that depend on the final team. Index 5 gets ConstValue.STAR_MEMBER_COUNT
    /// minus the size of StarMemberList. Index 8 is set to 1 at power 800 or more, and index 9 at
    /// 700 to 799. Lower power leaves 8 and 9 unchanged.
    /// </summary>
    private void SetLastScoreAchievementList()
    {
        // スタメン入れた選手数をセット
        SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[5] = ConstValue.STAR_MEMBER_COUNT - SingletonMonoBehaviour<GameData>.Instance.StarMemberList.Count;
        GameDataCalculate gameDataCalculate = new GameDataCalculate();
        int teamPower = gameDataCalculate.GetTeamPower(0);
        if (800 <= teamPower)
        {
            SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[8] = 1;
        }
        else if (700 <= teamPower && teamPower <= 799)
        {
            SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[9] = 1;
        }

    }

    /// <summary>
    /// Score is the stored base value times a coefficient that starts at 1.0. Each count at indices
    /// 0, 1, 2, 3, 5, 7 and 9 adds 0.1, each count at 4, 6 and 8 adds 0.2, and index 10 or higher
    /// adds nothing. Example: base 5000 with [5] = 2 and [8] = 1 gives 1.4 and a floored score of
    /// 7000. Counts of zero or less add nothing.
    /// </summary>
    private int CalculateLastScore()
    {
        float coefficient = 1.0f;

        int index = 0;
        foreach (int sum in SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList)
        {
            // eachPoint：0.1pt
            if (index == 0 || index == 1 || index == 2 || index == 3 || index == 5 || index == 7 || index == 9)
            {
                for (int i = 0; i < sum; i++)
                {
                    coefficient += 0.1f;
                }
            }
            // eachPoint：0.2pt
            else if (index == 4 || index == 6 || index == 8)
            {
                for (int i = 0; i < sum; i++)
                {
                    coefficient += 0.2f;
                }
            }
            index++;
        }

        return Mathf.FloorToInt(SingletonMonoBehaviour<GameData>.Instance.LastScoreBalseValue * coefficient);
    }

    IEnumerator DispSNS()
    {
        yield return new WaitForSeconds(1.0f);
        Sns.SetActive(true);
        CheckSnsShere();
    }

    /// <summary>
    /// snsClickFlg is set only here, so closing the panel is what arms the exit click in Update.
    /// </summary>
    public void OnClick_CloseSNSButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        snsClickFlg = true;
        Sns.SetActive(false);
    }

    /// <summary>
    /// Each share handler disables its button for the rest of the visit, posts that service's
    /// message, unlocks title 6, adds 50 to SnsBonusPoint and saves. Those points reach Point only
    /// on the exit click. This one also attaches a PNG image resource.
    /// </summary>
    public void OnClick_FacebookButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        FacebookButton.enabled = false;
        SnsUtil.PostMessage(SnsUtil.SnsType.Facebook, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Facebook),
                                                      "http://apps.studio.example/oreno9",
                                                      "Sprites/Common/Sns/Image_Sns",
                                                      SnsUtil.ImageType.PNG);

        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
        {
            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
        }
        SingletonMonoBehaviour<GameData>.Instance.IsShereEndingFacebook = true;
        SingletonMonoBehaviour<GameData>.Instance.SnsBonusPoint += 50;
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    public void OnClick_TwitterButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        TwitterButton.enabled = false;
        SnsUtil.PostMessage(SnsUtil.SnsType.Twitter, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Twitter),
                                                     "http://apps.studio.example/oreno9");

        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
        {
            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
        }
        SingletonMonoBehaviour<GameData>.Instance.IsShereEndingTwitter = true;
        SingletonMonoBehaviour<GameData>.Instance.SnsBonusPoint += 50;
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    public void OnClick_LineButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        LineButton.enabled = false;
        SnsUtil.PostMessage(SnsUtil.SnsType.Line, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Line),
                                                  "http://apps.studio.example/oreno9");

        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
        {
            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
        }
        SingletonMonoBehaviour<GameData>.Instance.IsShereEndingLine = true;
        SingletonMonoBehaviour<GameData>.Instance.SnsBonusPoint += 50;
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }
}
