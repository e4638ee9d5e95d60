/*
 * Cycles through a list of objects so that exactly one is active, and shows the active object's
 * name in a text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour {

    public GameObject[] objects;
    public Text text;

    private int m_CurrentActiveObject;


    private void OnEnable()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }


	public void NextCamera ()
	{
		// Wraps to 0 past the last entry: with three objects, index 2 advances to 0.
		int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

		for (int i = 0; i < objects.Length; i++)
		{
			objects[i].SetActive (i == nextactiveobject);
		}

		m_CurrentActiveObject = nextactiveobject;

        // show the name of the object changed to
        text.text = objects[m_CurrentActiveObject].name;
	}
}
