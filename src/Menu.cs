/*
 * Handles the main menu buttons: starting play, opening the skin selection, opening store pages,
 * buying ad removal and saving the player name. The name typed in the input field is saved through
 * GameData and copied onto the in-game player block.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
    [Header("References")]
    public GameObject menu;
    public GameObject gamePlay;
    public GameObject btnPlay;
    public GameObject playerSelection;
    public GameObject inputField;
	public InputField playeNameInputField;
    public SoundManager soundmanager;
    private MyIAPManager inAppScript;


    void Start(){
		// Sets BotBlock's static blast size and speed each time the menu starts.
		BotBlock.blastSize = 2.5f;
		BotBlock.blastSpeed = 8;
		playeNameInputField.text = GameData.Instance.GetPlayerName ();
        // An object named exactly "MyIAPManager" must be in the scene, or this lookup throws
        // before RemoveAds can work.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
    }

    public void Play(){
        gamePlay.SetActive(true);
        menu.SetActive(false);
        soundmanager.btnClickSound();
    }

    public void Skins(){
        btnPlay.SetActive(false);
        inputField.SetActive(false);
        playerSelection.SetActive(true);
        soundmanager.btnClickSound();
    }


    public void MoreGames() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Lanrera");
        soundmanager.btnClickSound();
    }

    public void RateUs(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        soundmanager.btnClickSound();
    }

    public void RemoveAds()
    {
        // Buys the product at index 0 of MyIAPManager's purchase list.
        inAppScript.BuyProductID(MyIAPManager.purchaseIDController[0].purchaseID,0);
        soundmanager.btnClickSound();
    }
    public void OnValueChangedOfPlayer()
    {
		GameData.Instance.SetPlayerName( playeNameInputField.text);
		// Both the block label and its KillManager name are read back from the saved value, so
		// they match what GameData stores.
		Block.Instance.playerName.text = GameData.Instance.GetPlayerName();
        Block.Instance.GetComponent<KillManager>().name =GameData.Instance.GetPlayerName();
    }

}
