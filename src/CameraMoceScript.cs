/*
 * Keeps the camera at a fixed offset from the object tagged Ball. Start records the
 * camera-minus-ball offset, and LateUpdate, which runs after the frame's movement, puts the camera
 * at the ball position plus that offset whatever WhetherMoveBallDown holds. BallMoveScript sets
 * that flag at the kick.
 */
using UnityEngine;
public class CameraMoceScript : MonoBehaviour
{
    Transform ball;//足球实体    
    /// <summary>
    /// Captured once in Start, so any other change to the camera's position is overwritten on the
    /// next LateUpdate.
    /// </summary>
    Vector3 dis;//摄像机与足球之间的距离
    public bool rigibodyMove=false;

    //朝向
    Vector3 starDirectionBall;

    bool whetherMoveBallDown;
    public bool WhetherMoveBallDown { set => whetherMoveBallDown = value; }

    private void Start()
    {
        //玩家帧数
        Application.targetFrameRate = 60;
        //添加资源
        ball  = GameObject.FindGameObjectWithTag("Ball").transform;
        //初始化朝向
        starDirectionBall = ball.position - transform.position;
        //初始化摄像机足球之间的距离
        dis = transform.position -ball.position;
    }
    private void LateUpdate()
    {
        if (whetherMoveBallDown==false)
        {
            //摄像机定位
            transform.position = ball.position + dis;
        }
        else
        {
            transform.position = ball.position + dis;
        }
    }
    public void CameraMoveBall()
    {
        // Logs the angle, in degrees, between the initial camera-to-ball direction and the current
        // one.
        Debug.Log(Vector3.Angle(starDirectionBall, ball.position - transform.position));
        if (MyToolsScript.Instance.GetInspectorRotationValueMethod(ball).y <0)
        {
            float tempValue = Vector3.Angle(starDirectionBall, ball.position - transform.position);
            float rotateValue = MyToolsScript.Instance.GetInspectorRotationValueMethod(ball).y;
        }
        else if(MyToolsScript.Instance.GetInspectorRotationValueMethod(ball).y > 0)
        {
            float rotateValueCamre = Mathf.Abs(MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).y);
            float rotateValueBall = Mathf.Abs(MyToolsScript.Instance.GetInspectorRotationValueMethod(ball).y);
        }
    }
}
