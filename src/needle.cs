/*
 * Awards a spin-wheel prize. While the spinner is stopped and still marked isDone, the Item under
 * the needle adds its reward to the saved coins and shows the popup. It then clears isDone, so the
 * repeated OnTriggerStay2D calls pay out once per spin.
 */
using UnityEngine;
using UnityEngine.UI;

public class needle : MonoBehaviour
{
    public GameObject watchBtn;
    public spinner _spinner;
    public Text scoretext;
    public Text popUpText;
    public GameObject popUp;

    // Start is called before the first frame update
    void Start()
    {

        scoretext.text = GameData.Instance.GetCoins().ToString();
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (_spinner.isStoped)
        {
            if (_spinner.isStoped && _spinner.isDone)
            {
                _spinner.isDone = false;
                popUpText.text = col.GetComponent<Item>().reward + " Coins";
                popUp.SetActive(true);
                watchBtn.SetActive(true);
                GameData.Instance.SetCoins(GameData.Instance.GetCoins() + col.GetComponent<Item>().reward);
                scoretext.text = GameData.Instance.GetCoins().ToString();
            }
        }
    }
}
