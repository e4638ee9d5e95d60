using UnityEngine;

/// <summary>
/// Buys products through the store's billing. A paid product with coins adds them; a paid product
/// with 0 coins removes the ads.
/// </summary>
public class MyIAPManager : MonoBehaviour
{
    [System.Serializable]
    public class PurchaseIDController
    {
        public string purchaseID;
    }

    public static PurchaseIDController[] purchaseIDController =
    {
        new PurchaseIDController { purchaseID = "coins_pack_1" },
        new PurchaseIDController { purchaseID = "coins_pack_2" },
        new PurchaseIDController { purchaseID = "coins_pack_3" },
        new PurchaseIDController { purchaseID = "coins_pack_4" },
        new PurchaseIDController { purchaseID = "coins_pack_5" },
        new PurchaseIDController { purchaseID = "remove_ads" },
    };

    public void BuyProductID(string productId, int coins)
    {
        if (!Billing.Buy(productId))
        {
            Debug.Log("Purchase of " + productId + " failed: nothing granted");
            return;
        }
        if (coins > 0)
        {
            GameData.Instance.SetCoins(GameData.Instance.GetCoins() + coins);
        }
        else
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
    }
}
