/// <summary>
/// シーンID（GameData.CurrentScenesId / PreviousScenesId の値）
/// Each value is the id its scene writes; the title's Continue maps the saved id back to a scene.
/// </summary>
public static class SceneNumber
{
    /// <summary>タイトル（PreviousScenesId のみ。他画面は 1 と比較）</summary>
    public const int TITLE_NO = 1;

    /// <summary>初期メンバー（OpeningController が 2 を書く）</summary>
    public const int DEFAULTMEMBER_NO = 2;

    /// <summary>チュートリアル（GameData.SCENES_LIST.TUTORIAL_1_SCENE）</summary>
    public const int TUTORIAL_NO = 3;

    /// <summary>メイン</summary>
    public const int MAIN_NO = 4;

    /// <summary>練習</summary>
    public const int TRAINING_NO = 5;

    /// <summary>イベント（GameData.ScenesName.Event）</summary>
    public const int EVENT_NO = 6;

    /// <summary>オープニング（どの画面も書かない）</summary>
    public const int OPENING_NO = 7;

    /// <summary>試合</summary>
    public const int MATCH_NO = 12;

    /// <summary>ドラフト</summary>
    public const int DRAFT_NO = 14;

    /// <summary>エンディング</summary>
    public const int ENDING_NO = 21;

    /// <summary>
    /// Not a scene: the argument of GameDataUpdate.TakeOverData when the title starts a new game
    /// over saved data (the ending passes 0).
    /// </summary>
    public const int OREKURO = 1;
}
