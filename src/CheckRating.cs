/*
 * Shows the incentiveRating object on start when the stored CanshowCustomPopup preference is
 * exactly "YES".
 */
using UnityEngine;

public class CheckRating : MonoBehaviour {
	public GameObject incentiveRating;
	void Start () {
		Debug.Log("Value : "+ PlayerPrefs.GetString("CanshowCustomPopup"));
		if(PlayerPrefs.GetString("CanshowCustomPopup") == "YES")
			incentiveRating.SetActive (true);
	}
	
	void Update () {
		
	}
}
