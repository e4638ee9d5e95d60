/*
 * Loads scenes by name after turning the child pause menu off, and opens web addresses through
 * Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour {

	private PauseMenu m_PauseMenu;

	void Awake ()
	{
		m_PauseMenu = GetComponentInChildren<PauseMenu>();
	}


	public void SceneLoad(string sceneName)
	{
		m_PauseMenu.MenuOff ();

		SceneManager.LoadScene(sceneName);
	}


	public void LoadURL(string url)
	{
		Application.OpenURL (url);
	}
}
