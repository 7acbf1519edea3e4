/*
 * Drives the tab buttons that choose which of four member views a team screen shows. Each tab
 * handler plays a click sound and stores its display type (0 to 3) in the GameData fields for the
 * screen named by teamType. It then retitles the four header images and, if the tab was not
 * already active, marks that tab, rebuilds the member list through GameDataDisplay, and re-applies
 * ChangeValueToSg when the stored display pattern is 0. Other handlers flip the display pattern,
 * toggle two mutually exclusive change-mode buttons and re-run member sorting. SelectDispType is
 * static, so every instance shares the last chosen tab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DispController : MonoBehaviour{

    /// <summary>
    /// Title sprites for the fielder, pitcher, defence and batting tabs, in that order. Each tab
    /// puts its sprite on all four header objects, with a width of 180, 270, 210 or 90.
    /// </summary>
    public Sprite HeaderImage1;
    public Sprite HeaderImage2;
    public Sprite HeaderImage3;
    public Sprite HeaderImage4;

    /// <summary>
    /// Each Image0/Image1 pair is one tab's unselected and selected sprite. A tab handler treats
    /// its tab as already active when the button is not showing the Image0 sprite.
    /// </summary>
    public Sprite FielderImage0;
    public Sprite FielderImage1;
    public Sprite PitcherImage0;
    public Sprite PitcherImage1;
    public Sprite DefenceImage0;
    public Sprite DefenceImage1;
    public Sprite BattingImage0;
    public Sprite BattingImage1;

    /// <summary>
    /// The 0 sprite is off and the 1 sprite is on. ResetChangeDispImage sets both change buttons to
    /// their 0 sprite.
    /// </summary>
    public Sprite BattingOrderChangeImage0;
    public Sprite BattingOrderChangeImage1;

    public Sprite DefenceChangeImage0;
    public Sprite DefenceChangeImage1;

    /// <summary>
    /// Flipped on every press of the display-pattern button, based on the sprite the button shows
    /// at that moment.
    /// </summary>
    public Sprite DispChangeImage0;
    public Sprite DispChangeImage1;

    /// <summary>
    /// Passed unchanged to GameDataDisplay.ChangeValueToSg each time a handler redraws while the
    /// display pattern is 0.
    /// </summary>
    public String DataPath;

    /// <summary>
    /// Static, so every DispController reads and writes one shared value, and the value outlives a
    /// scene change. Each tab handler assigns it last, whether or not the list was rebuilt.
    /// </summary>
    public static int SelectDispType = 0;            // 0:守備能力 1:投手能力 2:守備適性 3:打順
    /// <summary>
    /// These four header objects always receive the same title sprite and size together.
    /// </summary>
    public GameObject FielderAbilityImage;
    public GameObject PitcherAbilityImage;
    public GameObject SubAbilityImage;
    public GameObject BenchAbilityImage;
    /// <summary>
    /// The four tab buttons. SetDispImage indexes them in this order: fielder, pitcher, defence,
    /// batting.
    /// </summary>
    public GameObject FielderButton;
    public GameObject PitcherButton;
    public GameObject DefenceButton;
    public GameObject BattingOrderButton;
    public GameObject BattingOrderChangeButton;
    public GameObject DefenceChangeButton;
    public GameObject DispChangeButton;

    /// <summary>
    /// 守備能力表示ボタンタップ時
    /// </summary>
    public void OnClick_FieldAbilityButton(int teamType) {
        
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        GameObject headerImageObj;
        Image headerImage;
        int dispPattern = -1;                               // (0:未所持メンバーを表示, 1:すべてのメンバーを表示)

        // teamType picks which GameData type and pattern pair to use. The enum covers Team, Myteam
        // and EnemyTeam, and 3 drives the DeleteMemberScene fields. For any other value nothing is
        // stored and dispPattern stays -1, so SetMember still runs below but ChangeValueToSg does
        // not.
        switch (teamType) {

            case (int)GameDataCalculate.TeamType.Team:
                SingletonMonoBehaviour<GameData>.Instance.DisplayType = 0;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DisplayPattern;
                break;

            case (int)GameDataCalculate.TeamType.Myteam:
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = 0;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern;
                break;

            case (int)GameDataCalculate.TeamType.EnemyTeam:
                SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = 0;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern;
                break;

            case 3:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = 0;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern;
                break;
        }
      
        // 表示タイトル画像変更
		headerImageObj = FielderAbilityImage;
        // Headers are retitled on every tap, even when this tab is already active. 180 by 30 fits
        // this title.
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.rectTransform.sizeDelta = new Vector2(180f,30f);
        headerImage.sprite = HeaderImage1;
        headerImageObj = PitcherAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.rectTransform.sizeDelta = new Vector2(180f,30f);
        headerImage.sprite = HeaderImage1;
        headerImageObj = SubAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.rectTransform.sizeDelta = new Vector2(180f,30f);
        headerImage.sprite = HeaderImage1;
        headerImageObj = BenchAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.rectTransform.sizeDelta = new Vector2(180f,30f);
        headerImage.sprite = HeaderImage1;
      
        // ボタン画像変更
        GameObject dispButton = FielderButton;
        Image image = GameObjectUtil.GetImageComponent(dispButton);
		
        // Rebuild only while the button shows FielderImage0, so tapping the active tab again only
        // replays the sound and header. After ResetDispImage() the button holds the Resources
        // sprite btn_fielder_0, so this check depends on that sprite being the same asset as
        // FielderImage0.
        if (image.sprite.Equals(FielderImage0)) {
            // Clear every tab before lighting this one, so exactly one tab shows as selected.
            this.ResetDispImage();
            image.sprite = FielderImage1;

            GameDataDisplay gameDataDisplay = new GameDataDisplay();
            // Display type 0 matches the value just stored in GameData. ChangeValueToSg runs
            // afterwards so it works on the list SetMember has just drawn.
            gameDataDisplay.SetMember(0, teamType);
            if(dispPattern == 0){
                gameDataDisplay.ChangeValueToSg(DataPath, teamType);
            }
        }

        // 表示タイプを設定
        SelectDispType = 0;
    }                       

    /// <summary>
    /// 投手能力表示ボタンタップ時
    /// </summary>
    public void OnClick_PitcherAbilityButton(int teamType) {
        
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        GameObject headerImageObj;
        Image headerImage;
        int dispPattern = -1;                               // (0:未所持メンバーを表示, 1:すべてのメンバーを表示(所持数指定))

        // Same flow as the fielder tab, with display type 1 written to the chosen screen's
        // GameData fields.
        switch (teamType) {

            case (int)GameDataCalculate.TeamType.Team:
                SingletonMonoBehaviour<GameData>.Instance.DisplayType = 1;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DisplayPattern;
                break;
            case (int)GameDataCalculate.TeamType.Myteam:
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = 1;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern;
                break;
            case (int)GameDataCalculate.TeamType.EnemyTeam:
                SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = 1;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern;
                break;
            case 3:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = 1;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern;
                break;
        }

        // 表示タイトル画像変更
        headerImageObj = FielderAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage2;
        // The pitcher title uses a 270 by 30 header.
        headerImage.rectTransform.sizeDelta = new Vector2(270f,30f);
        headerImageObj = PitcherAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage2;
        headerImage.rectTransform.sizeDelta = new Vector2(270f,30f);
        headerImageObj = SubAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage2;
        headerImage.rectTransform.sizeDelta = new Vector2(270f,30f);
        headerImageObj = BenchAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage2;
        headerImage.rectTransform.sizeDelta = new Vector2(270f,30f);

        // ボタン画像変更
        GameObject dispButton = PitcherButton;
        Image image = GameObjectUtil.GetImageComponent(dispButton);

        // Rebuild only if PitcherButton still shows PitcherImage0. This relies on btn_pitcher_0
        // and PitcherImage0 being the same sprite asset.
        if (image.sprite.Equals(PitcherImage0)) {
            this.ResetDispImage();
            image.sprite = PitcherImage1;

            GameDataDisplay gameDataDisplay = new GameDataDisplay();
            // Draws display type 1, then adjusts the values when the pattern is 0.
            gameDataDisplay.SetMember(1, teamType);
            if(dispPattern == 0){
                gameDataDisplay.ChangeValueToSg(DataPath, teamType);
            }
        }

        // 表示タイプを設定
        SelectDispType = 1;
    } 

    /// <summary>
    /// 守備適性表示ボタンタップ時
    /// </summary>
    public void OnClick_DefensceAbilityButton(int teamType) {

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        GameObject headerImageObj;
        Image headerImage;
        int dispPattern = -1;                               // (0:未所持メンバーを表示, 1:すべてのメンバーを表示)

        // Same flow with display type 2. An unknown teamType leaves dispPattern at -1.
        switch (teamType) {

            case (int)GameDataCalculate.TeamType.Team:
                SingletonMonoBehaviour<GameData>.Instance.DisplayType = 2;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DisplayPattern;
                break;
            case (int)GameDataCalculate.TeamType.Myteam:
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = 2;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern;
                break;
            case (int)GameDataCalculate.TeamType.EnemyTeam:
                SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = 2;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern;
                break;
            case 3:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = 2;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern;
                break;
        }

        // 表示タイトル画像変更
        headerImageObj = FielderAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage3;
        // The defence title uses a 210 by 30 header.
        headerImage.rectTransform.sizeDelta = new Vector2(210f,30f);
        headerImageObj = PitcherAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage3;
        headerImage.rectTransform.sizeDelta = new Vector2(210f,30f);
        headerImageObj = SubAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage3;
        headerImage.rectTransform.sizeDelta = new Vector2(210f,30f);
        headerImageObj = BenchAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage3;
        headerImage.rectTransform.sizeDelta = new Vector2(210f,30f);

        // ボタン画像変更
        GameObject dispButton = DefenceButton;
        Image image = GameObjectUtil.GetImageComponent(dispButton);

        // Rebuilds only when the button shows DefenceImage0, the sprite that ResetDispImage()
        // loads as btn_defense_0.
        if (image.sprite.Equals(DefenceImage0)) {
            this.ResetDispImage();
            image.sprite = DefenceImage1;

            GameDataDisplay gameDataDisplay = new GameDataDisplay();
            // Draws display type 2, then adjusts the values when the pattern is 0.
            gameDataDisplay.SetMember(2, teamType);
            if(dispPattern == 0){
                gameDataDisplay.ChangeValueToSg(DataPath, teamType);
            }
        }

        // 表示タイプを設定
        SelectDispType = 2;
    }  

    /// <summary>
    /// 打順表示ボタンタップ時
    /// </summary>
    public void OnClick_BattingAbilityButton(int teamType) {
        
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        
        GameObject headerImageObj;
        Image headerImage;
        int dispPattern = -1;                               // (0:未所持メンバーを表示, 1:すべてのメンバーを表示)

        // Same flow with display type 3, the batting view.
        switch (teamType) {

            case (int)GameDataCalculate.TeamType.Team:
                SingletonMonoBehaviour<GameData>.Instance.DisplayType = 3;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DisplayPattern;
                break;
            case (int)GameDataCalculate.TeamType.Myteam:
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = 3;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern;
                break;
            case (int)GameDataCalculate.TeamType.EnemyTeam:
                SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = 3;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern;
                break;
            case 3:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = 3;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern;
                break;
        }

        // 表示タイトル画像変更
        headerImageObj = FielderAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage4;
        // The batting title is the narrowest, at 90 by 30.
        headerImage.rectTransform.sizeDelta = new Vector2(90f,30f);
        headerImageObj = PitcherAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage4;
        headerImage.rectTransform.sizeDelta = new Vector2(90f,30f);
        headerImageObj = SubAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage4;
        headerImage.rectTransform.sizeDelta = new Vector2(90f,30f);
        headerImageObj = BenchAbilityImage;
        headerImage = GameObjectUtil.GetImageComponent(headerImageObj);
        headerImage.sprite = HeaderImage4;
        headerImage.rectTransform.sizeDelta = new Vector2(90f,30f);

        // ボタン画像変更
        GameObject dispButton = BattingOrderButton;
        Image image = GameObjectUtil.GetImageComponent(dispButton);

        // Rebuilds only when the button shows BattingImage0, the sprite that ResetDispImage()
        // loads as btn_batting_0.
        if (image.sprite.Equals(BattingImage0)) {
            this.ResetDispImage();
            image.sprite = BattingImage1;

            GameDataDisplay gameDataDisplay = new GameDataDisplay();
            // Draws display type 3, then adjusts the values when the pattern is 0.
            gameDataDisplay.SetMember(3, teamType);
            if(dispPattern == 0){
                gameDataDisplay.ChangeValueToSg(DataPath, teamType);
            }
        }

        // 表示タイプを設定
        SelectDispType = 3;
    }

    /// <summary>
    /// ボタン画像リセット
    /// </summary>
    private void ResetDispImage() {
        // Sets the four tabs to unselected using sprites loaded from Resources by path, not the
        // inspector fields. The tab handlers call it before lighting their own button.
        Image image = GameObjectUtil.GetImageComponent(FielderButton);
        image.sprite =  Resources.Load<Sprite>("Sprites/Common/Button/btn_fielder_0");
        image = GameObjectUtil.GetImageComponent(PitcherButton);
        image.sprite =  Resources.Load<Sprite>("Sprites/Common/Button/btn_pitcher_0");
        image = GameObjectUtil.GetImageComponent(DefenceButton);
        image.sprite =  Resources.Load<Sprite>("Sprites/Common/Button/btn_defense_0");
        image = GameObjectUtil.GetImageComponent(BattingOrderButton);
        image.sprite =  Resources.Load<Sprite>("Sprites/Common/Button/btn_batting_0");
    }

    /// <summary>
    /// ボタン画像リセット(表示変更中用)
    /// </summary>
    public void ResetDispImage(String path) {
        // Sets all four tabs to the inspector's Image0 sprites. SetDispImage calls this to clear
        // the tabs before marking one.
        Image image = GameObjectUtil.GetImageComponent(FielderButton);
        image.sprite = FielderImage0;
        image = GameObjectUtil.GetImageComponent(PitcherButton);
        image.sprite = PitcherImage0;
        image = GameObjectUtil.GetImageComponent(DefenceButton);
        image.sprite = DefenceImage0;
        image = GameObjectUtil.GetImageComponent(BattingOrderButton);
        image.sprite = BattingImage0;
    }

    /// <summary>
    /// 表示中のタブを選択状態にする
    /// The screens draw their stored display type on arrival while the scene starts with the
    /// fielder tab selected; their Start marks the stored one (0:守備能力 1:投手能力 2:守備適性 3:打順).
    /// </summary>
    public void SetDispImage(int dispType) {
        // Clear first so that only the requested tab ends up lit.
        this.ResetDispImage(string.Empty);
        // The two arrays are parallel and indexed by dispType: 0 fielder, 1 pitcher, 2 defence, 3
        // batting. A value outside 0 to 3 throws IndexOutOfRangeException.
        GameObject[] buttons = { FielderButton, PitcherButton, DefenceButton, BattingOrderButton };
        Sprite[] selected = { FielderImage1, PitcherImage1, DefenceImage1, BattingImage1 };
        GameObjectUtil.GetImageComponent(buttons[dispType]).sprite = selected[dispType];
    }

    /// <summary>
    ///  打順表示変更画面表示用ボタンタップ時
    /// </summary>
    public void OnClick_BattingOrderChangeButton() {
        
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        Image image;
        image = GameObjectUtil.GetImageComponent(BattingOrderChangeButton);

        // A tap on a lit button turns it off. Otherwise both change buttons are cleared before
        // this one is lit, so these handlers never leave both lit.
        if (image.sprite.Equals(BattingOrderChangeImage1)) {
            image.sprite = BattingOrderChangeImage0;
        } else {
            this.ResetChangeDispImage();
            image.sprite = BattingOrderChangeImage1;
        }
    }

    /// <summary>
    /// 守備位置変更画面表示用ボタンタップ時
    /// </summary>
    public void OnClick_DefenceChangeButton() {
        
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        Image image;
        image = GameObjectUtil.GetImageComponent(DefenceChangeButton);

        // The same exclusive toggle, applied to the defence-change button.
        if (image.sprite.Equals(DefenceChangeImage1)) {
            image.sprite = DefenceChangeImage0;
        } else {
            this.ResetChangeDispImage();
            image.sprite = DefenceChangeImage1;
        }
    }

    /// <summary>
    /// 全てのメンバーを表示用ボタンタップ時
    /// 0:選択メンバー以外を表示, 1:すべてのメンバーを表示します
    /// </summary>
    public void OnClick_DispChangeButton(int teamType) {
        
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Flips the screen's display pattern. 0 becomes 1 and any other value becomes 0, so 1
        // becomes 0. For an unknown teamType nothing is flipped.
        switch(teamType){

            case (int)GameDataCalculate.TeamType.Team:
                if(SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0){
                    SingletonMonoBehaviour<GameData>.Instance.DisplayPattern = 1;
                } else {
                    SingletonMonoBehaviour<GameData>.Instance.DisplayPattern = 0;
                }
                break;

            case (int)GameDataCalculate.TeamType.Myteam:
                if(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern == 0){
                    SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern = 1;
                } else {
                    SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern = 0;
                }
                break;

            case (int)GameDataCalculate.TeamType.EnemyTeam:
                if(SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern == 0){
                    SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern = 1;
                } else {
                    SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern = 0;
                }
                break;

            case 3:
                if(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == 0){
                    SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern = 1;
                } else {
                    SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern = 0;
                }
                break;
        }
        
        Image image;
        image = GameObjectUtil.GetImageComponent(DispChangeButton);

        GameDataDisplay gameDataDisplay = new GameDataDisplay();

        // Redraw using the new pattern. Pattern 0 calls only ChangeValueToSg on the current list.
        // Any other pattern calls SetMember with the screen's stored display type, for example
        // type 2 after the defence tab was chosen.
        switch(teamType){

            case (int)GameDataCalculate.TeamType.Team:
                if(SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == 0){
                    gameDataDisplay.ChangeValueToSg(DataPath, teamType);
                } else {
                    gameDataDisplay.SetMember(SingletonMonoBehaviour<GameData>.Instance.DisplayType, teamType);
                }
                break;

            case (int)GameDataCalculate.TeamType.Myteam:
                if(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern == 0){
                    gameDataDisplay.ChangeValueToSg(DataPath, teamType);
                } else {
                    gameDataDisplay.SetMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType, teamType);
                }
                break;

            case (int)GameDataCalculate.TeamType.EnemyTeam:
                if(SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern == 0){
                    gameDataDisplay.ChangeValueToSg(DataPath, teamType);
                } else {
                    gameDataDisplay.SetMember(SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType, teamType);
                }
                break;

            case 3:
                if(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == 0){
                    gameDataDisplay.ChangeValueToSg(DataPath, teamType);
                } else {
                    gameDataDisplay.SetMember(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType, teamType);
                }
                break;
        }

        // The button sprite flips according to its own state, not the pattern. Button and pattern
        // therefore stay in step only if they start in step.
        if (image.sprite == DispChangeImage0) {
            image.sprite = DispChangeImage1;
        } else {
            image.sprite = DispChangeImage0;
        }
    }

    /// <summary>
    /// 自動で並び替えボタンタップ時
    /// 0:置き場, 1:自分の編成
    /// </summary>
    public void OnClick_AutoSortButton(int teamType) {

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        
        AutoSortMembers autoSortMembers = new AutoSortMembers();
        // Sorting runs before the redraw below, so the list shows the new order.
        autoSortMembers.AutoSortStart(teamType);

        int dispType = -1;
        int dispPattern = -1;                               

        // Only Team and Myteam read their stored values. For any other teamType, SetMember
        // receives -1 and the pattern check skips ChangeValueToSg.
        switch (teamType) {

            case (int)GameDataCalculate.TeamType.Team:
                dispType = SingletonMonoBehaviour<GameData>.Instance.DisplayType;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.DisplayPattern;
                break;
            case (int)GameDataCalculate.TeamType.Myteam:
                dispType = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType;
                dispPattern = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern;
                break;
        }

        GameDataDisplay gameDataDisplay = new GameDataDisplay();
        gameDataDisplay.SetMember(dispType, teamType);
        if(dispPattern == 0){
            gameDataDisplay.ChangeValueToSg(DataPath, teamType);
        }
    }

    /// <summary>
    /// ボタン画像リセット(表示変更中用)
    /// </summary>
    private void ResetChangeDispImage() {
        // Puts both change buttons in the off state. The two toggle handlers call this before
        // lighting one of them.
        Image image = GameObjectUtil.GetImageComponent(BattingOrderChangeButton);
        image.sprite = BattingOrderChangeImage0;
        image = GameObjectUtil.GetImageComponent(DefenceChangeButton);
        image.sprite = DefenceChangeImage0;
    }
}
