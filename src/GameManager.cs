/*
 * Runs one sharpening stage as a singleton, from loading it to the final result. Start reads a
 * stage config by id and spawns the player sword, a hidden exhibit copy, a diff-indicator copy and
 * one tool per configured step; every spawned object goes into GarbageList so that Shutdown can
 * destroy it. Each step is entered through SetStep, which builds one DOTween sequence for swapping
 * tools, turning the sword and moving the camera; only when that sequence ends does Prepare set
 * Starting and hand the step to the controllers. Update feeds the controllers each frame, and
 * NextPhase advances steps; past the last step, NextPhase scores the blade and shows the
 * comparison that CloseDiffIndicator turns into a complete or fail event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using HydraStatic;
using RalriDor;

/// <summary>
/// 全局管理类
/// </summary>
public class GameManager : SingletonStatic<GameManager>
{
    /// <summary>
    /// Euler angles for the four operate faces; GetAngle maps each face to one of these, and the
    /// swords are snapped or tweened to them.
    /// </summary>
    public static readonly Vector3 s_lieFrontAngle = new Vector3(-90, 0, 90);

    public static readonly Vector3 s_lieBackAngle = new Vector3(90, 0, 90);

    public static readonly Vector3 s_standFrontAngle = new Vector3(-90, 0, 180);

    public static readonly Vector3 s_standBackAngle = new Vector3(90, 0, 0);

    /// <summary>
    /// Pass mark used by CloseDiffIndicator: a final score below it raises onFailEvent, and one at
    /// or above it runs the completion effect. It is static and writable, so it can be changed at
    /// runtime.
    /// </summary>
    public static float s_completeScore = 0.7f;

    /// <summary>
    /// 开始事件
    /// </summary>
    public Action<Step> onStartEvent;
    /// <summary>
    /// 重开事件
    /// </summary>
    public Action<Step> onRestartEvent;
    /// <summary>
    /// 开始步骤
    /// </summary>
    public Action<Step> onStartStepEvent;

    /// <summary>
    /// 完成步骤
    /// </summary>
    public Action<Step, Step> onFinishStepEvent;
    /// <summary>
    /// 差异展示事件
    /// </summary>
    public Action<float> onDiffIndicateEvent;
    /// <summary>
    /// 完成事件
    /// </summary>
    public Action<float> onCompleteEvent;
    /// <summary>
    /// 完成动画播完事件
    /// </summary>
    public Action onCompleteEffectEndEvent;
    /// <summary>
    /// 失败事件 
    /// </summary>
    public Action onFailEvent;
    /// <summary>
    /// 停止事件
    /// </summary>
    public Action onShutdownEvent;

    /// <summary>
    /// 当前关卡数据项
    /// </summary>
    private StageDataItem m_curStageData;

    /// <summary>
    /// 出刃状态数据
    /// </summary>
    private ESharpData m_sharpData;
    /// <summary>
    /// 玩家刀数据
    /// </summary>
    private SwordData m_swordData;
    /// <summary>
    /// 展览刀数据
    /// </summary>
    private SwordData m_exhibitSwordData;

    /// <summary>
    /// 区分指示体
    /// </summary>
    private GameObject m_diffIndicateObj;

    /// <summary>
    /// 底材质
    /// </summary>
    private Material m_baseMat;
    /// <summary>
    /// 侧材质
    /// </summary>
    private Material m_sideMat;
    /// <summary>
    /// 磨刀石材质
    /// </summary>
    private Material m_grindMat;
    /// <summary>
    /// 出刃材质
    /// </summary>
    private Material m_sharpMat;

    /// <summary>
    /// 当前步骤下标
    /// </summary>
    private int m_stepIndex;
    /// <summary>
    /// 当前步骤
    /// </summary>
    private Step m_curStep;
    /// <summary>
    /// 配置数据
    /// </summary>
    private StepData m_stepData;
    /// <summary>
    /// 当前游戏阶段
    /// </summary>
    private EGamePhase m_gamePhase;
    /// <summary>
    /// 操作面数据
    /// </summary>
    private EOperateFace m_operateFace;

    // 下一阶段或者放弃步骤是否等待拖拽结束
    private bool m_waitForDrop;

    // 最后分数
    private float m_lastScore;

    /// <summary>
    /// 工具集合
    /// </summary>
    private readonly List<UToolData> m_toolList = new List<UToolData>();
    /// <summary>
    /// 控制对象集合
    /// </summary>
    private readonly List<IController> m_controllers = new List<IController>();

    /// <summary>
    /// 渐变核心类
    /// </summary>
    private readonly Effect m_effect;

    /// <summary>
    /// 砥刀对象
    /// </summary>
    private readonly Blader m_blader;
    /// <summary>
    /// 展览砥刀对象
    /// </summary>
    private readonly Blader m_exhibitBlader;

    /// <summary>
    /// 拖拽器
    /// </summary>
    private readonly Dragger m_dragger;
    /// <summary>
    /// 镜头跟随器
    /// </summary>
    private readonly Follower m_follower;
    /// <summary>
    /// 相机
    /// </summary>
    private readonly Camera m_camera;
    /// <summary>
    /// 垃圾集合
    /// </summary>
    public List<GameObject> GarbageList { get; private set; }

    // 当前工具
    private UToolData m_curTool;

    /// <summary>
    /// Controllers are created in Dragger, Follower, Blader order, and Update, Prepare and Shutdown
    /// visit them in that order. Each gets Init before the Effect is built. The exhibit Blader is
    /// kept out of m_controllers, so it receives no per-frame updates, steps or resets.
    /// </summary>
    public GameManager()
    {
        m_camera = CameraManager.MainCamera;
        
        m_controllers.Add(m_dragger = new Dragger());
        m_controllers.Add(m_follower = new Follower());
        m_controllers.Add(m_blader = new Blader());
        
        for (var i = 0; i < m_controllers.Count; i++)
        {
            m_controllers[i].Init(this, m_camera);
        }

        m_effect = new Effect(this, m_camera);

        m_exhibitBlader = new Blader();

        GarbageList = new List<GameObject>();
    }

    /// <summary>
    /// 是否开始游戏
    /// </summary>
    public bool Starting { get; private set; }
    /// <summary>
    /// 是否停止游戏
    /// </summary>
    public bool Pause { get; set; }
    /// <summary>
    /// 是否结束游戏
    /// </summary>
    public bool Ending { get; private set; }
    /// <summary>
    /// 当前游戏阶段
    /// </summary>
    public EGamePhase GamePhase => m_gamePhase;
    /// <summary>
    /// 操作面
    /// </summary>
    public EOperateFace OperateFace => m_operateFace;
    /// <summary>
    /// 当前步骤下标
    /// </summary>
    public int StepIndex => m_stepIndex;
    /// <summary>
    /// 当前步骤数据
    /// </summary>
    public Step CurStep => m_curStep;
    /// <summary>
    /// 步骤集合
    /// </summary>
    public List<Step> Steps => m_stepData.m_stepList;
    /// <summary>
    /// 当前工具
    /// </summary>
    public IControlTool CurrentTool => m_curTool.m_tool;
    /// <summary>
    /// 玩家刀数据
    /// </summary>
    public SwordData SwordData => m_swordData;
    /// <summary>
    /// 展览刀数据
    /// </summary>
    public SwordData ExhibitSwordData => m_exhibitSwordData;
    /// <summary>
    /// 粒子效果核心类
    /// </summary>
    public Effect Effect => m_effect;
    
    /// <summary>
    /// Linear search that returns the first controller that is a T; with no match it returns
    /// default(T), which is null for reference types.
    /// </summary>
    public T GetController<T>() where T : IController
    {
        for (var i = 0; i < m_controllers.Count; i++)
        {
            var c = m_controllers[i];
            if (c is T)
            {
                return (T) c;
            }
        }

        return default(T);
    }

    #region Resources

    /// <summary>
    /// 底材质
    /// </summary>
    public Material BaseMat => m_baseMat;
    /// <summary>
    /// 侧材质
    /// </summary>
    public Material SideMat => m_sideMat;
    /// <summary>
    /// 磨刀石材质
    /// </summary>
    public Material GrindMat => m_grindMat;
    /// <summary>
    /// 出刃材质
    /// </summary>
    public Material SharpMat => m_sharpMat;

    #endregion
    /// <summary>
    /// 启动游戏
    /// </summary>
    /// <param name="stageDataId">关卡Id</param>
    public void Start(uint stageDataId)
    {
        // Starting stays false until the first step's intro sequence finishes and Prepare sets it.
        Pause = false;
        Starting = false;
        Ending = false;

        // The brick, material, step and weapon fields of this item name the resource paths loaded
        // below.
        m_curStageData = ConfigFinder<StageDataItem>.Find(stageDataId);

        //----关卡数据

        // 玩家刀
        Transform swordTransform = UnityEngine.Object
            .Instantiate(
                SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>(
                    $"resources/@brick/{m_curStageData.brick}.prefab", ResourceCacheType.rctRefAdd), Vector3.zero,
                Quaternion.identity).transform;
        m_swordData = new SwordData(swordTransform);
        GarbageList.Add(swordTransform.gameObject);

        // 展览刀
        Transform exhibitTransform = UnityEngine.Object
            .Instantiate(swordTransform.gameObject, Vector3.zero, Quaternion.identity).transform;
        // Cloned before the weapon is attached to the player sword further down, so neither the
        // exhibit nor the diff indicator later cloned from it carries a weapon child.
        exhibitTransform.name = "ExhibitSword";
        m_exhibitSwordData = new SwordData(exhibitTransform);
        GarbageList.Add(exhibitTransform.gameObject);

        // 设置材质
        m_baseMat = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<Material>(
            $"resources/@material/{m_curStageData.base_mat}.mat", ResourceCacheType.rctRefAdd);
        m_sideMat = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<Material>(
            $"resources/@material/{m_curStageData.side_mat}.mat", ResourceCacheType.rctRefAdd);
        m_grindMat = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<Material>(
            $"resources/@material/{m_curStageData.grind_mat}.mat", ResourceCacheType.rctRefAdd);
        m_sharpMat = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<Material>(
            $"resources/@material/{m_curStageData.sharp_mat}.mat", ResourceCacheType.rctRefAdd);

        //----阶段数据

        var template = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>(
            $"resources/@step/{m_curStageData.step}.prefab", ResourceCacheType.rctRefAdd).transform;
        // 步骤数据
        var stepData = template.GetComponent<StepData>();

        // 添加工具列表
        var stepList = stepData.m_stepList;
        // Rebuilt on every Start: a Sharp step on StandFront adds Top and one on StandBack adds
        // Bottom, so a stage with both gets Top | Bottom; both swords receive the result in Init.
        m_sharpData = 0;
        // One tool is spawned per step in step order, so m_toolList[i] belongs to step i;
        // RefreshTool relies on this when it picks the tool at m_stepIndex.
        for (var i = 0; i < stepList.Count; i++)
        {
            var step = stepList[i];
            // StepData is read from the loaded prefab without instantiating it, so these Step
            // objects are the same ones Restart later resets.
            step.Reset();

            string toolName = string.Empty;
            switch (step.m_phase)
            {
                case EGamePhase.Grinder:
                    toolName = "grind_common";
                    break;
                case EGamePhase.Sharp:
                    toolName = "sharp_common";
                    // 设置出刃状态
                    if (step.m_face == EOperateFace.StandFront && (m_sharpData & ESharpData.Top) == 0)
                    {
                        m_sharpData |= ESharpData.Top;
                    }
                    else if (step.m_face == EOperateFace.StandBack && (m_sharpData & ESharpData.Bottom) == 0)
                    {
                        m_sharpData |= ESharpData.Bottom;
                    }
                    break;
                // Any other phase, Revamp included, throws here, so Start only accepts stages
                // whose steps are all Grinder or Sharp.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            var toolObj = UnityEngine.Object.Instantiate(
                SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>(
                    $"resources/@grinder/{toolName}.prefab", ResourceCacheType.rctRefAdd));
            var tool = toolObj.GetComponent<IControlTool>();
            // Each tool is configured once from its step's curve, scale and mirror flag, then
            // hidden until RefreshTool shows the one for the current step.
            tool.Set(step.m_toolCurve, step.m_toolScale, step.m_toolMirror);
            m_toolList.Add(new UToolData {m_obj = toolObj, m_tool = tool});
            toolObj.SetActive(false);
            GarbageList.Add(toolObj);
        }

        m_stepData = stepData;
        m_follower.SetDefaultHeight(m_stepData.m_defaultCameraHeight);
        
        //----武器数据
        var weapon = UnityEngine.Object.Instantiate(
            SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>(
                $"resources/@weapons/{m_curStageData.weapon}.prefab", ResourceCacheType.rctRefAdd), swordTransform, false).transform;
        weapon.name = "Weapon";
        // The weapon is parented with worldPositionStays false and then zeroed, so it sits exactly
        // on the sword's pivot whatever transform its prefab has.
        weapon.localPosition = Vector3.zero;
        weapon.localRotation = Quaternion.identity;
        weapon.localScale = Vector3.one;
        GarbageList.Add(weapon.gameObject);

        //----------

        // 获取起始阶段数据
        m_stepIndex = 0;
        // Phase and face are forced to Grinder and LieFront before SetStep. SetStep only rotates
        // the sword when the step's face differs from m_operateFace, and with init set it snaps
        // instead of tweening.
        m_curStep = m_stepData.m_stepList[0];
        m_gamePhase = EGamePhase.Grinder;
        m_operateFace = EOperateFace.LieFront;

        // 初始化玩家刀
        m_swordData.transform.localPosition = Vector3.zero;
        m_swordData.transform.localEulerAngles = GetAngle(EOperateFace.LieFront);
        m_swordData.Init(m_sharpData, m_curStageData);

        // 初始化展览刀
        m_exhibitSwordData.transform.localPosition = Vector3.zero;
        m_exhibitSwordData.transform.localEulerAngles = GetAngle(EOperateFace.LieFront);
        m_exhibitSwordData.Init(m_sharpData, m_curStageData);

        m_blader.Prepare(m_swordData, m_stepData);
        m_exhibitBlader.Prepare(m_exhibitSwordData, m_stepData, true);

        // 隐藏展览刀
        m_exhibitSwordData.gameObject.SetActive(false);
        // Every exhibit renderer is switched to the one exhibit material through sharedMaterial,
        // so no per-renderer material copies are made.
        var exhibitMat = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<Material>("resources/@material/mat_weapon_exhibit.mat", ResourceCacheType.rctRefAdd);
        var exhibitRenderers = m_exhibitSwordData.gameObject.GetComponentsInChildren<MeshRenderer>();
        for (var i = 0; i < exhibitRenderers.Length; i++)
        {
            exhibitRenderers[i].sharedMaterial = exhibitMat;
        }

        // ! 创建差异指示体
        m_diffIndicateObj = UnityEngine.Object.Instantiate(m_exhibitSwordData.gameObject);
        m_diffIndicateObj.name = "DiffIndicator";
        GarbageList.Add(m_diffIndicateObj);
        var indicateMat = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<Material>("resources/@material/mat_weapon_diff_indicate.mat",ResourceCacheType.rctRefAdd);
        exhibitRenderers = m_diffIndicateObj.GetComponentsInChildren<MeshRenderer>();
        for (var i = 0; i < exhibitRenderers.Length; i++)
        {
            exhibitRenderers[i].sharedMaterial = indicateMat;
        }
        var indicateColor = indicateMat.GetColor(Effect.s_mulColor);
        // The alpha starts at 0.7 and yoyos forever to 0.2 over 1.5 s.
        // The tween runs on the shared material asset, not on an instance.
        indicateColor.a = 0.7f;
        var targetColor = indicateColor;
        targetColor.a = 0.2f;
        // Killing existing tweens on the material first keeps repeated Start calls from stacking
        // several endless loops on the same asset.
        indicateMat.DOKill();
        indicateMat.DOColor(targetColor, Effect.s_mulColor, 1.5f)
            .From(indicateColor, true).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        m_diffIndicateObj.SetActive(false);

        // 初始化渐变管理
        m_effect.Prepare(m_swordData, m_stepData);
        // 设置步骤
        SetStep(m_curStep, true);
        m_effect.Start();
        
        // Listeners get the first step while its intro sequence is still playing; onStartStepEvent
        // fires later, from Prepare.
        onStartEvent?.Invoke(m_curStep);
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    public void Restart()
    {
        // Clearing Starting keeps the controllers idle until SetStep's sequence ends and Prepare
        // sets it again.
        Pause = false;
        Starting = false;
        Ending = false;

        // Debris spawned by the blader is not in GarbageList, so it is destroyed separately here
        // and in Shutdown.
        for (var i = 0; i < m_blader.m_debrisList.Count; i++)
        {
            UnityEngine.Object.Destroy(m_blader.m_debrisList[i]);
        }

        m_blader.m_debrisList.Clear();

        // Reuses the StepData, swords and tools created by Start and only resets progress, so
        // Start has to have run first.
        var stepList = m_stepData.m_stepList;
        for (var i = 0; i < stepList.Count; i++)
        {
            stepList[i].Reset();
        }

        // 重置砥刀
        m_blader.Reset();
        // 重置拖拽器
        m_dragger.Reset();

        // 获取起始阶段数据
        m_stepIndex = 0;
        m_curStep = stepList[0];
        m_gamePhase = EGamePhase.Grinder;
        m_operateFace = EOperateFace.LieFront;

        // 初始化玩家刀
        m_swordData.transform.localPosition = Vector3.zero;
        m_swordData.transform.localEulerAngles = GetAngle(EOperateFace.LieFront);
        // Sword parts and node data are reset in place rather than respawning the sword.
        for (var i = 0; i < m_swordData.SwordPartArray.Length; i++)
        {
            m_swordData.SwordPartArray[i].Reset();
        }

        m_swordData.ResetNode();

        // 重置颜色管理
        m_effect.ClearEffect();
        m_effect.Restart();

        // The blader is prepared again after its Reset so that it works against the reset sword.
        m_blader.Prepare(m_swordData, m_stepData);

        // 设置步骤
        SetStep(m_curStep, true);
        onRestartEvent?.Invoke(m_curStep);
    }

    /// <summary>
    /// 停止游戏
    /// </summary>
    public void Shutdown()
    {
        Starting = false;
        Ending = false;

        // Clears effects before the objects they may act on are destroyed below.
        m_effect.ClearEffect();

        // Destroys every object Start spawned: both swords, every tool, the weapon and the diff
        // indicator.
        for (var i = 0; i < GarbageList.Count; i++)
        {
            UnityEngine.Object.Destroy(GarbageList[i]);
        }

        GarbageList.Clear();

        for (var i = 0; i < m_blader.m_debrisList.Count; i++)
        {
            UnityEngine.Object.Destroy(m_blader.m_debrisList[i]);
        }

        m_blader.m_debrisList.Clear();

        // The tool objects were already destroyed through GarbageList; clearing the list lets the
        // next Start build a fresh set aligned with its own steps.
        m_toolList.Clear();

        for (var i = 0; i < m_controllers.Count; i++)
        {
            m_controllers[i].Reset();
        }

        m_curStageData = null;
        // With m_swordData null, Update returns early after the timer update until Start runs
        // again.
        m_swordData = null;
        m_baseMat = m_sideMat = m_grindMat = m_sharpMat = null;
        m_curStep = null;
        onShutdownEvent?.Invoke();
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Update(float deltaTime)
    {
        // 更新定时器
        InnerTimerHelper.Update(SingletonStatic<GameTimerManager>.Instance, deltaTime);
        
        if (m_swordData == null)
        {
            return;
        }
        if (m_curStep != null)
        {
            // Completes a NextPhase that was deferred because the player was still dragging; it
            // runs on the first frame after the drag ends.
            if (m_waitForDrop && !m_dragger.Dragging)
            {
                NextPhase();
                m_waitForDrop = false;
            }

            for (var i = 0; i < m_controllers.Count; i++)
            {
                // Controllers update every frame, but the flag tells them whether input is live:
                // it is false during step transitions, while paused, after Fail and in the end
                // state.
                m_controllers[i].Update(this.Starting && !this.Pause, m_curTool.m_tool, deltaTime);
            }
        }

        // Effect keeps updating even when no step is set.
        m_effect.Update(deltaTime);

        // 完成游戏测试
        if (Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            onCompleteEvent?.Invoke(0.8f);
            onCompleteEffectEndEvent?.Invoke();
        }

        // S logs the blader's current score and N advances a phase through the normal NextPhase
        // path.
        if (Input.GetKeyDown(KeyCode.S))
        {
            Debug.Log(m_blader.CalculateScore());
        }

        if (Input.GetKeyDown(KeyCode.N))
        {
            NextPhase();
        }
    }

    /// <summary>
    /// 下个阶段
    /// </summary>
    public void NextPhase()
    {
        // Once the last step has ended, further calls do nothing.
        if (Ending)
        {
            return;
        }

        // While a drag is in progress, the advance is deferred; Update retries it when the drag
        // ends.
        if (m_dragger.Dragging)
        {
            m_waitForDrop = true;
            return;
        }

        // Pre-increment: with 3 steps, the call made at index 2 raises it to 3 and enters the end
        // branch, leaving m_stepIndex equal to the step count.
        if (++m_stepIndex >= m_stepData.m_stepList.Count)
        {
            Starting = false;
            Ending = true;

            // Scored once here and kept for onDiffIndicateEvent and for the pass check in
            // CloseDiffIndicator.
            m_lastScore = m_blader.CalculateScore();
            Debug.Log($"结束！当前分数为: {m_lastScore}");
            m_camera.transform.DOMove(m_follower.GetPosition(EGamePhase.Sharp), 1);

            // 隐藏工具
            for (var i = 0; i < m_toolList.Count; i++)
            {
                m_toolList[i].m_obj.SetActive(false);
            }

            // 显示展览刀
            m_exhibitSwordData.gameObject.SetActive(true);
            // The exhibit copies the player sword's current rotation, so both show the same face.
            m_exhibitSwordData.transform.localRotation = m_swordData.transform.localRotation;
            // The player sword slides to x 0.3 while the exhibit moves from -0.9 to -0.3, both
            // over 0.5 s, which places them side by side. The indicator appears only when the
            // player sword's slide completes.
            m_swordData.transform.DOLocalMove(new Vector3(0.3f, 0, 0), 0.5f).OnComplete(() =>
            {
                m_diffIndicateObj.SetActive(true);
                var trans = m_diffIndicateObj.transform;
                // The indicator takes the player sword's pose, 0.001 lower on y.
                trans.localPosition = m_swordData.transform.localPosition + new Vector3(0, -0.001f, 0);
                trans.localRotation = m_swordData.transform.localRotation;
                onDiffIndicateEvent?.Invoke(m_lastScore);
            });
            m_exhibitSwordData.transform.DOLocalMove(new Vector3(-0.3f, 0, 0), 0.5f)
                .From(new Vector3(-0.9f, 0, 0));
            m_effect.ShowDiffIndicator();
        }
        else
        {
            var lastStep = m_curStep;
            m_curStep = m_stepData.m_stepList[m_stepIndex];
            SetStep(m_curStep);

            // Gets the finished step and the new one; input for the new step starts only after
            // SetStep's sequence completes.
            onFinishStepEvent?.Invoke(lastStep, m_curStep);
        }
    }

    /// <summary>
    /// 失败
    /// </summary>
    public void Fail()
    {
        // Clearing Starting stops controllers from acting on input; the camera then tweens to the
        // stage's phase-1 field of view over 1 s.
        Starting = false;
        m_camera.DOFieldOfView(m_stepData.m_finalFovPhase1, 1);
        onFailEvent?.Invoke();
    }

    /// <summary>
    /// 关闭差异指示体
    /// </summary>
    public void CloseDiffIndicator()
    {
        // Acts only after NextPhase has entered the end state.
        if (!Ending)
        {
            return;
        }

        m_exhibitSwordData.gameObject.SetActive(false);
        m_diffIndicateObj.SetActive(false);
        // Stops any tweens still running on the player sword, such as the 0.5 s slide.
        DOTween.Kill(m_swordData.transform);
        m_camera.DOFieldOfView(m_stepData.m_finalFovPhase1, 1);

        // Example with the 0.7 mark: a score of 0.65 raises only onFailEvent. A score of 0.8
        // starts CompletePhase1, raises onCompleteEvent(0.8) at once, and raises
        // onCompleteEffectEndEvent when the effect calls back.
        if (m_lastScore < s_completeScore)
        {
            onFailEvent?.Invoke();
            return;
        }
        m_effect.CompletePhase1(() =>
        {
            onCompleteEffectEndEvent?.Invoke();
        });
        onCompleteEvent?.Invoke(m_lastScore);
    }

    /// <summary>
    /// 准备操作阶段
    /// </summary>
    /// <param name="step">操作阶段数据</param>
    /// <param name="init">是否是第一步</param>
    private void SetStep(Step step, bool init = false)
    {
        // Input stays off for the whole transition; Prepare turns it back on.
        Starting = false;

        // Compared before m_operateFace is overwritten; a step on the same face leaves the sword
        // where it is.
        var rotate = m_operateFace != step.m_face;
        m_gamePhase = step.m_phase;
        m_operateFace = step.m_face;

        m_effect.ClearEffect();
        m_effect.SetStep(step);

        // Tweens joined into this sequence run in parallel, so the transition lasts as long as its
        // longest part: the 0.6 s tool scaling, the 1 s rotation when the face changes, and
        // whatever Follower.ResetCamera adds.
        var sequence = DOTween.Sequence();
        RefreshTool(step, sequence);

        if (rotate)
        {
            if (init)
            {
                // On the first step the sword is set straight to the face angle without a tween.
                m_swordData.transform.localEulerAngles = GetAngle(step.m_face);
            }
            else
            {
                sequence.Join(m_swordData.transform.DORotate(GetAngle(step.m_face), 1, RotateMode.FastBeyond360)
                    .SetEase(Ease.InOutQuad));
            }
        }

        m_follower.ResetCamera(sequence, m_gamePhase);

        // Prepare runs only after every joined tween has finished, so controllers see Starting
        // false until then.
        sequence.OnComplete(() => { Prepare(step); });
    }

    /// <summary>
    /// 刷新工具
    /// </summary>
    private void RefreshTool(Step step, Sequence sequence)
    {
        var list = m_toolList;
        for (var i = 0; i < list.Count; i++)
        {
            var data = list[i];
            // A tool still visible from the previous step shrinks to zero over 0.6 s and hides
            // when done, and any other tool is hidden at once. The current step's tool also falls
            // into the else branch but is shown again below.
            if (data.m_obj.activeSelf && i != m_stepIndex)
            {
                sequence.Join(data.m_tool.Transform.DOScale(0f, 0.6f).SetEase(Ease.OutQuart).OnComplete(() =>
                {
                    data.m_obj.SetActive(false);
                }));
            }
            else
            {
                data.m_obj.SetActive(false);
            }

            // m_curTool is chosen by index, which relies on m_toolList holding one tool per step
            // in step order.
            if (i == m_stepIndex)
            {
                m_curTool = data;
                data.m_obj.SetActive(true);
                // Grows from 0 to the step's tool scale in parallel with the outgoing tool's
                // shrink.
                sequence.Join(data.m_tool.Transform.DOScale(step.m_toolScale, 0.6f).SetEase(Ease.OutQuart).From(0f));
                
                const float KMaxWidth = 0.9f;
                
                switch (step.m_phase)
                {
                    case EGamePhase.Grinder:
                        // Every tool is placed at the brick thickness on y and
                        // GRINDER_DEFAULT_HEIGHT on z. A Grinder tool starts at x 0 with a dragger
                        // bound of (-0.9, 0.9, -0.1, 0.9 + Size.y); for example, a Size.y of 0.2
                        // gives (-0.9, 0.9, -0.1, 1.1).
                        data.m_tool.Transform.position = new Vector3(0, m_swordData.m_brickThickness, GRINDER_DEFAULT_HEIGHT);
                        m_dragger.SetBound(new Vector4(-KMaxWidth, KMaxWidth, -0.1f, KMaxWidth + data.m_tool.Size.y));
                        break;
                    case EGamePhase.Sharp:
                        // Sharp and Revamp tools start at x 0.4 and -0.4 respectively and share
                        // the bound (-0.45, 0.45, -0.9, 0.9).
                        data.m_tool.Transform.position = new Vector3(0.4f, m_swordData.m_brickThickness, GRINDER_DEFAULT_HEIGHT);
                        m_dragger.SetBound(new Vector4(-KMaxWidth * 0.5f, KMaxWidth * 0.5f, -KMaxWidth, KMaxWidth));
                        break;
                    case EGamePhase.Revamp:
                        data.m_tool.Transform.position = new Vector3(-0.4f, m_swordData.m_brickThickness, GRINDER_DEFAULT_HEIGHT);
                        m_dragger.SetBound(new Vector4(-KMaxWidth * 0.5f, KMaxWidth * 0.5f, -KMaxWidth, KMaxWidth));
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Starting z position of every tool placed in RefreshTool.
    /// </summary>
    public const float GRINDER_DEFAULT_HEIGHT = 0.7f;

    /// <summary>
    /// 当前步骤准备工作
    /// </summary>
    private void Prepare(Step step)
    {
        // Starting is set before the controllers and listeners are notified, so both see the step
        // as live; the sword's nodes are refreshed after any rotation in the sequence has
        // finished.
        Starting = true;

        m_swordData.RefreshNode();

        for (var i = 0; i < m_controllers.Count; i++)
        {
            m_controllers[i].SetStep(step);
        }

        onStartStepEvent?.Invoke(step);
    }

    /// <summary>
    /// Any face not listed falls back to the lie-front angle.
    /// </summary>
    public static Vector3 GetAngle(EOperateFace face)
    {
        switch (face)
        {
            case EOperateFace.LieFront:
                return s_lieFrontAngle;
            case EOperateFace.LieBack:
                return s_lieBackAngle;
            case EOperateFace.StandFront:
                return s_standFrontAngle;
            case EOperateFace.StandBack:
                return s_standBackAngle;
        }

        return s_lieFrontAngle;
    }

    /// <summary>
    /// 工具数据
    /// </summary>
    private class UToolData
    {
        /// <summary>
        /// 工具对象
        /// </summary>
        public GameObject m_obj;
        /// <summary>
        /// 工具控制组件
        /// </summary>
        public IControlTool m_tool;
    }
}

public static class GameUtil
{
    /// <summary>
    /// Quadratic Bézier point. With t 0.5 the weights are 0.25, 0.5 and 0.25, so p1 bends the curve
    /// but does not lie on it.
    /// </summary>
    public static Vector3 Bezier(Vector3 p0, Vector3 p1, Vector3 p2, float t)
    {
        var inv = 1 - t;
        return inv * inv * p0 + 2 * t * inv * p1 + t * t * p2;
    }
}
