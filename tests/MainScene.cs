using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Builds the Main scene's objects as the host does and drives frames, touches and the game's tick.
/// </summary>
public class MainScene : SingletonStatic<GameManager>
{
    public static GameManager Build()
    {
        ClearScene();
        var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 3, 0.7f);
        camera.transform.eulerAngles = new Vector3(90, 0, 0);
        var character = new GameObject("Character Camera", typeof(Camera), typeof(CharacterPostRender));
        character.transform.SetParent(camera.transform, false);
        new GameObject("Terrain").transform.SetParent(new GameObject("Environment").transform, false);
        var surface = new GameObject("DragSurface", typeof(BoxCollider)) { layer = 31 };
        surface.GetComponent<BoxCollider>().size = new Vector3(20, 0.01f, 20);
        ConfigTests.LoadAll();
        var manager = GameManager.Instance;
        new GameObject("Framework").AddComponent<FrameworkHolder>().StartCoroutine(Tick(manager));
        return manager;
    }

    /// <summary>
    /// An empty scene, and no game or audio manager left from an earlier one.
    /// </summary>
    public static void ClearScene()
    {
        EngineLoop.Reset();
        _instance = null;
        AudioReset.Clear();
    }

    public class AudioReset : SingletonStatic<RalriDorStatic.AudioManagerStatic>
    {
        public static void Clear() => _instance = null;
    }

    static IEnumerator Tick(GameManager manager)
    {
        while (true)
        {
            manager.Update(Time.deltaTime);
            yield return null;
        }
    }

    public static void Frames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            EngineLoop.Step();
        }
    }

    public static bool RunUntil(Func<bool> done, int maxFrames = 600)
    {
        for (var i = 0; i < maxFrames && !done(); i++)
        {
            EngineLoop.Step();
        }
        return done();
    }

    public static void Touch(Vector2 position, TouchPhase phase)
    {
        Input.SetTouches(new Touch { position = position, phase = phase });
        EngineLoop.Step();
    }

    /// <summary>
    /// Holds a finger down and steers it, frame by frame, until the current tool stands at target (x, z)
    /// or its bound stops it; the tool moves against the finger when the camera follows it.
    /// </summary>
    public static void DragTool(GameManager manager, params Vector3[] targets)
    {
        var finger = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Touch(finger, TouchPhase.Began);
        Touch(finger, TouchPhase.Stationary);
        var tool = manager.CurrentTool;
        var sign = tool.CameraFollow ? -1 : 1;
        foreach (var target in targets)
        {
            for (var i = 0; i < 400; i++)
            {
                var error = target - tool.Transform.position;
                error.y = 0;
                if (error.magnitude < 0.005f || !manager.Starting)
                {
                    break;
                }
                var step = new Vector2(error.x, error.z);
                finger += sign * 150 * (step.magnitude > 0.1f ? step.normalized * 0.1f : step);
                Touch(finger, TouchPhase.Moved);
                var rest = target - tool.Transform.position;
                rest.y = 0;
                if (rest.magnitude > error.magnitude - 0.0005f)
                {
                    break;
                }
            }
        }
        Touch(finger, TouchPhase.Ended);
        Input.SetTouches();
    }
}
