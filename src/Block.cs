/*
 * Grows the block as it gathers size points. Each frame, once sizePoints reaches TargetsizePoints,
 * the points are zeroed and OnSizeChangeHandler raises the size, tweens the scale, moves the
 * camera, speeds up movement and raises the static BotBlock blast speed and size. The target then
 * grows by the new size, so each step needs more points.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Block : MonoBehaviour {
    public static Block Instance;

	[Header("Properties")]
	public int size;
    public int sizeIncrement;
    public int TargetsizePoints;

	[Header("References")]
	public Color[] blockColors;
	public GameObject hitParticles;
	public GameObject sizeText;
	public Transform particlePoint;
	public Slider sizeBar;
	public Image timerLoading;
    public TextMesh playerName;
	public TextMesh timer;
    public Text timerPro;
    [HideInInspector]
    public int sizePoints;

    public bool isSizeIncrementIsDone;

    // Use this for initialization
    void Awake (){
        Instance = this;
    }

	void Start () {
        playerName.text = GameData.Instance.GetPlayerName();
        isSizeIncrementIsDone = false;
	}

	void Update ()
	{
        // The flag is raised before the handler runs and cleared at its end; zeroing sizePoints
        // drops any points above the target.
        if (sizePoints >= TargetsizePoints && !isSizeIncrementIsDone)
        {
            isSizeIncrementIsDone = true;
            sizePoints = 0;
            OnSizeChangeHandler(size + sizeIncrement);
        }
        sizeBar.maxValue = TargetsizePoints;
		sizeBar.value = sizePoints;
	}

    public void OnSizeChangeHandler(int s){
        // t uses the size before s is stored: size 1 gives scale 2 and camera values 7 and 6, size
        // 20 gives 20, 50 and 90, and Lerp clamps anything beyond.
        float t = (size -1) / 19.0f;
        float sz = Mathf.Lerp(2.0f, 20.0f, t);
        CameraManager.Instance.SetDistance(Mathf.Lerp(7, 50, t), Mathf.Lerp(6, 90, t));
        transform.DOScale(new Vector3(sz, sz, sz), 0.5f).SetEase(Ease.OutBack);

        hitParticles.transform.localScale = new Vector3(hitParticles.transform.localScale.x + 0.07f, hitParticles.transform.localScale.y + 0.07f, hitParticles.transform.localScale.z + 0.07f);

    	GetComponent<ThidPersonExampleController> ().MovementSpeed += 0.03f;
        sizeText.SetActive(true);
		size = s;
        TargetsizePoints += s;
        BotBlock.blastSpeed += 3;
        BotBlock.blastSize += 0.5f;
        isSizeIncrementIsDone = false;
	}
}
