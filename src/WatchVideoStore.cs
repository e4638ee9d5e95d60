/*
 * Runs a store where items unlock after the player watches a set number of rewarded videos, and
 * where buttons start coin purchases. BtnWatchVideo stores the clicked item's key in
 * GlobalConstant.watchVideo and requests a video from an ad network. WatchSuccess later reads that
 * key and bumps the matching persisted counter in GameData. When the counter equals the item's
 * numberOfvideo entry, it appends the key to the stored purchase list, resets the counter and
 * swaps the item's buy button for a select button. Key 30 instead moves from the game-over panel
 * to the spin panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
public class WatchVideoStore : MonoBehaviour {
    /// <summary>
    /// numberOfvideo, watchvideoCount, TotalWatchVideoText, buyButton and selectButton are parallel
    /// arrays indexed by item slot 0 to 9; Start and WatchSuccess read all ten slots, so each array
    /// needs at least ten entries.
    /// </summary>
    public int[] numberOfvideo;
    /// <summary>
    /// reward is read only at indexes 4 to 7, by InAppBuutonClick, as the coin amounts for
    /// purchases 0 to 3.
    /// </summary>
    public int[] reward;
    public Text[] watchvideoCount;
    public Text[] TotalWatchVideoText;
    public GameObject[] buyButton;
    public GameObject[] selectButton;
    public Text money;
    public GameObject btnSpin;
    public GameObject btnWatch;
    public GameObject spinPannel;
    public GameObject gameOverPannel;
    public GameObject videoStore;
    public GameObject mainPannel;

    private MyIAPManager inAppScript;
    public GameObject erroPanel;
    public GameObject gunStore;
    public SoundManager soundmanager;

    /// <summary>
    /// Scratch copy of the stored purchase list; each unlock reloads it from GameData before
    /// appending, so earlier contents never carry over.
    /// </summary>
    private List<int> purcaseItemindexList = new List<int>();
    void Start () {
        // The IAP manager is found by object name, so a scene object called MyIAPManager with that
        // component must exist when Start runs.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        // Concatenating string.Empty turns each stored count into text; slot 0 shows
        // GetWatchVideo1 and slot 9 shows GetWatchVideo10.
        watchvideoCount [0].text = GameData.Instance.GetWatchVideo1 () + string.Empty;
        watchvideoCount [1].text = GameData.Instance.GetWatchVideo2 () + string.Empty;
        watchvideoCount [2].text = GameData.Instance.GetWatchVideo3 () + string.Empty;
        watchvideoCount [3].text = GameData.Instance.GetWatchVideo4 () + string.Empty;
        watchvideoCount [4].text = GameData.Instance.GetWatchVideo5 () + string.Empty;
        watchvideoCount [5].text = GameData.Instance.GetWatchVideo6 () + string.Empty;
        watchvideoCount [6].text = GameData.Instance.GetWatchVideo7 () + string.Empty;
        watchvideoCount [7].text = GameData.Instance.GetWatchVideo8 () + string.Empty;
        watchvideoCount [8].text = GameData.Instance.GetWatchVideo9 () + string.Empty;
        watchvideoCount [9].text = GameData.Instance.GetWatchVideo10 () + string.Empty;

        // Each total label is a slash followed by the required count, for example "/5" when
        // numberOfvideo holds 5.
        TotalWatchVideoText [0].text = "/" + numberOfvideo [0] + string.Empty;
        TotalWatchVideoText [1].text = "/" + numberOfvideo [1] + string.Empty;
        TotalWatchVideoText [2].text = "/" + numberOfvideo [2] + string.Empty;
        TotalWatchVideoText [3].text = "/" + numberOfvideo [3] + string.Empty;
        TotalWatchVideoText [4].text = "/" + numberOfvideo [4] + string.Empty;
        TotalWatchVideoText [5].text = "/" + numberOfvideo [5] + string.Empty;
        TotalWatchVideoText [6].text = "/" + numberOfvideo [6] + string.Empty;
        TotalWatchVideoText [7].text = "/" + numberOfvideo [7] + string.Empty;
        TotalWatchVideoText [8].text = "/" + numberOfvideo [8] + string.Empty;
        TotalWatchVideoText [9].text = "/" + numberOfvideo [9] + string.Empty;
    }


    void Update () {
    }

    public void WatchSuccess()
    {
        // Case labels are item keys, not slots: 4, 5, 7, 10, 12, 13, 15, 16, 17 and 18 map in
        // order to slots 0 to 9, and any other key except 30 does nothing.
        switch (GlobalConstant.watchVideo) {
        case 4:
            // Read, increment and write back: a stored count of 2 becomes 3, and if
            // numberOfvideo[0] is 3 the item unlocks and the count returns to 0.
            int A = GameData.Instance.GetWatchVideo1 ();
            A++;
            GameData.Instance.SetWatchVideo1 (A);

            // The unlock test is exact equality with the threshold, checked against the value just
            // written.
            if (GameData.Instance.GetWatchVideo1 () == numberOfvideo [0]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                // The key (4 here), not the slot number, is what goes into the purchase list.
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                // Resetting the counter after unlocking means the label updated below shows 0.
                GameData.Instance.SetWatchVideo1 (0);
                // Hides this slot's buy button and total label and reveals its select button.
                buyButton [0].SetActive (false);
                TotalWatchVideoText [0].gameObject.SetActive (false);
                selectButton [0].SetActive (true);
            }
            // Runs whether or not the item unlocked, so the label always shows the stored count.
            watchvideoCount [0].text = GameData.Instance.GetWatchVideo1 () + string.Empty;
            break;
        case 5:
            int B= GameData.Instance.GetWatchVideo2 ();
            B++;
            GameData.Instance.SetWatchVideo2 (B);

            if (GameData.Instance.GetWatchVideo2 () == numberOfvideo [1]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo2 (0);
                buyButton [1].SetActive (false);
                TotalWatchVideoText [1].gameObject.SetActive (false);
                selectButton [1].SetActive (true);
            }
            watchvideoCount [1].text = GameData.Instance.GetWatchVideo2 () + string.Empty;

            break;
        case 7:
            int C= GameData.Instance.GetWatchVideo3 ();
            C++;
            GameData.Instance.SetWatchVideo3 (C);

            if (GameData.Instance.GetWatchVideo3 () == numberOfvideo [2]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo3 (0);
                buyButton [2].SetActive (false);
                TotalWatchVideoText [2].gameObject.SetActive (false);
                selectButton [2].SetActive (true);
            }
            watchvideoCount [2].text = GameData.Instance.GetWatchVideo3 () + string.Empty;

            break;
        case 10:
            int D= GameData.Instance.GetWatchVideo4 ();
            D++;
            GameData.Instance.SetWatchVideo4 (D);

            if (GameData.Instance.GetWatchVideo4 () == numberOfvideo [3]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo4 (0);
                buyButton [3].SetActive (false);
                TotalWatchVideoText [3].gameObject.SetActive (false);
                selectButton [3].SetActive (true);
            }
            watchvideoCount [3].text = GameData.Instance.GetWatchVideo4 () + string.Empty;

            break;
        case 12:
            int E= GameData.Instance.GetWatchVideo5 ();
            E++;
            GameData.Instance.SetWatchVideo5 (E);

            if (GameData.Instance.GetWatchVideo5 () == numberOfvideo [4]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo5 (0);
                buyButton [4].SetActive (false);
                TotalWatchVideoText [4].gameObject.SetActive (false);
                selectButton [4].SetActive (true);
            }
            watchvideoCount [4].text = GameData.Instance.GetWatchVideo5 () + string.Empty;

            break;
        case 13:
            int F= GameData.Instance.GetWatchVideo6 ();
            F++;
            GameData.Instance.SetWatchVideo6 (F);

            if (GameData.Instance.GetWatchVideo6 () == numberOfvideo [5]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo6 (0);
                buyButton [5].SetActive (false);
                TotalWatchVideoText [5].gameObject.SetActive (false);
                selectButton [5].SetActive (true);
            }
            watchvideoCount [5].text = GameData.Instance.GetWatchVideo6 () + string.Empty;

            break;
        case 15:
            int G= GameData.Instance.GetWatchVideo7 ();
            G++;
            GameData.Instance.SetWatchVideo7 (G);

            if (GameData.Instance.GetWatchVideo7 () == numberOfvideo [6]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo7 (0);
                buyButton [6].SetActive (false);
                TotalWatchVideoText [6].gameObject.SetActive (false);
                selectButton [6].SetActive (true);
            }
            watchvideoCount [6].text = GameData.Instance.GetWatchVideo7 () + string.Empty;

            break;
        case 16:
            int H= GameData.Instance.GetWatchVideo8 ();
            H++;
            GameData.Instance.SetWatchVideo8 (H);

            if (GameData.Instance.GetWatchVideo8 () == numberOfvideo [7]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo8 (0);
                buyButton [7].SetActive (false);
                TotalWatchVideoText [7].gameObject.SetActive (false);
                selectButton [7].SetActive (true);
            }
            watchvideoCount [7].text = GameData.Instance.GetWatchVideo8 () + string.Empty;

            break;
        case 17:
            int I= GameData.Instance.GetWatchVideo9 ();
            I++;
            GameData.Instance.SetWatchVideo9 (I);

            if (GameData.Instance.GetWatchVideo9 () == numberOfvideo [8]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo9 (0);
                buyButton [8].SetActive (false);
                TotalWatchVideoText [8].gameObject.SetActive (false);
                selectButton [8].SetActive (true);
            }
            watchvideoCount [8].text = GameData.Instance.GetWatchVideo9 () + string.Empty;

            break;
        case 18:
            int J= GameData.Instance.GetWatchVideo10 ();
            J++;
            GameData.Instance.SetWatchVideo10 (J);
            // Same sequence as the other slots, for key 18 and slot 9, the last entry of each
            // parallel array.
            if (GameData.Instance.GetWatchVideo10 () == numberOfvideo [9]) {
                purcaseItemindexList = GameData.Instance.GetPurchaseItemList ().ToList ();
                purcaseItemindexList.Add (GlobalConstant.watchVideo);
                GameData.Instance.SetPurchasedItemList (purcaseItemindexList.ToArray ());
                GameData.Instance.SetWatchVideo10 (0);
                buyButton [9].SetActive (false);
                TotalWatchVideoText [9].gameObject.SetActive (false);
                selectButton [9].SetActive (true);
            }
            watchvideoCount [9].text = GameData.Instance.GetWatchVideo10 () + string.Empty;

            break;

        // Key 30 is not a store item: it hides the watch button and game-over panel and shows the
        // spin button and spin panel, touching no counters.
        case 30:
            btnWatch.SetActive (false);
            btnSpin.SetActive (true);
            gameOverPannel.SetActive (false);
            spinPannel.SetActive (true);
            break;
        }
    }

    public void BtnWatchVideo(int index) {
        // With no network reachability the error panel opens and no key is stored, so the previous
        // GlobalConstant.watchVideo remains.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            erroPanel.SetActive (true);
        } else {
            // The key is written after the ad request returns; WatchSuccess reads it, so it must
            // be set before WatchSuccess runs for this video.
            ShowRewardedAd ();
            GlobalConstant.watchVideo = index;
        }
    }

    public void CancelBtn()
    {
        // Closes the no-connection panel opened by BtnWatchVideo and plays the click sound.
        erroPanel.SetActive (false);
        soundmanager.btnClickSound ();
    }

    public void InAppBuutonClick(int id)
    {
        soundmanager.btnClickSound ();
        // Button ids 0 to 3 map to reward entries 4 to 7, so id 2 buys with reward[6] coins; any
        // other id only plays the click sound.
        switch (id) {
        case 0:
            InApp (id, reward [4]);
            break;
        case 1:
            InApp (id, reward [5]);
            break;
        case 2:
            InApp (id, reward [6]);
            break;
        case 3:
            InApp (id, reward [7]);
            break;
        }
    }

    public void InApp(int id,int coins)
    {
        // The id selects the product from the static MyIAPManager.purchaseIDController table, and
        // the coin amount is passed along with its purchase ID.
        inAppScript.BuyProductID (MyIAPManager.purchaseIDController [id].purchaseID, coins);
    }

    public void ShowRewardedAd()
    {
        // Tries the networks in a fixed order and shows only the first ready one: the Unity Ads
        // placement "rewardedVideo", then an AppLovin rewarded interstitial, then the Vungle
        // placement. If none is ready, nothing is shown and no message appears.
        if (UnityEngine.Advertisements.Advertisement.IsReady ("rewardedVideo"))
        {
            // Only this path attaches HandleShowResult as the result callback.
            var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = HandleShowResult };
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo",options);
        } else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial ();
        }
        else if(Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
        {
            Vungle.playAd (VungleScript.vunglePlacementID);
            // Right after starting the Vungle ad, flags it as rewarded, marks an ad as showing and
            // mutes all audio through AudioListener.volume.
            VungleScript.rewardedAd = true; 
            AppController.adShowing = true;
            AudioListener.volume = 0f;
        }
    }
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        // Only a finished view calls Data.RewardedAdWatched; skipped and failed views just log and
        // grant nothing.
        switch (result)
        {
        case UnityEngine.Advertisements.ShowResult.Finished:
            Data.RewardedAdWatched();
            Debug.Log("The ad was successfully shown.");
            break;
        case UnityEngine.Advertisements.ShowResult.Skipped:
            Debug.Log("The ad was skipped before reaching the end.");
            break;
        case UnityEngine.Advertisements.ShowResult.Failed:
            Debug.LogError("The ad failed to be shown.");
            break;
        }
    }
}
