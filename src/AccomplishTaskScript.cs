/*
 * Reads the LitJson save and returns how many entries in evelyDayArr and lineArr are finished;
 * with no save it returns 0.
 */
using UnityEngine;

/*
 * 每日任务等所有任务管理脚本
 * 
 */

public class AccomplishTaskScript : MonoBehaviour {

	#region 每日，线上任务完成统计
	/*
     * LitJson
     * 统计已完成的每日任务与线上任务数量
     * 
     */
	public int GetAccomplishTaskNum()
	{
		SaveJsonScripts _jsonScr = MyToolsScript.Instance.JsonController.ReadLitJson();
		if (_jsonScr == null) { return 0; }

		int _accomplishNum = 0;

		//每日任务
		for (int i = 0; i < _jsonScr.evelyDayArr.Length; i++)
		{
			// Only a progress equal to 1 counts as finished, so the result is at most the two
			// array lengths combined.
			if (_jsonScr.evelyDayArr[i].progress == 1)
			{
				_accomplishNum++;
			}
		}

		//线上任务
		for (int i = 0; i < _jsonScr.lineArr.Length; i++)
		{
			if (_jsonScr.lineArr[i].progress == 1)
			{
				_accomplishNum++;
			}
		}

		return _accomplishNum;
	}

	#endregion
}
