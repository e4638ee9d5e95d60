/*
 * Spins a prize wheel in fixed steps. Reset starts a spin, and FixedUpdate raises the per-step
 * rotation from 1 by 0.1 until it reaches 20. It then lowers the rotation by a random reducer
 * until it reaches zero and isStoped is set.
 */
using UnityEngine;

public class spinner : MonoBehaviour
{
    public GameObject gameOverPannel;
    public GameObject spinPannel;
    public GameObject popUp;
    public GameObject spinBtn;

    public AudioSource spinSound;

    public float reducer;
    bool round1;
    public bool isStoped;
    public bool canStart;
    public bool isDone;
    public float multiplier = 1;
    public Rigidbody2D rb;



    // Start is called before the first frame update
    void Start()
    {

    }

    private void FixedUpdate()
    {
        if (canStart)
        {
            if (multiplier > 0)
            {
                transform.Rotate(Vector3.forward, 1 * multiplier);
            }
            else
            {
                isStoped = true;
            }

            if (multiplier < 20 && !round1)
            {
                multiplier += 0.1f;
                if (spinSound.volume < 1)
                {
                    spinSound.volume += 0.004f;
                }
            }
            else
            {
                round1 = true;
            }

            if (round1 == true && multiplier > 0)
            {
                multiplier -= reducer;

                // The sound fades only once speed drops to 10, and it is forced to silence when
                // the wheel stops.
                if (spinSound.volume > 0 && multiplier <= 10)
                {
                    spinSound.volume -= 0.004f;
                }
                if (multiplier <= 0)
                {
                    spinSound.volume = 0;
                }
            }
        }

    }

    public void Reset()
    {
        spinBtn.SetActive(false);
        canStart = true;
        multiplier = 1;
        // A reducer of 0.05 stops the wheel about 400 fixed steps after peak speed, and 0.01 about
        // 2000, so each spin lands at a different angle.
        reducer = Random.Range(0.01f, 0.1f);
        round1 = false;
        isStoped = false;
        popUp.SetActive(false);
        isDone = true;
    }

    public void Home()
    {
        spinPannel.SetActive(false);
        gameOverPannel.SetActive(true);
    }
}
