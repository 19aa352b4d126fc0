/*
 * Types dialog text into a child Text with a DOTween DOText tween and drives a small state machine
 * from Update. Init must run first to find the Text, the Button and the SkipText child. ShowChat
 * stores the text, the end callback, the skip flag and the lock time, then Begin restarts the
 * tween. Clicks either finish the typing or end the dialog, depending on the state. End clears the
 * callback before invoking it, either at once or from a timer.
 */
using System;
using RalriDor;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TextPrinter : MonoBehaviour
{
    /// <summary>
    /// Printing_Lock types and ignores clicks, and Printing_Skip types while a click completes the
    /// text. PrintOver_Lock ignores clicks for s_fForceEndTime. In PrintOver_Skip a click ends the
    /// dialog, and it also ends by itself after s_fAutoNextTime. PrintOver_Player waits for a
    /// click.
    /// </summary>
    private enum PrintState
    {
        Invalid,            //待机
        Printing_Lock,
        Printing_Skip,
        PrintOver_Lock,
        PrintOver_Skip,
        PrintOver_Player,
    }

    private Text m_content;

    private string m_contentStr;
    private float m_timer = 0;
    private float m_fTotalTime = 0;

    private Button m_nextBtn;
    public GameObject m_skipText;

    private Action m_endCallBack;

    private PrintState m_ePrintState;

    private static readonly float s_fForcePrintTime = 0.8f;
    private static readonly float s_fForceEndTime = 0.5f;
    private static readonly float s_fAutoNextTime = 1f;

    /// <summary>
    /// This is characters per second, so a 30-character string types over 30 / 6 = 5 seconds.
    /// </summary>
    private float m_fPerCharSpeed = 6.0f;
    private float m_fForcePrintTime = s_fForcePrintTime;

    /// <summary>
    /// Id of the pending delayed-end timer, or -1 when no timer is queued.
    /// </summary>
    private int m_iDelayTime = -1;

    private Tweener m_txtTweener;

    private bool m_bCanSkip;

    public void Init()
    {
        m_content = GetComponentInChildren<Text>();
        m_contentStr = GetComponentInChildren<Text>().text;
        m_nextBtn = GetComponentInChildren<Button>();
        m_nextBtn.onClick.AddListener(() =>
        {
            //不允许在自动切换的时间内玩家强行点击
            if(m_ePrintState == PrintState.Printing_Skip)
            {
                ChangePrintState(PrintState.PrintOver_Player);
            }
            else if(m_ePrintState == PrintState.PrintOver_Skip || m_ePrintState == PrintState.PrintOver_Player)
            {
                End(true);
            }
        });
        m_skipText = transform.Find("SkipText").gameObject;
        m_content.text = string.Empty;
    }

    public void ShowChat(string str, Action end, bool skip, float time)
    {
        m_contentStr = str;
        m_endCallBack = end;
        m_bCanSkip = skip;
        m_fForcePrintTime = time;

        Begin();
    }

    private void Begin()
    {
        m_timer = 0;
        ChangePrintState(PrintState.Printing_Lock);
        m_skipText.SetActive(false);

        if(m_txtTweener != null)
            m_txtTweener.Kill(false);

        m_content.text = string.Empty;
        m_fTotalTime = m_contentStr.Length / m_fPerCharSpeed;
        m_txtTweener = m_content.DOText(m_contentStr, m_fTotalTime);
    }

    private void End(bool force)
    {
        if (m_ePrintState == PrintState.Invalid)
            return;

        // Cancels a delayed end that an earlier End queued and that has not fired yet, before a
        // new one is set up.
        if(m_iDelayTime >= 0)
        {
            InnerTimerHelper.RemoveTimer(SingletonStatic<TimerManager>.Instance, m_iDelayTime, false);
            m_iDelayTime = -1;
        }

        ChangePrintState(PrintState.Invalid);
        if(m_endCallBack != null)
        {
            // (int)(0.5f * 100) = 50 is passed as the delay. The callback is read and cleared when
            // the timer fires.
            if(!force)
                m_iDelayTime = InnerTimerHelper.AddTimer(SingletonStatic<TimerManager>.Instance, (int)(s_fForceEndTime * 100), (int s) => {
                    var end = m_endCallBack;
                    m_endCallBack = null;
                    end();
                }, this);
            else
            {
                var end = m_endCallBack;
                m_endCallBack = null;
                end();
            }
        }
    }

    void Update()
    {
        printText();
    }

    private void printText()
    {
        if(m_ePrintState == PrintState.Printing_Lock || m_ePrintState == PrintState.Printing_Skip)
        {
            m_timer += Time.deltaTime;
            if(m_timer < m_fTotalTime)
            {
                // Skipping opens only after m_fForcePrintTime seconds, and only if ShowChat
                // allowed it.
                if(m_timer > m_fForcePrintTime && m_bCanSkip)
                {
                    ChangePrintState(PrintState.Printing_Skip);
                }
            }
            else
            {
                ChangePrintState(PrintState.PrintOver_Lock);
            }
        }
        else if(m_ePrintState == PrintState.PrintOver_Lock)
        {
            m_timer += Time.deltaTime;
            if(m_timer > s_fForceEndTime)
            {
                ChangePrintState(PrintState.PrintOver_Skip);
            }
        }
        else if(m_ePrintState == PrintState.PrintOver_Skip)
        {
            m_timer += Time.deltaTime;
            // Without a click, this runs about s_fForceEndTime + s_fAutoNextTime = 1.5 seconds
            // after typing ends.
            if(m_timer > s_fAutoNextTime)
            {
                End(false);
            }
        }
    }

    private void ChangePrintState(PrintState st)
    {
        m_ePrintState = st;
        switch (st)
        {
            case PrintState.Invalid:
                // End checks for Invalid to ignore repeat calls until Begin starts a new dialog.
                m_contentStr = string.Empty;
                m_timer = 0;
                break;
            case PrintState.Printing_Lock:
            
                break;
            case PrintState.Printing_Skip:
                
                break;
            case PrintState.PrintOver_Lock:
                m_content.text = m_contentStr;
                m_timer = 0;
                break;
            case PrintState.PrintOver_Skip:
                m_timer = 0;
                break;
            case PrintState.PrintOver_Player:
                // Killing the tween keeps it from overwriting the full text that is set next.
                if (m_txtTweener != null)
                {
                    m_txtTweener.Kill(false);
                    m_txtTweener = null;
                }

                m_content.text = m_contentStr;
                m_skipText.SetActive(true);
                break;
        }
    }
}
