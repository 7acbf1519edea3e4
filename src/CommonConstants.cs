/// <summary>
/// 共通定数
/// </summary>
public static class CommonConstants
{
    /// <summary>
    /// シーン遷移のフェード時間（秒）
    /// </summary>
    public const float FADE_TIME = 0.2f;

    /// <summary>
    /// 最終ターン（ドラフト）。これ以上のターンはドラフトから再開する
    /// </summary>
    public const int TURN_MAX = 116;
}
