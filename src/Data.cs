using UnityEngine;

public class Data
{
    /// <summary>
    /// Hands a finished rewarded ad to the scene's WatchVideoStore.
    /// </summary>
    public static void RewardedAdWatched()
    {
        Object.FindObjectOfType<WatchVideoStore>().WatchSuccess();
    }
}
