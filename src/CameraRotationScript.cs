/*
 * Pitches the camera about its x axis. After BallMoveScript sets WhetherRotationDown at the kick,
 * LateUpdate tilts the camera down at 100° per second until the reported x angle passes 45. After
 * WhetherRotationUP is set on landing, it tilts back at 10° per second until x drops below the
 * value read in Start. Each flag clears itself once its limit is crossed.
 */
using UnityEngine;

public class CameraRotationScript : MonoBehaviour
{
    float cameraStarRotation_X;
    float cameraMaxRotation_X = 45;

    bool whetherRotationUP;
    bool whetherRotationDown;
    public bool WhetherRotationUP { set => whetherRotationUP = value; }
    public bool WhetherRotationDown { set => whetherRotationDown = value; }
    private void Start()
    {
        cameraStarRotation_X = MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x;
    }
    private void LateUpdate()
    {
        if (MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x <= cameraMaxRotation_X)
        {
            if (whetherRotationDown)
            {
                // At 60 fps one step is about 1.67°, so the angle can end up to one step beyond
                // 45.
                transform.Rotate(new Vector3(1, 0, 0), 100 * Time.deltaTime);
                if (MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x > cameraMaxRotation_X)
                {
                    whetherRotationDown = false;
                }                
            }
        }
        if (MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x >= cameraStarRotation_X)
        {
            if (whetherRotationUP)
            {
                transform.Rotate(new Vector3(-1, 0, 0), 10 * Time.deltaTime);
                if (MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x < cameraStarRotation_X)
                {
                    whetherRotationUP = false;
                }
            }
        }
    }
}
