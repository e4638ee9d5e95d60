/*
 * Cross-promotion icon that shows a downloaded image for one stored Game/Image URL pair and opens
 * the matching game link when tapped. In Awake it hides itself unless CanshowCustomPopup is YES
 * and RemoveAds is 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MoreGamesForEnd : MonoBehaviour {

	public int itemNumber;

	private int alternateItemNumber;
	private int originalItemNumber;

	Image render;
	bool same;

	WWW www;
	Dictionary<string, string>ratingDictionary =  new Dictionary<string, string>();

	/// <summary>
	/// Shared by all instances and never reset, this counter rises once per Awake.
	/// </summary>
	public static int number=0;

	void Awake () {
		if(PlayerPrefs.GetString("CanshowCustomPopup")!="YES"  || PlayerPrefs.GetInt("RemoveAds")!=0)
		{
			gameObject.SetActive(false);
		}
		originalItemNumber = itemNumber;
		// The alternate entry is three slots later; for example, item 2 becomes item 5.
		alternateItemNumber = itemNumber + 3;

		number++;

	}

	void Start () {
		// Start runs after every Awake in the same load, so instances loaded together all read the
		// same count. With two of them, both see 2 and both take the alternate entry.
		if(number % 2==0)
		{
			itemNumber = alternateItemNumber;
		}else
		{
			itemNumber = originalItemNumber;
		}
		render = GetComponent<Image>();
		ChangeIcon();
	}
	
	void Update () {

	}

	void ChangeIcon()
	{
		same = false;

		// When the chosen entry's game URL equals AdsIds.appId, entry 7 is used for both the image
		// and the click target.
		if(PlayerPrefs.GetString("Game" + itemNumber + "Url") == AdsIds.appId)
		{
			same = true;
		}

		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + itemNumber + "Url")));
		} else {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image7Url")));
		}
	}

	public void ImageClicked()
	{
		if (!same) {
			Application.OpenURL (PlayerPrefs.GetString ("Game" + itemNumber + "Url"));
		} else {
			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}
	
	/// <summary>
	/// Loads the downloaded bytes into a 1x1 texture that LoadImageIntoTexture resizes, then wraps
	/// the whole texture in a sprite pivoted at its centre.
	/// </summary>
	IEnumerator downloadImg(string url)
	{
		Texture2D texture = new Texture2D(1, 1);		
		WWW www = new WWW(url);
		yield return www;
		
		www.LoadImageIntoTexture(texture);
		www.Dispose();
		Sprite image = Sprite.Create (texture, new Rect (0.0f, 0.0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		render.overrideSprite = image;
		
	}

}
