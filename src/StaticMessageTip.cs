using RalriDor;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[DefaultExecutionOrder(-1)]
public class StaticMessageTip : MonoBehaviour
{
    private GameObject m_messageBox;
    private Text m_messageText;
    private Action m_actionCache;
    /// <summary>
    /// The language set and string table load before the button label reads string 1012; runs early
    /// because of the execution order attribute.
    /// </summary>
    private void Awake()
    {
        CommonMethodStatic.LoadLocalLanguageSet();
        CommonMethodStatic.InitTextStrDic();

        m_messageBox = transform.Find("MessageBox").gameObject;
        m_messageText = transform.Find("MessageBox/Msg").GetComponent<Text>();

        var closeBtn = transform.Find("MessageBox/MessageButton").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnClick);

        var closeText = transform.Find("MessageBox/MessageButton/Text").GetComponent<Text>();
        closeText.text = CommonMethodStatic.GetStr(1012);
    }

    private void Update()
    {
        // The only place shown that advances TimerManager.
        SingletonStatic<TimerManager>.Instance.Update(Time.deltaTime);
    }

    public void ShowMessageBox(string str, Action action)
    {
        m_messageBox.SetActive(true);
        m_messageText.text = str;
        m_actionCache = action;
    }

    /// <summary>
    /// The callback is cleared before it runs so one click invokes it at most once, and a box the
    /// callback shows keeps its own; a new ShowMessageBox replaces any callback not yet run.
    /// </summary>
    private void OnClick()
    {
        m_messageBox.SetActive(false);

        if (m_actionCache == null)
        {
            return;
        }

        var action = m_actionCache;
        m_actionCache = null;
        action();
    }
}
