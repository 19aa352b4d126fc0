/*
 * Simulates working a sword mesh with a tool, one frame at a time, through three step phases:
 * grinding, edge sharpening and repair. Prepare builds the starting shape from SwordData and
 * StepData, either a flat brick or a finished exhibit sword. SetStep then computes the targets for
 * one step. Each ready frame, Update moves the nodes under the tool, writes them back into the
 * part meshes and UVs, and calls CheckEnd, which may cut the blade, fail the run or advance the
 * phase through GameManager. The node lists, the target maps, the changed-node set and
 * SwordData.ValidBound_Changed are shared between these methods. Calls are expected in the order
 * Init, Prepare, SetStep, then Update each frame, with Reset between runs and CalculateScore at
 * the end.
 */
using System.Collections.Generic;
using DG.Tweening;
using RalriDorStatic;
using TM;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Owns no mesh of its own: every change is made on the nodes and parts supplied by SwordData, and
/// every phase change is reported to GameManager.
/// </summary>
public class Blader : IController
{
    /// <summary>
    /// The current step is replaced by SetStep; the step data and the sword data are replaced by
    /// Prepare and are read by nearly every method.
    /// </summary>
    private Step m_curStep;
    private StepData m_stepData;
    private SwordData m_swordData;

    // 每次变化后触发
    public System.Action<EGamePhase> onBladeEvent;

    /// <summary>
    /// 存放复制出来的碎片物体的容器
    /// </summary>
    public List<GameObject> m_debrisList = new List<GameObject>();
    // 上方节点
    private List<Node> m_topNodeList;
    // 下方节点
    private List<Node> m_bottomNodeList;
    // 存储每一行对应的娄子值，key是顶点的行数，value是需要研磨的值
    private readonly Dictionary<int, float> m_grindValueMap = new Dictionary<int, float>();
    // 每个单独的顶点的娄子差值
    public static float s_grindCompleteTotalPercent = 0.95f;
    /// <summary>
    /// Recomputed by SetStep for each grinding step from the spread of its targets, then used by
    /// CheckGrindEnd as the tolerance for a single row.
    /// </summary>
    public static float s_grindCompleteSingleOffset;

    // 上方开刃节点
    private List<Node> m_topSharpNodeList;
    // 下方开刃节点
    private List<Node> m_bottomSharpNodeList;
    // 当前演练需要的开刃节点
    private readonly List<Node> m_neededSharpNodeList = new List<Node>();
    // 存储每一行需要到达的X坐标，key是顶点的行数，value是最终应该到达的X坐标
    private readonly Dictionary<int, float> m_sharpPointMap = new Dictionary<int, float>();
    // key是顶点的行数，value是刀宽度
    private readonly Dictionary<int, float> m_sharpWidthMap = new Dictionary<int, float>();
    // key是顶点的行数，value是刃口处的刀宽度
    private readonly Dictionary<int, float> m_sharpBodyWidthMap = new Dictionary<int, float>();
    // 已经开刃的阵面
    private readonly List<ESwordDirection> m_sharpedDirectionList = new List<ESwordDirection>();

    // 本次变化的节点
    private readonly HashSet<Node> m_changedNodeSet = new HashSet<Node>();
    // 需要刷新的碎刃部件
    private readonly HashSet<int> m_refreshPartSet = new HashSet<int>();

    // 当前步骤是否已经结束
    private bool m_stepComplete;
    // 检测当前步骤是否结束的计时器
    private readonly SimpleTimer m_checkEndTimer = new SimpleTimer(0.5f);
    // 打磨和开刃的最小特效间隔
    private const float EFFECT_INTERVAL = 0.15f;
    // 打磨和开刃的最小特效间隔计时器
    private float m_effectTimer;
    // 火花粒子特效池
    private readonly SimpleComponentPool<ParticleSystem> m_firePool;
    // 研磨音效播放器
    private readonly UAudioPlayer m_grindAudioPlayer;
    // 研磨音效循环间隔
    private float m_grindAudioPlayTime = -1;

    /// <summary>
    /// Stored by Init; it supplies the effect controller, the debris materials, the exhibit sword
    /// and the Fail and NextPhase transitions.
    /// </summary>
    private GameManager m_manager;

    /// <summary>
    /// The grinding sound is started once and paused at once, so Update only has to toggle the
    /// pause rather than restart the clip.
    /// </summary>
    public Blader() {
        m_grindAudioPlayer = SingletonStatic<AudioManagerStatic>.Instance.PopOneSpecialAudioPlayer().ApplyConfig(true);
        m_grindAudioPlayer.Play(ESoundType_Static.Grind_Grind.ToString());
        m_grindAudioPlayer.SetPause(true);
        
        ParticleSystem inkEffect = Object.Instantiate(SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>("resources/@effect/InkEffect.prefab",ResourceCacheType.rctRefAdd)).GetComponent<ParticleSystem>();
        var emitParams = new ParticleSystem.EmitParams();
        var firePrefab = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>("resources/@effect/BladeEffect.prefab",ResourceCacheType.rctRefAdd);
        // Every pooled spark system has its collision callback wired to emit one particle from the
        // single shared ink system at the hit point; the captured emitParams is reused, and only
        // its position is overwritten per hit.
        m_firePool = new SimpleComponentPool<ParticleSystem>(firePrefab, 5, ps =>
        {
            ps.GetComponentInChildren<ParticleCollisionListener>().onCollision = evnt =>
            {
                emitParams.position = evnt.intersection;
                inkEffect.Emit(emitParams, 1);
            };
        });
    }
    
    public void Init(GameManager manager, Camera camera) {
        m_manager = manager;
    }

    /// <summary>
    /// Returns the controller to an empty state between runs, dropping the sword, the step, all
    /// derived maps and the completion flag.
    /// </summary>
    public void Reset()
    {
        m_grindAudioPlayer.SetPause(true);
        
        m_checkEndTimer.Reset(false);
        m_stepComplete = false;

        m_swordData = null;
        m_curStep = null;

        m_topNodeList.Clear();
        m_bottomNodeList.Clear();
        m_grindValueMap.Clear();
        
        m_topSharpNodeList.Clear();
        m_bottomSharpNodeList.Clear();
        m_neededSharpNodeList.Clear();
        m_sharpPointMap.Clear();
        m_sharpWidthMap.Clear();
        m_sharpBodyWidthMap.Clear();
        m_sharpedDirectionList.Clear();
        
        m_changedNodeSet.Clear();
        m_refreshPartSet.Clear();
        
        // Removes every timer registered with this object as owner, so pending particle stop and
        // despawn callbacks queued by Update do not fire after a reset.
        InnerTimerHelper.RemoveTimerByObject(SingletonStatic<GameTimerManager>.Instance, this);
    }
    
    /// <summary>
    /// With exhibit set, the sword is built finished; otherwise it is built as a brick, and
    /// m_grindValueMap is filled for CalculateScore from every grinding step.
    /// </summary>
    public void Prepare(SwordData swordData, StepData stepData, bool exhibit = false) {
        m_stepData = stepData;
        m_swordData = swordData;
        m_topNodeList = m_swordData.GetTopNodeList();
        m_bottomNodeList = m_swordData.GetBottomNodeList();
        m_topSharpNodeList = m_swordData.GetTopSharpNodeList();
        m_bottomSharpNodeList = m_swordData.GetBottomSharpNodeList();

        if (exhibit) {
            MakeExhibit();
        } else {
            MakeBrick();
            List<Step> list = m_stepData.m_stepList;
            for (int i = 0; i < list.Count; i++) {
                Step step = list[i];
                if (step.m_phase != EGamePhase.Grinder) continue;
                float[] values = step.m_values;
                Vector2Int bound = m_swordData.ValidBound;
                int index = 0;
                // The first value of a step maps to ValidBound.y, minus one on the front face, and
                // each later value to two rows lower. For example, with bound.y 40 a front step
                // writes rows 39, 37, 35 and a back step writes rows 40, 38, 36.
                int key = bound.y - (step.m_face.IsFront() ? 1 : 0);
                while (index < values.Length) {
                    // When two steps target the same row, the larger target is kept.
                    m_grindValueMap[key] = m_grindValueMap.ContainsKey(key) ? Mathf.Max(m_grindValueMap[key], values[index]) : values[index];
                    index++;
                    key -= 2;
                }
            }
        }
    }

