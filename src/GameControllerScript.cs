/*
 * Persistent singleton that the other scripts reach through Instance. The upgrade levels, gold,
 * level, offline and red-packet counts are not cached but are read from and written to
 * MyToolsScript's JSON store on every access, while FlyDistance and FootBallMove live only in
 * memory. Awake loads the static tables before StartDataJson, which seeds the store on first
 * launch.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour
{
    public int FlyDistance { get; set; }
    /// <summary>
    /// Gold reward is 60% of the flight distance, truncated. Example: 123 → 73.8 → 73.
    /// </summary>
    public int AGetGold => (int)(FlyDistance * 0.6f);
    private SetGoledScript _refreshGold;
    /// <summary>
    /// Finds the gold display by path on first use and caches it for later calls.
    /// </summary>
    public SetGoledScript RefreshGold
    {
        get
        {
            if (_refreshGold == null)
            {
                _refreshGold = GameObject.Find("GameSceneCanvas/Up/GoldBGImage").GetComponent<SetGoledScript>();
            }
            return _refreshGold;
        }
    }

    /// <summary>
    /// Assigned in Awake, so each Awake overwrites it with the newest instance.
    /// </summary>
    public static GameControllerScript Instance;

    private void Awake()
    {
        Instance = this;
        // Survives GameScene reloads, so FlyDistance and FootBallMove keep their values across
        // scenes.
        DontDestroyOnLoad(this.gameObject);
        if (PlayerPrefs.HasKey("SwitchRedPackge"))
            PlayerPrefs.SetInt("SwitchRedPackge", 0);
        LoadStaticData tmpData = new LoadStaticData();

        // The static tables must be loaded first, because StartDataJson reads their counts through
        // StaticData.Ins.
        tmpData.init();
        StaticData.Start(tmpData);

        StartDataJson();
    }
    public void StartDataJson()
    {
        //开始初始化数据
        if (!PlayerPrefs.HasKey("StarLitJsonDate"))
        {
            // Seeding runs only while the StarLitJsonDate marker is absent. The marker is written
            // last, so if an earlier step throws, seeding runs again on the next launch.
            MyToolsScript.Instance.CreatJson();
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.OFFLine, 1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ForceLevel, 1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.SpeedLevel,1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ElasticityLevel,1);
            //最高纪录
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.Level, 1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.GoldNum, 0);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.RedPackge, 0);
            //Task写入数据
            int lineTaskNum = StaticData.Ins.LinetaskdateDataAutoDate.Count;
            // One zero entry per row of each task table, for both the line tasks and the daily
            // tasks.
            int[] arr= StartJsonTaskDataInt(lineTaskNum);
            double[] arrDouble= StartJsonTaskDataDouble(lineTaskNum);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(lineTaskNum, arr, JsonDateNameEnum.lineArr, arrDouble);
            int lineDayTaskNum = StaticData.Ins.DailytaskDataAutoData.Count;
            int[] arrDay = StartJsonTaskDataInt(lineDayTaskNum);
            double[] arrDoubleDay = StartJsonTaskDataDouble(lineDayTaskNum);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(lineDayTaskNum,arrDay, JsonDateNameEnum.evelyDayArr, arrDoubleDay);
            
            // Seven sign-in entries, each set to 1.
            int[] haveToReceive= new int[] { 1,1,1,1,1,1,1 };
            MyToolsScript.Instance.JsonController.SaveSingInDataToJson(haveToReceive);
            PlayerPrefs.SetString("StarLitJsonDate", "kaishi");
        }
    }
    /// <summary>
    /// Returns an array of the given length with every entry 0. A length of 0 gives an empty array,
    /// and a negative length throws OverflowException.
    /// </summary>
    double[] StartJsonTaskDataDouble(int num)
    {
        double[] tempData = new double[num];
        for (int i = 0; i < num; i++)
        {
            tempData[i] =0;
        }
        return tempData;

    }
    int[] StartJsonTaskDataInt(int num)
    {
        int[] tempData = new int[num];
        for (int i = 0; i < num; i++)
        {
            tempData[i] = 0;
        }
        return tempData;

    }

    /// <summary>
    /// Every get rereads the store and every set writes it immediately, so an expression like
    /// LevelNum = LevelNum + 1 makes one read and one write.
    /// </summary>
    public int Force
    {
        get
        {
            return (MyToolsScript.Instance.JsonController.ReadLitJson()).ForceLevel;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ForceLevel,value);
        }
    }
    public int Speed
    {
        get
        {
            return (MyToolsScript.Instance.JsonController.ReadLitJson()).SpeedLevel;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.SpeedLevel,value);
        }
    }
    public int Elastic
    {
        get
        {
            return (MyToolsScript.Instance.JsonController.ReadLitJson()).ElasticityLevel;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ElasticityLevel,value);
        }
    }
    public int GoldNum
    {
        get
        {
            return (MyToolsScript.Instance.JsonController.ReadLitJson()).GoldNum;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.GoldNum, value);
        }
    }
    public int LevelNum
    {
        get
        {
            return (MyToolsScript.Instance.JsonController.ReadLitJson()).Level;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.Level,value);
        }
    }
    public int OFFLineNum
    {
        get
        {
            return (MyToolsScript.Instance.JsonController.ReadLitJson()).OFFLine;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.OFFLine,value);
        }
    }
    public int RedPackgeNum
    {
        get
        {
            return (MyToolsScript.Instance.JsonController.ReadLitJson()).RedPackge;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.RedPackge, value);
        }
    }
    /// <summary>
    /// Set true by PointerMoveScript.PlayGame and cleared by GameOverScript when the ball stops. It
    /// gates both the progress bar and the end-of-flight check.
    /// </summary>
    bool footBallMove = false;
    public bool FootBallMove { get => footBallMove; set => footBallMove = value; }
    /// <summary>
    /// Counts finished tasks through the AccomplishTaskScript on this same object; the badge shows
    /// the count when it is above zero and is hidden otherwise.
    /// </summary>
    public void TaskShowNumAndNew()
    {
        int tempTaskNum = GetComponent<AccomplishTaskScript>().GetAccomplishTaskNum();
        Transform showTaskNum = GameObject.Find("GameSceneCanvas/GameButControllBGImage/Task").transform.Find("AccomplishImage");
        if (tempTaskNum>0)
        {
            showTaskNum.gameObject.SetActive(true);
            showTaskNum.transform.Find("ShowAccNumText").GetComponent<Text>().text = tempTaskNum.ToString();
        }
        else
        {
            showTaskNum.gameObject.SetActive(false);
        }
    }

    //显示领取红包临时
    public GameObject tempCanvasZanShiweikaitong;
    /// <summary>
    /// Creates TempCanvas only when the switch is 0 and no copy exists. TempCanvasScript destroys
    /// it after one second, after which this field compares equal to null again and a later click
    /// creates a new one.
    /// </summary>
    public void ShowTempCanvas()
    {
        if (PlayerPrefs.GetInt("SwitchRedPackge") == 0)
        {
            if (tempCanvasZanShiweikaitong == null)
                tempCanvasZanShiweikaitong = Instantiate(Resources.Load<GameObject>("TempCanvas"));
        }
    }
}
