/*
 * Holds typed tables built from the CSV files. StaticData.Start creates the single shared instance
 * once, stores the given loader and fills one dictionary per table through LoadStaticData.getData.
 * Each row class has a write-only indexer that getData calls with a header name and the cell's
 * text, parsing the text as an int.
 */
using System.Collections.Generic;
using UnityEngine;
public class DailytaskDataAuto : IReader
{       public int id;
        public int level;
        public int gold;
        public int picktype;
        public int tasktype;
    /// <summary>
    /// Unknown headers are ignored; a cell that is not an integer makes int.Parse throw, which
    /// stops the whole load.
    /// </summary>
    public string this[string k] 
    {
       set
        {
           switch(k)
           {
		        case "id":
		        {
		             id = int.Parse(value);
		             break;
		        }
		        case "level":
		        {
		             level = int.Parse(value);
		             break;
		        }
		        case "gold":
		        {
		             gold = int.Parse(value);
		             break;
		        }
		        case "picktype":
		        {
		             picktype = int.Parse(value);
		             break;
		        }
		        case "tasktype":
		        {
		             tasktype = int.Parse(value);
		             break;
		        }
           }
        }
    }
}




public class LinetaskdateDataAuto : IReader
{       public int id;
        public int level;
        public int glod;
    public string this[string k] 
    {
       set
        {
           switch(k)
           {
		        case "id":
		        {
		             id = int.Parse(value);
		             break;
		        }
		        case "level":
		        {
		             level = int.Parse(value);
		             break;
		        }
		        case "glod":
		        {
		             glod = int.Parse(value);
		             break;
		        }
           }
        }
    }
}




public class StaticData
{
    private LoadStaticData readCsv;
    public static StaticData Ins;
    public Dictionary<int, LinetaskdateDataAuto> LinetaskdateDataAutoDate;
    public Dictionary<int, DailytaskDataAuto> DailytaskDataAutoData;

    public static void Start(LoadStaticData read)
    {
        // Once Ins exists, later calls and their loaders are ignored.
        if (StaticData.Ins == null)
        {
            StaticData.Ins = new StaticData();
            StaticData.Ins.readCsv = read;
            StaticData.Ins.init();
        }
    }

    /// <summary>
    /// The loader's init must have run first so both CSV texts are in its map; the table names here
    /// must match the names used there.
    /// </summary>
    public void init()
    {
         LinetaskdateDataAutoDate = new Dictionary<int, LinetaskdateDataAuto>();
         readCsv.getData(LinetaskdateDataAutoDate,"LineTaskDate");
         DailytaskDataAutoData = new Dictionary<int, DailytaskDataAuto>();
         readCsv.getData(DailytaskDataAutoData,"DailyTask");
    }
}