    /// <summary>
    /// Must be called after Prepare, because it reads m_swordData. It also resets the completion
    /// flag and the check timer for the new step.
    /// </summary>
    public void SetStep(Step step) {
        Step lastStep = m_curStep;
        m_stepComplete = false;
        m_curStep = step;

        // 记录已经开刃的阵面
        if (lastStep != null && lastStep.m_phase == EGamePhase.Sharp) {
            // A finished sharp step on StandFront marks the Front side as sharpened; any other
            // face marks Bottom. SharpNode reads this list on later sharp steps.
            m_sharpedDirectionList.Add(lastStep.m_face == EOperateFace.StandFront ? ESwordDirection.Front : ESwordDirection.Bottom);
        }

        switch (m_curStep.m_phase) {
            case EGamePhase.Grinder:
                float[] values = m_curStep.m_values;
                // Negative targets mean the row has no target and are skipped. If every value is
                // negative, min stays 999 and max stays -999, and the offset below clamps to
                // 0.003.
                float min = 999, max = -999, total = 0;
                int count = 0;
                for (int i = 0; i < values.Length; i++) {
                    float f = values[i];
                    if (f < 0) continue;
                    if (f < min) min = f;
                    if (f > max) max = f;
                    total += f;
                    count++;
                }
                // The tolerance is one percent of the target spread, kept between 0.003 and 0.01.
                // For example, targets 0.1 to 0.5 give 0.4 × 0.01 = 0.004.
                s_grindCompleteSingleOffset = Mathf.Clamp((max - min) * 0.01f, 0.003f, 0.01f);
                // FinishCount is the number of rows that have a target; CheckGrindEnd passes the
                // step once its count of rows within tolerance reaches this number.
                m_curStep.FinishValue = total;
                m_curStep.FinishCount = count;
                m_manager.Effect.SetEffect(m_curStep);
                break;

            case EGamePhase.Sharp:
                // 计算开刃相关数据
                ISwordPart center = m_swordData.FindPart(m_curStep.m_face.IsFront() ? ESwordDirection.Front : ESwordDirection.Bottom);
                Vector2Int bound = m_swordData.GetValidBound(m_curStep.m_face);
                // Fills m_sharpPointMap with target x values per row and fills
                // m_neededSharpNodeList; the step is finished when every node in that list has
                // been sharpened.
                CalculateSharpValue(m_curStep.m_face, m_curStep.m_sharpWidth);
                m_curStep.FinishCount = m_neededSharpNodeList.Count;

                // 计算开刃值
                min = 999;
                max = -999;
                int minId = 0;
                int maxId = 0;
                // Finds the smallest and largest target x and the rows where they occur; these
                // anchor the effect's guide line.
                foreach (KeyValuePair<int, float> kv in m_sharpPointMap) {
                    if (kv.Value < min) {
                        minId = kv.Key;
                        min = kv.Value;
                    }
                    if (kv.Value > max) {
                        maxId = kv.Key;
                        max = kv.Value;
                    }
                }
                // The step's values are replaced by one entry per second row, from bound.y down to
                // bound.x, each holding its target x relative to the minimum. For example, bound
                // (10,20) gives (20−10)/2+1 = 6 entries for rows 20, 18, …, 10. Update later sets
                // an entry to 1 when its row is sharpened.
                m_curStep.m_values = new float[(bound.y - bound.x) / 2 + 1];
                int j = bound.y;
                int index = 0;
                while (j >= bound.x) {
                    m_curStep.m_values[index] = m_sharpPointMap[j] - min;
                    j -= 2;
                    index++;
                }
                // The endpoints keep the y and z of the rows with the extreme targets, but take
                // the extreme x values themselves.
                Vector3 leftPoint = m_swordData.GetNode(center.Index, minId).real;
                leftPoint.x = min;
                Vector3 rightPoint = m_swordData.GetNode(center.Index, maxId).real;
                rightPoint.x = max;

                m_manager.Effect.SetEffect(m_curStep, leftPoint, rightPoint);
                break;

            case EGamePhase.Revamp:
                break;
        }
        
        m_checkEndTimer.Reset(false);
    }

