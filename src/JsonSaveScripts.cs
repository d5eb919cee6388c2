/*
 * Plain data classes that make up the save record. SaveJsonScripts holds integer levels and counts
 * plus arrays of main-line tasks, daily tasks and sign-in days. LitJson writes and reads the
 * record through MyLitJsonControllerScript.
 */
using UnityEngine;

public class SaveJsonScripts
{
    /// <summary>
    /// 基础
    /// </summary>
    public int ForceLevel { get; set; }
    public int SpeedLevel { get; set; }
    public int ElasticityLevel { get; set; }
    public int OFFLine { get; set; }
    public int Level { get; set; }
    public int GoldNum { get; set; }
    public int RedPackge { get; set; }
    /// <summary>
    /// Each array stays null until a MyLitJsonControllerScript overload fills it; entries there get
    /// id = index + 1, which the single-entry updates rely on.
    /// </summary>
    public LineTaskClass[] lineArr;
    public EveryDayTaskClass[] evelyDayArr;
    public SingInData[] singInDataArr;
}

/// <summary>
/// 主线任务
/// </summary>
public class LineTaskClass
{
    public int id { get; set; }
    public double progress { get; set; }
    public int accomplish { get; set; }
}
/// <summary>
/// 每日任务
/// </summary>
public class EveryDayTaskClass
{
    public int id { get; set; }
    public double progress { get; set; }
    public int accomplish { get; set; }
}
/// <summary>
/// 签到
/// </summary>
public class SingInData
{
    public int id { get; set; }
    public int HaveToReceive { get; set; }
}
