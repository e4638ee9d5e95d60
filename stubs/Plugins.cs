// Stand-ins for the game's smaller plug-ins: Colorful's Grayscale image effect (draws nothing),
// PlayerPrefsX (int arrays on top of PlayerPrefs), Vibration (device), AppLovin and Vungle ads
// (never ready), and the app store's billing service, which answers every purchase unpaid.
using System.Linq;
using UnityEngine;

namespace Colorful
{
    public class Grayscale : MonoBehaviour
    {
        public float Amount = 1f;
    }
}

public static class PlayerPrefsX
{
    public static bool SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
        return true;
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        string saved = PlayerPrefs.GetString(key);
        return saved.Length == 0 ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
    }
}

public static class Vibration
{
    public static void Vibrate(long milliseconds) { }
}

public static class AppLovin
{
    public static bool IsIncentInterstitialReady() { return false; }
    public static void ShowRewardedInterstitial() { }
}

public static class Vungle
{
    public static bool isAdvertAvailable(string placementID) { return false; }
    public static void playAd(string placementID) { }
}

/// <summary>The app store's billing: no purchase is paid here. Only the tests can switch paid on.</summary>
public static class Billing
{
    internal static bool paid;

    public static bool Buy(string productId)
    {
        Debug.Log("[billing] " + productId + (paid ? ": paid" : ": not paid"));
        return paid;
    }
}