    /// <summary>
    /// 游戏进行中每帧调用，主要用于更新刀部件mesh数据以及抛出更新事件
    /// </summary>
    /// <param name="ready">刀是否已经准备好，如果刀还在朝向调整中，则应该为false</param>
    /// <param name="tool">工具</param>
    /// <param name="deltaTime">和上一帧的时间差</param>
    public void Update(bool ready, IControlTool tool, float deltaTime) {
        // While the sword is still turning, nothing is changed or checked, the grind sound is
        // paused and the effect timer does not count down.
        if (!ready) {
            m_grindAudioPlayer.SetPause(true);
            return;
        }
        // Collects only the nodes moved during this frame; CheckEnd and the mesh write-back below
        // read it.
        m_changedNodeSet.Clear();
        // Sparks may be spawned only once the effect timer has run out. The flag stays true for
        // the rest of this frame even after the timer is set again.
        bool canEffect = m_effectTimer <= 0;
        bool soundPlayed = false;
        EGamePhase phase = m_curStep.m_phase;
        bool isFront = m_curStep.m_face.IsFront();
        // 研磨的部分
        Vector3 pos = tool.Transform.position, size = tool.Size, halfSize = size / 2;
        // top is the upper z edge of the tool's box. left, right, line and bottom are set per
        // phase below.
        float vertexLength = m_swordData.VertexLength, left, right, top = pos.z + halfSize.z, line, bottom;
        switch (phase) {
            case EGamePhase.Grinder:
                // For grinding, the tool's x window is widened by half a vertex length on each
                // side, so a node sitting at the tool's edge is still caught.
                left = pos.x - halfSize.x - vertexLength * 0.5f;
                right = pos.x + halfSize.x + vertexLength * 0.5f;
                line = m_swordData.m_brickTop;
                bottom = m_swordData.m_brickBottom;
                List<Node> list = isFront ? m_topNodeList : m_bottomNodeList;
                int effectIndex = 0;
                for (int i = 0; i < list.Count; i++) {
                    Node node = list[i];
                    Vector3 rc = node.real_changed;
                    if (rc.x > right || rc.x < left) continue;
                    // The tool's profile at this horizontal offset gives the height the node would
                    // be cut to. A node is only ever lowered, never raised, so grinding only
                    // removes material.
                    float newZ = top - tool.Evaluate(size, pos.x - rc.x);
                    if (rc.z > newZ) {
                        // 不得低于最低高度
                        node.real_changed.z = Mathf.Max(newZ, isFront ? bottom : -line);
                        node.real_depth = (isFront ? line : -bottom) - node.real_changed.z;
                        m_changedNodeSet.Add(node);
                        // Sparks appear only for nodes inside the current valid span, and only for
                        // every fifth such node in this frame: the 1st, 6th, 11th and so on.
                        if (canEffect && GameExtensions.Contains(m_swordData.ValidBound_Changed, node.vertexId)) {
                            // 特效
                            if (effectIndex % 5 == 0) {
                                m_effectTimer = EFFECT_INTERVAL;
                                Vector3 modify = Vector3.up * 0.1f + Vector3.forward * 0.1f;
                                ParticleSystem effect = m_firePool.Spawn(node.real_changed + modify, Quaternion.identity);
                                effect.Play(true);
                                // The particle stops emitting after 300 and goes back to the pool
                                // after 1100, in the timer manager's units; both timers use this
                                // object as owner, so Reset cancels them.
                                _ = InnerTimerHelper.AddTimer(SingletonStatic<GameTimerManager>.Instance, 300, x =>
                                {
                                    effect.Stop(true);
                                }, this);
                                _ = InnerTimerHelper.AddTimer(SingletonStatic<GameTimerManager>.Instance, 1100, x =>
                                {
                                    m_firePool.Despawn(effect);
                                }, this);
                            }
                            effectIndex++;
                        }
                    }
                }
                // The grinding effect is refreshed every ready frame, whether or not any node
                // moved.
                m_manager.Effect.RefreshEffect();
                break;

            case EGamePhase.Sharp:
                // Unlike grinding, the sharpening window is shrunk by one vertex length on every
                // side, so a node has to lie well inside the tool's box.
                left = pos.x - halfSize.x + vertexLength;
                right = pos.x + halfSize.x - vertexLength;
                top = (pos + Vector3.forward * halfSize.z).z - vertexLength;
                bottom = (pos + Vector3.back * halfSize.z).z + vertexLength;
                Vector2Int bound = m_swordData.GetValidBound(isFront);
                // Number of rows in the bound at a spacing of two; used to turn a vertex id into
                // an index of m_values in the order SetStep wrote them.
                int count = (bound.y - bound.x) / 2 + 1;
                float sharpWidth = m_curStep.m_sharpWidth;

                for (int i = 0; i < m_neededSharpNodeList.Count; i++)
                {
                    Node node = m_neededSharpNodeList[i];
                    Vector3 rc = node.real_changed;
                    if (rc.x > right || rc.x < left || rc.z < bottom || rc.z > top) continue;
                    SharpNode(node, bound, rc, sharpWidth, isFront, m_changedNodeSet);
                    if (node.vertexId <= bound.y && node.vertexId >= bound.x) {
                        // Row bound.y maps to index 0 and row bound.x to count−1. For example,
                        // with bound (10,20) and count 6, vertex 14 maps to index 6−2−1 = 3, the
                        // same slot SetStep gave row 14.
                        m_curStep.m_values[count - (node.vertexId - bound.x) / 2 - 1] = 1;
                    }
                    if (canEffect) {
                        // 特效
                        m_effectTimer = EFFECT_INTERVAL * 0.75f;
                        ParticleSystem effect = m_firePool.Spawn(node.real_changed, Quaternion.identity);
                        effect.Play(true);
                        _ = InnerTimerHelper.AddTimer(SingletonStatic<GameTimerManager>.Instance, 300, x =>
                        {
                            effect.Stop(true);
                        }, this);
                        _ = InnerTimerHelper.AddTimer(SingletonStatic<GameTimerManager>.Instance, 1100, x =>
                        {
                            m_firePool.Despawn(effect);
                        }, this);
                        
                        // The sharpening sound plays at most once per frame, and only for a node
                        // inside the valid span.
                        if (!soundPlayed && GameExtensions.Contains(m_swordData.ValidBound_Changed, node.vertexId)) {
                            // 音效
                            SingletonStatic<AudioManagerStatic>.Instance.PlaySound(ESoundType_Static.Grind_Sharp.ToString());
                            soundPlayed = true;
                        }
                    }

                    // A sharpened node leaves the list, so it moves only once; i-- keeps the loop
                    // on the element that has shifted into this slot. CheckSharpEnd measures
                    // progress from the size of what remains.
                    m_neededSharpNodeList.RemoveAt(i--);
                    m_changedNodeSet.Add(node);
                }
                if(m_changedNodeSet.Count > 0)
                    m_manager.Effect.RefreshEffect();
                break;

            // Repair copies the matching node of the manager's exhibit sword onto each node inside
            // the tool's box, using the same shrunken window as sharpening.
            case EGamePhase.Revamp:
                left = pos.x - halfSize.x + vertexLength;
                right = pos.x + halfSize.x - vertexLength;
                top = (pos + Vector3.forward * halfSize.z).z - vertexLength;
                bottom = (pos + Vector3.back * halfSize.z).z + vertexLength;
                for (int i = 0; i < m_neededSharpNodeList.Count; i++)
                {
                    Node node = m_neededSharpNodeList[i];
                    Vector3 rc = node.real_changed;
                    if (rc.x > right || rc.x < left || rc.z < bottom || rc.z > top) continue;

                    Node model = m_manager.ExhibitSwordData.GetNode(node.swordIndex, node.vertexId);
                    // Only the position is copied; real_depth is left as it was. Nodes are not
                    // removed from the list, so a node under the tool is copied and marked as
                    // changed again on every frame.
                    node.real_changed = model.real_changed;

                    if (canEffect) {
                        m_effectTimer = EFFECT_INTERVAL * 0.75f;
                        if (!soundPlayed && GameExtensions.Contains(m_swordData.ValidBound_Changed, node.vertexId)) {
                            // 音效
                            SingletonStatic<AudioManagerStatic>.Instance.PlaySound(ESoundType_Static.Grind_Repair.ToString());
                            soundPlayed = true;
                        }
                    }
                    m_changedNodeSet.Add(node);
                }
                break;
        }
        // Counts down on every ready frame and may go below zero; sparks are allowed again once it
        // is at or below zero.
        m_effectTimer -= deltaTime;

        
        // 刷新刀Mesh，记录一个标记代表有节点信息发生了变化
        bool nodeChanged = false;
        if (m_changedNodeSet.Count > 0) {    
            // CheckEnd runs before the write-back because a cut adds the collapsed nodes to
            // m_changedNodeSet. Running it here lets those nodes be written into the meshes in
            // this same pass.
            CheckEnd();
            nodeChanged = true;
            ISwordPart[] array = m_swordData.SwordPartArray;
            m_refreshPartSet.Clear();
            float width = m_swordData.m_brickWidth;
            // 因为阵面不同会导致uv修改方向改变，所以增加一个方向偏移量
            int offset = isFront ? 1 : -1;
            foreach (Node node in m_changedNodeSet) {
                ISwordPart part = array[node.swordIndex];
                // Each node's real position is converted back into the part's own vertex space
                // before it is stored in both the mesh array and origin_changed.
                part.Vertices[node.vertexId] = node.origin_changed = m_swordData.RealToOrigin((node.real_changed));

                // 计算深度
                if (part.PartType == ESwordPartType.Body) {
                    float realDepth = node.real_depth;
                    if (phase == EGamePhase.Sharp) {
                        realDepth += m_sharpWidthMap[node.vertexId];
                    }
                    if (isFront && SwordPartData.IsTop(node.vertexId)) {
                        part.Uvs[node.vertexId].x = Mathf.Max(1 - (realDepth) / width, part.Uvs[node.vertexId + offset].x);
                    } else if (!isFront && SwordPartData.IsBottom(node.vertexId)) {
                        part.Uvs[node.vertexId].x = Mathf.Min((realDepth) / width, part.Uvs[node.vertexId + offset].x);
                    }
                }

                m_refreshPartSet.Add(node.swordIndex);

                // Follower nodes take their leader's position, so shared vertices in other parts
                // move together; their parts are refreshed as well.
                if (m_swordData.FollowDataMap.TryGetValue(node, out List<Node> cacheList)) {
                    for (int i = 0; i < cacheList.Count; i++) {
                        Node follow = cacheList[i];
                        array[follow.swordIndex].Vertices[follow.vertexId] = follow.origin_changed = node.origin_changed;
                        follow.real_changed = node.real_changed;
                        m_refreshPartSet.Add(follow.swordIndex);
                    }
                }
            }
            // Each affected part is refreshed once, however many of its nodes changed.
            foreach (int id in m_refreshPartSet) {
                array[id].Refresh();
            }
            onBladeEvent?.Invoke(phase);
        }

        // 研磨特有音效
        if (phase == EGamePhase.Grinder) {
            // Any change this frame unpauses the loop and holds it for EFFECT_INTERVAL. Frames
            // without change count that hold down, and once it reaches zero with no new change the
            // sound is paused.
            if (m_grindAudioPlayTime <= 0 || nodeChanged) {
                if (nodeChanged) {
                    m_grindAudioPlayer.SetPause(false);
                    m_grindAudioPlayTime = EFFECT_INTERVAL;
                } else {
                    m_grindAudioPlayer.SetPause(true);
                }
            } else {
                m_grindAudioPlayTime -= deltaTime;
            }
        }
        
        // 当前步骤不是已经完成状态，且已经到达判断时间，则判断当前步骤是否已经完成
        // 如果上面已经判断过，则这里就不判断了
        if (!m_stepComplete && m_checkEndTimer.IsTimeUp(deltaTime) && !nodeChanged) {
            CheckEnd();
        }
    }
    
