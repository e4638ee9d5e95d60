/*
 * Provides a singleton camera helper that places a secondary camera 20 units above a chosen target
 * each frame and fades a grayscale effect in and out with DOTween.
 */
using Colorful;
using DG.Tweening;
using UnityEngine;
using UnityStandardAssets.Utility;

public class CameraManager : MonoBehaviour
{
    public static CameraManager Instance;

    public SmoothFollow lookat;
    public Camera subCamera;

    public Vector3 offset;
    public float focusAreaSize;

    private Transform cameraTransform;
    private Transform target;
    FocusArea focusArea;

    public Grayscale grayscale;
    public Tween grayscaleTween;

    private void Awake()
    {
        // Assigned in Awake so other scripts can reach the instance from their Start onward.
        Instance = this;
        cameraTransform = Camera.main.transform;
        grayscale.enabled = false;
    }

    public void SetTarget(Transform t)
    {
        target = t;
    }

    public void SetDistance(float height, float distance)
    {
        lookat.SetDistance(distance);
        lookat.SetHeight(height);
    }


    private void LateUpdate()
    {

        // Nothing moves until SetTarget supplies a transform.
        if (target == null) { return; }

        focusArea.Update(target.position);
        subCamera.transform.position = target.transform.position + Vector3.up * 20;
    }



    /// <summary>
    /// This togggle Gray scale
    /// </summary>
    public void ToggleGrayscale(bool s)
    {
        // Killing the running tween first stops an earlier fade-out's OnComplete from disabling
        // the effect right after it is switched back on.
        if (grayscaleTween != null)
            grayscaleTween.Kill();
        if (s)
        {
            grayscale.enabled = true;
            grayscale.Amount = 0;

            // Instantly set the values to 0 and then tween them to 1
            grayscaleTween = DOTween.To(() => grayscale.Amount, (x) => grayscale.Amount = x, 1, 0.3f);
        }
        else
        {
            grayscale.Amount = 1;

            // Instantly set the values to 1 and then tween them to 0
            grayscaleTween = DOTween.To(() => grayscale.Amount, (x) => grayscale.Amount = x, 0, 0.3f).OnComplete(() => { grayscale.enabled = false; });
        }
    }

    struct FocusArea
    {
        public Vector3 centre;
        public Vector3 velocity;

        public float size;


        public FocusArea(Vector3 targetcenter, float s)
        {
            centre = targetcenter;
            size = s;
            velocity = Vector3.zero;
        }

        public void Update(Vector3 targetPosition)
        {
            float dist = (targetPosition - centre).magnitude;
            // Inside the radius the centre stays put. Outside it, the centre moves just far enough
            // to put the target on the edge: size 2, centre at 0 and a target 5 units away give a
            // move of 3.
            if (dist <= size) { return; }

            velocity = (targetPosition - centre).normalized * (dist - size);
            centre += velocity;
        }
    }
}
