/*
 * Drives the launch screen. It fetches a server-info JSON list, picks the entry for the current
 * platform, and then either runs a hot resource update or goes straight to loading configs and the
 * Main scene. Start calls GetServerInfo, whose HTTP callback hands the parsed JSON to
 * OnGetServerInfo; after a failure it waits on a timer and offers a retry box. OnGetServerInfo
 * publishes the chosen entry in static fields, blocks builds that are too old, and on hot
 * environments creates a HotUpdate that Update ticks each frame. Both routes end in StartLoadRes,
 * whose coroutine fills the loading bar and enters the game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AutoUpdate;
using BestHTTP;
using RalriDor;
using LitJson;
using NsHttpClient;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

namespace HydraStatic
{
    public class HydraServerSelector : MonoBehaviour
    {
        /// <summary>
        /// Build number compared with the server's check_version: when the server value is larger,
        /// OnGetServerInfo stops and asks for a new build.
        /// </summary>
        public readonly static int s_iCurVersion = 9;
        /// <summary>
        /// On platforms whose name starts with "ios", the hot update is skipped when this is at
        /// least the server's audit_version.
        /// </summary>
        public readonly static int s_iAuditVersion;

        /// <summary>
        /// The server-list entry chosen for the current platform. It is null until OnGetServerInfo
        /// stores one, and GetGlobalNoticeContent reads it.
        /// </summary>
        public static JsonData s_curServerInfo;

        /// <summary>
        /// Keys of m_envMap; m_env picks which EnvData supplies the platform name, the hot-update
        /// flag and the base URL.
        /// </summary>
        private enum Env
        {
            Local = 0,
            Local_Test,
            Android,
            Android_Test,
            Ios,
            Ios_Test,
        }

        /// <summary>
        /// m_bHot chooses the hot-update route, m_sPlatform is matched against each entry's
        /// platform_name, and m_sBaseUrl prefixes the server-info file name.
        /// </summary>
        private class EnvData
        {
            public bool m_bHot;
            public string m_sPlatform;
            public string m_sBaseUrl;

            public EnvData(bool hot, string platform, string baseUrl)
            {
                m_bHot = hot;
                m_sPlatform = platform;
                m_sBaseUrl = baseUrl;
            }
        }

        public MailKey ___;

        private Env m_env;
        private Dictionary<Env, EnvData> m_envMap;

        /// <summary>
        /// Runs one AutoUpdateMgr session and mirrors its state and download size on the
        /// UpdateProgress widgets. It is created only on the hot route and is ticked from the outer
        /// Update.
        /// </summary>
        private class HotUpdate
        {
            private Text updateText;
            private Text totalText;
            private Slider updateSlider;
            private Transform m_updateHead;
            private Transform m_updateManIcon;
            /// <summary>
            /// Real time of the last start or error; the auFinished message shows the whole seconds
            /// since then.
            /// </summary>
            private float m_StartTimer;
            private HydraServerSelector m_selector;

            string m_sUrlPath = string.Empty;
            /// <summary>
            /// Stays false until file download begins; until then Update leaves the size text
            /// untouched.
            /// </summary>
            private bool m_ShowProcess;
            /// <summary>
            /// Consecutive error count. Success does not reset it; only confirming the error box
            /// does.
            /// </summary>
            int m_iError;

            public HotUpdate(Transform trans, string path)
            {
                m_sUrlPath = path;
                m_selector = trans.GetComponent<HydraServerSelector>();

                // Each child path must exist under trans; otherwise Find returns null and the
                // GetComponent call throws.
                updateSlider = trans.Find("UpdateProgress/Slider").GetComponent<Slider>();
                updateText = trans.Find("UpdateProgress/UpdateText").GetComponent<Text>();
                totalText = trans.Find("UpdateProgress/Slider/TotalText").GetComponent<Text>();
                m_updateHead = trans.Find("UpdateProgress/Slider/Fill Area/Fill/LoadingHeadPos");
                m_updateManIcon = trans.Find("UpdateProgress/Slider/LoadingMan");

                // The handlers are assigned, not added, and this happens before StartAutoUpdate so
                // that the first state change or error already reaches this instance.
                AutoUpdateMgr.Instance.OnStateChanged = StateChanged;
                AutoUpdateMgr.Instance.OnError = OnAutoUpdateError;
                m_StartTimer = Time.realtimeSinceStartup;

                AutoUpdateMgr.Instance.StartAutoUpdate(m_sUrlPath, 5, 1024 * 64);
            }

            /// <summary>
            /// Errors 1 to 5 restart the update at once. The sixth, and every later one until the
            /// box is confirmed, shows a message box whose confirm restarts the update and zeroes
            /// the count.
            /// </summary>
            private void OnAutoUpdateError(AutoUpdateErrorType errType, int code)
            {
                m_StartTimer = Time.realtimeSinceStartup;
                m_iError++;
                if (m_iError > 5)
                {
                    m_selector.ShowMessageBox(CommonMethodStatic.GetStr(1002), ()=> {
                        AutoUpdateMgr.Instance.StartAutoUpdate(m_sUrlPath, 5, 1024 * 64);
                        m_iError = 0;
                    });
                }
                else  //重试
                {
                    AutoUpdateMgr.Instance.StartAutoUpdate(m_sUrlPath, 5, 1024 * 64);
                }
            }

            /// <summary>
            /// auEnd and auFinished are handled in the first chain; the separate ifs below only set
            /// progress text for the other states.
            /// </summary>
            private void StateChanged(AutoUpdateState state)
            {
                Debug.LogFormat("AutoUpdate ChangeState: {0:D}", state);
                if (state == AutoUpdateState.auEnd)
                {
                    updateSlider.gameObject.SetActive(false);
                    updateText.text = string.Empty;
                    // The config load gets LoadXmlEnd as its callback, and StartLoadRes starts
                    // straight away without waiting for that callback.
                    ResourceMgr.Instance.LoadConfigs((bool b) =>
                    {
                        m_selector.LoadXmlEnd(b);
                    }, null, false);
                    m_selector.StartLoadRes();
                }
                else if (state == AutoUpdateState.auFinished)
                {
                    // For example, a start at 10.0 s and a finish at 42.7 s give 32.7, which the
                    // int cast shows as 32.
                    float elapsed = Time.realtimeSinceStartup - m_StartTimer;
                    updateText.text = string.Format(CommonMethodStatic.GetStr(1003), ((int)elapsed).ToString());
                    ResourceMgr.Instance.AutoUpdateClear();

                }

                if (state == AutoUpdateState.auWaitting)
                {
                    updateText.text = CommonMethodStatic.GetStr(1004);
                }
                if (state == AutoUpdateState.auCheckVersionReq)
                {
                    updateText.text = CommonMethodStatic.GetStr(1005);
                    totalText.text = null;
                }
                if (state == AutoUpdateState.auGetZipVerReq)
                {
                    updateText.text = CommonMethodStatic.GetStr(1006);
                }
                if (state == AutoUpdateState.auGetResZipReq)
                {
                    updateText.text = CommonMethodStatic.GetStr(1007);
                }
                if (state == AutoUpdateState.auGetResListReq)
                {
                    updateText.text = CommonMethodStatic.GetStr(1008);
                }
                if (state == AutoUpdateState.auUnZipRes)
                {
                    updateText.text = CommonMethodStatic.GetStr(1009);
                }
                if (state == AutoUpdateState.auUpdateFileProcess)
                {
                    // Showing the slider and setting m_ShowProcess lets Update start writing the
                    // downloaded/total sizes.
                    updateSlider.gameObject.SetActive(true);
                    m_ShowProcess = true;
                    updateText.text = CommonMethodStatic.GetStr(1010);
                }
            }

            public void Update()
            {
                // Called from the outer Update each frame while the hot route is active. It ticks
                // TimerMgr's scaled and unscaled clocks and pumps AutoUpdateMgr before reading
                // progress.
                TimerMgr.Instance.ScaleTick(Time.deltaTime);
                TimerMgr.Instance.UnScaleTick(Time.unscaledDeltaTime);
                AutoUpdateMgr.Instance.Update();

                float value;
                // For example, 12.5 of 50 M gives 0.25. With no known total, any progress shows a
                // full bar; otherwise the bar is empty.
                if (AutoUpdateMgr.Instance.TotalDownM > float.Epsilon)
                {
                    value = (float)(AutoUpdateMgr.Instance.CurDownM / AutoUpdateMgr.Instance.TotalDownM);
                }
                else if (AutoUpdateMgr.Instance.DownProcess > float.Epsilon)
                {
                    value = 1;
                }
                else
                {
                    value = 0;
                }
                updateSlider.value = value;
                if (value > 0 && AutoUpdateMgr.Instance.CurDownM > 0 && m_ShowProcess)
                {
                    // Produces text such as "12.50M/50.00M".
                    totalText.text = AutoUpdateMgr.Instance.CurDownM.ToString("F2") + "M/" + AutoUpdateMgr.Instance.TotalDownM.ToString("F2") + "M";
                }
                // Moves the icon to the moving head of the fill every frame so it follows the bar.
                m_updateManIcon.position = m_updateHead.position;
            }
        }

        /// <summary>
        /// Null unless the hot route was taken, so the outer Update does nothing before then.
        /// </summary>
        private HotUpdate m_hotUpdate;
        [SerializeField]
        private StaticMessageTip m_messageTip;
        [SerializeField]
        private SDKHandler m_sdkHandler;

        private GameObject m_updateProgressObj;
        private GameObject m_loadingProgressObj;
        private Slider m_loadingSlider;
        private Transform m_loadingHead;
        private Transform m_loadingMan;
        private Text m_loadingText;
        private Text m_loadingTipsTxt;
        /// <summary>
        /// Running percentage from 0 to 100, built up by ChangeLoadingProcess.
        /// </summary>
        private float m_fLoadingProcess;

        private Text m_waitingText;
        /// <summary>
        /// The chosen entry's file_url, published for other code to read.
        /// </summary>
        public static string s_serverListFilePath;

        /// <summary>
        /// Builds the environment table when the component is constructed, before Awake. Local is
        /// the only entry with hot update turned off.
        /// </summary>
        public HydraServerSelector()
        {
            Dictionary<Env, EnvData> map = new Dictionary<Env, EnvData>();
            map.Add(Env.Local, new EnvData(false, "android", "https://tower-a.cdn.example/"));
            map.Add(Env.Local_Test, new EnvData(true, "sdkTest", "https://tower-a.cdn.example/"));
            map.Add(Env.Android, new EnvData(true, "androidIxvovex", "https://tower-b.cdn.example/"));
            map.Add(Env.Android_Test, new EnvData(true, "androidIxvovexTest", "https://tower-b.cdn.example/"));
            map.Add(Env.Ios, new EnvData(true, "iosIxvovex", "https://tower-b.cdn.example/"));
            map.Add(Env.Ios_Test, new EnvData(true, "iosIxvovexTest", "https://tower-b.cdn.example/"));
            m_envMap = map;
        }

        /// <summary>
        /// 公告内容
        /// </summary>
        /// <param name="index">0--zh_CN 1--zh_HK 2--en_US</param>
        public static string GetGlobalNoticeContent(int index)
        {
            // Works only after OnGetServerInfo has set s_curServerInfo, and the requested key must
            // be present in that entry.
            switch (index)
            {
                case 0:
                    return s_curServerInfo["notice_content"].ToString();
                case 1:
                    return s_curServerInfo["notice_content_cnt"].ToString();
                case 2:
                    return s_curServerInfo["notice_content_en"].ToString();
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Caches the progress and waiting UI under fixed child paths; every path must exist, or
        /// the lookup throws here.
        /// </summary>
        private void Awake()
        {
            m_updateProgressObj = transform.Find("UpdateProgress").gameObject;
            m_loadingProgressObj = transform.Find("LoadingProgress").gameObject;
            m_loadingSlider = transform.Find("LoadingProgress/Slider").GetComponent<Slider>();
            m_loadingText = transform.Find("LoadingProgress/Slider/LoadingText").GetComponent<Text>();
            m_loadingTipsTxt = m_loadingSlider.transform.Find("NoticeText").GetComponent<Text>();
            m_loadingTipsTxt.text = CommonMethodStatic.GetStr(1011);

            m_waitingText = transform.Find("WaitText").GetComponent<Text>();
            m_waitingText.text = CommonMethodStatic.GetStr(1014);

            m_loadingHead = transform.Find("LoadingProgress/Slider/Fill Area/Fill/LoadingHeadPos");
            m_loadingMan = transform.Find("LoadingProgress/Slider/LoadingMan");


        }
        // Use this for initialization
        private void Start()
        {
            GetServerInfo();

            // The waiting text stays visible until a server-info response parses successfully.
            m_waitingText.gameObject.SetActive(true);
        }

        // called every update
        void Update()
        {
            // Only the hot route creates m_hotUpdate, so before that nothing is ticked.
            m_hotUpdate?.Update();
        }

        private void EnterGame()
        {
            SceneManager.LoadScene("Main");
        }
        
        private void GetServerInfo()
        {
            // The environment variable, if set, replaces the base URL from m_envMap.
            string url = getServerInfoURL();

            HTTPRequest request = new HTTPRequest(new Uri(url), (originalRequest, response) =>
            {
                switch (originalRequest.State)
                {
                    // The request finished without any problem.
                    case HTTPRequestStates.Finished:
                        string responseText = response.DataAsText;
                        // An error status or an empty body is retried like a failed request.
                        if (!response.IsSuccess || string.IsNullOrEmpty(responseText))
                        {
                            goto case HTTPRequestStates.Error;
                        }
                        // Strips a leading byte-order mark, which LitJson would otherwise reject
                        // as invalid JSON.
                        if (responseText[0] == 0xFEFF || responseText[0] == 0xFFFE)
                        {
                            responseText = responseText.Substring(1);
                        }

                        JsonData serverInfo;
                        try
                        {
                            serverInfo = JsonMapper.ToObject(responseText);
                        }
                        catch (JsonException)
                        {
                            // A body that is not JSON is retried the same way.
                            goto case HTTPRequestStates.Error;
                        }
                        OnGetServerInfo(serverInfo);
                        m_waitingText.gameObject.SetActive(false);
                        break;

                    // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
                    case HTTPRequestStates.Error:
                    // The request aborted, initiated by the user.
                    case HTTPRequestStates.Aborted:
                    // Connecting to the server is timed out.
                    case HTTPRequestStates.ConnectionTimedOut:
                    // The request didn't finished in the given time.
                    case HTTPRequestStates.TimedOut:
                        // After the timer fires, a box offers a retry. Confirming it calls
                        // GetServerInfo again, so attempts continue for as long as the user keeps
                        // confirming.
                        InnerTimerHelper.AddTimer(TimerManager.Instance, 3000, (int seq) =>
                        {
                            ShowMessageBox(CommonMethodStatic.GetStr(1001), GetServerInfo);
                        }, this);
                        break;
                }
            });
            request.Send();
        }

        private void OnGetServerInfo(JsonData serverInfo)
        {
            // m_env chooses the platform string that is searched for in the list.
            string platform = m_envMap[m_env].m_sPlatform;
            int index = 0;
            // If no entry matches, index stays 0 and the first entry is used.
            for (int i = 0; i < serverInfo.Count; ++i)
            {
                if (serverInfo[i]["platform_name"].ToString() == platform)
                {
                    index = i;
                    break;
                }
            }
            s_curServerInfo = serverInfo[index];


            s_serverListFilePath = s_curServerInfo["file_url"].ToString();
            string hotFixPath = s_curServerInfo["hotfix_url"].ToString();
            // int.Parse throws if check_version is not an integer string.
            int checkVersion = int.Parse(s_curServerInfo["check_version"].ToString());

            // For example, a server check_version of 10 is above 9: the box is shown, its confirm
            // calls QuitGame, and neither update nor loading starts.
            if (s_iCurVersion < checkVersion)
            {
                m_messageTip.ShowMessageBox(CommonMethodStatic.GetStr(1013), QuitGame);
                return;
            }
            if (platform.StartsWith("ios"))
            {
                // When the build's audit version reaches the server's, both progress bars are
                // hidden and loading starts directly, without a hot update.
                if (s_iAuditVersion >= int.Parse(s_curServerInfo["audit_version"].ToString()))
                {
                    m_updateProgressObj.gameObject.SetActive(false);
                    m_loadingProgressObj.gameObject.SetActive(false);

                    ResourceMgr.Instance.LoadConfigs(LoadXmlEnd, null, false);
                    StartLoadRes();
                    return;
                }
            }

            // On the hot route, HotUpdate's auEnd state later calls StartLoadRes. Otherwise
            // configs and resource loading start here at once.
            if (m_envMap[m_env].m_bHot)
            {
                m_hotUpdate = new HotUpdate(transform, hotFixPath);
                Debug.LogError("当前版本" + s_iCurVersion + "直接资源更新流程");
            }
            else
            {
                ResourceMgr.Instance.LoadConfigs(LoadXmlEnd, null, false);
                StartLoadRes();
            }

        }

        /// <summary>
        /// On Android and iPhone it opens the same fixed store URL instead of quitting; on other
        /// platforms it quits.
        /// </summary>
        private void QuitGame()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.melroren.siegecraft");
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.melroren.siegecraft");
            }
            else
            {
                Application.Quit();
            }
        }



        public void LoadXmlEnd(bool success)
        {
        }

        public void ShowMessageBox(string str, System.Action action)
        {
            m_messageTip.ShowMessageBox(str, action);
        }

        /// <summary>
        /// Resets the bar to 0 before the coroutine, because ChangeLoadingProcess only adds to
        /// m_fLoadingProcess.
        /// </summary>
        public void StartLoadRes()
        {
			m_loadingSlider.gameObject.SetActive(true);
            m_loadingSlider.value = 0;
            m_fLoadingProcess = 0.0f;
            ChangeLoadingProcess(0.0f);
            StartCoroutine(LoadRes());
        }

        /// <summary>
        /// value is an increment, not an absolute position. For example, from 15, adding 7 gives 22
        /// and a slider value of 0.22; the total is clamped to 100.
        /// </summary>
        public void ChangeLoadingProcess(float value)
        {
            m_fLoadingProcess += value;

            m_fLoadingProcess = Mathf.Clamp(m_fLoadingProcess, 0.0f, 100.0f);
            m_loadingSlider.value = Mathf.Clamp01(m_fLoadingProcess / 100.0f);
            // The text shows the raw float, such as "22%" or "33.5%".
            m_loadingText.text = m_fLoadingProcess.ToString() + "%";
            m_loadingMan.position = m_loadingHead.position;
        }

        /// <summary>
        /// Each yield return null lets a frame pass so the bar can redraw between steps. The fixed
        /// steps add 15, 7 and 8, and ConfigManager adds its own increments through the callback.
        /// </summary>
        IEnumerator LoadRes()
        {
            m_sdkHandler.SDKInit();

            wxb.hotMgr.Init();

            ChangeLoadingProcess(15.0f);
            yield return null;
            // ConfigManager reports progress through ChangeLoadingProcess while it loads all
            // configs.
            yield return ConfigManager.Instance.LoadAllConfig(ChangeLoadingProcess);
            NameConfig.Instance.InitConfig();
            ChangeLoadingProcess(7.0f);
            yield return null;
            TabooManager.CreateInstance();
            ChangeLoadingProcess(8.0f);
            yield return null;
            // Loads the Main scene only after every step above has finished.
            EnterGame();
        }

        private string getServerInfoURL()
        {
            return (Environment.GetEnvironmentVariable("HYDRA_SERVER_URL") ?? m_envMap[m_env].m_sBaseUrl) + "d_svrlist.py.serverinfo_global.json";
        }

        #region MonoBehaviour functions
        /// <summary>
        /// Shuts down HTTP helpers and ResourceMgr when the application exits.
        /// </summary>
        void OnApplicationQuit()
        {
            HttpHelper.OnAppExit();
            ResourceMgr.Instance.OnApplicationQuit();
        }

        /// <summary>
        /// After each scene load, unused cached assets and resources are released.
        /// </summary>
        private void OnLevelWasLoaded(int level)
        {
            AssetCacheManager.Instance.ClearUnUsed();
            ResourceMgr.Instance.UnloadUnUsed();
        }
        #endregion

    }

}
