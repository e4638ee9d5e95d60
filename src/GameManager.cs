/*
 * Runs one timed round: places the player and bots at a random start layout, ranks every
 * KillManager by kills each frame, and counts down a 120 second clock. The clock only runs once
 * GamePlay sets GlobalConstant.isGameStarted, and reaching zero sets isGameOver and calls GameOver
 * once. GameOver fills the result slides from the kill counts, finds the player's place, sorts the
 * slides and tweens them into their slots. The rank display needs at least four KillManagers in
 * the scene, the player included.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{   
	public static GameManager Instance;

	//GamePlay Ranks
	[System.Serializable]
	public class GamePlayRanks
	{
		public Text score;
		public Text name;
	}

    //BotsPosition
    [System.Serializable]
    public class BotPositions
    {
        public List<Transform> bot = new List<Transform>(); 

    }

    [Header("Attributes")]
	public List<RankSlide> rankSlides = new List<RankSlide>();


    /// <summary>
    /// Filled in Start with every KillManager in the scene; OrderList is rebuilt from it each frame
    /// sorted by kills.
    /// </summary>
    public List<KillManager> botsBlockList = new List<KillManager>();
    public List<KillManager> OrderList = new List<KillManager>();
	public List<GamePlayRanks> gamePlayRanks = new List<GamePlayRanks>();
    public List<BotPositions> botPositions = new List<BotPositions>();

    [Header("References")]
	public GameObject player;
	public GameObject spinPannel;
	public GameObject gameOverPannel;
	public GameObject gamePlayPannel;
    public GameObject[] blocks;
    public GameObject[] bots;
	public Transform[] blockPositions;
	public Sprite winBar;
	public Sprite otherBar;
	public GameObject alert;

    private float startTimer;
    private int randPosNum;
    private string minutes;
	private string Seconds;

	/// <summary>
	/// Target local Y for each result slide after sorting, indexed by final rank, so it needs one
	/// entry per slide.
	/// </summary>
	public float[] gameOverSlidePosY;
   
    public Text gamePlayTimer;
	public Text alertTimer;
	public Text playerKills;
	public Text playerPos;
	public Text gameOverCoins;

    private float gameTimer = 120;
    public SoundManager soundmanager;

	private void Awake(){
		Instance = this;

		// Integer Range excludes the upper bound, so this is 0, 1 or 2; blockPositions and
		// botPositions need at least three entries.
		randPosNum = Random.Range (0, 3);

		player.transform.position = blockPositions [randPosNum].position;
		player.transform.rotation = blockPositions [randPosNum].rotation;

		// Each chosen layout must hold a transform for every bot, as bot i goes to layout entry i.
		for (int i = 0; i < bots.Length; i++) {
			bots [i].transform.position = botPositions [randPosNum].bot [i].position;
		}

        // Activates the block saved as the current gun choice.
        blocks[GameData.Instance.GetGuns()].SetActive(true);

	}

	void Start()
	{
		
        // The kill label shows the saved coin count when the round begins.
        playerKills.text = GameData.Instance.GetCoins().ToString();
        GlobalConstant.isGameOver = false;
        GlobalConstant.isGameStarted = false;

        botsBlockList = FindObjectsOfType<KillManager>().ToList();
        startTimer = Time.time;
    }

    void Update()
    {
        // OrderByDescending keeps the scene-search order for equal kill counts.
        OrderList = botsBlockList.OrderByDescending(e => e.kills).ToList();

        // id 0 marks the player; when none of the top four is the player, the last row shows the
        // player's own kills instead of fourth place.
        if (OrderList[0].id != 0 && OrderList[1].id != 0 && OrderList[2].id != 0 && OrderList[3].id != 0)
        {
			gamePlayRanks [0].name.text = OrderList [0].name;
			gamePlayRanks [0].score.text = OrderList [0].kills.ToString ();

			gamePlayRanks [1].name.text = OrderList [1].name;
			gamePlayRanks [1].score.text = OrderList [1].kills.ToString ();

			gamePlayRanks [2].name.text = OrderList [2].name;
			gamePlayRanks [2].score.text = OrderList [2].kills.ToString ();

			gamePlayRanks [3].name.text = player.GetComponent<KillManager> ().name;
			gamePlayRanks [3].score.text = player.GetComponent<KillManager> ().kills.ToString();

        }
        else
        {
			gamePlayRanks [0].name.text = OrderList [0].name;
			gamePlayRanks [0].score.text = OrderList [0].kills.ToString ();

			gamePlayRanks [1].name.text = OrderList [1].name;
			gamePlayRanks [1].score.text = OrderList [1].kills.ToString ();

			gamePlayRanks [2].name.text = OrderList [2].name;
			gamePlayRanks [2].score.text = OrderList [2].kills.ToString ();

			gamePlayRanks [3].name.text = OrderList [3].name;
			gamePlayRanks [3].score.text = OrderList [3].kills.ToString ();

        }

        // Only the current leader wears the crown; every other combatant's crown is hidden.
        OrderList[0].crown.SetActive(true);
        OrderList[1].crown.SetActive(false);
        OrderList[2].crown.SetActive(false);
        OrderList[3].crown.SetActive(false);
        for (int i = 4; i < OrderList.Count; i++)
            OrderList[i].crown.SetActive(false);



		// Example: 125.4 s gives "2" and "5"; seconds are not zero-padded, and both are cut to
		// whole numbers, so 119.6 shows "1 : 59".
		minutes = ((int)gameTimer / 60).ToString();
		Seconds = ((int)gameTimer % 60).ToString();
        gamePlayTimer.text = minutes + " : " + Seconds;
		alertTimer.text = minutes + " : " + Seconds;

        // The clock stops while the round has not started or is over.
        if (GlobalConstant.isGameStarted && !GlobalConstant.isGameOver &&  gameTimer > 0) {
            gameTimer -= Time.deltaTime;
        }

        // The isGameOver check makes GameOver run only once even though the timer stays at or
        // below zero.
        if (gameTimer <= 0 && !GlobalConstant.isGameOver)
        {
            GlobalConstant.isGameOver = true;
            GameOver();
        }

		// This one second window spans many frames, and each frame in it starts another coroutine;
		// the alert hides about five seconds after the last one started.
		if (gameTimer <= 20 && gameTimer > 19) {
			alert.SetActive (true);
            StartCoroutine (toggleAlertTimer());
		}
    }

    IEnumerator toggleAlertTimer(){
		yield return new WaitForSeconds (5);
		alert.SetActive (false);        
    }

    void GameOver(){
        
		gameOverCoins.text = GameData.Instance.GetCoins ().ToString ();
        for (int i = 0; i < rankSlides.Count; i++)
        {
            // The player's place is the index where id 0 sits in OrderList; for example index 1
            // gives "2nd". OrderList needs at least as many entries as there are slides.
            if(OrderList[i].id == 0){
                switch (i)
				{
					case 0:
						playerPos.text = (i + 1) + "st";
						break;
					case 1:
						playerPos.text = (i + 1) + "nd";
						break;
					case 2:
						playerPos.text = (i + 1) +  "rd";
						break;
					default:
						playerPos.text = (i + 1) +  "th";
						break;
                }
            }   
            // Copies each slide's kill count into its own field so the slides can be sorted by it
            // below.
            rankSlides[i].kills = rankSlides[i].kill.kills;
	        rankSlides[i].transform.GetChild(0).GetChild(0).GetComponent<Text>().text = rankSlides[i].kill.name;
            rankSlides[i].transform.GetChild(0).GetChild(1).GetComponent<Text>().text = rankSlides[i].kill.kills.ToString();
        }

		// After this sort, index 0 is the winner's slide and each index matches a
		// gameOverSlidePosY slot.
		rankSlides = rankSlides.OrderByDescending(e => e.kills).ToList();

        gamePlayPannel.SetActive(false);
        gameOverPannel.SetActive(true);

		rankSlides[0].transform.GetChild(0).GetComponent<Image>().sprite = winBar;

		for (int i = 0; i < rankSlides.Count; i++) {
			if (i != 0) {
				rankSlides[i].transform.GetChild(0).GetComponent<Image>().sprite = otherBar;
			}
			// Each slide moves linearly over 0.7 seconds to the Y of its rank, so the list
			// reorders on screen.
			rankSlides[i].transform.DOLocalMoveY (gameOverSlidePosY[i], .7f).SetEase(Ease.Linear);
		}
    }

    public void Spin()
    {
        gameOverPannel.SetActive(false);
        spinPannel.SetActive(true);
    }
    public void Contnue()
    {
       // Reloading the scene starts a fresh round and runs Awake and Start again.
       SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        soundmanager.btnClickSound();
    }
}
