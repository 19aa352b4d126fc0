/*
 * Three singletons each own a separate InnerTimer and expose it only through an explicit
 * ITimerManager implementation, which the extension methods use.
 */
using UnityEngine;

public interface ITimerManager
{
    InnerTimer GetInnerTimer();
}

public class GameTimerManager : SingletonStatic<GameTimerManager>, ITimerManager
{
    InnerTimer inner = new InnerTimer();

    /// <summary>
    /// Reachable only through an ITimerManager reference, so callers go through the extension
    /// methods.
    /// </summary>
    InnerTimer ITimerManager.GetInnerTimer()
    {
        return inner;
    }
}

public class TimerManager:SingletonStatic<TimerManager>,ITimerManager
{    
    InnerTimer inner = new InnerTimer();
    InnerTimer ITimerManager.GetInnerTimer()
    {
        return inner;
    }
}


public class NetworkTimerManager : SingletonStatic<NetworkTimerManager>, ITimerManager
{
    InnerTimer inner = new InnerTimer();
    InnerTimer ITimerManager.GetInnerTimer()
    {
        return inner;
    }
}
