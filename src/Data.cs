/*
 * Enums label game phases, handle faces and sword parts. Step is one serializable stage of a
 * level, and StepData is the component that lists a level's steps along with the final weapon pose
 * and camera settings. A Step pairs tool settings with progress counters: writing CurValue
 * notifies listeners, GetProgress turns the counters into a ratio for the current phase, Reset
 * zeroes them, and Clone copies only the settings.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public enum EGamePhase //游戏阶段
{
    Grinder,
    Sharp,
    Revamp,
}
public enum EOperateFace //操作面
{
    LieFront,
    LieBack,
    StandFront,
    StandBack,
}
public enum ESwordDirection //刀部件方向
{
    Top,
    Center,
    Bottom,
    /// <summary>
    /// Front shares Top's value, so the two compare equal and a switch case for Top also handles
    /// Front.
    /// </summary>
    Front = Top,
}
public enum ESwordPartType //刀部件类型
{
    Body,
    Sharp,
    Normal,
    /// <summary>
    /// Follow shares Normal's value and cannot be told apart from it at runtime.
    /// </summary>
    Follow = Normal,
}
/// <summary>
/// Values are bit flags, so Top | Bottom (3) marks both edges.
/// </summary>
[System.Flags]
public enum ESharpData //出刃面
{
    Top = 1,
    Bottom = 2,
}
[System.Serializable]
public class Step //关卡步骤
{
    public EGamePhase m_phase; //关卡阶段
    public EOperateFace m_face; //操作刀柄面
    public AnimationCurve m_toolCurve; //工具曲线
    public bool m_toolMirror; //是否镜像
    public float m_sharpWidth; //开刃结余
    public Vector3 m_toolScale = Vector3.one;
    public float m_cameraHeight = 3f;
    public float[] m_values; //磨制路径
    public System.Action onStepUpdateAction;

    private int m_finishCount; //开刃完成开刃数
    private int m_curCount; //当前完成最大开刃数
    private float m_finishValue; //完成磨制度
    private float m_curValue; //当前磨制度

    public int FinishCount
    {
        get => m_finishCount;
        set => m_finishCount = value;
    }
    public int CurCount
    {
        get => m_curCount;
        set => m_curCount = value;
    }
    public float FinishValue
    {
        get => m_finishValue;
        set => m_finishValue = value;
    }
    public float CurValue
    {
        get => m_curValue;
        set
        {
            float oldValue = m_curValue;
            m_curValue = value;
            // Only a change larger than 0.01 notifies listeners, so going from 0.50 to 0.505 is
            // stored silently. Each write compares with the last stored value, so a run of tiny
            // writes never fires.
            if (Mathf.Abs(oldValue - m_curValue) > 0.01f) onStepUpdateAction?.Invoke();
        }
    }

    /// <summary>
    /// 获取当前操作进度
    /// </summary>
    public float GetProgress()
    {
        switch (m_phase)
        {
            case EGamePhase.Grinder:
                // Ratio of the ground amount to the target, e.g. 3 / 12 = 0.25. It is not clamped,
                // and it is 0 when no target is set instead of dividing by zero.
                return m_finishValue == 0 ? 0 : m_curValue / m_finishValue;
            case EGamePhase.Sharp:
                // The float cast avoids integer division, so 2 of 4 edges gives 0.5, not 0.
                return m_finishCount == 0 ? 0 : (float)m_curCount / m_finishCount;
        }
        // Revamp, and any other phase, reports 0.
        return 0;
    }
    /// <summary>
    /// 重置该步骤
    /// </summary>
    public void Reset()
    {
        m_finishValue = m_curValue = 0;
        m_finishCount = m_curCount = 0;
        // Listeners are dropped as well, so anything watching this step must subscribe again after
        // a reset.
        onStepUpdateAction = null;
    }
    public Step Clone()
    {
        AnimationCurve curve = new AnimationCurve();
        for (int i = 0; i < m_toolCurve.keys.Length; i++)
        {
            curve.AddKey(m_toolCurve.keys[i]);
        }
        // m_values, the counters and the listener are not copied, so the clone starts with no path
        // and zero progress.
        return new Step()
        {
            m_cameraHeight = m_cameraHeight,
            m_phase = m_phase,
            m_face = m_face,
            m_toolScale = m_toolScale,
            m_toolCurve = curve,
            m_toolMirror = m_toolMirror,
            m_sharpWidth = m_sharpWidth
        };
    }
}
public class StepData : MonoBehaviour
{
    [Header("最终武器偏移")]
    public Vector3 m_finalPointOffset;
    [Header("光圈出现位置")]
    public Vector3 m_finalInkRingPointPhase1;
    public Vector3 m_finalInkRingPointPhase2;
    [Header("最终面向")]
    public Vector3 m_finalAnglePhase1 = new Vector3(-90, 0, 90);
    public Vector3 m_finalAnglePhase2 = new Vector3(90, 0, 0);
    [Header("最终FOV")]
    public float m_finalFovPhase1 = 75;
    public float m_finalFovPhase2 = 90;
    [Header("剑柄出现方向")]
    public Vector3 m_handleAppearDir = Vector3.back;
    [Space]
    public bool m_haveAHead = true; //是否最终形态有一个面
    public Vector2Int m_vertexBound = new Vector2Int(-1, -1);//顶点有效区间
    public List<Step> m_stepList = new List<Step>();
    public float m_defaultCameraHeight = 3f;
}
