using UnityEngine;

/// <summary>
/// One game-over slide; kills is copied from kill when the round ends.
/// </summary>
public class RankSlide : MonoBehaviour
{
    public KillManager kill;
    public int kills;
}
