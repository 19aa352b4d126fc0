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
        Assert.False(manager.ExhibitSwordData.gameObject.activeSelf);
        Assert.Equal(0.95f, manager.SwordData.SwordLength, 3);
        Assert.Equal(2, manager.Steps.Count);
        Assert.Equal(EGamePhase.Grinder, manager.GamePhase);
        Assert.False(manager.Starting);
        Assert.True(MainScene.RunUntil(() => manager.Starting));
        Assert.Equal(new[] { manager.Steps[0] }, started);
        Assert.Equal(0.3f, manager.CurrentTool.Size.x, 4);
    }
}

public class GameplayFlowTests
{
    public static GameManager Grind(List<string> events)
    {
        var manager = MainScene.Build();
        manager.onFinishStepEvent += (last, next) => events.Add("finish");
        manager.onStartStepEvent += step => events.Add("start " + step.m_phase);
        manager.onFailEvent += () => events.Add("fail");
        manager.onDiffIndicateEvent += score => events.Add("diff");
        manager.Start(1);
        MainScene.RunUntil(() => manager.Starting);
        MainScene.DragTool(manager, new Vector3(0, 0, 0.4f), new Vector3(-0.8f, 0, 0.4f), new Vector3(0.8f, 0, 0.4f));
        return manager;
    }

    [Fact]
    public void GrindingToTheTargetDepthEndsTheStep()
    {
        var events = new List<string>();
        var manager = Grind(events);
        var grind = manager.Steps[0];
        Assert.True(grind.GetProgress() >= 0.95f, "progress " + grind.GetProgress());
        Assert.True(MainScene.RunUntil(() => manager.StepIndex == 1 && manager.Starting));
        Assert.Equal(new[] { "start Grinder", "finish", "start Sharp" }, events);
    }
}
