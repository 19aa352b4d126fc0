/*
 * Wraps a Transform and an Image found under it as a UI item. Init must run first to store both,
 * and then the position, scale, icon and visibility members forward to them.
 */
using UnityEngine;
using UnityEngine.UI;

public class TripodUI : MonoBehaviour {

    public uint id;

    Transform m_trans;
    Image m_icon;

    public Vector3 localPosition
    {
        set
        {
            m_trans.localPosition = value;
        }
        get
        {
            return m_trans.localPosition;
        }
    }

    public Vector3 localScale
    {
        set
        {
            m_trans.localScale = value;
        }
        get
        {
            return m_trans.localScale;
        }
    }

    public void Init(Transform trans)
    {
        m_trans = trans;
        // GetComponentInChildren checks trans itself before it checks its children.
        m_icon = trans.GetComponentInChildren<Image>();
    }

    public void SetIcon(Sprite sprite)
    {
        m_icon.sprite = sprite;
    }

    public void SetActive(bool active)
    {
        m_trans.gameObject.SetActive(active);
    }
}
