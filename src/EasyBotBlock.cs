using UnityEngine;

/// <summary>
/// Defines its own Start and Update, so BotBlock's scanning, growth and respawn logic does not run.
/// It only moves while a target is set.
/// </summary>
public class EasyBotBlock : BotBlock
{
    public float speed;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            Vector3 dir = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * speed);
            dir.y = transform.position.y;

            SetDirection(dir);

            transform.position = dir;
        }
    }
}
