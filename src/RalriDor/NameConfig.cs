/*
 * Builds random names from two lists read from the name config table and checks or trims candidate
 * names. InitConfig must run before GetRandomName, which joins one random entry from each list.
 * CheckName applies, in order, an empty test, a weighted length limit, a taboo check through
 * TabooManager, a UTF-8 conversion and a character filter. Validate instead strips emoji and
 * disallowed characters, then cuts from the front until the length rule passes. Characters below
 * '~' weigh 1 and all others weigh 2, against a budget of 14.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RalriDor
{
    public class NameConfig : SingletonStatic<NameConfig>
    {
        public const int MAX_NAME_LENGTH = 14;
        public const float NOT_ASCII_TO_ASCII = 2.0f;
        
        private static float time = 0;
        
        private readonly List<string> m_firstNames = new List<string>();
        private readonly List<string> m_secondNames = new List<string>();
        
        private TabooManager m_tabooManager = SingletonStatic<TabooManager>.Instance;

        public void InitConfig()
        {
            // firstEnd becomes true at the first row with an empty firstName, and no first names
            // are read after that. Second names are collected from every row. Calling this twice
            // appends duplicates.
            var firstEnd = false;
            var allConfig = HydraStatic.ConfigFinder<ResNameItem>.GetAll();
            foreach (var item in allConfig.Values)
            {
                if (!firstEnd)
                {
                    // name表里横着的是姓，竖着的是名，确切来说是分为 复姓、单姓、双子、单子
                    // 比如 欧阳 亚 飞  南 萱 和 华 欧阳 是复姓
                    if (item.firstName != string.Empty)
                    {
                        m_firstNames.Add(item.firstName);
                    }
                    else
                    {
                        // 单姓以及之后的是名
                        firstEnd = true;
                    }
                }
                if (item.secondName != string.Empty)
                {
                    m_secondNames.Add(item.secondName);
                }
            }
        }

        public string GetRandomName()
        {
            // Throws if either list is empty, for example before InitConfig.
            var name = m_firstNames[Random.Range(0, m_firstNames.Count)];
            name += m_secondNames[Random.Range(0, m_secondNames.Count)];
            return name;
        }
        
        // 检查名字
        public bool CheckName(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                HDebug.LogError("字符串为空");
                return false;
            }

            if (!CheckLength(text))
            {
                HDebug.LogError("名字长度太长了");
                return false;
            }

            if (m_tabooManager.Check_user_name_isTaboo(text))
            {
                HDebug.LogError($"含有敏感词汇: \"{text}\" ?!");
                return false;
            }

            try
            {
                System.Text.Encoding.UTF8.GetBytes(text);
            }
            catch (System.Exception e)
            {
                HDebug.LogError("无法转换UTF8,message is " + e.Message);
                return false;
            }

            // 检查ascii编码
            for (var i = 0; i < text.Length; i++)
            {
                // Only characters below '~' are filtered: letters and digits pass, while other
                // ASCII such as spaces or punctuation fail. Characters at or above '~', which
                // include all CJK text, are not checked here.
                if (text[i] < '~')  // 检测是否是ascii
                {
                    if (!(('0' <= text[i] && text[i] <= '9') || ('A' <= text[i] && text[i] <= 'Z') || ('a' <= text[i] && text[i] <= 'z')))
                    {
                        HDebug.LogError("含有非法字符");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Two limits apply: at most 14 characters, and a weighted count of at most 14. For
        /// example, ab plus five CJK characters weighs 2 + 10 = 12 and passes, seven CJK characters
        /// weigh 14 and pass, and eight weigh 16 and fail.
        /// </summary>
        public bool CheckLength(string text)
        {
            // 判断是否大于最大长度
            if (text.Length > MAX_NAME_LENGTH)
            {
                return false;
            }

            // 判断长度 英文1 中文2
            var asciiCount = 0.0f;
            var nonAsciiCount = 0.0f;
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] < '~')  // 检测是否是ascii
                {
                    asciiCount += 1.0f;
                }
                else
                {
                    nonAsciiCount += NOT_ASCII_TO_ASCII;
                }
            }

            if (asciiCount + nonAsciiCount > MAX_NAME_LENGTH)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// TrimEmoji runs first. Each character below '~' that is not a letter or digit is then
        /// removed, and i steps back so the character shifted into slot i is checked too; a_b c
        /// becomes abc.
        /// </summary>
        public string Validate(string text)
        {
            text = CommonMethodStatic.TrimEmoji(text);

            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] >= '~')
                {
                    continue;
                }

                if (('0' <= text[i] && text[i] <= '9') || ('A' <= text[i] && text[i] <= 'Z') ||
                    ('a' <= text[i] && text[i] <= 'z'))
                {
                    continue;
                }

                text = text.Remove(i, 1);
                i--;
            }

            // 最后截断到指定数
            while (!CheckLength(text))
            {
                text = text.Remove(0, 1);
            }

            return text;
        }
    }
}
