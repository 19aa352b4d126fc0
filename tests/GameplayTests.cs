/*
 * Plays stage 1 in a built scene. Each test makes a fresh GameManager with MainScene.Build,
 * subscribes to its events, calls Start(1), and advances frames with RunUntil until Starting is
 * true before it drags tools or presses keys. GameplayFlowTests.Grind takes a run through the
 * grinder step, and GameplayEndTests.Sharpen continues it through the sharpening step, so later
 * tests start where those end. Between them the tests cover step order, the score and its complete
 * or fail result, breaking the blade, restart, shutdown and the debug keys.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void StartPreparesBladesToolsAndFirstStep()
    {
        var manager = MainScene.Build();
        var started = new List<Step>();
        manager.onStartStepEvent += started.Add;
        manager.Start(1);
        Assert.Equal("ExhibitSword", manager.ExhibitSwordData.gameObject.name);
        // The exhibit sword exists under its name from Start on, but it stays inactive.
        Assert.False(manager.ExhibitSwordData.gameObject.activeSelf);
        Assert.Equal(0.95f, manager.SwordData.SwordLength, 3);
        Assert.Equal(2, manager.Steps.Count);
        Assert.Equal(EGamePhase.Grinder, manager.GamePhase);
        // Start alone does not begin the step: Starting and the first start event arrive only
        // after frames run.
        Assert.False(manager.Starting);
        Assert.True(MainScene.RunUntil(() => manager.Starting));
        Assert.Equal(new[] { manager.Steps[0] }, started);
        // The first step's tool is 0.3 wide.
        Assert.Equal(0.3f, manager.CurrentTool.Size.x, 4);
    }
}

public class GameplayFlowTests
{
    public static GameManager Grind(List<string> events)
    {
        var manager = MainScene.Build();
        // Handlers are added before Start so the first step's start event is recorded as well.
        manager.onFinishStepEvent += (last, next) => events.Add("finish");
        manager.onStartStepEvent += step => events.Add("start " + step.m_phase);
        manager.onFailEvent += () => events.Add("fail");
        manager.onDiffIndicateEvent += score => events.Add("diff");
        manager.Start(1);
        MainScene.RunUntil(() => manager.Starting);
        // The tool goes from the middle to both ends across the blade at z 0.1, which is enough to
        // finish the grinder step.
        MainScene.DragTool(manager, new Vector3(0, 0, 0.1f), new Vector3(-0.8f, 0, 0.1f), new Vector3(0.8f, 0, 0.1f));
        return manager;
    }

    [Fact]
    public void GrindingToTheTargetDepthEndsTheStep()
    {
        var events = new List<string>();
        var manager = Grind(events);
        var grind = manager.Steps[0];
        Assert.True(grind.GetProgress() >= 0.95f, "progress " + grind.GetProgress());
        // The next step begins only after more frames, so the test waits for step 1 to be
        // Starting.
        Assert.True(MainScene.RunUntil(() => manager.StepIndex == 1 && manager.Starting));
        // No fail or diff events appear between the steps, only the finish of the grinder and the
        // start of Sharp.
        Assert.Equal(new[] { "start Grinder", "finish", "start Sharp" }, events);
    }
}

public class GameplayEndTests
{
    public static GameManager Sharpen(List<string> events)
    {
        var manager = GameplayFlowTests.Grind(events);
        MainScene.RunUntil(() => manager.StepIndex == 1 && manager.Starting);
        // A single stroke from z 0.6 to z -0.6 covers every edge node of the sharp step.
        MainScene.DragTool(manager, new Vector3(0, 0, 0.6f), new Vector3(0, 0, -0.6f));
        return manager;
    }

    [Fact]
    public void SweepingTheStoneSharpensEveryEdgeNode()
    {
        var events = new List<string>();
        var manager = Sharpen(events);
        var sharp = manager.Steps[1];
        Assert.Equal(sharp.FinishCount, sharp.CurCount);
        // Every node ends at exactly 1, the full value, and the count of done nodes reaches
        // FinishCount.
        Assert.All(sharp.m_values, v => Assert.Equal(1f, v));
        // After the last step the diff indicator is raised a few frames later, and the manager is
        // then Ending.
        Assert.True(MainScene.RunUntil(() => events.Contains("diff")));
        Assert.True(manager.Ending);
    }

    [Fact]
    public void AGoodScoreCompletesThroughTheInkRingDrag()
    {
        var events = new List<string>();
        var manager = Sharpen(events);
        float score = 0;
        // This handler is added after sharpening, so it keeps the score that the diff indicator
        // raises later.
        manager.onDiffIndicateEvent += s => score = s;
        manager.onCompleteEvent += s => events.Add("complete");
        manager.onCompleteEffectEndEvent += () => events.Add("effect end");
        MainScene.RunUntil(() => score > 0);
        Assert.InRange(score, 0.7f, 1.05f);
        // With a good score, closing the indicator raises the complete event at once.
        manager.CloseDiffIndicator();
        Assert.Contains("complete", events);
        // 300 frames give the completion effect time to reach the point where it waits for the ink
        // ring drag.
        MainScene.Frames(300);
        var finger = new Vector2(Screen.width / 2f, Screen.height / 2f);
        MainScene.Touch(finger, TouchPhase.Began);
        // The finger moves down 10 pixels each step, at most 60 times, and stops as soon as the
        // effect has ended.
        for (var i = 0; i < 60 && !events.Contains("effect end"); i++)
        {
            finger.y -= 10;
            MainScene.Touch(finger, TouchPhase.Moved);
        }
        MainScene.Touch(finger, TouchPhase.Ended);
        Assert.True(MainScene.RunUntil(() => events.Contains("effect end")));
    }
}

public class GameplayBreakTests
{
    [Fact]
    public void OverGrindingBreaksTheBladeAndAShortBladeFails()
    {
        // The grinder dragged as far up as it goes at x cuts through the whole width and the live range;
        // what is left decides the fail.
        foreach (var (x, fails) in new[] { (-0.45f, false), (0f, true) })
        {
            var manager = MainScene.Build();
            var failed = false;
            manager.onFailEvent += () => failed = true;
            manager.Start(1);
            MainScene.RunUntil(() => manager.Starting);
            // The grinder goes from z 0.7 to z -0.3 at the given x, past the blade's live range.
            MainScene.DragTool(manager, new Vector3(x, 0, 0.7f), new Vector3(x, 0, -0.3f));
            Assert.NotNull(GameObject.Find("Debris"));
            // The changed bound's y falls below the original, so the blade became shorter.
            Assert.True(manager.SwordData.ValidBound_Changed.y < manager.SwordData.ValidBound.y);
            // The cut at x -0.45 leaves enough blade and the step goes on; the cut at 0 fails and
            // stops the step.
            Assert.Equal(fails, failed);
            Assert.Equal(!fails, manager.Starting);
        }
    }
}

public class GameplayControlTests
{
    [Fact]
    public void APoorScoreFailsAtTheDiffIndicator()
    {
        var manager = MainScene.Build();
        var events = new List<string>();
        manager.onDiffIndicateEvent += s => events.Add("diff " + s);
        manager.onFailEvent += () => events.Add("fail");
        manager.Start(1);
        MainScene.RunUntil(() => manager.Starting);
        // In this test N moves on from the current step with no work done: it reaches step 1 here,
        // and at the last step it gives a score of 0.
        Input.PressKey(KeyCode.N);
        MainScene.RunUntil(() => manager.StepIndex == 1 && manager.Starting);
        Input.PressKey(KeyCode.N);
        Assert.True(MainScene.RunUntil(() => events.Count > 0));
        Assert.Equal("diff 0", events[0]);
        manager.CloseDiffIndicator();
        // A score of 0 raises fail when the indicator closes.
        Assert.Equal("fail", events[1]);
    }

    [Fact]
    public void RestartAndShutdownAndTheDebugKeys()
    {
        var events = new List<string>();
        var manager = GameplayFlowTests.Grind(events);
        manager.onCompleteEvent += s => events.Add("complete " + s);
        manager.onCompleteEffectEndEvent += () => events.Add("effect end");
        manager.onRestartEvent += step => events.Add("restart");
        manager.onShutdownEvent += () => events.Add("shutdown");
        MainScene.RunUntil(() => manager.StepIndex == 1);
        var logs = new List<string>();
        Application.logMessageReceived += (text, stack, type) => logs.Add(text);
        Input.PressKey(KeyCode.S);
        Input.PressKey(KeyCode.KeypadEnter);
        // One frame after S and keypad Enter, a number is logged and the stage completes with 0.8,
        // followed by its effect end.
        MainScene.Frames(1);
        Assert.Contains(logs, l => float.TryParse(l, out _));
        Assert.Equal(new[] { "complete 0.8", "effect end" }, events.GetRange(events.Count - 2, 2));

        // Restart returns to step 0 with the blade's changed bound and the first step's value
        // reset, and after some frames it starts again.
        manager.Restart();
        Assert.Equal(0, manager.StepIndex);
        Assert.Equal(manager.SwordData.ValidBound, manager.SwordData.ValidBound_Changed);
        Assert.Equal(0, manager.Steps[0].CurValue);
        Assert.True(MainScene.RunUntil(() => manager.Starting));
        // The step object is kept before Shutdown; it is used again below after the scene is gone.
        var sharp = manager.Steps[1];
        manager.Shutdown();
        // After Shutdown and one frame the sword data is cleared, the exhibit sword is gone, and
        // shutdown is the last event.
        MainScene.Frames(1);
        Assert.Null(manager.SwordData);
        Assert.Null(GameObject.Find("ExhibitSword"));
        Assert.Equal("shutdown", events[events.Count - 1]);
        Assert.Contains("restart", events);

        // A stage whose sharp step is on the back sharpens the bottom edge only.
        sharp.m_face = EOperateFace.StandBack;
        // The face is set back in finally so that the tests after this one see the stage's usual
        // front face even if an assert fails.
        try
        {
            manager.Start(1);
            // On the back face only the bottom edge becomes Sharp, and the top stays Normal.
            Assert.Equal(ESwordPartType.Normal, manager.SwordData.FindPart(ESwordDirection.Top).PartType);
            Assert.Equal(ESwordPartType.Sharp, manager.SwordData.FindPart(ESwordDirection.Bottom).PartType);
        }
        finally
        {
            sharp.m_face = EOperateFace.StandFront;
        }
    }
}
