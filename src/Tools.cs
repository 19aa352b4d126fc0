/*
 * Three independent helpers: a countdown timer driven by the caller's deltaTime, shared clocks
 * that tick on real time, and a generic tree whose children are keyed by integer. TimeClock
 * instances are cached by rate and read Unity's real time and frame counter, so all callers at one
 * rate share a result within a frame.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 简易定时器
/// </summary>
public class SimpleTimer
{
    /// <summary>
    /// 计时器
    /// </summary>
    private float m_timer;
    /// <summary>
    /// 周期
    /// </summary>
    private float m_time;

    public SimpleTimer(float time)
    {
        m_time = m_timer = time;
    }

    /// <summary>
    /// Counts down by deltaTime and refills to the full period on reaching zero, dropping any
    /// overshoot. Example: with a period of 1, two calls of 0.6 return false and then true, and the
    /// next countdown starts from 1 again.
    /// </summary>
    public bool IsTimeUp(float deltaTime)
    {
        m_timer -= deltaTime;
        if (m_timer <= 0)
        {
            m_timer = m_time;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 重置
    /// </summary>
    /// <param name="timeUp">是否立刻触发</param>
    public void Reset(bool timeUp)
    {
        if (timeUp)
        {
            // With 0 left, the next IsTimeUp call fires even with a deltaTime of 0.
            m_timer = 0;
        }
        else
        {
            m_timer = m_time;
        }
    }
}

public class TimeClock
{
    private static readonly Dictionary<int, TimeClock> s_timeClockMap = new Dictionary<int, TimeClock>();

    private readonly float m_countPerSecond;

    private int m_lastTime;
    private int m_validTick = -1;

    private TimeClock(float count)
    {
        m_countPerSecond = count;
    }

    /// <summary>
    /// Splits real time into units of 1/count seconds and fires when the unit index changes to an
    /// even number. Example: count 2 changes the index every 0.5 s, so it fires about once a
    /// second. After it fires, every further call in the same frame also returns true.
    /// </summary>
    public bool IsTimeUp()
    {
        if (Time.frameCount == m_validTick)
        {
            return true;
        }

        var result = (int) (Time.realtimeSinceStartup * m_countPerSecond);
        var isTimeUp = m_lastTime != result && result % 2 == 0;
        if (isTimeUp)
        {
            m_validTick = Time.frameCount;
        }

        m_lastTime = result;
        return isTimeUp;
    }

    public static TimeClock GetClock(float count)
    {
        // Rates are keyed by count times 1000, truncated, so callers passing the same count share
        // one clock.
        var key = (int) (count * 1000);
        TimeClock tc;
        if (!s_timeClockMap.TryGetValue(key, out tc))
        {
            tc = new TimeClock(count);
            s_timeClockMap.Add(key, tc);
        }

        return tc;
    }
}

public class NTree<T>
{
    public NTree(T data, NTree<T> parent)
    {
        this.Data = data;
        this.Parent = parent;
        this.Children = new Dictionary<int, NTree<T>>();
    }

    public T Data { get; set; }
    public NTree<T> Parent { get; }
    public Dictionary<int, NTree<T>> Children { get; }
    public int Count => Children.Count;

    /// <summary>
    /// Returns null when no child has this key.
    /// </summary>
    public NTree<T> this[int type]
    {
        get
        {
            NTree<T> value;
            Children.TryGetValue(type, out value);
            return value;
        }
    }

    public bool ContainsType(int type)
    {
        return Children.ContainsKey(type);
    }

    /// <summary>
    /// An existing child keeps its subtree and only its Data is replaced, whereas AddTree always
    /// puts a fresh empty node in the slot, discarding any previous subtree.
    /// </summary>
    public NTree<T> GetOrAddTree(int type, T data)
    {
        if (ContainsType(type))
        {
            Children[type].Data = data;
            return Children[type];
        }

        var node = new NTree<T>(data, this);
        Children[type] = node;
        return node;
    }

    public NTree<T> AddTree(int type, T data)
    {
        var node = new NTree<T>(data, this);
        Children[type] = node;
        return node;
    }

    public void Clear()
    {
        Children.Clear();
    }
}
