/*
 * Builds the task page's scrolling list and switches it between line tasks and daily tasks. Start
 * finds the list content under the task page canvas and the two tab buttons, wires their clicks,
 * then opens the line tab. Each tab switch resets the scroll, shows only the other tab's button
 * and calls CreatTaskList, which clears the list and creates one row prefab per configured task.
 * Rows follow the ID order from ReadTaskData, which sorts the saved entries by progress. Each row
 * reads its config by ID and its saved count at index ID-1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LineOrEveryDayScript : MonoBehaviour
{
    ReadTaskData readTask;
    Transform lineButton_obj;
    Transform evelyDayButton_obj;
    Button line_But;
    Button evelyDay_But;
    Transform contentTaskShowListBG;
    void Start()
    {
        // ReadTaskData holds no state; every ReadTaskID call reads the save again.
        readTask = new ReadTaskData();
        // Lookup is by the instantiated canvas's name, so that canvas must already exist and be
        // active when Start runs, or Find returns null and the chained call throws.
        contentTaskShowListBG = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/Scroll View/Viewport/Content");
        lineButton_obj = transform.Find("LineTaskBut");
        evelyDayButton_obj = transform.Find("EveryDayTaskBut");
        line_But = lineButton_obj.GetComponent<Button>();
        evelyDay_But = evelyDayButton_obj.GetComponent<Button>();
        line_But.onClick.AddListener(ShowLineTask);
        evelyDay_But.onClick.AddListener(ShowEvelyDayTask);
        // Called directly so the line tab's list is filled on first display without a click.
        ShowLineTask();
    }
    /// <summary>
    /// 显示直线任务
    /// </summary>
    void ShowLineTask()
    {
        Vector3 localpo = contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition;
        contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition = new Vector3(localpo.x, 0, localpo.z);
        // The button for the tab now shown is hidden and the other is shown, so the visible button
        // always switches tabs.
        MyToolsScript.Instance.GameObjectShowOrHide(false,lineButton_obj.gameObject);
        MyToolsScript.Instance.GameObjectShowOrHide(true, evelyDayButton_obj.gameObject);
        CreatTaskList(TaskKingEnum.LinTask);
    }
    /// <summary>
    /// 显示每日任务
    /// </summary>
    void ShowEvelyDayTask()
    {
        Vector3 localpo = contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition;
        contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition = new Vector3(localpo.x, 0, localpo.z);
        MyToolsScript.Instance.GameObjectShowOrHide(true, lineButton_obj.gameObject);
        MyToolsScript.Instance.GameObjectShowOrHide(false, evelyDayButton_obj.gameObject);
        CreatTaskList(TaskKingEnum.EveryDayTask);        
    }
    /// <summary>
    /// Rebuilds the whole list for one kind; any value other than LinTask takes the daily branch.
    /// </summary>
    void CreatTaskList(TaskKingEnum king)
    {
        // Destroy is deferred to the end of the frame, so childCount stays the same during this
        // loop and every old row is removed; new rows sit after them until then.
        if (contentTaskShowListBG.childCount!=0)
        {
            for (int i = 0; i < contentTaskShowListBG.childCount; i++)
            {
                UnityEngine.Object.Destroy(contentTaskShowListBG.GetChild(i).gameObject);
                
            }
        }
        // One save read per rebuild gives the accomplish counts for every row.
        SaveJsonScripts jsonDateInfo = MyToolsScript.Instance.JsonController.ReadLitJson();   

        GameObject taskGobj;
        if (king==TaskKingEnum.LinTask)
        {
            for (int i = 0; i < StaticData.Ins.LinetaskdateDataAutoDate.Count; i++)
            {
                taskGobj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Task/TaskBGImage"), contentTaskShowListBG);
                // Row i takes the i-th ID of the sorted array, so rows appear in progress order
                // rather than config order.
                int ID = readTask.ReadTaskID(king)[i];
                int level = StaticData.Ins.LinetaskdateDataAutoDate[ID].level;
                // Config is indexed by ID but the save array by ID-1, so saved entry k must belong
                // to task ID k+1.
                int accomplish = jsonDateInfo.lineArr[ID-1].accomplish;
                taskGobj.GetComponent<TaskIDScript>().ID = ID;
                taskGobj.GetComponent<TaskIDScript>().taskKing = JsonDateNameEnum.lineArr;
                taskGobj.transform.Find("TaskIntroText").GetComponent<Text>().text = "通关第" + StaticData.Ins.LinetaskdateDataAutoDate[ID].level + "关";
                taskGobj.transform.Find("TaskProgressNumText").GetComponent<Text>().text = accomplish + "/" + level;
                // Equals accomplish/level; for level 5 and accomplish 2 this gives 0.2 × 2 = 0.4.
                taskGobj.transform.Find("ProgressBGImage/ProgressImage").GetComponent<Image>().fillAmount = 1f / level * accomplish;
                taskGobj.transform.Find("GetGoldButtonBGImage/ShowGoldImage/GlodNumText").GetComponent<Text>().text = StaticData.Ins.LinetaskdateDataAutoDate[ID].glod.ToString();
            }
        }
        else
        {
            for (int i = 0; i < StaticData.Ins.DailytaskDataAutoData.Count; i++)
            {
                taskGobj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Task/TaskBGImage"), contentTaskShowListBG);
                int ID = readTask.ReadTaskID(king)[i];
                // Records which save array this row's ID belongs to, alongside the ID stored
                // below.
                taskGobj.GetComponent<TaskIDScript>().taskKing = JsonDateNameEnum.evelyDayArr;
                int level = StaticData.Ins.DailytaskDataAutoData[ID].level;
                int accomplish = jsonDateInfo.evelyDayArr[ID-1].accomplish;
                taskGobj.GetComponent<TaskIDScript>().ID = ID;
                // tasktype 0 to 3 pick the intro wording; any other value keeps the prefab's own
                // text.
                switch (StaticData.Ins.DailytaskDataAutoData[ID].tasktype)
                {
                    case 0:
                        taskGobj.transform.Find("TaskIntroText").GetComponent<Text>().text = "今日累计通过" + StaticData.Ins.DailytaskDataAutoData[ID].level + "关";
                        break;
                    case 1:
                        taskGobj.transform.Find("TaskIntroText").GetComponent<Text>().text = "今日签到" + StaticData.Ins.DailytaskDataAutoData[ID].level + "次";
                        break;
                    case 2:
                        taskGobj.transform.Find("TaskIntroText").GetComponent<Text>().text = "今日大转盘" + StaticData.Ins.DailytaskDataAutoData[ID].level + "次";
                        break;
                    case 3:
                        taskGobj.transform.Find("TaskIntroText").GetComponent<Text>().text = "今日看视频" + StaticData.Ins.DailytaskDataAutoData[ID].level + "次";
                        break;
                    default:
                        break;
                }
               
                taskGobj.transform.Find("TaskProgressNumText").GetComponent<Text>().text = accomplish + "/" + level;
                taskGobj.transform.Find("ProgressBGImage/ProgressImage").GetComponent<Image>().fillAmount = 1f / level * accomplish;
                taskGobj.transform.Find("GetGoldButtonBGImage/ShowGoldImage/GlodNumText").GetComponent<Text>().text = StaticData.Ins.DailytaskDataAutoData[ID].gold.ToString();
            }
        }
        
    }
}

/// <summary>
/// Turns the saved task arrays into ID lists ordered for display.
/// </summary>
public class ReadTaskData
{
    public int[] ReadTaskID(TaskKingEnum name)
    {
        SaveJsonScripts jsonDateInfo = MyToolsScript.Instance.JsonController.ReadLitJson();
        if (name==TaskKingEnum.LinTask)
        {
            // The result holds one ID per configured task. If the save has fewer entries than the
            // config, reading taskList[i] throws; extra save entries are dropped after sorting.
            int LinetaskdateDataAutoCount = StaticData.Ins.LinetaskdateDataAutoDate.Count;
            int[] id = new int[LinetaskdateDataAutoCount];        
            LineTaskClass[] lineTaskClass = jsonDateInfo.lineArr;
            List<LineTaskClass> taskList = new List<LineTaskClass>();
            for (int i = 0; i < lineTaskClass.Length; i++)
            {
                taskList.Add(lineTaskClass[i]);
            }
            // The method group resolves to the LineTaskClass overload. List.Sort is unstable, so
            // entries with equal progress may appear in any order.
            taskList.Sort(CompareProgress);
            for (int i = 0; i < LinetaskdateDataAutoCount; i++)
            {
                id[i] = taskList[i].id;
            }
            return id;
        }
        else
        {
            // Same steps as the line branch, with the daily config and save arrays.
            int DailytaskDataAutoDataCount = StaticData.Ins.DailytaskDataAutoData.Count;
            int[] id = new int[DailytaskDataAutoDataCount];        
            EveryDayTaskClass[] everydayTaskClass = jsonDateInfo.evelyDayArr;
            List<EveryDayTaskClass> taskList = new List<EveryDayTaskClass>();
            for (int i = 0; i < everydayTaskClass.Length; i++)
            {
                taskList.Add(everydayTaskClass[i]);
            }
            // Resolves to the EveryDayTaskClass overload; ties are ordered as in the line branch.
            taskList.Sort(CompareProgress);
            for (int i = 0; i < DailytaskDataAutoDataCount; i++)
            {
                id[i] = taskList[i].id;
            }
            return id;
        }       
    }
    /// <summary>
    /// Negative means id1 sorts first. Entries whose progress is exactly 1.1f go last, and the rest
    /// go by descending progress. Example: progress 0.5, 1.1, 0.8 sorts to 0.8, 0.5, 1.1. The
    /// checks use exact float equality, so a value merely near 1.1 is ranked as ordinary progress.
    /// </summary>
    public int CompareProgress(LineTaskClass id1, LineTaskClass id2)
    {
        if (id1.progress == 1.1f && id2.progress == 1.1f)
        {
            return 0;
        }
        else if (id1.progress == 1.1f && id2.progress != 1.1f)
        {
            return 1;
        }
        else if (id1.progress != 1.1f && id2.progress == 1.1f)
        {
            return -1;
        }
        else
        {
            if (id1.progress > id2.progress)
                return -1;
            else if (id1.progress < id2.progress)
                return 1;
            else
                return 0;
        }
    }
    /// <summary>
    /// Same ordering as the LineTaskClass overload.
    /// </summary>
    public int CompareProgress(EveryDayTaskClass id1, EveryDayTaskClass id2)
    {
        if (id1.progress == 1.1f && id2.progress == 1.1f)
        {
            return 0;
        }
        else if (id1.progress == 1.1f && id2.progress != 1.1f)
        {
            return 1;
        }
        else if (id1.progress != 1.1f && id2.progress == 1.1f)
        {
            return -1;
        }
        else
        {
            if (id1.progress > id2.progress)
                return -1;
            else if (id1.progress < id2.progress)
                return 1;
            else
                return 0;
        }
    }
}

/// <summary>
/// Attached to each row prefab. CreatTaskList sets ID and the save array name for the row.
/// </summary>
public class TaskIDScript : MonoBehaviour
{
    public int ID { get; set; }
    public JsonDateNameEnum taskKing { get; set; }
}

public enum AttributeEnum
{
    Force,
    Speed,
    Elasticity,
    OFFLine
}

/// <summary>
/// Declares only a setter, so implementers accept a string value under a string key and expose no
/// read through this interface.
/// </summary>
public interface IReader
{
    string this[string a]
    {
        set;
    }
}

/// <summary>
/// lineArr and evelyDayArr are stored in TaskIDScript.taskKing to name the save array a row's ID
/// refers to.
/// </summary>
public enum JsonDateNameEnum
{
    ForceLevel,
    SpeedLevel,
    ElasticityLevel,
    Level,
    GoldNum,
    RedPackge,
    OFFLine,
    lineArr,
    evelyDayArr,
    singInDataArr
}

public enum SceneNameEnum
{
    GameScene
}

/// <summary>
/// The names match the fields read from saved task entries: id, progress and accomplish.
/// </summary>
public enum TaskDataEnum
{
    id,
    progress,
    accomplish
}

/// <summary>
/// Both CreatTaskList and ReadTaskID treat every value other than LinTask as daily tasks.
/// </summary>
public enum TaskKingEnum
{
    LinTask,
    EveryDayTask,
}

public enum UINameEnum
{
    ClearingLoseCanvas,
    ClearingWinCanvas,
    ClearingWinRedPackageCanvas,
    LoadGameCanvas,
    LuckTurntableCanvas,
    MyMessagePageCanvas,
    TaskPageCanvas,
    ShowAttributImage
}
