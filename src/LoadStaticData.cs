/*
 * Reads CSV files from StreamingAssets/Csv into a map from name to raw text during init; getData
 * then turns one file's rows into objects keyed by their first column. init must run before
 * getData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class LoadStaticData
{
    private Dictionary<string, string> csvDict;

   

    public void init()
    {
        csvDict = new Dictionary<string, string>();
        readCSV("LineTaskDate", "LineTaskDate");
        readCSV("DailyTask", "DailyTask");


    }

 
   string LoadTextData(string url)
    {
        WWW www = new WWW(url);
        // Spins until the download finishes, so init returns only after both files are stored.
        while (!www.isDone)
        {
           
        }
        return www.text;
    }
    void readCSV(string url, string name)
    {
        url = Application.streamingAssetsPath + "/" + "Csv" + "/" + url + ".csv";
        string value = LoadTextData(url) ;
        csvDict.Add(name, value);
    }
    public void getData<T>(Dictionary<int, T> dict, string csvName) where T:IReader,new()
    {
        // Line feeds are removed and rows are split on carriage returns, so the files need CRLF
        // endings. Row 0 is skipped, row 1 holds the headers, and the last element is skipped. A
        // header such as id|int gives the key id.
        string[] rows = csvDict[csvName].Replace("\n", "").Split('\r');
        string[] headers = rows[1].Split(',');
        for (int i = 2; i < rows.Length - 1; i++)
        {
            string[] cells = rows[i].Split(',');
            T readRow = new T();
            for (int j = 0; j < headers.Length; j++)
            {
                string key = headers[j].Split('|')[0];

                readRow[key] = cells[j];
            }
            dict.Add(int.Parse(cells[0]), readRow);
        }
    }

   
   
}
