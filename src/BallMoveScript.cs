/*
 * Drives the football's flight. StarBallMove is called by PointerMoveScript near the end of the
 * kick animation; it turns the upgrade levels and the aim score into a target z distance, tilts
 * the camera down, pushes the ball forward and up, and starts the camera follow. FixedUpdate then
 * holds the flight level at height 80. Once the ball passes the target z, it cancels the velocity,
 * frees the ball and drives it forward and down under gravity. When the ball reaches y ≤ 5, it
 * starts the camera tilting back up, removes the trail effect and removes this component.
 */
using UnityEngine;

public class BallMoveScript : MonoBehaviour
{
    private int pointerScore=-1;

    //资源
    [System.NonSerialized]
    public GameObject ball;

    /// <summary>
    /// Z coordinate the ball must reach before it is brought down, truncated to an int.
    /// </summary>
    int _targetDistance;
    Vector3 _ballDirection;

    Rigidbody ballRig;
    float ballSpeed;
    CameraRotationScript cameraRotation_Script;
    /// <summary>
    /// One-shot flags: the first lets the Y freeze happen once, the second lets the constraint
    /// release happen once.
    /// </summary>
    bool whetherDongJieY = true, whetherJieSuoY = true;
    private void Start()
    {
        //初始化摄像机旋转脚本
        cameraRotation_Script = Camera.main.transform.GetComponent<CameraRotationScript>();
        //初始化位置
        transform.position = Vector3.zero;
        //初始化刚体
        ballRig = transform.GetComponent<Rigidbody>();
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// 开始小球移动 给与方向，动力系数，准星的得分
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="dynamics"></param>
    /// <param name="_pointer"></param>
    public void StarBallMove(Vector3 dir, float dynamics,int _pointer)
    {
        //目标距离的赋值
        _targetDistance = (int)(50 + (GameControllerScript.Instance.Force - 1) * 10 + (GameControllerScript.Instance.Speed - 1) * 30 + (GameControllerScript.Instance.Elastic - 1) * 6 * dynamics);
        pointerScore = _pointer;
        // Scales the distance by 1 − 0.1 × score. Example: Force 2, Speed 2, Elastic 3 and
        // dynamics 1 give 50 + 10 + 30 + 12 = 102, and score 1 gives (int)91.8 = 91. Scores
        // outside 0–6 leave the distance unscaled.
        switch (pointerScore)
        {
            case 0:
                _targetDistance = (int)(_targetDistance * 1f);
                break;
            case 1:
                _targetDistance = (int)(_targetDistance * 0.9f);
                break;
            case 2:
                _targetDistance = (int)(_targetDistance * 0.8f);
                break;
            case 3:
                _targetDistance = (int)(_targetDistance * 0.7f);
                break;
            case 4:
                _targetDistance = (int)(_targetDistance * 0.6f);
                break;
            case 5:
                _targetDistance = (int)(_targetDistance * 0.5f);
                break;
            case 6:
                _targetDistance= (int)(_targetDistance * 0.4f);
                break;


            default:
                break;
        }
        //赋值足球移动的方向
        _ballDirection = dir;

        //摄像机移动
        cameraRotation_Script.WhetherRotationDown = true;
        //足球朝向目标方向
        transform.LookAt(_ballDirection);
        //足球速度系数
        ballSpeed = GameControllerScript.Instance.Speed*0.1f+1;
        //入射足球
        ballRig.AddForce(new Vector3(_ballDirection.x * 10f * 5 * ballSpeed, _ballDirection.y + 160, _ballDirection.z * 10f * 5* ballSpeed), ForceMode.Force);
        //开启相机球移动
        Camera.main.GetComponent<CameraMoceScript>().WhetherMoveBallDown = true;
        //足球开始移动
        whetherMove = true;
    }
    /// <summary>
    /// Set by StarBallMove; until then FixedUpdate only checks the height freeze.
    /// </summary>
    bool whetherMove;
    private void FixedUpdate()
    {

        // The first time the ball climbs to 80, Y is frozen so the rest of the flight stays level.
        // Assigning constraints replaces any constraints already set.
        if (transform.position.y >= 80 && whetherDongJieY)
        {
            ballRig.constraints = RigidbodyConstraints.FreezePositionY;
            whetherDongJieY = false;
        }
        if (whetherMove)
        {
            // From here on, every physics step zeroes the velocity and applies a fresh impulse, so
            // the ball moves only by that impulse each step. With Elastic 2 the factor is 1 + 2 ×
            // 0.05 = 1.1.
            if (transform.position.z >= _targetDistance)
            {
                //弹到地板
                if (transform.position.y <= 5)
                {
                    //开启摄像机往上旋转
                    cameraRotation_Script.WhetherRotationUP = true;
                    //足球秒速度为0
                    ballRig.velocity = Vector3.zero;
                    // Drag 1 damps whatever motion remains after landing.
                    ballRig.drag = 1;
                    //删除拖尾特效
                    if (transform.Find("EffectTuoWei(Clone)") != null)
                    {
                        transform.Find("EffectTuoWei(Clone)").GetComponent<EffectDestroyScript>().DestroyThisEffect();

                    }
                    // Destroy takes effect after the current frame, so the rest of this
                    // FixedUpdate still runs once.
                    Destroy(transform.GetComponent<BallMoveScript>());
                }
                //足球的速度为0
                ballRig.velocity = Vector3.zero;
                if (whetherJieSuoY)
                {
                    // Unfreezes Y, which was locked at height 80, so the downward impulse and
                    // gravity can bring the ball to the ground.
                    ballRig.constraints = RigidbodyConstraints.None;
                    whetherJieSuoY = false;
                }
                //小球陆地反弹移动
                ballRig.AddForce(new Vector3(_ballDirection.x * (1 + GameControllerScript.Instance.Elastic * 0.05f), -1 * (1 + GameControllerScript.Instance.Elastic * 0.05f), _ballDirection.z * (1 + GameControllerScript.Instance.Elastic * 0.05f)), ForceMode.Impulse);
                ballRig.useGravity = true;
            }
        }
    }

}
