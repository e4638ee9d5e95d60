/*
 * Mission briefing panel whose GO button loads the scene named GamePlay and whose back button
 * returns to the level menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionObjective : MonoBehaviour {

    public Text missionText;
    public string[] missionObjective;

    public GameObject levelMenu;

    void OnEnable () {

    }
	
  
    public void BtnGO()
    {
        Application.LoadLevel("GamePlay");

    }
    public void BtnBack()
    {
        levelMenu.SetActive(true);
        this.gameObject.SetActive(false);

    }
}
