/*
 * Level selection menu that unlocks level buttons up to the saved UnlockLevel on start. A level
 * click shows the mission objective panel, and back returns to the weapon menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionController : MonoBehaviour {

    public Button[] levelButtons;

    public GameObject[] locksImg;

   int unlocklevel;

    public GameObject missionObjective;
    int currentlevel;

    public GameObject weaponMenu;
  

  
    void Start()
    {
        currentlevel = PlayerPrefs.GetInt("selectedlevel", 1);
        unlocklevel = PlayerPrefs.GetInt("UnlockLevel", 1);
       

        UnloackLevel();
        Debug.Log("Current Level "+ currentlevel + " &Unlock Level" + unlocklevel);
    }
    void UnloackLevel()
    {
        unlocklevel = PlayerPrefs.GetInt("UnlockLevel", 1);
     // Unlocks indices 0 through unlocklevel-1; with UnlockLevel 3 that is buttons 0, 1 and 2.
     // Both arrays need at least unlocklevel entries.
     for (int i = 0; i <= unlocklevel - 1; i++)
     {
         Debug.Log(unlocklevel + "& Current Level" + currentlevel);
         levelButtons[i].interactable = true;
         locksImg[i].SetActive(false);
	 }	
        }
   
    public void levelBtnClick(int levelnum)
    {
        missionObjective.SetActive(true);
    }
    public void BtnBack()
    {
        weaponMenu.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
