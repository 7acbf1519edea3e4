// Stand-in for the game's ad wrapper around the ad network SDK (banner and interstitial ads).
// No ad is ever shown; requests only print and the banner state is kept so screens can ask it.
using UnityEngine;

/// <summary>
/// Shows and hides the bottom banner and shows interstitial ads. Disable (set for sponsors)
/// stops new ads but does not hide a banner already shown.
/// </summary>
public class AdGenerationManager : SingletonMonoBehaviour<AdGenerationManager>
{
    /// <summary>Banner positions.</summary>
    public enum ADGType
    {
        Bottom
    }

    /// <summary>Interstitial shown when the game starts.</summary>
    public enum InterstitialType
    {
        START
    }

    /// <summary>Interstitial shown by a scene.</summary>
    public enum InterstitialScenesType
    {
        Event
    }

    /// <summary>True for players who paid for no ads: no new banner or interstitial.</summary>
    public bool Disable { get; set; }

    /// <summary>True while the bottom banner is shown; kept across scene changes.</summary>
    public bool IsBottomVisible { get; private set; }

    /// <summary>
    /// Shows a banner: prints "[ads] show banner" and marks it visible, unless Disable.
    /// </summary>
    public void ShowADG(ADGType type)
    {
        if (Disable)
        {
            return;
        }
        Debug.Log("[ads] show banner");
        IsBottomVisible = true;
    }

    /// <summary>
    /// Hides a banner shown before: prints "[ads] hide banner" and marks it hidden.
    /// </summary>
    public void HideADG(ADGType type)
    {
        if (!IsBottomVisible)
        {
            return;
        }
        Debug.Log("[ads] hide banner");
        IsBottomVisible = false;
    }

    /// <summary>
    /// Shows interstitial number n (1 to 4 in the game): prints "[ads] interstitial n", unless
    /// Disable.
    /// </summary>
    public void ShowInterstitial(int n)
    {
        ShowInterstitialNamed(n.ToString());
    }

    /// <summary>
    /// Shows the start interstitial: prints "[ads] interstitial START", unless Disable.
    /// </summary>
    public void ShowInterstitial(InterstitialType type)
    {
        ShowInterstitialNamed(type.ToString());
    }

    /// <summary>
    /// Shows a scene's interstitial: prints "[ads] interstitial Event", unless Disable.
    /// </summary>
    public void ShowInterstitial(InterstitialScenesType type)
    {
        ShowInterstitialNamed(type.ToString());
    }

    private void ShowInterstitialNamed(string name)
    {
        if (Disable)
        {
            return;
        }
        Debug.Log("[ads] interstitial " + name);
    }
}