    /// <summary>
    /// Rated only over rows of ValidBound that have a target in m_grindValueMap, which Prepare
    /// fills only when it is not building an exhibit. The result is the summed achieved depth, with
    /// penalties, divided by the summed targets.
    /// </summary>
    public float CalculateScore() {
        float limitDepth = 0;
        float totalWidth = 0;

        ISwordPart center = m_swordData.FindPart(ESwordDirection.Center);
        Vector2Int bound = m_swordData.ValidBound;
        for (int i = bound.x; i <= bound.y; i++) {
            float curLimitDepth = 0;
            if (!m_grindValueMap.TryGetValue(i, out curLimitDepth))
                continue;
            float curDepth = m_swordData.GetNode(center.Index, i).real_depth;
            if (i > m_swordData.ValidBound_Changed.y || i < m_swordData.ValidBound_Changed.x) {
                // 如果该节点不在修改的边界值内
                // 如果指定了小节关卡，则有效范围以外的部分不参与评分
                if (m_stepData.m_vertexBound.x != -1 && i <= m_stepData.m_vertexBound.x || m_stepData.m_vertexBound.y != -1 && i >= m_stepData.m_vertexBound.y) {
                    continue;
                }
                
                //计算未打磨造成的扣分
                if (curLimitDepth > 0) {
                    // A cut-off row with target t adds t to both sums and then subtracts
                    // brickWidth − t, so it nets 2t − width. For example, t 0.5 with width 2 gives
                    // −1.
                    limitDepth += curLimitDepth;
                    totalWidth += curLimitDepth;
                    totalWidth -= (m_swordData.m_brickWidth - curLimitDepth);
                } else {
                    totalWidth -= m_swordData.m_brickWidth;
                }
                continue;
            }
            if (curLimitDepth > 0) {
                limitDepth += curLimitDepth;
                if (curDepth > 0 && curDepth > curLimitDepth) {
                    // Going deeper than the target is mirrored back below it. For example, target
                    // 0.5 and depth 0.7 count as 0.3.
                    curDepth = curLimitDepth - (curDepth - curLimitDepth);
                }
            }
            // 如果超过应该打磨的
            else if (curDepth > 0) {
                // Depth ground on a row whose target is zero counts against the score.
                curDepth = -curDepth;
            }
            totalWidth += curDepth;
        }
        return totalWidth / limitDepth;
    }
    
    // 检查本次的修改是否已经让刀结束演练了
    // 每次值发生变化后都需要判断
    private void CheckEnd() {
        // Runs after every frame with changed nodes and on the periodic timer. It may cut the
        // blade, fail the run or call NextPhase; each of the last two sets m_stepComplete.
        bool isFront = m_curStep.m_face.IsFront();
        switch (m_curStep.m_phase) {
            case EGamePhase.Grinder:
                // 先判断全钢是否已经断裂，或者头部被打成两段
                // 如果断裂了那么就要产生一个碎片刃部

                // 获取全钢部件
                ISwordPart center = m_swordData.FindPart(ESwordDirection.Center);
                // 断裂状态
                ECheckBrokenResult result = CheckBroken(out Node brokenNode);
                // 出现了断裂
                if (result == ECheckBrokenResult.Broken || (m_stepData.m_haveAHead && result == ECheckBrokenResult.CutHead)) {
                #region 生成碎片刃部
                    // 左侧
                    Vector3 left = m_swordData.GetNode(center.Index, m_swordData.ValidBound_Changed.y).real_changed;
                    // 右侧
                    Vector3 right = m_swordData.GetNode(center.Index, m_swordData.ValidBound_Changed.x).real_changed;
                    // 中点距离左侧不比右侧远，则碎片是右侧那部分
                    bool isRight = Mathf.Abs(left.x - brokenNode.real_changed.x) <= Mathf.Abs(brokenNode.real_changed.x - right.x);
                    // With a head present, the broken-off piece is always taken from the right
                    // side.
                    if (m_stepData.m_haveAHead) {
                        isRight = true;
                    }
                    // 新建一个物体，作为碎片刃的容器
                    GameObject debris = new GameObject("Debris");
                    Transform debrisTf = debris.transform;
                    Transform swordTf = m_swordData.transform;
                    debrisTf.localScale = swordTf.localScale;
                    // The debris starts exactly on the sword: same rotation and scale, with the
                    // sword offset rotated and scaled by the x scale.
                    debrisTf.position = swordTf.position + swordTf.rotation * m_swordData.m_swordOffset * swordTf.localScale.x;
                    debrisTf.rotation = swordTf.rotation;

                    // For every part, the vertices beyond the break are copied into a new mesh.
                    // From the fourth copied vertex on, each new pair forms a quad with the
                    // previous pair as two triangles. For example, at four vertices the indices
                    // are (0,1,2) and (3,2,1).
                    MeshFilter[] filters = new MeshFilter[SwordData.PART_COUNT];
                    for (int i = 0; i < SwordData.PART_COUNT; i++) {
                        // 完全复制出一份刀Mesh部件
                        List<Vector3> vertex = new List<Vector3>();
                        List<int> indices = new List<int>();
                        List<Vector2> uv = new List<Vector2>();
                        ISwordPart part = m_swordData.SwordPartArray[i];
                        Mesh origin = part.Mesh;
                        if (isRight) {
                            // 只取右侧的一部分顶点
                            int start = brokenNode.vertexId + (isFront ? 0 : -1);
                            for (int j = start, loop = 0; j < origin.vertices.Length; j++, loop++) {
                                vertex.Add(origin.vertices[j]);
                                uv.Add(origin.uv[j]);
                                if (loop + 1 >= 4 && (loop + 1) % 2 == 0) {
                                    int count = vertex.Count - 1;
                                    indices.Add(count - 3);
                                    indices.Add(count - 2);
                                    indices.Add(count - 1);
                                    indices.Add(count - 0);
                                    indices.Add(count - 1);
                                    indices.Add(count - 2);
                                }
                            }
                        } else {
                            // 只取左侧的一部分顶点
                            int start = brokenNode.vertexId + (isFront ? 1 : 0);
                            // The left piece is walked downward, so its vertex order is reversed,
                            // but the same triangle pattern is used.
                            for (int j = start, loop = 0; j >= 0; j--, loop++) {
                                vertex.Add(origin.vertices[j]);
                                uv.Add(origin.uv[j]);
                                if (loop + 1 >= 4 && (loop + 1) % 2 == 0) {
                                    int count = vertex.Count - 1;
                                    indices.Add(count - 3);
                                    indices.Add(count - 2);
                                    indices.Add(count - 1);
                                    indices.Add(count - 0);
                                    indices.Add(count - 1);
                                    indices.Add(count - 2);
                                }
                            }
                        }
                        Mesh mesh = new Mesh {
                            vertices = vertex.ToArray(),
                            triangles = indices.ToArray(),
                            uv = uv.ToArray()
                        };
                        mesh.RecalculateTangents();
                        mesh.RecalculateNormals();

                        GameObject go = new GameObject(i.ToString());
                        Transform goTf = go.transform;
                        goTf.SetParent(debrisTf);
                        goTf.localScale = Vector3.one;
                        goTf.localRotation = Quaternion.identity;
                        goTf.localPosition = Vector3.zero;
                        // The Center part gets the base material and every other part gets the
                        // side material.
                        go.AddComponent<MeshRenderer>().sharedMaterial = part.Direction == ESwordDirection.Center ? m_manager.BaseMat : m_manager.SideMat;
                        MeshFilter filter = go.AddComponent<MeshFilter>();
                        filter.sharedMesh = mesh;
                        filters[i] = filter;
                    }
                    // 在本体上复制一份翻转过来的作为反面
                    for (int i = 0; i < filters.Length; i++) {
                        GameObject go = filters[i].gameObject;
                        Transform goTf = Object.Instantiate(go).transform;
                        goTf.name = $"{go.name} (Reverse)";
                        goTf.SetParent(debrisTf);
                        goTf.localScale = new Vector3(1,1,-1);
                        goTf.localRotation = Quaternion.identity;
                        goTf.localPosition = Vector3.zero;
                    }
                    
                    // 碎片需要掉落，添加物理组件
                    Rigidbody rig = debris.AddComponent<Rigidbody>();
                    rig.angularVelocity = new Vector3(-360,0,0);
                    // 添加碰撞器，让碎片能落到地上
                    MeshCollider collider = debris.AddComponent<MeshCollider>();
                    collider.sharedMesh = filters[center.Index].sharedMesh;
                    collider.convex = true;
                    // Kept for callers through the public list; Reset does not clear it.
                    m_debrisList.Add(debris);
                    #endregion
                    
                    #region 界定演练的节点范围
                    // After the debris is built, the vertices on the cut-off side are collapsed
                    // onto the cut and the valid span is narrowed.
                    if (isRight) {
                        // 截取的是右侧
                        CutToRight(isFront, brokenNode, m_changedNodeSet);
                    } else {
                        // 截取的是左侧
                        CutToLeft(isFront, brokenNode, m_changedNodeSet);
                    }
                    #endregion
                } else {
                    #region 界定演练的节点范围
                    // A break at the tail, or at the head when no head is configured, narrows the
                    // span without producing debris.
                    if (result == ECheckBrokenResult.CutTail) {
                        // 截取的是右侧
                        CutToRight(isFront, brokenNode, m_changedNodeSet);
                    } else if (result == ECheckBrokenResult.CutHead) {
                        // 截取的是左侧
                        CutToLeft(isFront, brokenNode, m_changedNodeSet);
                    }
                    #endregion
                }

                #region 判断演练失败
                // 活动脊部有效长度小于一定比例则失败
                float totalWidth = Mathf.Abs(m_swordData.GetNode(center.Index, m_swordData.ValidBound_Changed.y).real_changed.x - m_swordData.GetNode(center.Index, m_swordData.ValidBound_Changed.x).real_changed.x);
                // The run fails when the remaining span covers no more than SwordLength ×
                // m_swordMinProgress along x, or fewer than two rows of ValidBound_Changed. The
                // return skips the pass check.
                if (totalWidth <= m_swordData.SwordLength * m_swordData.m_swordMinProgress || m_swordData.ValidBound_Changed.y - m_swordData.ValidBound_Changed.x < 2) {
                    m_manager.Fail();
                    m_stepComplete = true;
                    return;
                }
                #endregion

                #region 判断演练通过
                // 只有娄子达标了才会掉进下一个阶段
                if (CheckGrindEnd()) {
                    m_manager.NextPhase();
                    m_stepComplete = true;
                }
                #endregion
                break;

            case EGamePhase.Sharp:
                // 只有开刃节点被开刃后才会掉进下一个阶段
                if (CheckSharpEnd()) {
                    m_manager.NextPhase();
                    m_stepComplete = true;
                }
                break;
            
            case EGamePhase.Revamp:
                break;
        }
    }

