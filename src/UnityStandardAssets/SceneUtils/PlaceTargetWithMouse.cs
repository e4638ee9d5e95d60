/*
 * On each left-button press, casts a ray from the main camera through the mouse and moves this
 * object to the hit point, lifted along the surface normal by surfaceOffset, then passes its
 * transform to setTargetOn in a SetTarget message.
 */
using UnityEngine;
namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;

        // This naively puts a target on the surface under the mouse click

        void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }
            RaycastHit hit;
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // A click that hits no collider leaves the object where it is.
            if (!Physics.Raycast(ray, out hit))
            {
                return;
            }
            transform.position = hit.point + (hit.normal*surfaceOffset);
            if (setTargetOn != null)
            {
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
