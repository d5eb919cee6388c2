/*
 * Keeps one SaveJsonScripts record in memory and mirrors it to JsonData.Json under the persistent
 * data path. The first single-value save loads the existing file or starts an empty record. The
 * array and sign-in overloads expect saveJson to be set already, by that first save, by
 * CreatJsonFile or by ReadLitJson. Every save method changes the record and then rewrites the
 * whole file through SaveJsonString.
 */
using System.IO;
using UnityEngine;
using LitJson;
public class MyLitJsonControllerScript
{       //存档地址

    string filePath = Application.persistentDataPath + "/JsonData.Json";

    SaveJsonScripts saveJson;
    /// <summary>
    /// 创建Json文件
    /// </summary>
    public void CreatJsonFile()
    {
        // Only starts an empty record in memory; nothing reaches disk until a save call.
        saveJson = new SaveJsonScripts();
    }

    /// <summary>
    /// 保存数据到JSON文件（KEY -----》 Value )
    /// </summary>
    /// <param name="_name">JSON的key</param>
    /// <param name="num">JSON的Value</param>
    public void SaveDateToLitJson(JsonDateNameEnum _name, int num)//根据name修改
    {
        if (saveJson == null)
        {
            // Loading lazily here keeps earlier saved fields when the first save touches just one
            // of them.
            saveJson = File.Exists(filePath) ? ReadLitJson() : new SaveJsonScripts();
        }
        switch (_name)
        {
            case JsonDateNameEnum.ForceLevel:
                saveJson.ForceLevel = num;
                break;
            case JsonDateNameEnum.SpeedLevel:
                saveJson.SpeedLevel = num;
                break;
            case JsonDateNameEnum.ElasticityLevel:
                saveJson.ElasticityLevel = num;
                break;
            case JsonDateNameEnum.Level:
                saveJson.Level = num;
                break;
            case JsonDateNameEnum.GoldNum:
                saveJson.GoldNum = num;
                break;
            case JsonDateNameEnum.OFFLine:
                saveJson.OFFLine = num;
                break;
			case JsonDateNameEnum.RedPackge:
                saveJson.RedPackge = num;
                break;
        }
        SaveJsonString();
    }
    /// <summary>
    /// Rebuilds the whole main-line list when _name is lineArr and the daily list otherwise; entry
    /// i gets id i + 1 plus the i-th progress and completion values.
    /// </summary>
    public void SaveDateToLitJson(int num, int[] accomplishNum, JsonDateNameEnum _name, params double[] taskProgress_arr)
    {
        if (_name == JsonDateNameEnum.lineArr)
        {
            // num sizes the array only on first use; later calls keep that length and overwrite
            // every entry, so both value arrays need at least that many items.
            if (saveJson.lineArr == null)
            {
                saveJson.lineArr = new LineTaskClass[num];
            }
            for (int i = 0; i < saveJson.lineArr.Length; i++)
            {
                LineTaskClass tempLineTaskClass = new LineTaskClass();
                tempLineTaskClass.id = i + 1;
                tempLineTaskClass.progress = taskProgress_arr[i];
                tempLineTaskClass.accomplish = accomplishNum[i];
                saveJson.lineArr[i] = tempLineTaskClass;
            }
        }
        else
        {
            if (saveJson.evelyDayArr == null)
            {
                saveJson.evelyDayArr = new EveryDayTaskClass[num];
            }
            for (int i = 0; i < saveJson.evelyDayArr.Length; i++)
            {
                EveryDayTaskClass eveDayTaskClass = new EveryDayTaskClass();
                eveDayTaskClass.id = i + 1;
                eveDayTaskClass.progress = taskProgress_arr[i];
                eveDayTaskClass.accomplish = accomplishNum[i];
                saveJson.evelyDayArr[i] = eveDayTaskClass;
            }
        }
        SaveJsonString();
    }

    public void SaveSingInDataToJson(int[] haveToReceive)
    {
        if (saveJson.singInDataArr == null)
        {
            saveJson.singInDataArr = new SingInData[7];
        }
        // Always writes seven days, so haveToReceive needs at least seven items; e.g.
        // haveToReceive[0] becomes day id 1.
        for (int i = 0; i < 7; i++)
        {
            SingInData d = new SingInData();
            d.id = i + 1;
            d.HaveToReceive = haveToReceive[i];
            saveJson.singInDataArr[i] = d;
        }

        SaveJsonString();
    }

    public void SaveSingInDataToJson(int id, int haveToReceive)
    {

        // Sets the flag on whichever day has a matching id; an unknown id changes nothing, but the
        // file is still rewritten.
        for (int i = 0; i < saveJson.singInDataArr.Length; i++)
        {
            if (saveJson.singInDataArr[i].id == id)
            {
                saveJson.singInDataArr[i].HaveToReceive = haveToReceive;
            }
        }
        SaveJsonString();
    }

    public void SaveDateToLitJson(JsonDateNameEnum _name, int id, TaskDataEnum name, double value)
    {
        // Uses id - 1 as the index, relying on the ids the bulk overload assigns; accomplish
        // values are truncated to int.
        switch (name)
        {
            case TaskDataEnum.progress:
                if (_name == JsonDateNameEnum.lineArr)
                    saveJson.lineArr[id - 1].progress = value;
                else
                    saveJson.evelyDayArr[id - 1].progress = value;
                break;
            case TaskDataEnum.accomplish:
                if (_name == JsonDateNameEnum.lineArr)
                    saveJson.lineArr[id - 1].accomplish = (int)value;
                else
                    saveJson.evelyDayArr[id - 1].accomplish = (int)value;
                break;
        }
        SaveJsonString();
    }
    /// <summary>
    /// 保存存档数据到本机
    /// </summary>
    public void SaveJsonString()
    {
        string jsonObject = JsonMapper.ToJson(saveJson);
        // Deleting first and then creating the file leaves only the new JSON in it.
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
        StreamWriter sw = new FileInfo(filePath).CreateText();
        sw.Write(jsonObject);
        sw.Close();
        sw.Dispose();
    }
    /// <summary>
    /// 读取存档数据
    /// </summary>
    public SaveJsonScripts ReadLitJson()
    {
        // Also replaces the in-memory record, so later saves build on what was read.
        return saveJson = JsonMapper.ToObject<SaveJsonScripts>(File.ReadAllText(filePath));
    }
}
