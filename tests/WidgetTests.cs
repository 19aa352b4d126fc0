/*
 * Tests for UI and effect components, driven by EngineLoop steps rather than real time. Helpers
 * build GameObject trees whose children carry the names the components look up (Content, Next,
 * SkipText, Msg, MessageButton), step frames with or without ticking TimerManager, and capture
 * error logs. Most tests start with EngineLoop.Reset so that frame counts and timing begin from
 * the same point.
 */
using System.Collections.Generic;
using RalriDor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class WidgetTests
{
    /// <summary>
    /// Passing false to SetParent keeps the child's local values, so the new node sits at its
    /// parent's origin.
    /// </summary>
    static GameObject Node(string name, Transform parent, params System.Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// These steps do not tick TimerManager, so anything waiting on its timers does not advance.
    /// </summary>
    static void Steps(int frames)
    {
        for (var i = 0; i < frames; i++)
        {
            EngineLoop.Step();
        }
    }

    // Frames that also tick the game's TimerManager, as StaticMessageTip.Update does in the game.
    static void TimedSteps(int frames)
    {
        for (var i = 0; i < frames; i++)
        {
            EngineLoop.Step();
            SingletonStatic<TimerManager>.Instance.Update(Time.deltaTime);
        }
    }

    /// <summary>
    /// Returns the text of each Error-level log raised while act runs. The handler is detached in
    /// finally, so it cannot collect logs from later code even if act throws.
    /// </summary>
    static List<string> Errors(System.Action act)
    {
        var errors = new List<string>();
        Application.LogCallback log = (text, stack, type) =>
        {
            if (type == LogType.Error)
            {
                errors.Add(text);
            }
        };
        Application.logMessageReceived += log;
        try
        {
            act();
        }
        finally
        {
            Application.logMessageReceived -= log;
        }
        return errors;
    }

    /// <summary>
    /// Clearing the timers keeps an end timer left over from an earlier test from firing here. Init
    /// is expected to empty the placeholder text and find SkipText by name.
    /// </summary>
    static (TextPrinter printer, Text text, Button next, GameObject skip) Printer()
    {
        EngineLoop.Reset();
        SingletonStatic<TimerManager>.Instance.RemoveAllTimer();
        var root = new GameObject("Chat");
        var text = Node("Content", root.transform, typeof(Text)).GetComponent<Text>();
        text.text = "placeholder";
        var next = Node("Next", root.transform, typeof(Button)).GetComponent<Button>();
        var skip = Node("SkipText", root.transform);
        var printer = root.AddComponent<TextPrinter>();
        printer.Init();
        Assert.Equal(string.Empty, text.text);
        Assert.Same(skip, printer.m_skipText);
        return (printer, text, next, skip);
    }

    [Fact]
    public void TextPrinterTypesAndAClickSkipsThenEnds()
    {
        var (printer, text, next, skip) = Printer();
        var ends = 0;
        printer.ShowChat("HelloWorld!!", () => ends++, true, 0.5f);
        // After 15 steps only part of the text is expected to be shown.
        Steps(15);
        Assert.InRange(text.text.Length, 1, 11);
        // A click while the text is still typing is expected to leave it incomplete and the skip
        // marker hidden.
        next.onClick.Invoke();
        Assert.False(skip.activeSelf);
        Assert.NotEqual("HelloWorld!!", text.text);

        Steps(45);
        // After 45 more steps a click shows the full text and the skip marker, and the end
        // callback has still not run.
        next.onClick.Invoke();
        Assert.Equal("HelloWorld!!", text.text);
        Assert.True(skip.activeSelf);
        Steps(30);
        Assert.Equal("HelloWorld!!", text.text);
        Assert.Equal(0, ends);

        // The next click ends the chat. A later click and 60 timed steps leave the count at 1, so
        // the chat ends exactly once.
        next.onClick.Invoke();
        Assert.Equal(1, ends);
        next.onClick.Invoke();
        TimedSteps(60);
        Assert.Equal(1, ends);
    }

    [Fact]
    public void TextPrinterEndsByItselfAfterTheTimer()
    {
        var (printer, text, next, skip) = Printer();
        var ends = 0;
        printer.ShowChat("abcdef", () => ends++, false, 0f);
        // A click made 30 frames in is expected not to complete the text.
        TimedSteps(30);
        next.onClick.Invoke();
        Assert.InRange(text.text.Length, 1, 5);
        TimedSteps(36);
        Assert.Equal("abcdef", text.text);
        // A click during the locked period is expected to do nothing visible, leaving the skip
        // marker hidden.
        next.onClick.Invoke();
        Assert.False(skip.activeSelf);

        // 1 s printing, 0.5 s locked, 1 s waiting, then the 50 ms timer.
        TimedSteps(78);
        Assert.Equal(0, ends);
        // The end callback runs between 156 and 174 timed steps after printing started, and 60
        // more steps do not run it again.
        TimedSteps(18);
        Assert.Equal(1, ends);
        TimedSteps(60);
        Assert.Equal(1, ends);
    }

    [Fact]
    public void TickBoxAndTripodDriveTheirObjects()
    {
        EngineLoop.Reset();
        var box = new GameObject("Box", typeof(Button));
        var tick = Node("Tick", box.transform);
        var tickBox = new TickBox(box, tick.transform, box.GetComponent<Button>());
        var clicks = 0;
        // InitBtn is expected to hook the callback onto the wrapped button's click.
        tickBox.InitBtn(() => clicks++);
        tickBox.m_btn.onClick.Invoke();
        Assert.Equal(1, clicks);
        // SetActive is expected to drive both the active flag and the tick object.
        tickBox.SetActive(false);
        Assert.False(tickBox.active);
        Assert.False(tick.activeSelf);
        tickBox.SetActive(true);
        Assert.True(tickBox.active && tick.activeSelf);

        var tripod = new GameObject("Tripod").AddComponent<TripodUI>();
        var target = new GameObject("Target");
        var icon = Node("Icon", target.transform, typeof(Image)).GetComponent<Image>();
        // The tripod applies localPosition to its target, reads localScale back from itself, sets
        // the sprite on the target's child Image, and hides the target.
        tripod.Init(target.transform);
        tripod.localPosition = new Vector3(1, 2, 3);
        tripod.localScale = Vector3.one * 2;
        Assert.Equal(new Vector3(1, 2, 3), target.transform.localPosition);
        Assert.Equal(Vector3.one * 2, tripod.localScale);
        // A sprite with a null texture serves only as an identity check for SetIcon.
        var sprite = Sprite.Create(null, new Rect(0, 0, 8, 8), Vector2.zero);
        tripod.SetIcon(sprite);
        Assert.Same(sprite, icon.sprite);
        tripod.SetActive(false);
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void EventTriggerListenerForwardsEveryEvent()
    {
        EngineLoop.Reset();
        var go = new GameObject("Hot");
        // Get is expected to add the component the first time and return that same component
        // afterwards.
        var listener = EventTriggerListener.Get(go);
        Assert.Same(listener, EventTriggerListener.Get(go));
        Assert.Single(go.GetComponents<EventTriggerListener>());

        var calls = new List<string>();
        var data = new PointerEventData();
        // Each recorder stores its name plus whether it received the same GameObject or event
        // data, so every "True" suffix shows that the argument was passed through.
        EventTriggerListener.VoidDelegate named(string name) => g => calls.Add(name + (g == go));
        EventTriggerListener.EventDataDelegate raw(string name) => d => calls.Add(name + (d == data));
        listener.onClick = named("click");
        listener.onEventClick = raw("eventClick");
        listener.onDown = named("down");
        listener.onPointDown = raw("pointDown");
        listener.onUp = named("up");
        listener.onPointUp = raw("pointUp");
        listener.onEnter = named("enter");
        listener.onExit = named("exit");
        listener.onSelect = named("select");
        listener.onUpdateSelect = named("updateSelect");
        listener.onBeginDrag = raw("beginDrag");
        listener.onDrag = raw("drag");
        listener.onEndDrag = raw("endDrag");

        // Click, down and up each fire both their GameObject handler and their event-data handler,
        // in that order, which is why ten calls give thirteen entries.
        listener.OnPointerClick(data);
        listener.OnPointerDown(data);
        listener.OnPointerUp(data);
        listener.OnPointerEnter(data);
        listener.OnPointerExit(data);
        listener.OnSelect(data);
        listener.OnUpdateSelected(data);
        listener.OnBeginDrag(data);
        listener.OnDrag(data);
        listener.OnEndDrag(data);
        Assert.Equal(new[] { "clickTrue", "eventClickTrue", "downTrue", "pointDownTrue", "upTrue", "pointUpTrue",
            "enterTrue", "exitTrue", "selectTrue", "updateSelectTrue", "beginDragTrue", "dragTrue", "endDragTrue" }, calls);

        // A listener with no handlers set is expected to take events without throwing.
        var bare = EventTriggerListener.Get(new GameObject("Bare"));
        bare.OnPointerClick(data);
        bare.OnDrag(data);
    }

    [Fact]
    public void ScrollViewCenterInitLogsWhatIsMissing()
    {
        EngineLoop.Reset();
        var center = new GameObject("Center").AddComponent<DrugStoreScrollViewCenter>();
        // Init is expected to log which part is missing: first the ScrollRect on the target, then
        // a GridLayoutGroup on its content.
        Assert.Contains("没有ScrollRect", Errors(() => center.Init(new GameObject("Empty").transform)));
        var view = new GameObject("View", typeof(RectTransform), typeof(ScrollRect));
        view.GetComponent<ScrollRect>().content = Node("Content", view.transform, typeof(RectTransform)).GetComponent<RectTransform>();
        Assert.Contains("没有GridLayoutGroup", Errors(() => center.Init(view.transform)));
        // The movement type is still Elastic, so Init is expected to stop before changing anything
        // when the grid is missing.
        Assert.Equal(ScrollRect.MovementType.Elastic, view.GetComponent<ScrollRect>().movementType);
    }

    [Fact]
    public void ScrollViewCenterSnapsToCardsAndScalesThem()
    {
        EngineLoop.Reset();
        var view = new GameObject("View", typeof(RectTransform), typeof(ScrollRect));
        // A 1000-wide view with 800-wide cells and 100 spacing gives a 900 step between cards, and
        // the first card sits at (1000 − 800) / 2 = 100.
        view.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 1000);
        var content = Node("Content", view.transform, typeof(RectTransform), typeof(GridLayoutGroup));
        var grid = content.GetComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(800, 1000);
        grid.spacing = new Vector2(100, 0);
        var scroll = view.GetComponent<ScrollRect>();
        scroll.content = content.GetComponent<RectTransform>();
        var cards = new GameObject[4];
        for (var i = 0; i < cards.Length; i++)
        {
            cards[i] = Node("Card" + i, content.transform, typeof(RectTransform));
        }
        // GridLayoutGroup skips inactive children, so Card3 takes the third slot at 100 − 2 × 900
        // = −1700.
        cards[2].SetActive(false);

        var center = view.AddComponent<DrugStoreScrollViewCenter>();
        center.m_fMinScale = 0.5f;
        center.Init(view.transform);
        // Init is expected to switch the movement type to Unrestricted, and SetCanScroll(false) to
        // turn off horizontal scrolling.
        Assert.Equal(ScrollRect.MovementType.Unrestricted, scroll.movementType);
        center.SetCanScroll(false);
        Assert.False(scroll.horizontal);
        GameObject centred = null;
        center.onCenter += card => centred = card;

        // Card positions: 100, -800, (inactive), -1700.
        center.SetPos(1);
        // SetPos counts from 1 here: 1 places Card0 at 100, and 2 places Card1 at −800 further
        // down.
        Assert.Equal(100f, content.transform.localPosition.x);
        var data = new PointerEventData();
        // Simulates a drag that ends at x, then allows 120 frames for the snap to settle.
        void Drag(float x)
        {
            center.OnDrag(data);
            content.transform.localPosition = new Vector3(x, 0, 0);
            center.OnEndDrag(data);
            Steps(120);
        }

        Drag(0);
        Assert.Same(cards[0], centred);
        Assert.Equal(100f, content.transform.localPosition.x, 1);
        // From 100, a drag to −300 is expected to snap to Card1, scaling it to 1 and the
        // off-centre Card0 down to m_fMinScale.
        Drag(-300);
        Assert.Same(cards[1], centred);
        Assert.Equal(-800f, content.transform.localPosition.x, 1);
        Assert.Equal(1f, cards[1].transform.localScale.x, 2);
        Assert.Equal(0.5f, cards[0].transform.localScale.x, 2);
        // From −800, a drag to −1200 is expected to land on Card3, even though −800 is nearer to
        // −1200.
        Drag(-1200);
        Assert.Same(cards[3], centred);
        Assert.Equal(-1700f, content.transform.localPosition.x, 1);

        // A drag begun after the last end drag leaves the view dragging, so no snap moves the
        // content over the next 10 steps.
        center.OnEndDrag(data);
        center.OnDrag(data);
        content.transform.localPosition = new Vector3(-1000, 0, 0);
        Steps(10);
        Assert.Equal(-1000f, content.transform.localPosition.x);
        center.SetPos(2);
        Assert.Equal(-800f, content.transform.localPosition.x);
    }

    [Fact]
    public void InputFieldDropsLoneSurrogatesAndClearsOnAFailedLateUpdate()
    {
        EngineLoop.Reset();
        var field = new GameObject("Input").AddComponent<UIInputField>();
        var label = Node("Label", field.transform, typeof(Text)).GetComponent<Text>();
        EngineLoop.Step();
        field.text = "a\uD800b\uDC00";
        Assert.Equal("ab", field.text);
        EngineLoop.Step();
        Assert.Equal("ab", label.text);

        // Object.Destroy completes at the end of the frame, so one step finishes the destroy. The
        // step after that is expected to log the error and clear the field.
        Object.Destroy(label.gameObject);
        EngineLoop.Step();
        var errors = Errors(EngineLoop.Step);
        Assert.Equal(string.Empty, field.text);
        Assert.Equal(new[] { "Err InputField, text:ab" }, errors);
    }

    [Fact]
    public void TextEXAndMaskItem3DKeepTheirParts()
    {
        EngineLoop.Reset();
        var textEx = new GameObject("Label").AddComponent<TextEX>();
        var own = typeof(TextEX).GetField("textComponent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // TextEX's private textComponent is expected to refer to the component itself.
        Assert.Same(textEx, own.GetValue(textEx));

        var shared = new Material(Shader.Find("Unlit"));
        var mask = new GameObject("Masked").AddComponent<MaskItem3D>();
        var shown = Node("Shown", mask.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
        var hidden = Node("Hidden", mask.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
        hidden.gameObject.SetActive(false);
        shown.sharedMaterial = hidden.sharedMaterial = shared;
        mask.SetMask(5, StencilOp.Replace, 3, 7);
        // The second call is expected to change only the stencil ID and keep the operation and
        // masks from the first call.
        mask.SetMask(9);
        foreach (var renderer in new Renderer[] { shown, hidden })
        {
            // Each renderer, including the inactive one, is expected to get its own material copy,
            // while the shared material keeps an ID of 0.
            Assert.NotSame(shared, renderer.sharedMaterial);
            Assert.Equal(9, renderer.sharedMaterial.GetInt("_StencilID"));
            Assert.Equal((int)StencilOp.Replace, renderer.sharedMaterial.GetInt("_StencilOperation"));
            Assert.Equal(3, renderer.sharedMaterial.GetInt("_StencilWriteMask"));
            Assert.Equal(7, renderer.sharedMaterial.GetInt("_StencilReadMask"));
        }
        Assert.Equal(0, shared.GetInt("_StencilID"));

        var image = new GameObject("Image").AddComponent<Image>();
        image.material = shared;
        // Refresh is expected to write into the Image's material, which is the shared one, so the
        // shared material now carries 9 and 7.
        mask.Refresh(image);
        Assert.Equal(9, shared.GetInt("_StencilID"));
        Assert.Equal(7, shared.GetInt("_StencilReadMask"));
    }

    [Fact]
    public void StaticMessageTipShowsAndClosesTheBoxAndTicksTimers()
    {
        EngineLoop.Reset();
        // Prefs are cleared and the language is set to English so the button label is expected to
        // read "Confirm". m_bIsChinese is set only after the component has set that label.
        PlayerPrefs.DeleteAll();
        Application.systemLanguage = SystemLanguage.English;
        SingletonStatic<TimerManager>.Instance.RemoveAllTimer();
        var root = new GameObject("Tip");
        var box = Node("MessageBox", root.transform);
        var msg = Node("Msg", box.transform, typeof(Text)).GetComponent<Text>();
        var button = Node("MessageButton", box.transform, typeof(Button));
        var label = Node("Text", button.transform, typeof(Text)).GetComponent<Text>();
        box.SetActive(false);
        root.AddComponent<StaticMessageTip>();
        Assert.Equal("Confirm", label.text);
        CommonMethodStatic.m_bIsChinese = true;

        var runs = 0;
        root.GetComponent<StaticMessageTip>().ShowMessageBox("Retry?", () => runs++);
        Assert.True(box.activeSelf);
        Assert.Equal("Retry?", msg.text);
        // The first click hides the box and runs the callback. The second click, on the hidden
        // box, adds nothing.
        button.GetComponent<Button>().onClick.Invoke();
        button.GetComponent<Button>().onClick.Invoke();
        Assert.False(box.activeSelf);
        Assert.Equal(1, runs);

        // A box shown from the click callback keeps its own callback.
        var tip = root.GetComponent<StaticMessageTip>();
        tip.ShowMessageBox("Retry?", () => tip.ShowMessageBox("Again?", () => runs += 10));
        button.GetComponent<Button>().onClick.Invoke();
        Assert.True(box.activeSelf);
        button.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(11, runs);

        var fired = 0;
        // StaticMessageTip's Update ticks TimerManager, so this 100 ms timer has not fired after 4
        // steps and has fired once by 10.
        SingletonStatic<TimerManager>.Instance.AddTimer(100, s => fired++, this);
        Steps(4);
        Assert.Equal(0, fired);
        Steps(6);
        Assert.Equal(1, fired);
    }

    /// <summary>
    /// Constant speed and velocity curves keep the motion steady, so timing depends only on
    /// distance.
    /// </summary>
    static FollowEffect Follower(Vector3 start)
    {
        var effect = new GameObject("Coin").AddComponent<FollowEffect>();
        effect.transform.position = start;
        effect.m_speedCurve = new AnimationCurve(new Keyframe(0, 5), new Keyframe(1, 5));
        effect.m_velocityCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
        return effect;
    }

    [Fact]
    public void FollowEffectFliesToTheTargetAndFinishesOnce()
    {
        EngineLoop.Reset();
        var end = new Vector3(3, 0, 0);
        var straight = Follower(Vector3.zero);
        var finished = 0;
        // During the 0.2 s delay the effect stays at its start. After the delay it moves along x
        // with y near zero, reaching within m_endThreshold (compared with the squared distance)
        // and finishing once. It is not destroyed, because m_autoDestroy is unset.
        straight.SetTarget(end, false).SetDelay(0.2f).OnFinish(() => finished++);
        Steps(10);
        Assert.Equal(Vector3.zero, straight.transform.position);
        Steps(5);
        Assert.True(straight.transform.position.x > 0 && Mathf.Abs(straight.transform.position.y) < 1e-4f);
        Steps(300);
        Assert.Equal(1, finished);
        Assert.True((end - straight.transform.position).sqrMagnitude < straight.m_endThreshold);
        Assert.True(straight != null);

        var burst = Follower(new Vector3(0, 5, 0));
        burst.m_autoDestroy = true;
        var burstDone = 0;
        // With m_autoDestroy set, the effect is expected to finish once and then be destroyed,
        // which Unity's null comparison reports.
        burst.SetTarget(end).OnFinish(() => burstDone++);
        Steps(600);
        Assert.Equal(1, burstDone);
        Assert.True(burst == null);
    }

    [Fact]
    public void GemEffectPullsDyingParticlesAndReportsCounts()
    {
        EngineLoop.Reset();
        var target = new GameObject("Bag", typeof(BoxCollider));
        target.transform.position = new Vector3(0, 10, 0);
        var gem = new GameObject("Gem", typeof(ParticleSystem)).AddComponent<GemEffect>();
        gem.lizi = gem.GetComponent<ParticleSystem>();
        var changes = 0;
        var ends = 0;
        gem.particleChangedAction = () => changes++;
        gem.endAction = () => ends++;
        // Three particles at (1,0,0) with no velocity and lifetimes of 0.4, 0.8 and 1.2 are pulled
        // toward the bag as they near their end.
        gem.Init(target.transform, 3, 0.2f);
        foreach (var life in new[] { 0.4f, 0.8f, 1.2f })
        {
            gem.lizi.Emit(new ParticleSystem.EmitParams { position = Vector3.right, velocity = Vector3.zero, startLifetime = life }, 1);
        }
        Assert.Equal(3, gem.lizi.particleCount);

        var particles = new ParticleSystem.Particle[3];
        Steps(10);
        gem.lizi.GetParticles(particles);
        Assert.Equal(Vector3.right, particles[0].position);
        Steps(10);
        gem.lizi.GetParticles(particles);
        // After 20 steps the shortest-lived particle has moved toward the target while the
        // longest-lived one is still at its start.
        Assert.True(particles[0].position.x < 0.5f);
        Assert.Equal(Vector3.right, particles[2].position);
        Assert.Equal(0, changes);

        Steps(40);
        // The changed callback fires as particles finish: two by 60 steps, all three by 90, and
        // the end action runs once after the last.
        Assert.Equal(2, changes);
        Assert.Equal(0, ends);
        Steps(30);
        Assert.Equal(3, changes);
        Assert.Equal(1, ends);
    }

    [Fact]
    public void MeshStretchAddsStepsToACopy()
    {
        EngineLoop.Reset();
        var source = new Mesh();
        source.vertices = new[] { Vector3.zero, Vector3.up, Vector3.right };
        source.triangles = new[] { 0, 1, 2 };
        var go = new GameObject("Strip", typeof(MeshFilter));
        // The object is kept inactive so m_count is set before the component's startup code runs
        // on activation.
        go.SetActive(false);
        go.GetComponent<MeshFilter>().sharedMesh = source;
        go.AddComponent<MeshStretch>().m_count = 2;
        go.SetActive(true);

        // The filter is expected to hold a new mesh while the source keeps its 3 vertices. The new
        // mesh gains five vertices stepping along +x and five strip triangles, for 8 vertices with
        // matching normals.
        var mesh = go.GetComponent<MeshFilter>().sharedMesh;
        Assert.Equal(3, source.vertexCount);
        Assert.Equal(new[] { Vector3.up + Vector3.right, Vector3.right * 2, Vector3.up + Vector3.right * 2, Vector3.right * 3,
            Vector3.up + Vector3.right * 3 }, mesh.vertices[3..]);
        Assert.Equal(new[] { 0, 1, 2, 1, 3, 2, 2, 3, 4, 3, 5, 4, 4, 5, 6, 5, 7, 6 }, mesh.triangles);
        Assert.Equal(8, mesh.normals.Length);
    }

    [Fact]
    public void PhysicsHandlerForwardsTriggersInOrder()
    {
        EngineLoop.Reset();
        var handler = new GameObject("Zone").AddComponent<PhysicsHandler>();
        var other = new GameObject("Blade", typeof(BoxCollider)).GetComponent<BoxCollider>();
        var calls = new List<string>();
        // Null registrations are expected to be skipped, and handlers are expected to run in the
        // order they were registered. SendMessage calls the named trigger methods directly.
        handler.RegisterTriggerEnter(c => calls.Add("a" + c.name));
        handler.RegisterTriggerEnter(null);
        handler.RegisterTriggerEnter(c => calls.Add("b" + c.name));
        handler.RegisterTriggerExit(null);
        handler.RegisterTriggerExit(c => calls.Add("x" + c.name));
        handler.gameObject.SendMessage("OnTriggerEnter", other);
        handler.gameObject.SendMessage("OnTriggerExit", other);
        Assert.Equal(new[] { "aBlade", "bBlade", "xBlade" }, calls);
    }

    [Fact]
    public void SmallToolsRunAndAttach()
    {
        EngineLoop.Reset();
        var mat = new Material(Shader.Find("Standard"));
        new GameObject("Test").AddComponent<Test>().m_mat = mat;
        // F1 is expected to enable _EMISSION on the material and F2 to disable it, each taking
        // effect within one step.
        Input.PressKey(KeyCode.F1);
        EngineLoop.Step();
        Assert.True(mat.IsKeywordEnabled("_EMISSION"));
        Input.PressKey(KeyCode.F2);
        EngineLoop.Step();
        Assert.False(mat.IsKeywordEnabled("_EMISSION"));

        ConfigTests.LoadAll();
        // With the configs loaded, StripDefine is expected to attach without logging errors.
        Assert.Empty(Errors(() => new GameObject("Strip").AddComponent<StripDefine>()));

        var line = new GameObject("Line").AddComponent<GenerateLineRendererByPath>();
        // Generate is expected to log an error when no path is set.
        Assert.Contains("没有Path", Errors(() => line.SendMessage("Generate")));
        var path = new GameObject("Path").AddComponent<PathData>();
        path.AddPoint(Vector3.zero);
        path.AddPoint(new Vector3(10, 0, 0));
        path.m_lengths = new[] { 10f };
        path.m_totalLength = 10;
        line.path = path;
        line.count = 4;
        // A count of 4 on a 10-long path gives 5 positions, 2.5 apart, so index 3 sits at 7.5.
        line.SendMessage("Generate");
        var renderer = line.GetComponent<LineRenderer>();
        Assert.Equal(5, renderer.positionCount);
        Assert.Equal(new Vector3(7.5f, 0, 0), renderer.GetPosition(3));
        Assert.Equal(2f, renderer.startWidth);

        // Each component is expected to attach to a bare GameObject.
        var monster = new GameObject("Monster");
        Assert.NotNull(monster.AddComponent<MonsterRootPack>());
        Assert.NotNull(monster.AddComponent<EditorTool>());
        Assert.NotNull(monster.AddComponent<MeshExport>());
    }
}
