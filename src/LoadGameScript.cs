/*
 * Drives a loading bar. SceneLoad starts loading a scene asynchronously with activation held back.
 * Update then slides this object along x from 0 toward the x of the sibling MaxBallPos as the
 * shown percentage rises. The percentage climbs by at most one per frame, and the scene is
 * activated only when it reaches 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGameScript : MonoBehaviour
{
    private SceneNameEnum targetLoadSceneName;
    Vector3 maxPosition;

    private void Start()
    {
        maxPosition = transform.parent.Find("MaxBallPos").transform.localPosition;
    }
    AsyncOperation async;
    IEnumerator LoadScene()
    {
       async = SceneManager.LoadSceneAsync(targetLoadSceneName.ToString());
        async.allowSceneActivation = false;//--------》》告知系统地图加载完成后，等待允许跳转
        yield return async;
    }
    int nowprocess=0;
  

    private void Update()
    {
        if (async == null)
            return;
      
        int targetProcess;
        // While activation is held, progress stops at 0.9, so 0.9 or above is treated as finished;
        // e.g. a progress of 0.45 targets 45.
        if (async.progress < 0.9f)
        {
            targetProcess = (int)(async.progress * 100);
        }
        else
        {
            targetProcess = 100;
        }
        if (nowprocess < targetProcess)
        {
            nowprocess++;
        }
        // x is scaled linearly; e.g. at 40 percent with maxPosition.x of 500, the bar sits at 200.
        transform.localPosition = new Vector3(maxPosition.x * nowprocess / 100, transform.localPosition.y, transform.localPosition.z);

        if (nowprocess == 100)
        {
            async.allowSceneActivation = true;//--------》》接受到信号后，取消等待
        }


    }

    public void SceneLoad(SceneNameEnum name)
    {
        targetLoadSceneName = name;
        StartCoroutine(LoadScene());
    }

}
