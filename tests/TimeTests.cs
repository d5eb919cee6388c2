/*
 * Tests the web-time lookup, its date parsing and the countdown helper. ServeDate opens a one-shot
 * loopback HTTP server that returns a chosen Date header, Start is pointed at its URL, and
 * RunUntilTime steps frames until GetWebTimeScript.timer_BeiJing is set or five seconds pass.
 * GMT2Local is also called directly on a bare component, and the countdown test passes simulated
 * time with Engine.Run.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class TimeTests : GameTest
{
    /// <summary>
    /// 12:00 UTC converted to the machine's zone, so the assertions hold in any time zone.
    /// </summary>
    static readonly DateTime Noon = new DateTime(2026, 12, 13, 12, 0, 0, DateTimeKind.Utc).ToLocalTime();

    /// <summary>A local HTTP server that answers one request with this Date header.</summary>
    static string ServeDate(string date)
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to build
        // the URL.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(async () =>
        {
            using TcpClient client = await listener.AcceptTcpClientAsync();
            NetworkStream stream = client.GetStream();
            // The request is read and ignored; Content-Length and Connection: close tell the
            // client where the two-byte body ends.
            await stream.ReadAsync(new byte[4096]);
            await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nDate: " + date + "\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
            listener.Stop();
        });
        return "http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
    }

    static GetWebTimeScript RunUntilTime()
    {
        GetWebTimeScript web = Find("GameController").GetComponent<GetWebTimeScript>();
        // Sleeping 10 ms between frames gives the background request time to finish; the component
        // is returned even on timeout, so a test can assert the time stayed default.
        for (Stopwatch watch = Stopwatch.StartNew(); web.timer_BeiJing == default && watch.ElapsedMilliseconds < 5000; Task.Delay(10).Wait())
            Engine.Frame();
        return web;
    }

    [Fact]
    public void StartReadsTheServersDateInLocalTime()
    {
        Start(ServeDate("Sun, 13 Dec 2026 12:00:00 GMT"));
        Assert.Equal(Noon, RunUntilTime().timer_BeiJing);
    }

    [Fact]
    public void WithNoServerNothingIsSetAndTheGameGoesOn()
    {
        // Nothing is expected to listen on port 1, so the lookup fails.
        Start("http://localhost:1/");
        Assert.Equal(default, RunUntilTime().timer_BeiJing);
        Assert.NotNull(Find("GameSceneCanvas"));
    }

    [Fact]
    public void GmtAndOffsetDatesConvertAndOtherTextGivesMinValue()
    {
        GetWebTimeScript web = new GameObject("Web").AddComponent<GetWebTimeScript>();
        Assert.Equal(Noon, web.GMT2Local("Sun, 13 Dec 2026 12:00:00 GMT"));
        // 20:00 at +0800 is 12:00 UTC, so both offset spellings give the same Noon.
        Assert.Equal(Noon, web.GMT2Local("Sun, 13 Dec 2026 20:00:00 +0800"));
        Assert.Equal(Noon, web.GMT2Local("Sun, 13 Dec 2026 20:00:00 GMT+0800"));
        Assert.Equal(DateTime.MinValue, web.GMT2Local("no date"));
    }

    [Fact]
    public void CountdownRemovesItselfAfterItsCyclesOrRepeats()
    {
        Start();
        GameObject controller = Find("GameController");
        MyToolsScript.Instance.CreatDownTime(controller).StartOpenDownTime(2, 3);
        // With arguments 2 and 3 the component survives 5.9 s but is gone by 6.1 s, matching 2 × 3
        // = 6 seconds.
        Engine.Run(5.9f);
        Assert.NotNull(controller.GetComponent<DownTimeScript>());
        Engine.Run(0.2f);
        Assert.Null(controller.GetComponent<DownTimeScript>());
        // With a single argument it is still attached after 10 seconds.
        MyToolsScript.Instance.CreatDownTime(controller).StartOpenDownTime(1);
        Engine.Run(10);
        Assert.NotNull(controller.GetComponent<DownTimeScript>());
    }
}
