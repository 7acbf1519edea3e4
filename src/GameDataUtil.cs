using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// ゲームデータ保存のユーティリティ（PlayerPrefs）
/// </summary>
public static class GameDataUtil
{
    /// <summary>
    /// Most flags one bool list can hold (one int bit mask). GameData splits longer lists into
    /// chunks of 32.
    /// </summary>
    public const int BoolListMax = 32;

    // Suffix of the key holding a bool list's length.
    private const string LengthSuffix = "Length";

    // Round-trip text format of a saved DateTime (keeps the kind).
    private const string DateTimeFormat = "o";

    /// <summary>
    /// Saves up to 32 flags under key: bit i of an int is flag i; the count goes under
    /// key + "Length".
    /// </summary>
    public static void SaveBoolList(string key, List<bool> list)
    {
        if (list == null)
        {
            throw new ArgumentNullException("list");
        }
        if (BoolListMax < list.Count)
        {
            throw new ArgumentException("a bool list holds at most " + BoolListMax + " flags: " + key, "list");
        }

        int mask = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i])
            {
                mask |= 1 << i;
            }
        }
        PlayerPrefs.SetInt(key, mask);
        PlayerPrefs.SetInt(key + LengthSuffix, list.Count);
    }

    /// <summary>
    /// Loads the flags saved under key, as many as were saved. A key never saved gives 32 flags,
    /// all false, so fixed indices read on a fresh save stay in range.
    /// </summary>
    public static List<bool> LoadBoolList(string key)
    {
        int mask = PlayerPrefs.GetInt(key, 0);
        int count = PlayerPrefs.GetInt(key + LengthSuffix, BoolListMax);
        if (count < 0 || BoolListMax < count)
        {
            count = BoolListMax;
        }

        List<bool> list = new List<bool>(count);
        for (int i = 0; i < count; i++)
        {
            list.Add((mask & (1 << i)) != 0);
        }
        return list;
    }

    /// <summary>
    /// Saves a date and time under key (round-trip text; null is saved as the empty string).
    /// </summary>
    public static void SaveDateTimeData(string key, DateTime? value)
    {
        string text = value.HasValue ? value.Value.ToString(DateTimeFormat, CultureInfo.InvariantCulture) : string.Empty;
        PlayerPrefs.SetString(key, text);
    }

    /// <summary>
    /// Loads the date and time saved under key; null when none was saved.
    /// </summary>
    public static DateTime? LoadDateTimeData(string key)
    {
        string text = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : string.Empty;
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        return DateTime.ParseExact(text, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
    }
}
