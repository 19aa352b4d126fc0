/*
 * Tests drive the startup flow: it fetches a server list over HTTP, picks the entry for the
 * running platform, checks its version, and falls back to a retry message box when a request
 * fails. Each test serves JSON from a local HttpListener whose address is placed in
 * HYDRA_SERVER_URL, rebuilds the start scene, and steps frames before checking static state on
 * HydraServerSelector and the objects under StaticMessageTip. The response text and status are
 * public fields, so a test can switch the reply between a failed request and the retry.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using HydraStatic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Serves one text as the server list on a free local port, and points HYDRA_SERVER_URL at it.
    /// </summary>
    sealed class ListServer : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        public string Text;
        public int Status = 200;

        public ListServer(string text)
        {
            Text = text;
            // The address is exported before the listener starts, so the code under test reads the
            // same URL the listener binds.
            var url = $"http://127.0.0.1:{FreePort()}/";
            Environment.SetEnvironmentVariable("HYDRA_SERVER_URL", url);
            m_listener.Prefixes.Add(url);
            m_listener.Start();
            // Answers requests on a background task for as long as the listener is listening.
            Task.Run(async () =>
            {
                while (m_listener.IsListening)
                {
                    var context = await m_listener.GetContextAsync();
                    // Text and Status are read for each request, so a change made by the test
                    // applies to the next reply.
                    var body = Encoding.UTF8.GetBytes(Text);
                    context.Response.StatusCode = Status;
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
            });
        }

        /// <summary>
        /// Binds port 0 so the system assigns a free loopback port, reads that port, then releases
        /// it for the caller.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }

    /// <summary>
    /// Only platform_name and check_version vary between entries. The three notice fields carry
    /// text per language, and the English one is "Notice".
    /// </summary>
    static string Entry(string platform, int check) =>
        $"{{\"platform_name\": \"{platform}\", \"file_url\": \"f\", \"hotfix_url\": \"h\", \"check_version\": {check}, " +
        "\"audit_version\": 1, \"notice_content\": \"公告\", \"notice_content_cnt\": \"公告\", \"notice_content_en\": \"Notice\"}";

    static GameObject MessageBox => GameObject.Find("StaticMessageTip/MessageBox");

    static void StartScene()
    {
        MainScene.ClearScene();
        // Sets the platform explicitly so the entry chosen below does not depend on the machine
        // running the test.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Program.BuildStart();
    }

    [Fact]
    public void TheServerListIsParsedMatchedAndVersionChecked()
    {
        // The body starts with a byte-order mark, and the list is expected to parse anyway. On
        // LinuxPlayer the android entry is chosen, and notice index 2 returns the English text.
        using (new ListServer("\uFEFF[" + Entry("iosIxvovex", 1) + ", " + Entry("android", 9) + "]"))
        {
            StartScene();
            MainScene.Frames(3);
            Assert.Equal("android", HydraServerSelector.s_curServerInfo["platform_name"].ToString());
            Assert.Equal("Notice", HydraServerSelector.GetGlobalNoticeContent(2));
            Assert.Null(GameObject.Find("HydraServerSelector/WaitText"));
        }
        // With no android entry, the only entry present is expected to be selected.
        using (new ListServer("[" + Entry("iosIxvovex", 1) + "]"))
        {
            StartScene();
            MainScene.Frames(3);
            Assert.Equal("iosIxvovex", HydraServerSelector.s_curServerInfo["platform_name"].ToString());
            var selector = UnityEngine.Object.FindObjectOfType<HydraServerSelector>();
            // Out-of-range progress is expected to clamp: 500 shows 1 and "100%", and -900 shows
            // "0%".
            selector.ChangeLoadingProcess(500);
            Assert.Equal(1f, GameObject.Find("HydraServerSelector/LoadingProgress/Slider").GetComponent<Slider>().value);
            Assert.Equal("100%", GameObject.Find("HydraServerSelector/LoadingProgress/Slider/LoadingText").GetComponent<Text>().text);
            selector.ChangeLoadingProcess(-900);
            Assert.Equal("0%", GameObject.Find("HydraServerSelector/LoadingProgress/Slider/LoadingText").GetComponent<Text>().text);
        }
        // A check_version of 10, one above the 9 accepted earlier, is expected to fail the version
        // check and show the update box, whose button requests quit.
        using (new ListServer("[" + Entry("android", 10) + "]"))
        {
            StartScene();
            MainScene.Frames(3);
            Assert.Equal("Version is too low, please go to the app store to update", MessageBox.transform.Find("Msg").GetComponent<Text>().text);
            GameObject.Find("StaticMessageTip/MessageBox/MessageButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(Application.isQuitRequested);
        }
    }

    [Fact]
    public void WithoutAServerTheBoxRetries()
    {
        // No listener is bound on this port, so every request fails to connect.
        Environment.SetEnvironmentVariable("HYDRA_SERVER_URL", $"http://127.0.0.1:{ListServer.FreePort()}/");
        StartScene();
        // The retry box is expected to appear only after somewhere between 150 and 200 frames of
        // failed attempts.
        MainScene.Frames(150);
        Assert.Null(MessageBox);
        MainScene.Frames(50);
        Assert.Equal("Network connection error, please check your network status and try again",
            MessageBox.transform.Find("Msg").GetComponent<Text>().text);
        using (new ListServer("[" + Entry("android", 9) + "]"))
        {
            // Cleared so that the assertion below proves the retry fetched the list again.
            HydraServerSelector.s_curServerInfo = null;
            GameObject.Find("StaticMessageTip/MessageBox/MessageButton").GetComponent<Button>().onClick.Invoke();
            MainScene.Frames(3);
            Assert.Null(MessageBox);
            Assert.NotNull(HydraServerSelector.s_curServerInfo);
        }
    }

    [Fact]
    public void AnErrorStatusOrAGarbledListRetriesThroughTheBox()
    {
        // Covers an error status, an empty body and a non-JSON body, each expected to end in the
        // same retry box.
        foreach (var (status, text) in new[] { (500, "busy"), (200, ""), (200, "<html>busy</html>") })
        {
            using (var server = new ListServer(text) { Status = status })
            {
                StartScene();
                // Cleared after StartScene so that only a successful retry can set it.
                HydraServerSelector.s_curServerInfo = null;
                MainScene.Frames(200);
                Assert.Equal("Network connection error, please check your network status and try again",
                    MessageBox.transform.Find("Msg").GetComponent<Text>().text);
                (server.Status, server.Text) = (200, "[" + Entry("android", 9) + "]");
                GameObject.Find("StaticMessageTip/MessageBox/MessageButton").GetComponent<Button>().onClick.Invoke();
                MainScene.Frames(3);
                Assert.Null(MessageBox);
                Assert.Equal("android", HydraServerSelector.s_curServerInfo["platform_name"].ToString());
            }
        }
    }

    [Fact]
    public void TheStartCommandPlaysStageOne()
    {
        var log = new StringBuilder();
        // Collects every log line so the test can check what the stage script printed.
        Application.logMessageReceived += (text, stack, type) => log.AppendLine(text);
        using (new ListServer(File.ReadAllText(Path.Combine(Application.dataPath, "../stubs/server/d_svrlist.py.serverinfo_global.json"))))
        {
            MainScene.ClearScene();
            // Main is expected to run the given script file, return 0 and request quit. The server
            // list comes from a stub file.
            Assert.Equal(0, Program.Main(new[] { Path.Combine(Application.dataPath, "../player/stage1.txt") }));
        }
        Assert.Contains("step 1 Sharp", log.ToString());
        Assert.Contains("complete effect end", log.ToString());
        Assert.True(Application.isQuitRequested);
    }

    [Fact]
    public void ServerButtonsLoadMainAndTheFirstStartIsCleared()
    {
        MainScene.ClearScene();
        var loads = 0;
        // Counts each load of the scene named Main.
        UnityEngine.SceneManagement.SceneManager.RegisterScene("Main", () => loads++);
        var selector = new GameObject("Servers").AddComponent<ServerSelector>();
        // Each of the five buttons is expected to load Main once, with one frame stepped after
        // each click.
        foreach (Action click in new Action[] { selector.OnTestServerClick, selector.OnCloudServerClick,
            selector.OnXiangServerClick, selector.OnFormalServerClick, selector.OnWangServerClick })
        {
            click();
            MainScene.Frames(1);
        }
        Assert.Equal(5, loads);

        // The private static m_firstStart is read through reflection. After one frame of a
        // SceneController it is expected to be false.
        var flag = typeof(HydraUI.SceneController).GetField("m_firstStart", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        new GameObject("Scene").AddComponent<HydraUI.SceneController>();
        MainScene.Frames(1);
        Assert.False((bool)flag.GetValue(null));
    }
}
