/*
 * Detects the end of a flight. In each physics step while FootBallMove is true, with the ball at y
 * ≤ 2 and z ≥ 50, it records a position and compares it with the current one after 0.1 s. If the
 * ball has not moved, it clears FootBallMove, stores the distance, and opens the win canvas (after
 * raising LevelNum) or the loss canvas.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
    float timer;
    float timerCD = 0.1f;
    bool recordBallPos=true;
    Vector3 lastPos;

    private void FixedUpdate()
    {
        GameOver();
    }

    private void GameOver()
    {
        if (GameControllerScript.Instance.FootBallMove)
        {
            if (transform.position.y <= 2)
            {
                if (transform.position.z >= 50)
                {
                    // Records a position at the start of each 0.1 s window; the window restarts
                    // whether or not the ball has stopped.
                    if (recordBallPos)
                    {
                        lastPos = transform.position;
                        recordBallPos = false;
                    }
                    timer += Time.deltaTime;
                    if (timer >= timerCD)
                    {
                        // Unity's Vector3 == treats nearly equal vectors as equal, so a ball that
                        // has practically stopped still counts as still.
                        if (lastPos == transform.position)
                        {
                            GameControllerScript.Instance.FootBallMove = false;
                            GameControllerScript.Instance.FlyDistance = (int)transform.position.z;
                            // The win threshold matches FlyDIstanceScript. Example: LevelNum 1
                            // needs z ≥ 180.
                            if (transform.position.z >= 150 + GameControllerScript.Instance.LevelNum * 30)
                            {
                                // LevelNum is raised before the win canvas is created, and the
                                // canvas reads the new value.
                                GameControllerScript.Instance.LevelNum = GameControllerScript.Instance.LevelNum + 1;
                                MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinCanvas);
                            }
                            else
                            {
                                MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingLoseCanvas);
                            }
                            Debug.Log(transform.position.z);
                        }
                        recordBallPos = true;
                        timer = 0;
                    }
                    
                }
            }
        }
    }
}
