using UnityEngine;

public class AdsIds
{
    /// <summary>
    /// This app's store page address.
    /// </summary>
    public static string appId = "https://play.google.com/store/apps/details?id=" + Application.identifier;
}
