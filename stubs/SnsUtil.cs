// Stand-in for the game's SNS posting helper (Facebook / Twitter / LINE share sheets).
// Nothing is posted; a post only prints.
using UnityEngine;

/// <summary>
/// Posts a message to a social network. Callers do not wait for a result.
/// </summary>
public static class SnsUtil
{
    public enum SnsType
    {
        Facebook,
        Twitter,
        Line
    }

    public enum ImageType
    {
        PNG
    }

    /// <summary>
    /// Posts message and url: prints "[sns] type: message url".
    /// </summary>
    public static void PostMessage(SnsType type, string message, string url)
    {
        Debug.Log("[sns] " + type + ": " + message + " " + url);
    }

    /// <summary>
    /// Posts message and url with an image (a Resources path): prints "[sns] type: message url".
    /// </summary>
    public static void PostMessage(SnsType type, string message, string url, string imagePath, ImageType imageType)
    {
        Debug.Log("[sns] " + type + ": " + message + " " + url);
    }
}
