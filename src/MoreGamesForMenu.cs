/*
 * Draggable cross-promotion icon that cycles through stored game entries 1-6 every 15 seconds. For
 * each entry it downloads the image and opens the matching game URL on tap. It disables itself in
 * Awake unless CanshowCustomPopup is YES and RemoveAds is 0. BeginDrag and EndDrag switch the
 * Button off and back on, so a drag does not count as a click.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MoreGamesForMenu : MonoBehaviour {

	float timer;
	float changeIconTimer = 15f;
	Image render;
	Sprite shownSprite;
	bool same;

	WWW www;
	Dictionary<string, string>ratingDictionary =  new Dictionary<string, string>();
	/// <summary>
	/// Static, so the rotation position carries over between instances and each time the icon is
	/// enabled again.
	/// </summary>
	static int currentIcon=0;



	void Awake () {
		if(PlayerPrefs.GetString("CanshowCustomPopup")!="YES" || PlayerPrefs.GetInt("RemoveAds")!=0)
		{
			gameObject.SetActive(false);
			return;
		}
	}

	/// <summary>
	/// Each enable moves to the next icon and starts a new download.
	/// </summary>
	void OnEnable(){
		render = GetComponent<Image>();
		ChangeIcon();
	}

	void Update () {
		timer += Time.deltaTime;
		if (timer >= changeIconTimer) {
			timer = 0;
			ChangeIcon ();
		}
	}

	public void Drag(){
		transform.position = Utility.touchPosition();
	}
	public void Cross()
	{
		gameObject.SetActive(false);
	}

	void ChangeIcon()
	{
		same = false;
		// Cycles 1..6: values below 6 step up and 6 wraps to 1, so starting from 0 the first icon
		// shown is 1.
		if (currentIcon < 6) {
			currentIcon++;
		} else {
			currentIcon = 1;
		}

		// If the entry's game URL equals AdsIds.appId, entry 7 is shown and opened instead.
		if(PlayerPrefs.GetString("Game" + currentIcon + "Url") == AdsIds.appId)
		{
			same = true;
			Debug.Log("Caught Same");
		}

		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + currentIcon + "Url")));
		} else {
			Debug.Log("Get Image 7");
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image7Url")));
		}
	}
	
	public void ImageClicked()
	{
		Debug.Log("Image Clicked");
		if (!same) {
			Application.OpenURL (PlayerPrefs.GetString ("Game" + currentIcon + "Url"));
		} else {
			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}

	public void BeginDrag()
	{
		Debug.Log("Drag Down");
		GetComponent<Button>().enabled = false;
	}

	public void EndDrag()
	{
		Debug.Log("Drag Up");
		GetComponent<Button>().enabled = true;
	}
	
	IEnumerator downloadImg(string url)
	{
		Texture2D texture = new Texture2D(1, 1);		
		WWW www = new WWW(url);
		yield return www;
		
		www.LoadImageIntoTexture(texture);
		www.Dispose();
		Sprite image = Sprite.Create (texture, new Rect (0.0f, 0.0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		// Destroys the previous sprite and its texture before replacing them, so repeated
		// rotations do not pile up textures in memory.
		if (shownSprite != null) {
			Destroy (shownSprite.texture);
			Destroy (shownSprite);
		}
		render.overrideSprite = shownSprite = image;
		
	}

}