    // 制作毛坯刀
    private void MakeBrick() {
        // Flattens every top node to m_brickTop and every bottom node to m_brickBottom. Sharp
        // nodes, body nodes, and the inner rows of the Front and Bottom follow parts also take the
        // brick thickness in y. UVs are not touched here.
        ISwordPart[] array = m_swordData.SwordPartArray;
        float line = m_swordData.m_brickTop,
            bottom = m_swordData.m_brickBottom,
            thickness = m_swordData.m_brickThickness;
        for (int i = 0; i < m_topNodeList.Count; i++) {
            Node node = m_topNodeList[i];
            ISwordPart part = array[node.swordIndex];
            node.real_changed.z = line;
            if (node.isSharp ||
                part.PartType == ESwordPartType.Body ||
                part.PartType == ESwordPartType.Follow && (part.Direction == ESwordDirection.Front && SwordPartData.IsBottom(node.vertexId) ||
                 part.Direction == ESwordDirection.Bottom && SwordPartData.IsTop(node.vertexId))) {
                node.real_changed.y = thickness;
            }
            part.Vertices[node.vertexId] = node.origin_changed = m_swordData.RealToOrigin(node.real_changed);
        }
        for (int i = 0; i < m_bottomNodeList.Count; i++) {
            Node node = m_bottomNodeList[i];
            ISwordPart part = array[node.swordIndex];
            node.real_changed.z = bottom;
            if (node.isSharp ||
                part.PartType == ESwordPartType.Body ||
                part.PartType == ESwordPartType.Follow && (part.Direction == ESwordDirection.Front && SwordPartData.IsBottom(node.vertexId) ||
                 part.Direction == ESwordDirection.Bottom && SwordPartData.IsTop(node.vertexId))) {
                node.real_changed.y = thickness;
            }
            part.Vertices[node.vertexId] = node.origin_changed = m_swordData.RealToOrigin(node.real_changed);
        }

        // Followers are synced only after every leader has been written, so each follower copies
        // its leader's final position.
        foreach (KeyValuePair<Node, List<Node>> kv in m_swordData.FollowDataMap) {
            Node node = kv.Key;
            List<Node> list = kv.Value;
            for (int i = 0; i < kv.Value.Count; i++) {
                Node follow = list[i];
                array[follow.swordIndex].Vertices[follow.vertexId] = follow.origin_changed = node.origin_changed;
                follow.real_changed = node.real_changed;
            }
        }
        for (int i = 0; i < array.Length; i++)
        {
            array[i].Refresh();
        }
    }

