/*
 * Shows a ready countdown that ends on "Go", and after timeToToggleTutorial seconds swaps the
 * tutorial screen for the in-game bars and sets GlobalConstant.isGameStarted, which lets
 * GameManager's clock run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GamePlay : MonoBehaviour {

	[Header("References")]
	public GameObject rankPannel;
	public GameObject killBar;
	public GameObject timeBar;
    public GameObject tutorial;
	public GameObject readyBG;
	public Text readyText;
    public float timeToToggleTutorial;
	private float readytTimer = 2;

    void Start() {
        StartCoroutine(Toggletutorial());
    }

    void Update() {
		// Starting from 2, the label shows "1" while the timer falls toward 1, then "Go" from then
		// on.
		if (readytTimer > 1)
		{
			readytTimer -= Time.deltaTime;
			readyText.text = Mathf.Floor (readytTimer).ToString ();
		} else if (readytTimer <= 1) {
			readyText.text = "Go";
		}
    }

    IEnumerator Toggletutorial()
    {
        yield return new WaitForSeconds(timeToToggleTutorial);
		readyBG.SetActive (false);
        tutorial.SetActive(false);
        rankPannel.SetActive(true);
		timeBar.SetActive(true);
		killBar.SetActive(true);
		GlobalConstant.isGameStarted = true;
    }
}
