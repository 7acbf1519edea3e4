/// <summary>
/// SNS投稿メッセージ
/// </summary>
public static class SnsMessageUtil
{
    /// <summary>
    /// The share text for the network (a fixed short text; the post adds the URL).
    /// </summary>
    public static string GetSnsPostMessage(SnsUtil.SnsType type)
    {
        switch (type)
        {
            case SnsUtil.SnsType.Facebook:
                return "高校野球チームを育成中！選手をスカウトして、練習と試合で甲子園を目指そう！";
            case SnsUtil.SnsType.Twitter:
                return "高校野球チームを育成中！";
            case SnsUtil.SnsType.Line:
                return "高校野球チームを育成中！一緒に甲子園を目指そう！";
            default:
                return "高校野球チームを育成中！";
        }
    }
}
