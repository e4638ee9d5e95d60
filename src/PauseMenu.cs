using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Turns the pause off and puts game time back to normal.
    /// </summary>
    public void MenuOff()
    {
        GlobalConstant.isPause = false;
        Time.timeScale = 1f;
    }
}
