/*
 * Settings panel that keeps three quality toggles in step with the graphic level stored in
 * GameData and applies that level to QualitySettings. Start shows the saved level in the toggles.
 * The Low, Medium and High handlers save and apply levels 0, 1 and 2. setlangauge maps an index to
 * a language name.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
public class Setting : MonoBehaviour {

    public Toggle[] graphicCheckBox;

    void Start () {

        print(GameData.Instance.GetGraphicLevel());
        // A stored level other than 0, 1 or 2 leaves the toggles as set in the scene and does not
        // change the quality level.
        if (GameData.Instance.GetGraphicLevel()==0)
        {
            graphicCheckBox[0].isOn = true;
            graphicCheckBox[1].isOn = false;
            graphicCheckBox[2].isOn = false;
            // Quality indices follow the project's Quality Settings list in order, so that list
            // needs at least three entries for index 2.
            QualitySettings.SetQualityLevel(0);
        }
        else if (GameData.Instance.GetGraphicLevel() == 1)
        {
            graphicCheckBox[0].isOn = false;
            graphicCheckBox[1].isOn = true;
            graphicCheckBox[2].isOn = false;
            QualitySettings.SetQualityLevel(1);
        }
        else if (GameData.Instance.GetGraphicLevel() == 2)
        {
            graphicCheckBox[0].isOn = false;
            graphicCheckBox[1].isOn = false;
            graphicCheckBox[2].isOn = true;
            QualitySettings.SetQualityLevel(2);
        }
    }
    /// <summary>
    /// Saves before applying, so the next Start shows the same toggle as selected.
    /// </summary>
    public void LowQuailty()
    {
        GameData.Instance.SetGraphicLevel(0);
        QualitySettings.SetQualityLevel(0);
        print("L");
    }
    public void MediumQuailty()
    {
        print("M");
        GameData.Instance.SetGraphicLevel(1);
        QualitySettings.SetQualityLevel(1);
    }
    public void HighQuailty()
    {
        GameData.Instance.SetGraphicLevel(2);
        QualitySettings.SetQualityLevel(2);
        print("H");
    }



    // language region 
    


    public enum Language
    {
        /// <summary>
        /// Same order as LanguageDDController's enum, with French added as index 5.
        /// </summary>
        English,
        Chinese,
        Japanese,
        Korean,
        Spanish,
        French
        
    }



    /// <summary>
    /// Saves the index and applies the matching language; an index outside 0-5 changes nothing. The
    /// enum name becomes the language string, so 5 gives "French".
    /// </summary>
    public void setlangauge(int lang)
    {
        switch (lang)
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
            case 5:
                PlayerPrefs.SetInt("Language", 5);
                LocalizationManager.CurrentLanguage = Language.French + "";
                break;

        }


    }

}
