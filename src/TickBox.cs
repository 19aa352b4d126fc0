/*
 * Pairs a tick mark with a button as a checkbox. SetActive records the checked state and shows or
 * hides the tick. InitBtn runs the given action on each click and does not toggle anything itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TickBox 
{
    public Transform m_tick;
    public Button m_btn;
    private bool m_bActive;

    public GameObject m_parentObj;

    public TickBox(GameObject parentObj, Transform tickTrans, Button btn)
    {
        m_parentObj = parentObj;
        m_tick = tickTrans;
        m_btn = btn;
    }

    public bool active
    {
        get
        {
            return m_bActive;
        }
    }

    public void InitBtn(System.Action action)
    {
        m_btn.onClick.AddListener(() => {
            action();
        });
    }

    public void SetActive(bool b)
    {
        m_bActive = b;
        m_tick.gameObject.SetActive(b);
    }
}
