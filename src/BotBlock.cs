/*
 * Drives an AI block that wanders between nearby colliders, grows as it collects size points, and
 * settles contact with the player block. Whichever side is wider in both horizontal bounds and
 * holds more kills destroys the other. A coroutine refreshes the candidate list from a 50-unit
 * sphere every 0.2 seconds, and movement picks a random entry from that list. Update also runs two
 * five-second timers: one drives the player's respawn countdown UI and one restores this bot after
 * it has been eaten. State is shared with other scripts through the public target, sizePoints and
 * isSizeIncrementIsDone fields and the Block, GameManager and GlobalConstant statics.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BotBlock : MonoBehaviour
{
    // Properties
    [Header("Properties")]
    public float blockSpeed;
    public int size;
    public int sizeIncrement;
    public int TargetsizePoints;
    public int points;

    public static int blastSpeed = 8;
    public static float blastSize = 2.5f;
    /// <summary>
    /// Bit mask passed to every Physics.OverlapSphere call here, so only colliders on the layers
    /// whose bits are set become movement targets.
    /// </summary>
    int LayerMask = 512;

    // GameObject
    [Header("References")]
    public GameObject hitParticles;
    public GameObject blockBlast;
    public GameObject botBlast;
    public Color botColor;
    public Transform blastPoint;
    public Transform particlePoint;
    public Material transparentMaterial;
    public Material blockBlastMaterial;
    public Material[] playerOriginalMaterial;
    public Transform[] blockPositions;

    /// <summary>
    /// CollisionObjects adds to this when the bot eats an object, and Update compares it against
    /// TargetsizePoints to trigger growth.
    /// </summary>
    [HideInInspector] public int sizePoints;
    [HideInInspector] public bool isSizeIncrementIsDone;

    private Collider[] targets;
    public Transform target;
    private Transform farTarget;
    private GameObject player;

    private int randPosNum;
    private int randTargetNum;

    private float changeTargetTimer;
    private float playerRespawnTime;
    private float botRespawnTime;


    private bool canRespawnPlayer;
    private bool canRespawnBot;

    private void Start()
    {
        // Filled once here so the first FindToFurthestTarget call has candidates before the
        // coroutine's first refresh.
        targets = Physics.OverlapSphere(transform.position, 50f, LayerMask);
        isSizeIncrementIsDone = false;
        target = FindToFurthestTarget();

        playerRespawnTime = 5f;
        canRespawnPlayer = false;
        botRespawnTime = 5f;
        canRespawnBot = false;

        StartCoroutine(FindObject());
    }

    private void Update()
    {
        if (GlobalConstant.isGameStarted && !GlobalConstant.isGameOver)
        {
            GoToFurthestTarget();
        }


        // Growth step, e.g. size 2, sizeIncrement 1, TargetsizePoints 10: once sizePoints reaches
        // 10 it resets to 0, size becomes 3 and the threshold rises to 13, so each step needs more
        // points.
        if (sizePoints >= TargetsizePoints && !isSizeIncrementIsDone)
        {
            isSizeIncrementIsDone = true;
            sizePoints = 0;
            OnSizeChangeHandler(size + sizeIncrement);
        }

        if (canRespawnPlayer && !GlobalConstant.isGameOver)
        {
            // Only the countdown display runs here. EnableGrayScale reactivates the player after
            // one second and clears canRespawnPlayer, which ends this countdown.
            Block.Instance.timerPro.text = Mathf.Floor(playerRespawnTime).ToString();
            Block.Instance.timerLoading.fillAmount = playerRespawnTime / 5f;
            playerRespawnTime -= Time.deltaTime;
        }
        if (canRespawnBot && !GlobalConstant.isGameOver)
        {
            botRespawnTime -= Time.deltaTime;
            // RespawnBot shows the mesh again, restores the botblock tag and resets this flag and
            // timer.
            if (botRespawnTime <= 0)
            {
                RespawnBot();
            }
        }
    }

    public IEnumerator FindObject()
    {
        while (true)
        {
            targets = Physics.OverlapSphere(transform.position, 50f, LayerMask);
            // The loop never exits, so the list is refreshed every 0.2 seconds for as long as the
            // coroutine runs.
            yield return new WaitForSeconds(0.2f);
        }
    }
    public void SetRotation(Vector3 dir)
    {

        // Only yaw is set: the x and z of dir, with x negated, go to Maths.Vector2ToAngle, and the
        // result becomes the rotation about the vertical axis.
        Quaternion eulerRotation = Quaternion.Euler(new Vector3(0, Maths.Vector2ToAngle(new Vector2(-dir.x, dir.z))));
        transform.rotation = eulerRotation;
    }
    public void SetDirection(Vector3 dir)
    {
        SetRotation(dir);
    }

    /// <summary>
    /// Called every frame from Update while the game runs. CollisionObjects also calls it after
    /// clearing target, so a new target is picked at once.
    /// </summary>
    public void GoToFurthestTarget()
    {
        if (target == null)
        {
            target = FindToFurthestTarget();
            changeTargetTimer = Time.time + 5f;
            if (target == null) return;
        }

        // Steps at most blockSpeed units per second toward the target while keeping the current
        // height; dir here is the new position, not a direction vector.
        Vector3 dir = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * blockSpeed);
        dir.y = transform.position.y;

        SetDirection(dir);
        transform.position = dir;


        // Retargets once the timer expires. A target found because the old one was null gets 5
        // seconds; a timed change gets a random 5 to 10.
        if (((changeTargetTimer - Time.time) > 0))
        {
            return;
        }
        else if (((changeTargetTimer - Time.time) <= 0))
        {
            target = null;
            target = FindToFurthestTarget();
            changeTargetTimer = Time.time + Random.Range(5f, 10f);
        }
    }

    /// <summary>
    /// Picks a random collider from the last overlap result. The integer Random.Range excludes its
    /// upper bound, so 4 targets give an index of 0 to 3. An empty array gives Range(0, 0) = 0, the
    /// check fails and null is returned. If targets is null, the previous farTarget is returned
    /// unchanged.
    /// </summary>
    public Transform FindToFurthestTarget()
    {
        if (targets != null)
        {
            randTargetNum = Random.Range(0, targets.Length);
            if (randTargetNum < targets.Length)
                farTarget = targets[randTargetNum].transform;
            else
                farTarget = null;
        }
        return farTarget;
    }

    public void OnSizeChangeHandler(int s)
    {
        // The scale uses size before it is replaced by s, mapping sizes 1 to 20 onto 2 to 20
        // units. Size 1 gives 2, and size 11 gives 2 + 18 * 10/19, about 11.5. Lerp clamps, so
        // sizes past 20 stay at 20, and the height is half a unit below the width.
        float blockScale01 = (size - 1) / 19f;
        float bscale = Mathf.Lerp(2f, 20f, blockScale01);
        transform.DOScale(new Vector3(bscale, bscale - 0.5f, bscale), 0.5f).SetEase(Ease.OutBack);

        blockSpeed++;
        size = s;
        TargetsizePoints += s;
        isSizeIncrementIsDone = false;
    }

    /// <summary>
    /// Runs every physics step while overlapping, so both branches guard against repeating their
    /// effects. Size is compared on world-space collider bounds in x and z only, and the kill count
    /// must be strictly higher, so equal blocks never eat each other.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        // player eats the bot
        if (other.gameObject.CompareTag("block") && other.gameObject.GetComponent<Collider>().bounds.size.x > gameObject.GetComponent<Collider>().bounds.size.x && other.gameObject.GetComponent<Collider>().bounds.size.z > gameObject.GetComponent<Collider>().bounds.size.z && other.GetComponent<KillManager>().kills > GetComponent<KillManager>().kills)
        {
            // The shared blast material colour and particle speed are set before the prefabs are
            // instantiated, so the spawned blast uses the bot colour.
            blockBlastMaterial.color = botColor;
            blockBlast.transform.localScale = new Vector3(blastSize, blastSize, blastSize);
            botBlast.transform.GetChild(0).GetChild(0).GetComponent<ParticleSystem>().startSpeed = blastSpeed;
            transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = false;
            // Untagging hides this bot from tag checks, such as the botblock branch in
            // CollisionObjects, until RespawnBot restores the tag.
            gameObject.tag = "Untagged";

            // canRespawnBot stays true until the respawn timer ends, so the killer's 5 kills and
            // the coin reward are granted once per death even though the trigger keeps firing.
            if (!canRespawnBot && !GlobalConstant.isGameOver)
            {
                canRespawnBot = true;
                GameManager.Instance.soundmanager.blastSound1();
                Handheld.Vibrate();
                Instantiate(botBlast, transform.position, Quaternion.identity);
                Instantiate(blockBlast, transform.position, Quaternion.identity);

                other.GetComponent<KillManager>().kills += 5;
                GameData.Instance.SetCoins(GameData.Instance.GetCoins() + points);
                GameManager.Instance.playerKills.text = GameData.Instance.GetCoins().ToString();
            }
        }
        // bot eats the player
        else if (other.gameObject.CompareTag("block") && other.gameObject.GetComponent<Collider>().bounds.size.x < gameObject.GetComponent<Collider>().bounds.size.x && other.gameObject.GetComponent<Collider>().bounds.size.z < gameObject.GetComponent<Collider>().bounds.size.z && GetComponent<KillManager>().kills > other.GetComponent<KillManager>().kills && !canRespawnPlayer)
        {
            blockBlast.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
            blockBlastMaterial.color = Block.Instance.blockColors[GameData.Instance.GetGuns()];

            // Deactivating the player ends the overlap. The !canRespawnPlayer condition blocks a
            // second kill until EnableGrayScale clears the flag.
            other.gameObject.SetActive(false);
            GameManager.Instance.soundmanager.blastSound2();
            Handheld.Vibrate();
            Instantiate(blockBlast, blastPoint.position, Quaternion.identity);
            canRespawnPlayer = true;
            player = other.gameObject;

            if (!GlobalConstant.isGameOver)
            {
                GetComponent<KillManager>().kills += 5;
            }
            StartCoroutine(EnableGrayScale());
        }
    }

    /// <summary>
    /// Restores the player's material and collider and hides the countdown UI and grayscale. It
    /// uses player as stored by a previous kill in OnTriggerStay.
    /// </summary>
    public void RespawnPlayer()
    {
        canRespawnPlayer = false;
        playerRespawnTime = 5f;
        player.transform.GetChild(GameData.Instance.GetGuns()).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = playerOriginalMaterial[0];
        player.GetComponent<BoxCollider>().enabled = true;
        Block.Instance.timerLoading.gameObject.SetActive(false);
        Block.Instance.timerPro.gameObject.SetActive(false);
        CameraManager.Instance.ToggleGrayscale(false);
    }

    public void RespawnBot()
    {
        canRespawnBot = false;
        botRespawnTime = 5f;
        transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = true;
        gameObject.tag = "botblock";
    }

    /* for player*/
    public IEnumerator EnableGrayScale()
    {
        yield return new WaitForSeconds(1f);

        // Integer Random.Range excludes 3, so one of the first three spawn points is chosen;
        // blockPositions needs at least three entries.
        randPosNum = Random.Range(0, 3);
        player.transform.position = blockPositions[randPosNum].position;
        player.transform.rotation = blockPositions[randPosNum].rotation;
        canRespawnPlayer = false;
        player.SetActive(true);
    }
}
