using UnityEngine;

public class Item : MonoBehaviour
{
    /// <summary>
    /// Coins paid by needle when the wheel stops on this segment.
    /// </summary>
    public int reward;
    // Start is called before the first frame update
    void Start()
    {

    }
}
