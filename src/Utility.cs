using UnityEngine;

public class Utility
{
    /// <summary>
    /// The first touch, or the mouse position when there is none.
    /// </summary>
    public static Vector3 touchPosition()
    {
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).position;
        }
        return Input.mousePosition;
    }
}
