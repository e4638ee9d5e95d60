using UnityEngine;

/// <summary>
/// Steers the player's block: while the round runs and the pointer is held, the block moves in the
/// drag direction (screen x to world x, screen y to world z) by MovementSpeed each frame.
/// </summary>
public class ThidPersonExampleController : MonoBehaviour
{
    public float MovementSpeed;

    private Vector3 dragStart;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            dragStart = Input.mousePosition;
        }
        if (!Input.GetMouseButton(0) || !GlobalConstant.isGameStarted || GlobalConstant.isGameOver)
        {
            return;
        }
        Vector3 drag = Input.mousePosition - dragStart;
        Vector3 dir = new Vector3(drag.x, 0, drag.y).normalized;
        if (dir == Vector3.zero)
        {
            return;
        }
        // Height is kept, and only the y rotation is set, as BotBlock.SetRotation does.
        transform.position += dir * MovementSpeed;
        transform.rotation = Quaternion.Euler(new Vector3(0, Maths.Vector2ToAngle(new Vector2(-dir.x, dir.z))));
    }
}