    // 制作展示刀
    private void MakeExhibit() {
        // Builds the finished sword at once. It applies every grinding step's targets, cuts to the
        // step's vertex bound, and sharpens every node of each sharp step without a tool. It then
        // writes UVs from the accumulated depths and edge widths.
        ISwordPart[] array = m_swordData.SwordPartArray;
        float width = m_swordData.m_brickWidth,
            line = m_swordData.m_brickTop,
            bottom = m_swordData.m_brickBottom,
            thickness = m_swordData.m_brickThickness;
        HashSet<Node> tempSet = new HashSet<Node>();

        List<Step> stepList = m_stepData.m_stepList;

        for (int i = 0; i < m_topNodeList.Count; i++) {
            Node node = m_topNodeList[i];
            ISwordPart part = array[node.swordIndex];
            float grind = GetGrindValue(node, stepList, true);
            // Top nodes are lowered and bottom nodes are raised by their grind value; real_depth
            // accumulates that value for the UV pass at the end.
            node.real_changed.z = line - grind;
            // 如果是body部分的节点，那么需要加入修改变化集合中，否则碎刃宽度是不对的
            // 但是因为Body和follow的顶点是共用的，所以只需要记录body的进去就好
            if (part.PartType == ESwordPartType.Body) {
                m_changedNodeSet.Add(node);
            }
            node.real_depth += grind;
            if (node.isSharp ||
                part.PartType == ESwordPartType.Body ||
                part.PartType == ESwordPartType.Follow && (part.Direction == ESwordDirection.Front && SwordPartData.IsBottom(node.vertexId) ||
                 part.Direction == ESwordDirection.Bottom && SwordPartData.IsTop(node.vertexId))) {
                node.real_changed.y = thickness;
            }
            part.Vertices[node.vertexId] = node.origin_changed = m_swordData.RealToOrigin(node.real_changed);
        }

        for (int i = 0; i < m_bottomNodeList.Count; i++) {
            Node node = m_bottomNodeList[i];
            ISwordPart part = array[node.swordIndex];
            float grind = GetGrindValue(node, stepList, false);
            node.real_changed.z = bottom + grind;
            if (part.PartType == ESwordPartType.Body) {
                m_changedNodeSet.Add(node);
            }
            node.real_depth += grind;
            if (node.isSharp ||
                part.PartType == ESwordPartType.Body ||
                part.PartType == ESwordPartType.Follow && (part.Direction == ESwordDirection.Front && SwordPartData.IsBottom(node.vertexId) ||
                 part.Direction == ESwordDirection.Bottom && SwordPartData.IsTop(node.vertexId))) {
                node.real_changed.y = thickness;
            }
            part.Vertices[node.vertexId] = node.origin_changed = m_swordData.RealToOrigin(node.real_changed);
        }

        ISwordPart center = m_swordData.FindPart(ESwordPartType.Body);
        Vector2Int bound = m_stepData.m_vertexBound;
        tempSet.Clear();
        // A positive bound.x cuts away the rows below it, and a positive bound.y cuts away the
        // rows from bound.y−1 upward. A value of zero or −1 leaves that side whole.
        if (bound.x > 0) {
            CutToLeft(true, m_swordData.GetNode(center.Index, bound.x), tempSet);
        }
        if (bound.y > 0) {
            CutToRight(true, m_swordData.GetNode(center.Index, bound.y - 1), tempSet);
        }
        // CutToLeft and CutToRight move nodes only in real space, so the collapsed nodes are
        // converted and written into the meshes here.
        foreach (Node node in tempSet) {
            array[node.swordIndex].Vertices[node.vertexId] = node.origin_changed = m_swordData.RealToOrigin(node.real_changed);
        }

        // 开刃部分
        for (int i = 0; i < stepList.Count; i++) {
            Step s = stepList[i];
            if (s.m_phase != EGamePhase.Sharp) continue;
            // The sword is turned to the step's face and RefreshNode is called before the sharp
            // curve is computed, so the curve is read from node positions as they stand after that
            // call.
            m_swordData.transform.localEulerAngles = GameManager.GetAngle(s.m_face);
            m_swordData.RefreshNode();
            CalculateSharpValue(s.m_face, s.m_sharpWidth);
            bool isFront = s.m_face.IsFront();
            Vector2Int sharpBound = m_swordData.GetValidBound(isFront);
            tempSet.Clear();
            // Every needed node is sharpened in one pass; its current position serves as the
            // reference for the width that is removed.
            for (int j = 0; j < m_neededSharpNodeList.Count; j++) {
                Node node = m_neededSharpNodeList[j];
                ISwordPart part = array[node.swordIndex];
                Vector3 pos = node.real_changed;
                SharpNode(node, sharpBound, pos, s.m_sharpWidth, isFront, tempSet);
                part.Vertices[node.vertexId] = node.origin_changed = m_swordData.RealToOrigin(node.real_changed);
            }
            // Nodes whose y was changed for the nose are written as well.
            foreach (Node node in tempSet) {
                array[node.swordIndex].Vertices[node.vertexId] = node.origin_changed = m_swordData.RealToOrigin(node.real_changed);
            }

            // 将当前开刃的阵面存储在这个集合里面，然后开刃动画里面需要排除已开刃的阵面
            m_sharpedDirectionList.Add(s.m_face == EOperateFace.StandFront ? ESwordDirection.Front : ESwordDirection.Bottom);
        }

        // 最后应用侧面的宽度
        m_swordData.transform.localEulerAngles = GameManager.GetAngle(EOperateFace.LieFront);
        // The UV pass runs in the LieFront orientation. m_sharpBodyWidthMap, unlike
        // m_sharpWidthMap, is not cleared between sharp steps, so edge widths from both faces add
        // up here.
        m_swordData.RefreshNode();
        foreach (Node node in m_changedNodeSet) {
            ISwordPart part = array[node.swordIndex];
            float realDepth = node.real_depth;
            if (m_sharpBodyWidthMap.ContainsKey(node.vertexId)) {
                realDepth += m_sharpBodyWidthMap[node.vertexId];
            }
            // Here the side is chosen from the vertex row alone: top rows are compared with the
            // next vertex and all other rows with the previous one, whatever the face.
            if (SwordPartData.IsTop(node.vertexId)) {
                part.Uvs[node.vertexId].x = Mathf.Max(1 - (realDepth) / width, part.Uvs[node.vertexId + 1].x);
            } else {
                part.Uvs[node.vertexId].x = Mathf.Min((realDepth) / width,  part.Uvs[node.vertexId - 1].x);
            }
        }
        
        // Emptied so that the body nodes gathered for the exhibit are not carried into the first
        // frame.
        m_changedNodeSet.Clear();
        foreach (KeyValuePair<Node, List<Node>> kv in m_swordData.FollowDataMap) {
            Node node = kv.Key;
            List<Node> list = kv.Value;
            for (int i = 0; i < kv.Value.Count; i++) {
                Node follow = list[i];
                array[follow.swordIndex].Vertices[follow.vertexId] = follow.origin_changed = node.origin_changed;
                follow.real_changed = node.real_changed;
            }
        }
        
        for (int i = 0; i < array.Length; i++)
        {
            array[i].Refresh();
        }
    }

    // 获取娄子值
    private float GetGrindValue(Node node, List<Step> list, bool isTop) {
        int grindIndex = -1;
        int offsetIndex;
        if (isTop) {
            // The offset moves the rows that pair with a top or bottom row onto the same index,
            // depending on the side and the part's direction.
            offsetIndex = 0;
            if (m_swordData.SwordPartArray[node.swordIndex].Direction == ESwordDirection.Front && !SwordPartData.IsTop(node.vertexId)) {
                offsetIndex = -1;
            }
        } else {
            offsetIndex = -1;
            if (m_swordData.SwordPartArray[node.swordIndex].Direction == ESwordDirection.Bottom && SwordPartData.IsTop(node.vertexId)) {
                offsetIndex = 0;
            }
        }
        // 如果是顶部需要减4，减2是因为第一个顶点是冗余点造成的，减4是因为中间那4个顶点在最高处的时候也是和倒数第5个相同造成的
        int maxGrindIndex = (m_swordData.ValidBound.y - 4 - 1) / 2;
        // Index 0 is the highest row, and C# integer division truncates toward zero. For example,
        // with ValidBound.y 25, maxGrindIndex is (25−5)/2 = 10, and vertex 8 with offset 0 gives
        // 10 − 2 = 8.
        grindIndex = maxGrindIndex - (node.vertexId + offsetIndex - 4) / 2;
        
        if (grindIndex < 0) {
            return 0;
        }
        float result = -1;
        for (int i = 0; i < list.Count; i++) {
            if (list[i].m_phase != EGamePhase.Grinder || list[i].m_face.IsFront() != isTop) continue;
            
            // Starting from −1 means that a node no matching step reaches returns 0 rather than a
            // negative value.
            result = Mathf.Max(list[i].m_values[grindIndex], result);
        }
        
        return result < 0 ? 0 : result;
    }
    

