/*
 * Requests the address in url1 when the object starts and takes the current time from the server's
 * Date response header. GMT2Local parses that header into local time, and the result goes into
 * timer_BeiJing. The request is asynchronous, so timer_BeiJing holds DateTime.MinValue until it
 * completes. If the request fails or the header is missing, timer_BeiJing is never set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Networking;
/*
网络时间同步
*/
public class GetWebTimeScript : MonoBehaviour
{
    public string url1 = "https://www.baidu.com";

    public DateTime  timer_BeiJing { get; set; }

    void Start()
    {
        getServerTime();
    }

    public void getServerTime()
    {
        StartCoroutine(IServerTime(url1));
    }
    IEnumerator IServerTime(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // Any request error skips the update entirely, leaving the previous value in
        // timer_BeiJing.
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            Dictionary<string, string> header = www.responseHeaders;
            string _name = "DATE";
            string _serverTime = null;
            if (header != null && header.ContainsKey(_name))
            {
                header.TryGetValue(_name, out _serverTime);
            }
            if (_serverTime == null)
            {
                Debug.Log("DATE is null");
                yield break;
            }
            else
            {
                Debug.Log(url + " 的 北京时间：" + GMT2Local(_serverTime));
                timer_BeiJing = GMT2Local(_serverTime);
            }
        }
    }
    /// <summary>
    /// 格林威治时间类型转换
    /// </summary>
    public DateTime GMT2Local(string gmt)
    {
        DateTime dt = DateTime.MinValue;//定义一个 0 值的时间
        // Any parse failure is swallowed, so callers get DateTime.MinValue instead of an
        // exception.
        try
        {
            string pattern = "";
            // A value with a numeric offset such as +0000 has its GMT text removed and is parsed
            // with the zzz pattern; the GMT check below then no longer matches.
            if (gmt.IndexOf("+0") != -1)
            {
                gmt = gmt.Replace("GMT", "");
                pattern = "ddd, dd MMM yyyy HH':'mm':'ss zzz";
            }
            if (gmt.ToUpper().IndexOf("GMT") != -1)
            {
                // This is the usual RFC 1123 form ending in literal GMT; AdjustToUniversal
                // followed by ToLocalTime converts it to the device's time zone.
                pattern = "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'";
            }
            if (pattern != "")
            {
                dt = DateTime.ParseExact(gmt, pattern, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                dt = dt.ToLocalTime();
            }
            else
            {
                // Anything else falls back to a general parse that depends on the current culture.
                dt = Convert.ToDateTime(gmt);
            }
        }
        catch
        {
        }
        return dt;
    }
}
