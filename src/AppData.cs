/// <summary>
/// アプリ共通データ（Main2Controller が使う定数。MainController の値と同じ）
/// </summary>
public static class AppData
{
    /// <summary>フルスクリーン広告の番号</summary>
    public enum InterstitialType
    {
        Match = 1,
        ExpToPos = 2
    }

    // 人数
    public const int FIELDER_TEAM_NUM = 9;
    public const int PITCHER_TEAM_NUM = 3;
    public const int SUB_MEMBER_NUM = 5;
    public const int BENCH_MEMBER_NUM = 10;

    // 調子（MemberData.Rot）
    public const int NORMAL = 0;
    /// <summary>
    /// GameDataUpdate.SetRot advances only members whose Rot equals this value, moving them to the
    /// next value with a chance of the member's rot_rate percent; members at 0 stay at 0 there.
    /// </summary>
    public const int GOOD_CONDITION = 1;
    /// <summary>
    /// SetRot sets this value only on members that were at 1.
    /// </summary>
    public const int BAD_CONDITION = 2;

    // 調子アイコン
    public const string ICON_ROT1_ROAD = "Sprites/Common/Infomation/icon_rot_1";
    public const string ICON_ROT2_ROAD = "Sprites/Common/Infomation/icon_rot_2";

    // メンバー画像フォルダ
    public const string MEMBER_PICTURE_FILE_ROOT = "Sprites/Common/Member/";

    // メンバー行の親パス
    public const string FIELDER_TEAM_ROAD = "Canvas/MemberField/Member/Fielder/FielderStatus/";
    /// <summary>
    /// Each row path ends in a slash, so a child object name can be appended to it directly.
    /// </summary>
    public const string PITCHER_TEAM_ROAD = "Canvas/MemberField/Member/Pitcher/PitcherStatus/";
    public const string SUB_MEMBER_ROAD = "Canvas/MemberField/Member/Sub/SubStatus/";

    // シーンID（MainController の 4 と 12）
    public const int SCENES_ID_MATCH = 4;
    public const int SCENES_ID_EXPERIENCE = 12;
}
