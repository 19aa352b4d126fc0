using System;
using System.IO;
using HydraStatic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host. It does Unity's part and no more: builds the Start and Main scenes as their scene
/// files would, reads an input file and runs fixed-step frames until the game quits or the input ends.
/// Input, one command a line ('#' starts a comment):
///   frames N       run N frames
///   until TEXT     run frames until a log line holds TEXT (at most 3600 frames)
///   down X Y       touch begins at screen point (X, Y), then one frame; move X Y and up likewise
///   key NAME       press the key (a KeyCode name) for one frame
///   click PATH     click the active button at that object path (its neighbours' texts are printed), then one frame
///   quit           Application.Quit, then one frame
/// </summary>
public static class Program
{
    static string s_lastLog = string.Empty;
    static Vector2 s_touch;

    public static int Main(string[] args)
    {
        // A desktop player: touches come from the input file, and quitting quits.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.logMessageReceived += (text, stack, type) => s_lastLog += text + "\n";
        SceneManager.RegisterScene("Start", BuildStart);
        SceneManager.RegisterScene("Main", BuildMain);
        SceneManager.LoadSceneNow("Start");
        foreach (var raw in File.ReadAllLines(args[0]))
        {
            var line = raw.Split('#')[0].Trim();
            if (line.Length == 0)
            {
                continue;
            }
            if (!Run(line.Split(' ', 2)))
            {
                Console.WriteLine($"input stopped at: {line}");
                return 1;
            }
            if (Application.isQuitRequested)
            {
                Console.WriteLine("quit");
                return 0;
            }
        }
        Console.WriteLine("input ended");
        return 0;
    }

    static bool Run(string[] cmd)
    {
        var arg = cmd.Length > 1 ? cmd[1] : string.Empty;
        switch (cmd[0])
        {
            case "frames":
                for (var i = int.Parse(arg); i > 0; i--)
                {
                    EngineLoop.Step();
                }
                return true;
            case "until":
                s_lastLog = string.Empty;
                for (var i = 0; i < 3600 && !s_lastLog.Contains(arg); i++)
                {
                    EngineLoop.Step();
                }
                return s_lastLog.Contains(arg);
            case "down":
            case "move":
            case "up":
                if (cmd[0] != "up")
                {
                    var xy = arg.Split(' ');
                    s_touch = new Vector2(float.Parse(xy[0]), float.Parse(xy[1]));
                }
                var phase = cmd[0] == "down" ? TouchPhase.Began : cmd[0] == "move" ? TouchPhase.Moved : TouchPhase.Ended;
                Input.SetTouches(new Touch { position = s_touch, phase = phase });
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(arg));
                break;
            case "click":
                var button = GameObject.Find(arg)?.GetComponent<Button>();
                if (button == null)
                {
                    return false;
                }
                // Shows what the player read before clicking: the texts beside the button.
                var texts = button.transform.parent.GetComponentsInChildren<Text>();
                Console.WriteLine($"click {arg}: " + string.Join(" | ", Array.ConvertAll(texts, t => t.text)));
                button.onClick.Invoke();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                return false;
        }
        EngineLoop.Step();
        return true;
    }

    /// <summary>
    /// Makes the object at path under parent (and the objects on the way), with the given components.
    /// </summary>
    static GameObject Node(Transform parent, string path, params Type[] components)
    {
        foreach (var name in path.Split('/'))
        {
            var child = parent == null ? null : parent.Find(name);
            parent = child != null ? child : new GameObject(name).transform.SetParentChain(parent);
        }
        foreach (var type in components)
        {
            parent.gameObject.AddComponent(type);
        }
        return parent.gameObject;
    }

    static Transform SetParentChain(this Transform child, Transform parent)
    {
        child.SetParent(parent, false);
        return child;
    }

    public static void BuildStart()
    {
        var tip = Node(null, "StaticMessageTip");
        Node(tip.transform, "MessageBox/Msg", typeof(Text));
        Node(tip.transform, "MessageBox/MessageButton", typeof(Button));
        Node(tip.transform, "MessageBox/MessageButton/Text", typeof(Text));
        tip.transform.Find("MessageBox").gameObject.SetActive(false);
        tip.AddComponent<StaticMessageTip>();
        var sdk = new GameObject("SDKHandler").AddComponent<SDKHandler>();

        // The selector's fields are set before it wakes, as a scene file sets them.
        var root = new GameObject("HydraServerSelector");
        root.SetActive(false);
        foreach (var bar in new[] { "UpdateProgress", "LoadingProgress" })
        {
            Node(root.transform, bar + "/Slider", typeof(Slider));
            Node(root.transform, bar + "/Slider/Fill Area/Fill/LoadingHeadPos");
            Node(root.transform, bar + "/Slider/LoadingMan");
        }
        Node(root.transform, "UpdateProgress/Slider/TotalText", typeof(Text));
        Node(root.transform, "UpdateProgress/UpdateText", typeof(Text));
        Node(root.transform, "LoadingProgress/Slider/LoadingText", typeof(Text));
        Node(root.transform, "LoadingProgress/Slider/NoticeText", typeof(Text));
        Node(root.transform, "WaitText", typeof(Text));
        var selector = root.AddComponent<HydraServerSelector>();
        SetField(selector, "m_messageTip", tip.GetComponent<StaticMessageTip>());
        SetField(selector, "m_sdkHandler", sdk);
        root.SetActive(true);
    }

    static void SetField(object target, string name, object value)
    {
        target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }

    public static void BuildMain()
    {
        var camera = Node(null, "Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 3, 0.7f);
        camera.transform.eulerAngles = new Vector3(90, 0, 0);
        Node(camera.transform, "Character Camera", typeof(Camera), typeof(CharacterPostRender));
        Node(null, "Environment/Terrain");
        var surface = Node(null, "DragSurface", typeof(BoxCollider));
        surface.layer = 31;
        surface.GetComponent<BoxCollider>().size = new Vector3(20, 0.01f, 20);
        Node(null, "HydraCreator", typeof(HydraCreator));
    }
}
