using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// GameObject 関連のユーティリティ
/// </summary>
public static class GameObjectUtil
{
    /// <summary>
    /// The Image on the object, or null when the object is null.
    /// </summary>
    public static Image GetImageComponent(GameObject obj)
    {
        if (obj == null)
        {
            return null;
        }
        return obj.GetComponent<Image>();
    }

    /// <summary>
    /// The Image on the active object at the hierarchy path, or null when none is found.
    /// </summary>
    public static Image GetImageComponent(string path)
    {
        return GetImageComponent(GameObject.Find(path));
    }
}
