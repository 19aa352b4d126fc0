/*
 * Tests exercise timer managers and the SimpleTimer and TimeClock helpers. The managers are shared
 * singletons, so each test clears them first. Time is advanced by calling Update with seconds,
 * while delays are given in milliseconds. A timer fires once by default, fires the given number of
 * times when a count is passed, and repeats until removed when the count is -1.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TimerTests
{
    [Fact]
    public void TimersRunOnceLoopAndForever()
    {
        var timers = GameTimerManager.Instance;
        timers.RemoveAllTimer();
        var owner = new object();
        var fired = new List<string>();
        timers.AddTimer(100, s => fired.Add("once"), owner);
        timers.AddTimer(50, 3, s => fired.Add("loop"), owner);
        var forever = timers.AddTimer(200, -1, s => fired.Add("forever"), owner);

        // Twelve updates of 0.1 s total 1.2 s. The 50 ms timer is due first, so "loop" is expected
        // to be the first entry recorded.
        for (var i = 0; i < 12; i++)
        {
            timers.Update(0.1f);
        }
        Assert.Equal(1, fired.FindAll(f => f == "once").Count);
        Assert.Equal(3, fired.FindAll(f => f == "loop").Count);
        Assert.Equal(5, fired.FindAll(f => f == "forever").Count);
        Assert.Equal("loop", fired[0]);

        // The sequence is passed by ref and is expected to be zeroed, so the caller's variable no
        // longer holds a live id.
        timers.RemoveTimer(ref forever);
        Assert.Equal(0, forever);
        timers.Update(0.5f);
        timers.Update(0.5f);
        Assert.Equal(5, fired.FindAll(f => f == "forever").Count);
    }

    [Fact]
    public void RepeatingTimersRemovedFromTheirOwnCallbackRunNoMore()
    {
        var timers = GameTimerManager.Instance;
        timers.RemoveAllTimer();
        var owner = new object();
        var runs = 0;
        var byOwner = 0;
        var forever = 0;
        // The id is assigned before the first Update, so the callback's captured variable removes
        // this very timer on its third run.
        forever = timers.AddTimer(10, -1, s => { if (++runs == 3) timers.RemoveTimer(ref forever); }, owner);
        var other = new object();
        // Removing by owner from inside its own callback is expected to stop the timer after one
        // of its five runs.
        timers.AddTimer(10, 5, s => { byOwner++; timers.RemoveTimerByObject(other); }, other);

        for (var i = 0; i < 60; i++)
        {
            timers.Update(0.1f);
        }
        Assert.Equal(3, runs);
        Assert.Equal(1, byOwner);
    }

    [Fact]
    public void TimersAndFrameTasksAreRemovedBySequenceAndOwner()
    {
        var timers = NetworkTimerManager.Instance;
        timers.RemoveAllTimer();
        timers.RemoveAllAsyncTask();
        var owner = new object();
        var fired = new List<int>();
        // Passing true is expected to run the callback once, with its sequence, as the timer is
        // removed.
        var seq = timers.AddTimer(1000, s => fired.Add(s), owner);
        timers.RemoveTimer(seq, true);
        Assert.Equal(new[] { seq }, fired);

        timers.AddTimer(10, 5, s => fired.Add(-1), owner);
        timers.AddFrameTask(2, 2, s => fired.Add(s), owner);
        var other = timers.AddFrameTask(1, s => fired.Add(-2), new object());
        // Removing by owner is expected to remove only its timers; the owner's frame task survives
        // and fires twice over the next four updates.
        timers.RemoveTimerByObject(owner);
        timers.RemoveFrameTask(other);
        timers.Update(0.1f);
        timers.Update(0.1f);
        timers.Update(0.1f);
        timers.Update(0.1f);
        Assert.Equal(2, fired.Count);
        Assert.DoesNotContain(-1, fired);
        Assert.DoesNotContain(-2, fired);

        // Removing frame tasks with true is expected to run the remaining task once more, which
        // brings the count to 3.
        timers.RemoveFrameTasksByObject(owner, true);
        Assert.Equal(3, fired.Count);
        TimerManager.Instance.AddFrameTask(1, s => fired.Add(0), owner);
        TimerManager.Instance.Update(0.1f);
        TimerManager.Instance.Update(0.1f);
        Assert.Equal(4, fired.Count);
    }

    [Fact]
    public void SimpleTimerAndTimeClock()
    {
        // The check at 5 s fires. The next check at 0.5 s does not, so the elapsed time restarts
        // after firing rather than carrying the excess over.
        var timer = new SimpleTimer(1f);
        Assert.False(timer.IsTimeUp(0.5f));
        Assert.True(timer.IsTimeUp(5f));
        Assert.False(timer.IsTimeUp(0.5f));
        timer.Reset(true);
        Assert.True(timer.IsTimeUp(0f));

        EngineLoop.Reset();
        var clock = TimeClock.GetClock(10);
        // Clocks are expected to be shared per interval, with 10.0001 resolving to the same
        // instance as 10.
        Assert.Same(clock, TimeClock.GetClock(10.0001f));
        var ups = 0;
        for (var i = 0; i < 60; i++)
        {
            EngineLoop.Step();
            if (clock.IsTimeUp())
            {
                ups++;
                // A second check within the same step is expected to still report time up.
                Assert.True(clock.IsTimeUp());
            }
        }
        Assert.InRange(ups, 4, 6);
    }
}
