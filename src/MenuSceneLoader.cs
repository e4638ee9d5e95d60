using UnityEngine;

public class MenuSceneLoader : MonoBehaviour
{
    // it initate menu
    public GameObject menuUI;
    private GameObject m_Go;


    // Use this for initialization
    void Awake()
    {
        // m_Go starts null, so each loader creates exactly one copy of menuUI.
        if (m_Go == null)
        {
            m_Go = Instantiate(menuUI);
   
        }
    }
}
