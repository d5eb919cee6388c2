/*
 * Each frame, casts a ray from this object toward each point that MyToolsScript returns for the
 * main camera at distance 100, each ray limited to 100 units. It checks the objects hit by the
 * first two rays for the Ground tag and draws every direction as a red debug ray in the Scene
 * view.
 */
using UnityEngine;

public class CameraSeeGroundScript : MonoBehaviour
{
    private void Update()
    {
        Vector3[] cameraFov = MyToolsScript.Instance.GetCameraFovPositionByDistance(Camera.main, 100);
        for (int i = 0; i < cameraFov.Length; i++)
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(new Ray(transform.position, cameraFov[i] - transform.position), out hitInfo, 100))
            {
                if (i == 0)
                {
                    if (hitInfo.transform.tag == "Ground")
                    {
                        Vector3 tempLeftVector3 = hitInfo.transform.position;
                    }
                }
                if (i == 1)
                {
                    if (hitInfo.transform.tag == "Ground")
                    {
                        Vector3 tempLeftVector3 = hitInfo.transform.position;
                    }
                }
            }
            // Debug rays only show in the editor's Scene view and do not affect the raycasts.
            Debug.DrawRay(transform.position, (cameraFov[i] - transform.position) * 100, Color.red);
        }
    }
}
