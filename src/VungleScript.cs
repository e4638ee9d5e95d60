/// <summary>
/// Holds a static placement name and a static rewarded-ad flag.
/// </summary>
public class VungleScript
{
    public static string vunglePlacementID = "rewardedVideo";
    public static bool rewardedAd;
}
