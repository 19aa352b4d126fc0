/*
 * Converts between second or millisecond counts and DateTime, measured from 1970-01-01 08:00,
 * parses six-digit hex colours, rewrites format placeholders, and strips surrogate characters. It
 * also keeps a built-in table of bilingual loading-screen texts: Chinese under 1xxx IDs and
 * English under 2xxx. LoadLocalLanguageSet decides which half GetStr reads, and InitTextStrDic
 * must have filled the table before GetStr can find anything.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace RalriDor
{
    public static class CommonMethodStatic
    {
        public static DateTime GetUTCTimeByTimeStamp(int timeStamp)
        {
            // The epoch is 08:00 rather than midnight, so 3600 gives 1970-01-01 09:00, with Kind
            // Unspecified.
            DateTime utcStartTime = new DateTime(1970, 1, 1, 8, 0, 0);
            // One second is 10,000,000 ticks; the L suffix makes the product long, so large int
            // stamps do not overflow.
            long lTime = timeStamp * 10000000L;
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime dateTime = utcStartTime.Add(toNow);
            return dateTime;
        }
        public static DateTime GetUTCTimeByMSTimeStamp(long timeMsStamp)
        {
            DateTime utcStartTime = new DateTime(1970, 1, 1, 8, 0, 0);
            // One millisecond is 10,000 ticks.
            long lTime = timeMsStamp * 10000L;
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime dateTime = utcStartTime.Add(toNow);
            return dateTime;
        }
        public static long GetTimeStampByUTCTime(DateTime time)
        {
            DateTime utcStartTime = new DateTime(1970, 1, 1, 8, 0, 0);
            TimeSpan span = time - utcStartTime;
            // The cast drops fractional seconds toward zero, so 1.9 s becomes 1.
            long timeStamp = (long)span.TotalSeconds;
            return timeStamp;
        }
        public static Color HexToColor(string hex)
        {
            // Expects six hex digits with no leading '#': "FF8000" gives r = 1, g ≈ 0.502, b = 0,
            // and alpha is always 1. A shorter string throws.
            byte br = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            byte bg = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            byte bb = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            float r = br / 255f;
            float g = bg / 255f;
            float b = bb / 255f;
            return new Color(r, g, b);
        }

        /// <summary>
        /// Takes the last brace pair and replaces its first inner character with 0, so "a {1} b
        /// {2}" returns "{2}" rewritten as "{0}", and "{1:F2}" becomes "{0:F2}". Only one character
        /// is replaced, so "{12}" becomes "{02}". With no braces it returns "{0}".
        /// </summary>
        public static string GetLastFormat(string str)
        {
            var start = str.LastIndexOf("{");
            var end = str.LastIndexOf("}");
            if (start != -1 && end != -1)
            {
                var last = str.Substring(start, end - start + 1);
                last = last.Remove(1, 1);
                last = last.Insert(1, "0");
                return last;
            }
            return "{0}";
        }

        public static string TrimEmoji(string msg)
        {
            // \p{Cs} matches single surrogate code units, so every character outside the Basic
            // Multilingual Plane is removed, emoji included.
            return Regex.Replace(msg, @"\p{Cs}", string.Empty);
        }

        /// <summary>
        /// Each message sits at a 1xxx ID and again at that ID plus 1000; GetStr relies on this
        /// offset for the other language.
        /// </summary>
        public static void InitTextStrDic()
        {
            m_textStrDic.Clear();
            m_textStrDic[1001] = "网络连接失败，请检查您的网络链接后重试";
            m_textStrDic[2001] = "Network connection error, please check your network status and try again";
            m_textStrDic[1002] = "更新资源发生错误，请检查网络之后重试。";
            m_textStrDic[2002] = "An error occurs while updating. Please check your network and try again.";
            m_textStrDic[1003] = "下载耗时：{0}秒\n";
            m_textStrDic[2003] = "Download time: {0} seconds";
            m_textStrDic[1004] = "准备更新";
            m_textStrDic[2004] = "Getting Ready to update";
            m_textStrDic[1005] = "检查版本信息";
            m_textStrDic[2005] = "Checking version info";
            m_textStrDic[1006] = "Zip版本信息";
            m_textStrDic[2006] = "Zip version information";
            m_textStrDic[1007] = "Zip下载";
            m_textStrDic[2007] = "downloading ZIP files";
            m_textStrDic[1008] = "检查资源列表";
            m_textStrDic[2008] = "Checking resource list";
            m_textStrDic[1009] = "解压";
            m_textStrDic[2009] = "Unzip";
            m_textStrDic[1010] = "正在下载更新文件......";
            m_textStrDic[2010] = "Downloading update files ...";
            m_textStrDic[1011] = "加载资源中，不消耗流量";
            m_textStrDic[2011] = "Loading local resource";
            m_textStrDic[1012] = "确定";
            m_textStrDic[2012] = "Confirm";
            m_textStrDic[1013] = "当前版本过低，请去应用商店更新";
            m_textStrDic[2013] = "Version is too low, please go to the app store to update";
            m_textStrDic[1014] = "正在获取服务器基本信息";
            m_textStrDic[2014] = "Waiting for server response";
        }
        /// <summary>
        /// A saved preference wins, and only the value 2 switches to English; any other saved value
        /// leaves m_bIsChinese as it was. Without a saved value, only the two Chinese system
        /// languages pick Chinese. Nothing is written back to PlayerPrefs here.
        /// </summary>
        public static void LoadLocalLanguageSet()
        {
            if (PlayerPrefs.HasKey("LocalizationLanguage"))
            {
                int iLocalizationLanguage = PlayerPrefs.GetInt("LocalizationLanguage");
                if (iLocalizationLanguage == s_iEnglishEnumValue)
                {
                    m_bIsChinese = false;
                }
            }
            else
            {
                string strSystemLanguage = Application.systemLanguage.ToString();
                if (strSystemLanguage.CompareTo("ChineseSimplified") == 0)
                {
                    m_bIsChinese = true;
                }
                else if (strSystemLanguage.CompareTo("ChineseTraditional") == 0)
                {
                    m_bIsChinese = true;
                }
                else if (strSystemLanguage.CompareTo("English") == 0)
                {
                    m_bIsChinese = false;
                }
                else
                {
                    //除了中文都显示英文
                    m_bIsChinese = false;
                }
            }
        }
        public static string GetStr(int textID)
        {
            HDebug.Assert(m_textStrDic != null, "m_textStrDic is  null");
            // In English mode the ID shifts by 1000, so GetStr(1003) reads entry 2003.
            if (m_bIsChinese == false)
            {
                textID += 1000;
            }
            if (m_textStrDic.ContainsKey(textID))
            {
                return m_textStrDic[textID];
            }
            else
            {
                // A missing ID is logged and returns an empty string rather than throwing.
                HDebug.LogError("RalriDor.CommonMethodStatic 没有textID " + textID);
                return string.Empty;
            }
        }

        /// <summary>
        /// Empty until InitTextStrDic runs; before that, every GetStr call falls through to the
        /// missing-ID branch.
        /// </summary>
        static Dictionary<int, string> m_textStrDic = new Dictionary<int, string>();
        public static bool m_bIsChinese = true;//中英文资源切换开关。默认加载中文资源。通过PlayerPrefs保存

        /// <summary>
        /// Compared with the saved LocalizationLanguage integer to pick English.
        /// </summary>
        static int s_iEnglishEnumValue = 2; //面板上对应的英语设置的数值
    }
}