    // 计算开刃相关信息
    private void CalculateSharpValue(EOperateFace face, float sharpWidth) {
        // Builds the target edge as the left-most envelope of circles of radius sharpWidth
        // centered on every second row, smooths large jumps, and queues the nodes to sharpen for
        // the face.
        ISwordPart center = m_swordData.FindPart(face.IsFront() ? ESwordDirection.Front : ESwordDirection.Bottom);
        Vector2Int bound = m_swordData.GetValidBound(face);
        float radius = sharpWidth, square = radius * radius;
        // The number of row pairs on each side that a circle can reach. For example, radius 0.5
        // with vertex length 0.2 gives 2.
        int offset = (int) (radius / m_swordData.VertexLength);

        // 计算开刃曲线
        m_sharpPointMap.Clear();
        m_sharpWidthMap.Clear();
        for (int i = bound.x; i <= bound.y; i += 2) {
            // 计算中点位置
            Vector3 centerPos = m_swordData.GetNode(center.Index, i).real_changed;
            float min = centerPos.x - radius;
            // The row's own target is its x minus the radius, keeping the smaller value if a
            // neighboring circle already set one.
            m_sharpPointMap[i] = m_sharpPointMap.ContainsKey(i) ? Mathf.Min(m_sharpPointMap[i], min) : min;

            for (int j = -offset; j <= offset; j++) {
                int index = i + j * 2;
                if (index == i || index < bound.x || index > bound.y) continue;
                Vector3 sidePos = m_swordData.GetNode(center.Index, index).real_changed;
                // A neighbor at z distance d gets x − √(r² − d²). Beyond the radius the root is
                // clamped to 0, so that neighbor keeps the center's x. For example, with r 1 and d
                // 0.6 the result is x − 0.8.
                float dis = square - Mathf.Pow(sidePos.z - centerPos.z, 2);
                dis = dis >= 0 ? Mathf.Sqrt(dis) : 0;
                float final = Mathf.Min(dis + centerPos.x, -dis + centerPos.x);
                m_sharpPointMap[index] = m_sharpPointMap.ContainsKey(index) ? Mathf.Min(m_sharpPointMap[index], final) : final;
            }
        }

        // 对相邻点平滑处理
        for (int i = bound.x; i <= (bound.y - 2); i += 2) {
            // Where two adjacent targets differ by more than twice the width, the lower row is set
            // to their midpoint. Rows are processed upward, so a smoothed row feeds the next
            // comparison.
            float pre = m_sharpPointMap[i];
            float next = m_sharpPointMap[i+2];
            float gap = pre - next;
            //过滤平滑范围大的
            if (Mathf.Abs(gap) > sharpWidth * 2) {
                m_sharpPointMap[i] = Mathf.Lerp(pre,next,0.5f);
            }
        }

        // 开刃动画需要让哪些节点去开刃
        m_neededSharpNodeList.Clear();
        // Only StandFront and StandBack queue nodes; any other face leaves the list empty, so such
        // a step starts with nothing to sharpen.
        switch (face) {
            case EOperateFace.StandFront:
                m_neededSharpNodeList.AddRange(m_topSharpNodeList);
                break;

            case EOperateFace.StandBack:
                m_neededSharpNodeList.AddRange(m_bottomSharpNodeList);
                break;
        }
    }

    // 让顶点节点去响应开刃特性
    private void SharpNode(Node node, Vector2Int bound, Vector3 real, float sharpWidth, bool isFront, HashSet<Node> set) {
        int offset = isFront ? 1 : -1;
        // The part on the opposite side of the blade. If it is already sharpened, the
        // shared-center rule below is not applied.
        ESwordDirection direction = isFront ? ESwordDirection.Bottom : ESwordDirection.Front;
        int sharpPartCount = m_swordData.GetSharpPartCount();
        bool isSharped = m_sharpedDirectionList.Contains(direction);
        ISwordPart center = m_swordData.FindPart(direction);

        bool haveNose = m_swordData.m_noseRange > 0;
        float lineStart = m_swordData.NoseStartLine,
            lineEnd = m_swordData.NoseEndLine,
            thickness = m_swordData.m_brickThickness;
        
        ISwordPart part = m_swordData.SwordPartArray[node.swordIndex];
        float oldX = node.real_changed.x;
        Node centerNode;
        if (part.PartType == ESwordPartType.Body) {
            // A body node takes its own row's target, and its reference is the paired vertex in
            // the same part. A follow node takes the row shifted back by the offset, and its
            // reference is the Center part's node.
            node.real_changed.x = m_sharpPointMap[Mathf.Clamp(node.vertexId, bound.x, bound.y)];
            centerNode = m_swordData.GetNode(node.swordIndex, node.vertexId + offset);
        } else {
            node.real_changed.x = m_sharpPointMap[Mathf.Clamp(node.vertexId - offset, bound.x, bound.y)];
            ISwordPart centerPart = m_swordData.FindPart(ESwordDirection.Center);
            centerNode = m_swordData.GetNode(centerPart.Index, node.vertexId);
        }
        // 中心位置
        float centerX = centerNode.real_changed.x;
        // 如果刃线有两条，且开刃宽度不足以被刃线达到，则减去间隔
        if (sharpPartCount > 1 && (oldX - centerNode.real_changed.x) < sharpWidth * 2 && !isSharped) {
            // With two edge parts and a gap narrower than twice the width while the other side is
            // still unsharpened, the node may only go as far as halfway to the center. This leaves
            // room for the other side.
            centerX = oldX - (oldX - centerNode.real_changed.x) / 2 ;
        }
        // A node is never moved past its reference x, so sharpening cannot cut through the center.
        node.real_changed.x = Mathf.Max(node.real_changed.x, centerX);
        // real is the node's position when the call began, so the recorded width is the distance
        // it moved. For example, x 2.0 moved to 1.6 records 0.4.
        m_sharpWidthMap[node.vertexId] = real.x - node.real_changed.x;
        if (part.PartType == ESwordPartType.Body) {
            m_sharpBodyWidthMap[node.vertexId] = m_sharpWidthMap[node.vertexId];
        }

        // 翘头计算(先简单处理只处理刀尖即可)
        if (haveNose && node.real_changed.z >= lineStart) {
            // The fraction of the way from NoseStartLine to NoseEndLine. Mathf.Lerp clamps it to
            // 0–1. For example, start 5, end 7 and z 6 give 0.5, so y lies halfway from the brick
            // thickness to m_noseMinHeight, signed by face.
            float rate = (node.real_changed.z - lineStart) / (lineEnd - lineStart);
            node.real_changed.y = Mathf.Lerp(thickness * offset, m_swordData.m_noseMinHeight * offset, rate);

            // 如果只有一条刃线而且节点是body部分那里的
            // 如果是follow则无法获得刀身的位置
            if (sharpPartCount == 1 && part.PartType == ESwordPartType.Body) {
                // 实际的厚度
                centerNode = m_swordData.GetNode(node.swordIndex, node.vertexId + offset);
                // With a single edge, the paired body vertex and the opposite part's vertex take
                // the same height and are added to the set, so the caller writes them out too.
                centerNode.real_changed.y = node.real_changed.y;
                set.Add(centerNode);
                centerNode = m_swordData.GetNode(center.Index, node.vertexId);
                centerNode.real_changed.y = node.real_changed.y;
                set.Add(centerNode);
            }
        }
    }

    // 产生碎裂
    // node是确认破碎的节点
    private ECheckBrokenResult CheckBroken(out Node brokenNode) {
        // Only body nodes changed this frame and lying inside the valid span are tested. HashSet
        // order is not defined, so when several nodes break, any one of them may be returned.
        brokenNode = null;
        foreach (Node node in m_changedNodeSet)
        {
            ISwordPart part = m_swordData.SwordPartArray[node.swordIndex];
            if (part.PartType != ESwordPartType.Body || node.vertexId > m_swordData.ValidBound_Changed.y ||
                node.vertexId < m_swordData.ValidBound_Changed.x) continue;
            if (CheckBroken(node)) {
                brokenNode = node;
                // A break within one row of either end of the span is reported as a head or tail
                // cut rather than a full break.
                if (node.vertexId <= m_swordData.ValidBound_Changed.x + 1) return ECheckBrokenResult.CutHead;
                if (node.vertexId >= m_swordData.ValidBound_Changed.y - 1) return ECheckBrokenResult.CutTail;
                break;
            }
        }
        return brokenNode != null ? ECheckBrokenResult.Broken : ECheckBrokenResult.None;
    }

    // 这里的高低和大小是用Z轴，因为话剑矿和顶点矿在XZ平面展开后才是锋和背
    private bool CheckBroken(Node node) {
        // 上限位置
        float lineTop = m_swordData.m_brickTop;
        // 下限位置
        float lineBottom = m_swordData.m_brickBottom;
        // 相对方向
        int direction = m_curStep.m_face.IsFront() ? 1 : -1;
        
        // 单面的厚度
        float oldTotalThickness = lineTop - lineBottom;
        // 距离上限距离
        float top = lineTop - node.real_changed.z;

        // 隔壁顶点
        Node pre = m_swordData.GetNode(node.swordIndex, node.vertexId + direction);
        // 刃口距离下限距离
        float bottom = lineBottom - pre.real_changed.z;

        return top + -bottom >= oldTotalThickness - 0.001f;
    }
    
