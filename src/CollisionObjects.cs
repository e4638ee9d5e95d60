/*
 * Makes a world object edible by the player block and bot blocks. On trigger entry, a block that
 * is wider in both x and z, or taller, eats the object and gains its Points as size points and
 * kills. The object is then hidden until ToggleObjectState, called every 10 seconds, restores
 * vehicles and characters. Buildings that are not eaten turn transparent while the player is
 * inside them and get their materials back on exit. Bots that touch an object are sent to a new
 * random target.
 */
using UnityEngine;

public class CollisionObjects : MonoBehaviour
{
    public enum ObjectType { Prop, Vehicle, Building, Character }
    public ObjectType type;

    public Color thisColor;
    public Material transparentMaterial;
    public Material[] transparentMaterials;
    public Material[] buildingOriginalMaterials;

    private Material buildingOriginalMaterial;

    public bool isStreetSignBoard;
    public int Points;

    /// <summary>
    /// Gate for eating: it is cleared when the object is eaten and set again only by
    /// ToggleObjectState, so the object is consumed once per reappearance.
    /// </summary>
    private bool isMeshOn = true;


    private void Start()
    {
        isMeshOn = true;
        // The first check runs after half a second and then every 10 seconds, so an eaten object
        // can stay hidden for up to 10 seconds.
        InvokeRepeating("ToggleObjectState", 0.5f, 10f);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (isMeshOn)
        {


            // Compared on world-space collider bounds. A 4x3x4 block eats a 3x5x3 prop because it
            // is wider in x and z, and a 2x6x2 block eats it because it is taller.
            if ((other.gameObject.CompareTag("block") && other.gameObject.GetComponent<Collider>().bounds.size.x > gameObject.GetComponent<Collider>().bounds.size.x && other.gameObject.GetComponent<Collider>().bounds.size.z > gameObject.GetComponent<Collider>().bounds.size.z) || (other.gameObject.CompareTag("block") && other.gameObject.GetComponent<Collider>().bounds.size.y > gameObject.GetComponent<Collider>().bounds.size.y))
            {
                // Player effects go through the Block singleton, not the collider that hit, so
                // this branch treats any block-tagged collider as that one player.
                Block.Instance.isSizeIncrementIsDone = false;
                Block.Instance.hitParticles.SetActive(false);
                Block.Instance.hitParticles.GetComponent<ParticleSystem>().startColor = thisColor;
                Block.Instance.hitParticles.transform.position = Block.Instance.particlePoint.position;
                GameManager.Instance.soundmanager.Eat();
                Block.Instance.hitParticles.SetActive(true);
                Block.Instance.sizePoints += Points;
                Vibration.Vibrate(0L);

                if (!GlobalConstant.isGameOver)
                {
                    other.GetComponent<KillManager>().kills += Points;
                }


                // Vehicles and characters are hidden by renderer so ToggleObjectState can show
                // them again. Other types are deactivated, and nothing here reactivates them.
                if (type == ObjectType.Vehicle)
                {
                    GetComponent<MeshRenderer>().enabled = false;
                }
                else if (type == ObjectType.Character)
                {
                    transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = false;
                    transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
                }
                else
                {
                    gameObject.SetActive(false);
                }

                isMeshOn = false;
            }
            else if (other.gameObject.CompareTag("block") && type == ObjectType.Building)
            {
                // The original material is cached only on the first overlap, so OnTriggerExit has
                // something to put back.
                if (buildingOriginalMaterial == null)
                {
                    buildingOriginalMaterial = gameObject.GetComponent<MeshRenderer>().material;
                }
                if (isStreetSignBoard)
                {
                    gameObject.GetComponent<MeshRenderer>().materials = transparentMaterials;
                }
                else
                {
                    gameObject.GetComponent<MeshRenderer>().material = transparentMaterial;
                }
            }



            // for bot
            if ((other.gameObject.CompareTag("botblock") && other.gameObject.GetComponent<Collider>().bounds.size.x > gameObject.GetComponent<Collider>().bounds.size.x && other.gameObject.GetComponent<Collider>().bounds.size.z > gameObject.GetComponent<Collider>().bounds.size.z) || (other.gameObject.CompareTag("botblock") && other.gameObject.GetComponent<Collider>().bounds.size.y > gameObject.GetComponent<Collider>().bounds.size.y))
            {
                other.GetComponent<BotBlock>().isSizeIncrementIsDone = false;
                other.GetComponent<BotBlock>().hitParticles.SetActive(false);
                other.GetComponent<BotBlock>().hitParticles.GetComponent<ParticleSystem>().startColor = thisColor;
                other.GetComponent<BotBlock>().hitParticles.transform.position = other.GetComponent<BotBlock>().particlePoint.position;
                other.GetComponent<BotBlock>().hitParticles.SetActive(true);

                // For bots, both size points and kills count only while the game is not over; the
                // player branch gates only kills.
                if (!GlobalConstant.isGameOver)
                {
                    other.GetComponent<BotBlock>().sizePoints += Points;
                    other.GetComponent<KillManager>().kills += Points;
                }

                if (type == ObjectType.Vehicle)
                {
                    GetComponent<MeshRenderer>().enabled = false;
                }
                else if (type == ObjectType.Character)
                {
                    transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = false;
                    transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
                }
                else
                {
                    gameObject.SetActive(false);
                }

                isMeshOn = false;
                // Clearing target and calling GoToFurthestTarget makes the bot pick a new random
                // target at once instead of heading for the spot it just ate.
                other.GetComponent<BotBlock>().target = null;
                other.GetComponent<BotBlock>().GoToFurthestTarget();
            }
            else if (other.gameObject.CompareTag("botblock") && type == ObjectType.Building)
            {
                other.GetComponent<BotBlock>().target = null;
                other.GetComponent<BotBlock>().GoToFurthestTarget();
            }
        }
    }

    // For new transparent feature
    private void OnTriggerExit(Collider other)
    {
        // Street sign boards swap the whole material array, while other buildings get back the
        // single cached material.
        if (other.gameObject.CompareTag("block") && type == ObjectType.Building)
        {
            if (isStreetSignBoard)
            {
                gameObject.GetComponent<MeshRenderer>().materials = buildingOriginalMaterials;
            }
            else
            {
                gameObject.GetComponent<MeshRenderer>().material = buildingOriginalMaterial;
            }
        }
    }

    public void ToggleObjectState()
    {

        if (type == ObjectType.Vehicle && !isMeshOn)
        {
            GetComponent<MeshRenderer>().enabled = true;
            isMeshOn = true;
        }

        if (type == ObjectType.Character && !isMeshOn)
        {
            transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = true;
            transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = true;
            isMeshOn = true;
        }
    }

}
