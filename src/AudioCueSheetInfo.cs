/// <summary>
/// 効果音名（タイトル画面で使う名前。SoundData と同じ値）
/// </summary>
public static class AudioCueSheetInfo
{
    /// <summary>クリック音</summary>
    public const string SE_CLICK = "se_click";

    /// <summary>キャンセル音</summary>
    public const string SE_CANCEL = "se_cancel";
}
