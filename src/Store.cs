using UnityEngine;

public class Store : MonoBehaviour
{
    /// <summary>
    /// One entry per skin, in the order of the saved skin index.
    /// </summary>
    public GameObject[] items;

    /// <summary>
    /// Shows the skin in use and hides the others.
    /// </summary>
    public void ResetItem()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(i == GameData.Instance.GetGuns());
        }
    }
}
