/*
 * Fits this camera's viewport to the screen rectangle between two world anchors, as seen by
 * sourceCamera, which defaults to the main camera.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour 
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        mCam = camera;
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Converts screen points into 0–1 viewport fractions, taking y from bottomRight
            // because screen y grows upward. For example, tl (100,400) and br (300,200) on an
            // 800×600 screen give x 0.125, y 0.333, width 0.25 and height 0.333.
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
            // Orthographic size scales with the viewport's height fraction, so the full fullSize
            // applies only when the viewport spans the whole screen height.
            float size = fullSize * rect.height;

            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }
}
