using System.Collections.Generic;

public interface IPriorityItem
{
    int GetOrder();
}

/// <summary>
/// Min-heap of tasks by due point; tasks with the same due point run in the order they were pushed.
/// </summary>
public class AsyncTaskHeap
{
    readonly List<AsyncTaskBase> m_items = new List<AsyncTaskBase>();
    AsyncTaskBase m_running; // out of the heap while it runs; Remove or Clear drops it

    public void push(AsyncTaskBase task)
    {
        m_items.Add(task);
        SiftUp(m_items.Count - 1);
    }

    /// <summary>
    /// Runs every task due at or before now; looping ones go back in at their next due point.
    /// </summary>
    public void Update(int now)
    {
        while (m_items.Count > 0 && m_items[0].GetOrder() <= now)
        {
            var task = Pop();
            m_running = task;
            task.Invoke();
            if (m_running == task && !task.CheckFinished())
            {
                push(task);
            }
            m_running = null;
        }
    }

    /// <summary>
    /// Returns the removed task, or null when no task has that sequence.
    /// </summary>
    public AsyncTaskBase Remove(int sequence, bool bInvoke)
    {
        var index = m_items.FindIndex(t => t.GetSequence() == sequence);
        if (index < 0)
        {
            var running = m_running;
            if (running == null || running.GetSequence() != sequence)
            {
                return null;
            }
            m_running = null;
            return running;
        }

        var task = m_items[index];
        if (bInvoke)
        {
            task.Invoke();
        }

        // Invoke may have changed the heap, so look the task up again before taking it out.
        index = m_items.IndexOf(task);
        if (index >= 0)
        {
            RemoveAt(index);
        }
        return task;
    }

    public void Clear()
    {
        m_items.Clear();
        m_running = null;
    }

    AsyncTaskBase Pop()
    {
        var top = m_items[0];
        RemoveAt(0);
        return top;
    }

    void RemoveAt(int index)
    {
        var last = m_items.Count - 1;
        m_items[index] = m_items[last];
        m_items.RemoveAt(last);
        if (index < m_items.Count)
        {
            SiftDown(index);
            SiftUp(index);
        }
    }

    bool Before(AsyncTaskBase a, AsyncTaskBase b)
    {
        return a.GetOrder() != b.GetOrder() ? a.GetOrder() < b.GetOrder() : a.GetSequence() < b.GetSequence();
    }

    void SiftUp(int i)
    {
        while (i > 0)
        {
            var parent = (i - 1) / 2;
            if (!Before(m_items[i], m_items[parent]))
            {
                break;
            }
            Swap(i, parent);
            i = parent;
        }
    }

    void SiftDown(int i)
    {
        while (true)
        {
            var left = i * 2 + 1;
            var right = left + 1;
            var min = i;
            if (left < m_items.Count && Before(m_items[left], m_items[min]))
            {
                min = left;
            }
            if (right < m_items.Count && Before(m_items[right], m_items[min]))
            {
                min = right;
            }
            if (min == i)
            {
                break;
            }
            Swap(i, min);
            i = min;
        }
    }

    void Swap(int a, int b)
    {
        var t = m_items[a];
        m_items[a] = m_items[b];
        m_items[b] = t;
    }
}