    // 判断研磨操作是否通过，仅研磨操作需判断，主要逻辑是判断娄子是否已经磨均匀
    // 判断的逻辑是：
    // 1.总娄子值完成比例大于s_grindCompleteTotalPercent
    // 2.所有关键点都已在s_grindCompleteSingleOffset的误差内达到娄子值
    // 返回值是判断是否已经全部完成
    private bool CheckGrindEnd() {
        ISwordPart center = m_swordData.FindPart(ESwordDirection.Center);
        // 记录有效节点中融累计超出娄子值个数
        int count = 0;
        // Walks the step's targets from the face's highest row downward in steps of two, matching
        // the layout Prepare used.
        int vertexId = m_swordData.GetMaxIndex(m_curStep.m_face);
        float[] values = m_curStep.m_values;
        float totalProgress = 0;
        float max = 0;
        for (int i = 0; i < values.Length; i++, vertexId -= 2) {
            float limit = values[i];
            if(limit < 0) continue;
            max += limit;
            // 大于changedlist的上限，说明是未进行研磨的节点
            if (vertexId > m_swordData.ValidBound_Changed.y) {
                // Rows above the narrowed span were cut away, so they count as finished and
                // contribute their whole target to the progress.
                count++;
                totalProgress += limit;
                continue;
            }
            // 获取到对应的节点
            Node node = m_swordData.GetNode(center.Index, vertexId);
            // 当前高度
            float d = node.real_depth;
            // Depth beyond the target adds no extra progress.
            totalProgress += Mathf.Min(d, limit);
            // 用差值来判断，可以节约性能，只要差值小于一定范围，则认为已经全部研磨均匀
            if (node.real_depth >= limit - s_grindCompleteSingleOffset) {
                // A row counts once its depth is within the tolerance set by SetStep; for example,
                // a target of 0.3 with tolerance 0.004 passes from depth 0.296.
                count++;
            }
        }
        m_curStep.CurValue = totalProgress;

        m_curStep.CurCount = count;
        // Passes either when every targeted row is within tolerance, or when total progress
        // reaches 95% of the summed targets; for example, targets summing to 1.0 need 0.95.
        if (m_curStep.CurCount == m_curStep.FinishCount) return true;

        // 1.总娄子值完成比例大于s_grindCompleteTotalPercent
        return m_curStep.CurValue >= max * s_grindCompleteTotalPercent;
    }

    // 判断开刃操作是否通过
    // 即判断当前刀是否已经达到规定形状，即判断当前刀的磨钢节点集合是否变得和标准集合一样了
    private bool CheckSharpEnd() {
        // The progress count is the number of queued nodes already removed by Update or
        // MakeExhibit.
        m_curStep.CurCount = m_curStep.FinishCount - m_neededSharpNodeList.Count;
        m_curStep.CurValue = m_curStep.GetProgress();
        return m_curStep.CurCount == m_curStep.FinishCount;
    }

    // 向左保留右侧
    // 演练左右侧的位置需要重新计算
    private void CutToRight(bool isFront, Node centerNode, HashSet<Node> set) {
        // Collapses every row from the break up to ValidBound.y onto the row pair two below it,
        // across all parts, and pulls ValidBound_Changed.y down to that pair.
        Node[] topArray, bottomArray;
        int vertexId = centerNode.vertexId;
        if (isFront) {
            topArray = new[] {
                m_swordData.GetNode(0, vertexId - 2),
                m_swordData.GetNode(1, vertexId - 2),
                m_swordData.GetNode(2, vertexId - 2),
            };
            bottomArray = new[] {
                m_swordData.GetNode(0, vertexId + 1 - 2),
                m_swordData.GetNode(1, vertexId + 1 - 2),
                m_swordData.GetNode(2, vertexId + 1 - 2),
            };
        } else {
            topArray = new[] {
                m_swordData.GetNode(0, vertexId - 1 - 2),
                m_swordData.GetNode(1, vertexId - 1 - 2),
                m_swordData.GetNode(2, vertexId - 1 - 2),
            };
            bottomArray = new[] {
                m_swordData.GetNode(0, vertexId - 2),
                m_swordData.GetNode(1, vertexId - 2),
                m_swordData.GetNode(2, vertexId - 2),
            };
        }

        // For example, on the front face with vertex 20, rows 18 and 19 are the sources, rows 20
        // and above collapse onto them, and bound.y becomes 19.
        int start = vertexId + (isFront ? 0 : -1);
        for (int j = start; j <= m_swordData.ValidBound.y; j++) {
            Node[] standSource = SwordPartData.IsTop(j) ? topArray : bottomArray;
            for (int i = 0; i < SwordData.PART_COUNT; i++) {
                Node node = m_swordData.GetNode(i, j);
                node.real_changed.x = standSource[i].real_changed.x;
                node.real_changed.z = standSource[i].real_changed.z;
                // The given node is left out of the set; in CheckEnd it is already among the
                // changed nodes.
                if (node != centerNode)
                    set.Add(node);
            }
        }

        Vector2Int bound = m_swordData.ValidBound_Changed;
        bound.y = Mathf.Max(topArray[0].vertexId, bottomArray[0].vertexId);
        m_swordData.ValidBound_Changed = bound;
    }

    // 向右保留左侧
    // 演练左右侧的位置需要重新计算
    private void CutToLeft(bool isFront, Node centerNode, HashSet<Node> set) {
        // The mirror of CutToRight: rows from the break down to ValidBound.x collapse onto the
        // pair two rows above, and ValidBound_Changed.x moves up to that pair.
        Node[] topArray, bottomArray;
        int vertexId = centerNode.vertexId;
        if (isFront) {
            topArray = new[] {
                m_swordData.GetNode(0, vertexId + 2),
                m_swordData.GetNode(1, vertexId + 2),
                m_swordData.GetNode(2, vertexId + 2),
            };
            bottomArray = new[] {
                m_swordData.GetNode(0, vertexId + 1 + 2),
                m_swordData.GetNode(1, vertexId + 1 + 2),
                m_swordData.GetNode(2, vertexId + 1 + 2),
            };
        } else {
            topArray = new[] {
                m_swordData.GetNode(0, vertexId - 1 + 2),
                m_swordData.GetNode(1, vertexId - 1 + 2),
                m_swordData.GetNode(2, vertexId - 1 + 2),
            };
            bottomArray = new[] {
                m_swordData.GetNode(0, vertexId + 2),
                m_swordData.GetNode(1, vertexId + 2),
                m_swordData.GetNode(2, vertexId + 2),
            };
        }
        // For example, on the front face with vertex 10, rows 12 and 13 are the sources, rows 11
        // and below collapse, and bound.x becomes 12.
        int start = vertexId + (isFront ? 1 : 0);
        for (int j = start; j >= m_swordData.ValidBound.x; j--) {
            Node[] standSource = SwordPartData.IsTop(j) ? topArray : bottomArray;
            for (int i = 0; i < SwordData.PART_COUNT; i++) {
                Node node = m_swordData.GetNode(i, j);
                node.real_changed.x = standSource[i].real_changed.x;
                node.real_changed.z = standSource[i].real_changed.z;
                if (node != centerNode)
                    set.Add(node);
            }
        }

        Vector2Int bound = m_swordData.ValidBound_Changed;
        bound.x = Mathf.Min(topArray[0].vertexId, bottomArray[0].vertexId);
        m_swordData.ValidBound_Changed = bound;
    }

    // 断裂检测的结果
    private enum ECheckBrokenResult {
        /// <summary>
        /// Reported by CheckBroken; only Broken, and CutHead when a head is configured, produce a
        /// debris piece.
        /// </summary>
        None,
        // 断裂了
        Broken,
        // 从尾部给截开了
        CutTail,
        // 从头部给铰开了
        CutHead,
    }
}
