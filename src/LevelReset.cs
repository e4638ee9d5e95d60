/*
 * A pointer click reloads the scene at index 0 of the currently loaded scenes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour, IPointerClickHandler {
    public void OnPointerClick(PointerEventData data)
    {
		SceneManager.LoadScene (SceneManager.GetSceneAt (0).name);
    }

    void Update () {
	
	}
}
