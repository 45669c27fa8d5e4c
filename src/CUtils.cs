/*
 * Stamps named actions in prefs as round-trip UTC times, reads back the seconds since a stamp, and
 * shows an interstitial unless ads are removed.
 */
using System;

public class CUtils
{
    public static void SetActionTime(string name) => CPlayerPrefs.SetString("time_" + name, DateTimeOffset.UtcNow.ToString("o"));
    public static bool IsAdsRemoved() => CPlayerPrefs.GetInt("ads_removed") == 1;

    public static float GetActionDeltaTime(string name)
    {
        string stamp = CPlayerPrefs.GetString("time_" + name);
        // A name never stamped gives 0; a stamp ten minutes old gives about 600.
        return stamp == "" ? 0f : (float)(DateTimeOffset.UtcNow - DateTimeOffset.Parse(stamp)).TotalSeconds;
    }

    public static void ShowInterstitialAd()
    {
        if (!IsAdsRemoved())
        {
            GoogleMgr.Instance.ShowAd(GoogleMgr.AdType.Interstial);
        }
    }
}
