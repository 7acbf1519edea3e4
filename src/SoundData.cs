/// <summary>
/// 効果音名（SoundManager.PlaySE に渡す名前）
/// </summary>
public static class SoundData
{
    /// <summary>クリック音</summary>
    public const string SE_CLICK = "se_click";

    /// <summary>キャンセル音</summary>
    public const string SE_CANCEL = "se_cancel";
}
