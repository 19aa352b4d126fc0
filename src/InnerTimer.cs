/*
 * Runs two schedules side by side: timers due at a millisecond time and tasks due at an update
 * count, each in its own heap. Update drives both heaps and then advances the clocks. A single
 * sequence counter issues ids for both kinds, and per-owner id lists allow removing every task of
 * one object at once; these lists are pruned only by the removal calls here.
 */
using System;
using System.Collections.Generic;

public class InnerTimer
{
    /// <summary>
    /// The due order for timers is milliseconds summed from Update's deltaTime since construction.
    /// </summary>
    AsyncTaskHeap m_timerTaskHeap;
    AsyncTaskHeap m_frameTaskHeap;

    // FOR Remove by object
    Dictionary<object, List<int>> m_timerSeqDic;
    Dictionary<object, List<int>> m_frameSeqDic;

    /// <summary>
    /// Shared by both heaps and pre-incremented, so the first id is 1 and 0 can stand for no task.
    /// </summary>
    private int m_currentSequence;
    private int m_curTime;  // ms
    private int m_curFrame;
    public InnerTimer()
    {
        m_timerTaskHeap = new AsyncTaskHeap();
        m_frameTaskHeap = new AsyncTaskHeap();

        m_timerSeqDic = new Dictionary<object, List<int>>();
        m_frameSeqDic = new Dictionary<object, List<int>>();
    }

    public void Update(float deltaTime)
    {
        // The heaps see the clocks from before this update's delta is added; a deltaTime of 0.0167
        // adds 16 ms because the cast truncates.
        m_timerTaskHeap.Update(m_curTime);
        m_frameTaskHeap.Update(m_curFrame);

        m_curTime += (int)(deltaTime * 1000);
        ++m_curFrame;
    }



    /// <summary>
    /// obj must not be null: it is the dictionary key used by RemoveTimersByObject.
    /// </summary>
    public int AddTimer(int time, int loop, Action<int> onTimeUpHandler, object obj)
    {
        // This limit counts distinct owners, not timers.
        HDebug.Assert(m_timerSeqDic.Count <= 20, "Dic的key过多");
        HDebug.Assert(obj != null, "obj 不能为null");

        ++m_currentSequence;
        m_timerTaskHeap.push(new AsyncTaskBase(m_curTime, time, loop, m_currentSequence, onTimeUpHandler, obj));

        if (!m_timerSeqDic.ContainsKey(obj))
        {
            m_timerSeqDic.Add(obj, new List<int>());
        }

        m_timerSeqDic[obj].Add(m_currentSequence);
        return m_currentSequence;
    }

    public void RemoveTimer(int sequence, bool bInvoke = false)
    {
        var task = m_timerTaskHeap.Remove(sequence, bInvoke);
        if (task != null)
        {
            List<int> sequenceList = null;
            if (m_timerSeqDic.TryGetValue(task.GetBelongObj(), out sequenceList))
            {
                // The owner's key stays even when its list empties, so it still counts toward the
                // owner limit.
                sequenceList.Remove(sequence);
            }
        }
    }

    public void RemoveTimer(ref int sequence, bool bInvoke = false)
    {
        // Skips ids of 0 or below and zeroes the caller's variable, so repeated calls do nothing.
        if (sequence > 0)
        {
            RemoveTimer(sequence, bInvoke);
            sequence = 0;
        }
    }

    public void RemoveTimersByObject(object obj, bool bInvoke = false)
    {
        List<int> sequencelist = null;
        if (m_timerSeqDic.TryGetValue(obj, out sequencelist))
        {
            for (int i = 0; i < sequencelist.Count; ++i)
            {
                // The list can hold ids that already finished, since finishing does not prune it;
                // the heap is asked to remove them anyway.
                m_timerTaskHeap.Remove(sequencelist[i], bInvoke);
            }
            m_timerSeqDic.Remove(obj);
        }

        else
        {
            HDebug.Log("未能移除任何timer, 对应obj的所有timer已经移除。");
        }
    }


    public void RemoveAllTimer()
    {
        m_timerSeqDic.Clear();
        m_timerTaskHeap.Clear();
    }




    public int AddFrameTask(int intervalFrame, int loop, Action<int> callback, object obj)
    {
        // Unlike timers, frame tasks must have an interval of at least one update.
        HDebug.Assert(intervalFrame > 0, "delayFrame 小于等于0");
        HDebug.Assert(m_frameSeqDic.Count <= 20, "Dic的key过多");
        HDebug.Assert(obj != null, "obj 不能为null");


        ++m_currentSequence;

        // Added at frame 10 with interval 3, the task is first due at order 13.
        m_frameTaskHeap.push(new AsyncTaskBase(m_curFrame, intervalFrame, loop, m_currentSequence, callback, obj));

        if (m_frameSeqDic.ContainsKey(obj))
        {
            m_frameSeqDic[obj].Add(m_currentSequence);
        }

        else
        {
            m_frameSeqDic.Add(obj, new List<int>());
            m_frameSeqDic[obj].Add(m_currentSequence);
        }

        return m_currentSequence;
    }

    public void RemoveFrameTask(int taskSeq, bool bInvoke = false)
    {
        var task = m_frameTaskHeap.Remove(taskSeq, bInvoke);
        if (task != null)
        {
            List<int> sequenceList = null;
            if (m_frameSeqDic.TryGetValue(task.GetBelongObj(), out sequenceList))
            {
                sequenceList.Remove(taskSeq);
            }
        }
    }

    public void RemoveFrameTasksByObject(object obj, bool bInvoke = false)
    {
        List<int> sequencelist = null;
        if (m_frameSeqDic.TryGetValue(obj, out sequencelist))
        {
            for (int i = 0; i < sequencelist.Count; ++i)
            {
                m_frameTaskHeap.Remove(sequencelist[i], bInvoke);
            }

            m_frameSeqDic.Remove(obj);
        }

        else
        {
            HDebug.Log("未能移除任何AsyncTask, 对应obj的所有AsyncTask已经移除。");
        }
    }


    public void RemoveAllAsyncTask()
    {
        m_frameSeqDic.Clear();
        m_frameTaskHeap.Clear();
    }

}
