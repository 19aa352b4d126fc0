/// <summary>
/// Extension methods that give any ITimerManager the timer and frame-task calls by forwarding each
/// one to the InnerTimer it returns, so each manager's calls reach its own schedule.
/// </summary>
public static class InnerTimerHelper
{
    public static void Update(this ITimerManager @this, float deltaTime)
    {
        @this.GetInnerTimer().Update(deltaTime);
    }

    // ms
    public static int AddTimer(this ITimerManager @this, int time, System.Action<int> onTimeUpHandler, object obj)
    {
        // Loop 1 is a single run: the task's first CheckFinished reports it done.
        return @this.GetInnerTimer().AddTimer(time, 1, onTimeUpHandler, obj);
    }

    // ms
    public static int AddTimer(this ITimerManager @this, int time, int loop, System.Action<int> onTimeUpHandler, object obj)
    {
        // time is in milliseconds; loop -1 repeats until removed by id, by owner or by
        // RemoveAllTimer.
        return @this.GetInnerTimer().AddTimer(time, loop, onTimeUpHandler, obj);
    }

    public static void RemoveTimer(this ITimerManager @this, int sequence, bool bInvoke = false)
    {
        @this.GetInnerTimer().RemoveTimer(sequence, bInvoke);
    }

    public static void RemoveTimer(this ITimerManager @this, ref int sequence, bool bInvoke = false)
    {
        // Zeroes the caller's stored id after removal, so a second call is a no-op.
        @this.GetInnerTimer().RemoveTimer(ref sequence, bInvoke);
    }

    public static void RemoveTimerByObject(this ITimerManager @this, object obj, bool bInvoke = false)
    {
        // Drops every timer id recorded for obj.
        @this.GetInnerTimer().RemoveTimersByObject(obj, bInvoke);
    }
    public static void RemoveAllTimer(this ITimerManager @this)
    {
        @this.GetInnerTimer().RemoveAllTimer();
    }


    public static int AddFrameTask(this ITimerManager @this, int intervalFrame, System.Action<int> callback, object obj)
    {
        // intervalFrame counts Update calls on this manager's timer, not rendered frames, and must
        // be above 0.
        return @this.GetInnerTimer().AddFrameTask(intervalFrame, 1, callback, obj);
    }

    public static int AddFrameTask(this ITimerManager @this, int intervalFrame, int loop, System.Action<int> callback, object obj)
    {
        return @this.GetInnerTimer().AddFrameTask(intervalFrame, loop, callback, obj);
    }

    public static void RemoveFrameTask(this ITimerManager @this, int taskSeq, bool bInvoke = false)
    {
        @this.GetInnerTimer().RemoveFrameTask(taskSeq, bInvoke);
    }

    public static void RemoveFrameTasksByObject(this ITimerManager @this, object obj, bool bInvoke = false)
    {
        @this.GetInnerTimer().RemoveFrameTasksByObject(obj, bInvoke);
    }

    public static void RemoveAllAsyncTask(this ITimerManager @this)
    {
        @this.GetInnerTimer().RemoveAllAsyncTask();
    }

}
