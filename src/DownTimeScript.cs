/*
 * Counts time in frames, treating each 60 frames as one second, and starts a new cycle whenever
 * timerCD seconds pass; after downTimeCount cycles it destroys itself. It is added to an object
 * and started through a StartOpenDownTime overload, after which SecondTime reports the seconds
 * elapsed in the current cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DownTimeScript : MonoBehaviour
{
    private float timerCD;
    public float TimerCD
    {
        set
        {
            timerCD = value;
        }
    }
    float timer;

    bool whetherOver;
    int downTimeCount;
    private int currentCount;
    float secondTime;
    public float SecondTime
    {
        get
        {
            return secondTime;
        }
    }
    private void Awake()
    {
        // DownTimer's frame count matches real seconds only at this rate; e.g. a timerCD of 3 ends
        // a cycle after 180 frames.
        Application.targetFrameRate = 60;
    }
    public void StartOpenDownTime(float _timeCD)
    {
        timerCD = _timeCD;
        StartCoroutine(DownTimer());
    }

    public void StartOpenDownTime(float _timeCD, int _count)
    {
        timerCD = _timeCD;
        downTimeCount = _count;
        StartCoroutine(DownTimer());
    }

    IEnumerator DownTimer()
    {
        while (true)
        {
            timer++;
            if (timer >= 60)
            {
                secondTime++;
                timer = 0;
            }
            if (secondTime >= timerCD)
            {
                secondTime = 0;
                // currentCount grows each completed cycle, so the stop check compares cycles
                // against the count.
                currentCount++;
                // A count of 0, which the one-argument overload leaves in place, never ends the
                // timer, so cycles repeat until something else destroys the component.
                if (currentCount == downTimeCount && downTimeCount != 0)
                {
                    whetherOver = true;
                }
                if (whetherOver)
                {
                    DownTimeOver();
                }
            }
            yield return null;
        }
    }
    void DownTimeOver()
    {
        StopCoroutine(DownTimer());
        Destroy(this);
    }
}
