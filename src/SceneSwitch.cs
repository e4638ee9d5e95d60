/*
 * Loading screen that fills a slider by speed per second. When the slider is full, it waits time
 * seconds and then loads the scene at build index scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SceneSwitch : MonoBehaviour {

	[Header("Attributes")]
	public Slider loadingBar;
	public float speed;

	public float time;

	public int scene;

	private bool isDone;
	// Use this for initialization
	void Start () {
		isDone = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (loadingBar.value < 1f)
		{
			loadingBar.value += speed * Time.deltaTime;
		} else if (loadingBar.value >= 1f && !isDone)
		{
			// Set before the coroutine starts, so Update, which keeps running during the wait,
			// starts the scene load only once.
			isDone = true;
			StartCoroutine(SwitchScene());
		}
	}

	IEnumerator SwitchScene(){
		yield return new WaitForSeconds(time);
		Application.LoadLevel(scene);
	}
}
