/*
 * Runs a prize wheel. Each press of the start button spends one stored draw, kept in PlayerPrefs
 * under LuckyDrow and set to 10 on first run. It then picks a prize with GetProbability and spins
 * the Pointer child until it rests on that prize's slice. whetherCurrentRun blocks new draws until
 * the spin coroutine clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LuckyTruntableControllerScript : MonoBehaviour
{
    private Button starLuckyTruntable_but;
    Transform luckyPointer;
    int prizeNum = 8;
    private int getNum;
    Text showLuckyDrow_Text;
    bool whetherCurrentRun;
    private int _prize;
    void Start()
    {
        if (!PlayerPrefs.HasKey("LuckyDrow"))
        {
            PlayerPrefs.SetInt("LuckyDrow", 10);
        }
        getNum = PlayerPrefs.GetInt("LuckyDrow");
        showLuckyDrow_Text = transform.Find("TruntableNumText").GetComponent<Text>();
        ShowLuckyDrowNum();
        starLuckyTruntable_but = transform.Find("StarBagTruntableButton").GetComponent<Button>();
        luckyPointer = transform.Find("Pointer");

        starLuckyTruntable_but.onClick.AddListener(BeganToDraw);
    }
    void BeganToDraw()
    {
        if (!whetherCurrentRun && getNum > 0)
        {
            getNum -= 1;
            PlayerPrefs.SetInt("LuckyDrow", getNum);
            ShowLuckyDrowNum();
            // Starting from zero rotation lets the spin count its turns by its passes through z ==
            // 0.
            luckyPointer.rotation = Quaternion.Euler(Vector3.zero);
            _prize = GetProbability();
            Debug.Log("获得的奖励" + _prize);
            //中奖
            StartCoroutine("PointerRotationIE");
            whetherCurrentRun = true;
        }
    }


    float endAngle;
    IEnumerator PointerRotationIE()
    {
        float speedAngle = 3;
        int currentCount = 0;
        int maxCount = 3;
        // With 8 prizes this is Random.Range(-45, 45) / 2 in integers, an offset of -22 to 22
        // degrees inside the prize's 45-degree slice.
        float randomAngle = Random.Range(-(360 / prizeNum), 360 / prizeNum) / 2;
        endAngle = 360 / prizeNum * _prize + randomAngle;
        // Angles of 180 or more become negative; e.g. prize 5 with offset 10 gives 45 * 5 + 10 =
        // 235, which becomes -125.
        if (endAngle >= 180)
        {
            endAngle = (int)(-(360 - endAngle));
        }

        while (speedAngle > 0)
        {
            luckyPointer.Rotate(transform.forward, speedAngle);
            Debug.Log("速度" + speedAngle);
            // Each time the pointer reads exactly 0 degrees, one pass is counted and the per-frame
            // step shrinks by 0.5 degrees.
            if (MyToolsScript.Instance.GetInspectorRotationValueMethod(luckyPointer).z == 0)
            {
                currentCount++;
                speedAngle -= 0.5f;
            }
            // Stopping needs four zero passes and an inspector z equal to endAngle cut to an
            // integer.
            if (currentCount == maxCount + 1 && MyToolsScript.Instance.GetInspectorRotationValueMethod(luckyPointer).z == (int)endAngle)
            {
                currentCount = 0;
                speedAngle = 3;
                whetherCurrentRun = false;
                StopCoroutine("PointerRotationIE");
            }
            yield return 0;
        }
    }
    void ShowLuckyDrowNum()//getNum
    {
        showLuckyDrow_Text.text = "剩余次数:" + getNum;
    }

    /// <summary>
    /// 获取随机概率
    /// </summary>
    int GetProbability()
    {
        // Tries prizes 8 down to 1 in order, each with its own percent roll, and falls back to 1;
        // e.g. prize 8 comes up 10% of the time, and prize 7 40% of the remaining 90%, or 36%.
        if (MyToolsScript.Instance.Probability(10))
        {
            return 8;
        }
        else if (MyToolsScript.Instance.Probability(40))
        {
            return 7;
        }
        else if (MyToolsScript.Instance.Probability(30))
        {
            return 6;
        }
        else if (MyToolsScript.Instance.Probability(20))
        {
            return 5;
        }
        else if (MyToolsScript.Instance.Probability(10))
        {
            return 4;
        }
        else if (MyToolsScript.Instance.Probability(5))
        {
            return 3;
        }
        else if (MyToolsScript.Instance.Probability(4))
        {
            return 2;
        }
        else if (MyToolsScript.Instance.Probability(87))
        {
            return 1;
        }

        return 1;
    }
}
