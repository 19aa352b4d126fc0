/// <summary>
/// Timers on scaled and on unscaled time, each ticked with its own delta.
/// </summary>
public class TimerMgr : SingletonStatic<TimerMgr>
{
    readonly InnerTimer m_scaleTimer = new InnerTimer();
    readonly InnerTimer m_unScaleTimer = new InnerTimer();

    public void ScaleTick(float deltaTime)
    {
        m_scaleTimer.Update(deltaTime);
    }

    public void UnScaleTick(float unscaledDeltaTime)
    {
        m_unScaleTimer.Update(unscaledDeltaTime);
    }
}
