/*
 * Rate-for-reward button: opening the store link sets AlreadyRated, adds 1000 to the saved coins
 * total and hides the popup.
 */
using UnityEngine;

public class IncentiveRate : MonoBehaviour {
	void Awake () {
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	public void Clicked()
	{
		Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");
		PlayerPrefs.SetInt("AlreadyRated",1);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 1000);
		PlayerPrefs.Save ();
		gameObject.SetActive(false);
	}
}
