using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Keeps its camera behind the target at distance and above it at height, looking at it.
    /// </summary>
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        [SerializeField] private float distance = 10.0f;
        [SerializeField] private float height = 5.0f;

        void LateUpdate()
        {
            if (target == null)
                return;

            transform.position = target.position - target.forward * distance + Vector3.up * height;
            transform.LookAt(target);
        }

        public void SetDistance(float d)
        {
            distance = d;
        }

        public void SetHeight(float h)
        {
            height = h;
        }
    }
}
