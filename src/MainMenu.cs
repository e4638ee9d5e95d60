/*
 * Main menu controller that routes button clicks through BtnClick by name. Depending on the name
 * it swaps which panels are active, opens links, quits, or starts the remove-ads purchase through
 * the MyIAPManager found at start.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public GameObject weaponPannel;
    public GameObject settingPannel;


    //Pannels
    public GameObject firstMenu;

    public GameObject watchVideoPannel;
    public GameObject quitPannel;
    public Store store;


    MyIAPManager inAppScript;
    void Start () {
        // Looks up a scene object named exactly MyIAPManager; if none exists, Find returns null
        // and the GetComponent call throws.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
	}

    /// <summary>
    /// name is the string passed by the UI event, and a name matching no case does nothing. Panel
    /// cases hide firstMenu and show the target panel; btnNo and btnBackMenu show firstMenu again.
    /// </summary>
    public void BtnClick(string name)
    {
        switch (name)
        {
            case "btnPlay":
                    firstMenu.SetActive(false);
                    weaponPannel.SetActive(true);
                store.ResetItem();
                break;

            case "btnSetting":
                firstMenu.SetActive(false);
                settingPannel.SetActive(true);
                break;
            case "btnRateUs":
                Application.OpenURL("");
                break;
            case "btnMore":
                Application.OpenURL("");
                break;
            case "btnFreeCoins":
                firstMenu.SetActive(false);
                watchVideoPannel.SetActive(true);
                break;
            case "btnQuit":
                firstMenu.SetActive(false);                  
                quitPannel.SetActive(true);
                break;
            case "btnNo":
                firstMenu.SetActive(true);
                quitPannel.SetActive(false);
                break;
            case "btnYes":
                Application.Quit();
                break;
            case "btnBackMenu":
                settingPannel.SetActive(false);
                weaponPannel.SetActive(false);
                firstMenu.SetActive(true);
                break;
            case "RemoveAds":
                // Buys the product at index 5 of MyIAPManager.purchaseIDController, so that list
                // must hold at least six entries.
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[5].purchaseID, 0);
                break;
        }
    } 
    void Update () { 
    }
}
