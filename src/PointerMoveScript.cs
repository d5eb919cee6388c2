/*
 * Swings the aim pointer back and forth about its up axis between −33° and 33° until PlayGame
 * runs. PlayGame freezes the pointer, turns the absolute angle into a score, plays the kick
 * animation and schedules StarBallMove for just before the animation ends. StarBallMove attaches
 * the trail, aims the ball at the object named Target, hands off to BallMoveScript and removes
 * this component.
 */
using UnityEngine;

public class PointerMoveScript : MonoBehaviour
{
    //上一帧点的角度
    float rotationY;
    //角度正负
    float maxRotationAngle = 33;
    float minRotationAngle = -33;
    int pointerRotationDirection = 1;
    /// <summary>
    /// Overwritten every frame by the formula in ControllerPointerRotation.
    /// </summary>
    float pointerRotationSpeed = 3;
    bool whetherStarGame = true;

    //动画
    Animator _playerAnimator;
    private void Start()
    {
        _playerAnimator= GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        // BallMoveScript and CameraMoceScript set 60 in their own Start, so whichever Start runs
        // last sets the rate that stays.
        Application.targetFrameRate =200;
    }

    private void Update()
    {
        if (whetherStarGame)
        {
            ControllerPointerRotation();
        }
    }

    //准星旋转角度
    float angle;
    //准星几点的系数
    int angleTargetNum;
    /// <summary>
    /// Half-width of the centre zone: angles up to 2.9° score 0, which is a full-distance kick.
    /// </summary>
    const float angleBAN = 2.9f;
    /// <summary>
    /// 点击事件执行
    /// </summary>
    public void PlayGame()
    {
        //游戏开始
        GameControllerScript.Instance.FootBallMove =true;

        whetherStarGame = false;
        // The absolute value makes left and right swings score the same.
        angle = Mathf.Abs(MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).y);
        angleTargetNum = GetNum(angle);

        //动画播放完成开始发射足球
        _playerAnimator.Play("PlayFootBall",0,0f);
        // Updating with zero time makes the animator enter the new state now, so the state info
        // below reports the kick clip's length rather than the previous state's.
        _playerAnimator.Update(0f);
        // Fires 0.2 s before the clip ends. Example: a 1.5 s clip launches the ball after 1.3 s.
        Invoke("StarBallMove", _playerAnimator.GetCurrentAnimatorStateInfo(0).length-0.2f);
    }
    void StarBallMove()
    {
         //足球拖尾
        GameObject trailEffect =Instantiate(Resources.Load<GameObject>("Effect/EffectTuoWei"));
        // Parenting the trail to the ball is what lets BallMoveScript find it by name and destroy
        // it on landing.
        trailEffect.transform.SetParent(GameObject.FindGameObjectWithTag("Ball").transform);
        trailEffect.transform.localPosition = Vector3.zero;
        //方向计算尺子方向
        Vector3 _ballDirection = GameObject.Find("Target").transform.position- transform.position;
        //开启足球的移动 方向{目标-自身位置}//动力系数//准星的得分
        GameObject.FindGameObjectWithTag("Ball").GetComponent<BallMoveScript>().StarBallMove(_ballDirection,1.2f-angle*0.1f,angleTargetNum);
        //摧毁脚本
        Destroy(transform.GetComponent<PointerMoveScript>());
    }
    /// <summary>
    /// 调控准星移动
    /// </summary>
    void ControllerPointerRotation()
    {
        //获取旋转数值
        rotationY= MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).y;

        //校验旋转方向
        if (rotationY <= minRotationAngle)
        {
            pointerRotationDirection = 1;
        }
        if (rotationY>= maxRotationAngle)
        {
            pointerRotationDirection = -1;
        }
        //校验移动速度
        pointerRotationSpeed = (65- Mathf.Abs(rotationY)) / 30;
        //准星旋转
        transform.Rotate(transform.up * pointerRotationDirection, pointerRotationSpeed * Time.deltaTime*50);
    }

    /// <summary>
    /// 传入扇形角度 返回应该几
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    int GetNum(float angle)
    {

        // Band width 5.42. The scores are: 0 up to 2.9°, 1 up to 13.74°, 2 up to 19.16°, 3 up to
        // 24.58°, 4 up to 30°, and 5 beyond 30°.
        float ban =27.1f / 5;
        if (angle <= angleBAN)
        {
            //创建心动特效
            GameObject chargeEffect = Instantiate(Resources.Load<GameObject>("Effect/EffectXuLi"));
            // The charge effect is placed at the world origin, where BallMoveScript's Start puts
            // the ball.
            chargeEffect.transform.position = Vector3.zero;
            return 0;        
        }
        else if (angle > angleBAN && angle <= ban * 2 + angleBAN)        
        {
            return 1;        
        }
        else if (angle > ban * 2 + angleBAN && angle <= ban * 3 + angleBAN)        
        {
            return  2;
        }
        else if (angle > ban * 3 + angleBAN && angle <= ban * 4 + angleBAN)        
        {
            return  3;
        }
        else if (angle > ban * 4 + angleBAN && angle <= ban * 5+ angleBAN)        
        {
            return  4;
        }
        else        
        {
            // Angles past the outer edge land here.
            return  5;
        }
    }


}
