/*
 * Binds a Dropdown to the localization language. On start it restores the saved Language index
 * into the dropdown. Each later selection saves the new index in PlayerPrefs and sets
 * LocalizationManager.CurrentLanguage to the matching enum name.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class LanguageDDController : MonoBehaviour
{
    public Dropdown dropDown;

    private int selectLanage;


    /// <summary>
    /// Each member's position equals the dropdown index and the saved Language number that selects
    /// it.
    /// </summary>
    public enum Language
    {
        English,
        Chinese,
        Japanese,
        Korean,
        Spanish
    }


    

    void Start()
    {
        // The listener is added before dropDown.value is set, so restoring a saved nonzero index
        // fires it and applies that language again. Setting the value already held, such as 0,
        // fires nothing.
        dropDown.onValueChanged.AddListener(v =>
        {
            setlangauge(dropDown);
        });
        selectLanage = PlayerPrefs.GetInt("Language", 0);


        dropDown.value = selectLanage;

    }



    public void setlangauge(Dropdown change )
    {


        // An index outside 0-4 matches no case, so neither the saved value nor the language
        // changes. Language.English + "" yields the enum's name, "English".
        switch (change.value)
        {
            case 0:
                PlayerPrefs.SetInt("Language", 0);
                LocalizationManager.CurrentLanguage = Language.English + "";
                break;
            case 1:
                PlayerPrefs.SetInt("Language", 1);
                LocalizationManager.CurrentLanguage = Language.Chinese + "";
                break;
            case 2:
                PlayerPrefs.SetInt("Language", 2);
                LocalizationManager.CurrentLanguage = Language.Japanese + "";
                break;
            case 3:
                PlayerPrefs.SetInt("Language", 3);
                LocalizationManager.CurrentLanguage = Language.Korean + "";
                break;
            case 4:
                PlayerPrefs.SetInt("Language", 4);
                LocalizationManager.CurrentLanguage = Language.Spanish + "";
                break;

        }


    }






}
