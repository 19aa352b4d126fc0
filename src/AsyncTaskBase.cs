/// <summary>
/// A scheduled callback kept in a task heap: it holds its next due order, the step between runs, a
/// run count (-1 repeats forever) and an owner object, and Invoke hands the sequence number to the
/// callback.
/// </summary>
public class AsyncTaskBase : IPriorityItem
{
 	int m_orderTime;//顺序时间，指的是时间或者帧数，时间就是绝对时间
    public int GetOrder()
    {
        return m_orderTime;
    }

    private int m_intervalTime;
    int m_sequence;
    public int GetSequence()
    {
        return m_sequence;
    }

    /// <summary>
    /// 循环次数,-1表示无限循环
    /// </summary>
    int m_loopTime;

    /// <summary>
    /// 异步回调
    /// </summary>
    System.Action<int> onTaskCallback;


    object m_belongObj;

    public object GetBelongObj()
    {
        return m_belongObj;
    }

    public AsyncTaskBase(int curTime, int intervalTime, int loop, int seq, System.Action<int> callback, object belongObj)
    {
        // Created at 500 with interval 200, the first due order is 700.
        m_orderTime = curTime + intervalTime;
        m_intervalTime = intervalTime;
        m_loopTime = loop;
        m_sequence = seq;
        onTaskCallback = callback;
        m_belongObj = belongObj;
    }



	public virtual void Invoke()
    {
        if (onTaskCallback != null)
        {
			onTaskCallback.Invoke(m_sequence);
        }
    }

    public bool CheckFinished()
    {
        // With loop 3, successive calls return false, false, true; each false also moves the order
        // one interval later.
        if (m_loopTime == 1)
        {
            return true;
        }

        if (m_loopTime != -1)
        {
            --m_loopTime;
        }

        m_orderTime += m_intervalTime;
        return false;
    }
}
