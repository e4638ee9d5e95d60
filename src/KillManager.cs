/*
 * Holds one combatant's kills, crown and display name; id 0 marks the player, whose saved name is
 * loaded at Start.
 */
using UnityEngine;

public class KillManager : MonoBehaviour
{
	public GameObject crown;
	public int kills;
	public int id;
	public string name;

    private void Start()
    {
        if(id == 0){
           name = GameData.Instance.GetPlayerName();
        }
    }
}
