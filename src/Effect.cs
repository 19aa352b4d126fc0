/*
 * Presents a sword-finishing sequence in Unity. It shows per-step sword effects and a character
 * overlay that crossfades poses and blurs, then runs a two-phase completion where the player drags
 * an ink ring along a line to reveal the result. Prepare must run first: it caches child
 * transforms, clones model parts into extra roots, spawns the ring and character prefabs and
 * resets the shader cut-off values. Update runs every frame. Once CompletePhase1's sequence ends,
 * Update turns pointer drags along z into ring motion that drives the shared _DiscardY cut. When
 * the ring reaches its end, Update calls CompletePhase2, which fires the callback given to
 * CompletePhase1.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using RalriDorStatic;

public class Effect
{
    /// <summary>
    /// Stored by CompletePhase1; invoked once, then cleared, at the end of CompletePhase2's
    /// sequence.
    /// </summary>
    private System.Action m_completeCallback;
    /// <summary>
    /// The completion sequence built with auto-kill off. While it is non-null, ClearEffect rolls
    /// back all completion state. It is null during the drag stage, because CompletePhase1's last
    /// callback kills and releases it.
    /// </summary>
    private Sequence m_lastCompleteSequence;

    private SwordData m_data;
    private StepData m_stepData;
    private Step m_curStep;
    private Transform m_transform;
    private Transform m_modelRoot;
    private Transform m_weaponRoot;

    /// <summary>
    /// Effect for the current step; null when cleared or when the phase builds none (Revamp).
    /// </summary>
    private ISwordEffect m_swordEffect;

    private Transform m_handleRoot;
    private MeshRenderer[] m_handleRenderers;

    private Transform m_inkRoot;
    private MeshRenderer m_inkRenderer;
    private Transform m_inkRing;
    /// <summary>
    /// Unit direction from the phase-1 ring point to the phase-2 point; Update moves the ring along
    /// it.
    /// </summary>
    private Vector3 m_inkRingDir;
    /// <summary>
    /// Squared length of that segment, used in Update as the travel limit. Example: points (0,0,0)
    /// and (0,0,2) give direction (0,0,1) and 4.
    /// </summary>
    private float m_inkRingSquareLength;

    private Transform m_characterRoot;
    private ParticleSystem m_characterEffect;
    /// <summary>
    /// One list of shared materials per "Pose" child of the character prefab, indexed by pose
    /// number; SwitchPose crossfades their _Alpha.
    /// </summary>
    private readonly List<List<Material>> m_characterPoseMatsList = new List<List<Material>>();
    private int m_currentCharacterPose;
    /// <summary>
    /// Mirrors the last value passed to SetBlur, so Update toggles blur only once per drag state
    /// change.
    /// </summary>
    private bool m_characterFocus;
    /// <summary>
    /// Extra z offset added to the character position, eased toward 0.1 or 0 in Update.
    /// </summary>
    private float m_characterPointOffset;

    /// <summary>
    /// Index 0 is the model root itself, followed by one clone root per MultiPivot child.
    /// </summary>
    private readonly List<Transform> m_multiRootList = new List<Transform>();
    /// <summary>
    /// Rest local positions of the roots in m_multiRootList, matched by index; Restart returns the
    /// roots to them.
    /// </summary>
    private readonly List<Vector3> m_multiPointList = new List<Vector3>();
    /// <summary>
    /// FinalPivot children; CompletePhase1 moves root i to child i, so this list needs at least as
    /// many entries as m_multiRootList.
    /// </summary>
    private readonly List<Transform> m_finalRootList = new List<Transform>();

    /// <summary>
    /// True from the end of CompletePhase1's sequence until the ring completes or ClearEffect runs.
    /// </summary>
    private bool m_readyToDragSword;
    private bool m_dragging;
    /// <summary>
    /// Previous raycast hit; Update moves the ring by the z difference between frames.
    /// </summary>
    private Vector3 m_lastPoint;

    private Transform m_terrainRoot;

    public System.Action m_onBeginInk;
    public System.Action m_onEndInk;

    /// <summary>
    /// Shader property IDs are resolved once and shared by every Effect instance.
    /// </summary>
    public static readonly int s_bound = Shader.PropertyToID("_Bound");
    public static readonly int s_dis = Shader.PropertyToID("_Dis");
    public static readonly int s_discardY = Shader.PropertyToID("_DiscardY");
    public static readonly int s_alpha = Shader.PropertyToID("_Alpha");
    public static readonly int s_mulColor = Shader.PropertyToID("_MulColor");
    public static readonly int s_addColor = Shader.PropertyToID("_AddColor");

    private readonly GameManager m_manager;
    private readonly Dragger m_dragger;
    private readonly Follower m_follower;
    private readonly Camera m_camera;
    private readonly Transform m_cameraRoot;
    private readonly CharacterPostRender m_postRender;

    /// <summary>
    /// Needs a child named "Character Camera" under the camera that carries CharacterPostRender.
    /// </summary>
    public Effect(GameManager manager, Camera camera)
    {
        m_manager = manager;
        m_dragger = m_manager.GetController<Dragger>();
        m_follower = m_manager.GetController<Follower>();
        m_camera = camera;
        m_cameraRoot = m_camera.transform;
        m_postRender = m_cameraRoot.Find("Character Camera").GetComponent<CharacterPostRender>();
    }

    public void Prepare(SwordData data, StepData stepData)
    {
        m_data = data;
        m_transform = m_data.transform;
        m_stepData = stepData;
        // Direction and squared length are cached here, because the step data's ring points are
        // read every drag frame.
        m_inkRingDir = (m_stepData.m_finalInkRingPointPhase2 - m_stepData.m_finalInkRingPointPhase1).normalized;
        m_inkRingSquareLength = (m_stepData.m_finalInkRingPointPhase2 - m_stepData.m_finalInkRingPointPhase1).sqrMagnitude;

        m_terrainRoot = GameObject.Find("Environment/Terrain").transform;

        m_modelRoot = m_transform.Find("Model");
        m_weaponRoot = m_transform.Find("Weapon");

        m_inkRoot = m_weaponRoot.Find("InkPivot");
        m_inkRenderer = m_inkRoot.GetChild(0).GetComponentInChildren<MeshRenderer>();
        // Materials are shared, so the cut value would otherwise carry over from an earlier run.
        m_inkRenderer.sharedMaterial.SetFloat(s_discardY, 0.0f);
        m_inkRoot.gameObject.SetActive(false);

        m_handleRoot = m_weaponRoot.Find("HandlePivot");
        m_handleRenderers = m_handleRoot.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < m_handleRenderers.Length; ++i)
        {
            m_handleRenderers[i].sharedMaterial.SetFloat(s_discardY, 0.0f);
        }
        m_handleRoot.gameObject.SetActive(false);

        // Lists are cleared so a repeated Prepare does not accumulate roots.
        m_multiRootList.Clear();
        m_multiRootList.Add(m_modelRoot);
        var multiRoot = m_weaponRoot.Find("MultiPivot");
        for (int i = 0; i < multiRoot.childCount; ++i)
        {
            var root = multiRoot.GetChild(i);
            // Each pivot is offset by the model root's local position, and copies of its Top,
            // Center and Bottom parts are created under it.
            root.localPosition += m_modelRoot.localPosition;
            Object.Instantiate(m_modelRoot.Find("Top"), root, false);
            Object.Instantiate(m_modelRoot.Find("Center"), root, false);
            Object.Instantiate(m_modelRoot.Find("Bottom"), root, false);
            m_multiRootList.Add(root);
        }
        m_multiPointList.Clear();
        // Rest positions are captured after the offset above, so Restart restores the offset
        // positions.
        for (int i = 0; i < m_multiRootList.Count; ++i)
        {
            m_multiPointList.Add(m_multiRootList[i].localPosition);
        }
        m_finalRootList.Clear();
        var finalRoot = m_weaponRoot.Find("FinalPivot");
        for (int i = 0; i < finalRoot.childCount; ++i)
        {
            var root = finalRoot.GetChild(i);
            m_finalRootList.Add(root);
        }

        // The ring starts hidden and is registered in the manager's GarbageList.
        m_inkRing = Object.Instantiate(SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>("resources/@prefabs/InkRing.prefab", ResourceCacheType.rctRefAdd)).transform;
        m_inkRing.gameObject.SetActive(false);
        m_manager.GarbageList.Add(m_inkRing.gameObject);

        m_characterRoot = Object.Instantiate(SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>("resources/@prefabs/Character1.prefab", ResourceCacheType.rctRefAdd)).transform;
        for (int i = 0; i < m_characterRoot.childCount; ++i)
        {
            var pose = m_characterRoot.GetChild(i);
            // A child not named "Pose..." is taken as the particle effect. Pose children collect
            // the shared materials of all their renderers, inactive ones included.
            if (!pose.name.StartsWith("Pose"))
            {
                m_characterEffect = pose.GetComponent<ParticleSystem>();
            }
            else
            {
                var renderers = pose.GetComponentsInChildren<Renderer>(true);
                m_characterPoseMatsList.Add(new List<Material>());
                for (int j = 0; j < renderers.Length; ++j)
                {
                    m_characterPoseMatsList[i].Add(renderers[j].sharedMaterial);
                }
            }
        }
        m_manager.GarbageList.Add(m_characterRoot.gameObject);
        // Pose 0 is fully opaque and every other pose transparent, matching m_currentCharacterPose
        // = 0.
        for (int i = 0; i < m_characterPoseMatsList.Count; ++i)
        {
            for (int j = 0; j < m_characterPoseMatsList[i].Count; ++j)
            {
                m_characterPoseMatsList[i][j].SetFloat(s_alpha, i == 0 ? 1 : 0);
            }
        }
        m_currentCharacterPose = 0;
        // The post render stays off until Start; its material is loaded here.
        m_postRender.m_start = false;
        m_postRender.m_material = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<Material>("resources/@material/mat_character_render.mat", ResourceCacheType.rctRefAdd);

        m_manager.BaseMat.SetFloat(s_discardY, 0.0f);
        m_manager.SideMat.SetFloat(s_discardY, 0.0f);
    }

    public void Start()
    {
        // Each root shifts one world unit back, then tweens its local x to the stored value.
        // Durations stagger as 1.0 + 0.5*i, so root 0 takes 1 s and root 2 takes 2 s.
        for (int i = 0; i < m_multiRootList.Count; ++i)
        {
            var root = m_multiRootList[i];
            var localX = root.localPosition.x;
            root.position += Vector3.back;
            root.DOLocalMoveX(localX, 1.0f + 0.5f * i);
        }
        m_characterFocus = false;
        m_postRender.m_start = true;
        m_postRender.m_iteration = 0;
        m_postRender.m_blur = 0.0f;
    }

    public void Restart()
    {
        // Kills running tweens and restores each root's rest position and identity rotation. Roots
        // are reactivated because CompletePhase2 hides them.
        for (int i = 0; i < m_multiRootList.Count; ++i)
        {
            var root = m_multiRootList[i];
            root.DOKill();
            root.gameObject.SetActive(true);
            root.localPosition = m_multiPointList[i];
            root.localRotation = Quaternion.identity;
        }
        // SwitchPose also returns early on the same pose, so this check only skips the call.
        if (m_currentCharacterPose != 0)
        {
            SwitchPose(0, 0.5f);
        }
        m_characterEffect.Stop(true);
    }

    public void Update(float deltaTime)
    {
        // The character follows the camera's local position with fixed offsets.
        var characterPoint = m_cameraRoot.localPosition;
        characterPoint.x -= 0.02f;
        characterPoint.y = -0.5f;
        characterPoint.z -= 0.4f;
        // While the manager is ending, the offset is frozen and blur and particles are left as
        // they are.
        if (!m_manager.Ending)
        {
            if (m_dragger.Dragging)
            {
                if (!m_characterFocus)
                {
                    // Lerp with deltaTime*5 covers about 8% of the remaining gap per frame at 60
                    // fps. The first dragging frame turns blur on; SetBlur sets m_characterFocus,
                    // so later frames take the other branch and ease the offset back to 0.
                    m_characterPointOffset = Mathf.Lerp(m_characterPointOffset, 0.1f, deltaTime * 5.0f);
                    SetBlur(true, 0.5f);
                }
                else
                {
                    m_characterPointOffset = Mathf.Lerp(m_characterPointOffset, 0.0f, deltaTime * 5.0f);
                }
                if (!m_characterEffect.isPlaying)
                {
                    m_characterEffect.Play(true);
                }
            }
            else
            {
                m_characterPointOffset = Mathf.Lerp(m_characterPointOffset, 0.0f, deltaTime * 5.0f);
                if (m_characterFocus)
                {
                    SetBlur(false, 0.5f);
                }
                if (m_characterEffect.isPlaying)
                {
                    m_characterEffect.Stop(true);
                }
            }
        }
        characterPoint.z += m_characterPointOffset;
        m_characterRoot.localPosition = characterPoint;

        if (m_readyToDragSword)
        {
            SimpleInput.GetInput(out bool active, out Vector3 screenPos);
            if (!m_dragging)
            {
                if (active)
                {
                    // Ray up to 10 units against layer mask int.MinValue, which is bit 31 only,
                    // triggers included. A drag begins only when the press hits something.
                    if (Physics.Raycast(m_camera.ScreenPointToRay(screenPos), out RaycastHit hit, 10, int.MinValue, QueryTriggerInteraction.Collide))
                    {
                        m_lastPoint = hit.point;
                        m_dragging = true;
                    }
                }
            }
            else
            {
                if (active)
                {
                    if (Physics.Raycast(m_camera.ScreenPointToRay(screenPos), out RaycastHit hit, 10, int.MinValue, QueryTriggerInteraction.Collide))
                    {
                        bool move = false;
                        var diff = hit.point - m_lastPoint;
                        // Positive z movement pushes the ring back toward the phase-1 point, and
                        // only while it stays within segment length of the phase-2 point. Example:
                        // points at z 0 and 2, ring at 1.5, diff 0.3: the candidate is 1.2,
                        // squared distance 0.64 < 4, so it moves. With the ring at 0.1, the
                        // candidate is -0.2, 4.84 ≥ 4, so it is rejected.
                        if (diff.z > 0)
                        {
                            var sqrDistance = (m_stepData.m_finalInkRingPointPhase2 - (m_inkRing.position + m_inkRingDir * -diff.z)).sqrMagnitude;
                            if (sqrDistance < m_inkRingSquareLength)
                            {
                                move = true;
                                m_inkRing.position += m_inkRingDir * -diff.z;
                            }
                        }
                        else if (diff.z < 0)
                        {
                            move = true;
                            m_inkRing.position += m_inkRingDir * -diff.z;
                            var sqrDistance = (m_stepData.m_finalInkRingPointPhase1 - (m_inkRing.position + m_inkRingDir * -diff.z)).sqrMagnitude;
                            if (sqrDistance >= m_inkRingSquareLength)
                            {
                                m_readyToDragSword = m_dragging = false;
                                CompletePhase2();
                                m_onEndInk?.Invoke();
                                return;
                            }
                        }
                        if (move)
                        {
                            // The ring's viewport height becomes the cut value. Sword, side and
                            // handle materials get it positive, the ink material negated.
                            var discardY = m_camera.WorldToViewportPoint(m_inkRing.position).y;
                            m_manager.BaseMat.SetFloat(s_discardY, discardY);
                            m_manager.SideMat.SetFloat(s_discardY, discardY);
                            m_inkRenderer.sharedMaterial.SetFloat(s_discardY, -discardY);
                            for (int i = 0; i < m_handleRenderers.Length; ++i)
                            {
                                m_handleRenderers[i].sharedMaterial.SetFloat(s_discardY, discardY);
                            }
                        }
                        // Updated on every hit, so rejected movement is not accumulated into the
                        // next frame's delta.
                        m_lastPoint = hit.point;
                    }
                }
                else
                {
                    // Release ends the drag but keeps the stage ready; the next press needs a
                    // fresh hit to resume.
                    m_dragging = false;
                }
            }
        }

        // Counters camera height. Example: default height 2 and camera y 1.5 place the terrain at
        // y 0.5.
        var height = m_follower.DefaultHeight - m_cameraRoot.position.y;
        m_terrainRoot.position = new Vector3(0, height, 0);
    }

    /// <summary>
    /// Stores the step, whose face CompletePhase1 reads later. Tweens every root's z to -|z| for
    /// front faces and +|z| otherwise over 0.5 s.
    /// </summary>
    public void SetStep(Step step)
    {
        m_curStep = step;
        for (int i = 0; i < m_multiRootList.Count; ++i)
        {
            var root = m_multiRootList[i];
            var z = Mathf.Abs(root.localPosition.z);
            root.DOLocalMoveZ(m_curStep.m_face.IsFront() ? -z : z, 0.5f);
        }
    }

    public void RefreshEffect()
    {
        if (m_swordEffect is null)
        {
            return;
        }
        m_swordEffect.RefreshEffect();
    }

    public void SetEffect(Step step, params object[] extra)
    {
        // The center part is looked up before ClearEffect, which also rolls back any unfinished
        // completion.
        var center = m_data.FindPart(ESwordDirection.Center);
        ClearEffect();
        ISwordEffect effect = null;
        switch (step.m_phase)
        {
        case EGamePhase.Grinder:
            effect = new GrindStepEffect();
            // Grinder attaches to the center's Root for LieFront and to its Mirror for LieBack.
            // Other faces still create, configure and store the effect without attaching it; Sharp
            // does the same with the stand faces.
            switch (step.m_face)
            {
            case EOperateFace.LieFront:
                effect.Attach(center.Root, m_data);
                break;
            case EOperateFace.LieBack:
                effect.Attach(center.Mirror, m_data);
                break;
            }
            break;
        case EGamePhase.Sharp:
            effect = new SharpStepEffect();
            switch (step.m_face)
            {
            case EOperateFace.StandFront:
                effect.Attach(center.Root, m_data);
                break;
            case EOperateFace.StandBack:
                effect.Attach(center.Mirror, m_data);
                break;
            }
            break;
        case EGamePhase.Revamp:
            break;
        }
        if (!(effect is null))
        {
            effect.SetEffect(step, extra);
            m_swordEffect = effect;
        }
    }

    public void ClearEffect()
    {
        if (!(m_swordEffect is null))
        {
            m_swordEffect.Detach();
            m_swordEffect = null;
        }
        // Rollback runs only while a completion sequence is held, that is during CompletePhase1's
        // tweens or after CompletePhase2 began. DOKill(true) on the handle completes its tweens.
        // DOKill on the sword transform stops tweens targeted at it, including the hover loop and
        // the angle tweens.
        if (!(m_lastCompleteSequence is null))
        {
            m_lastCompleteSequence.Kill();
            m_lastCompleteSequence = null;
            m_camera.DOKill();
            m_handleRoot.DOKill(true);
            m_inkRenderer.sharedMaterial.SetFloat(s_discardY, 0.0f);
            m_inkRoot.gameObject.SetActive(false);
            for (int i = 0; i < m_handleRenderers.Length; ++i)
            {
                m_handleRenderers[i].sharedMaterial.SetFloat(s_discardY, 0.0f);
            }
            m_handleRoot.gameObject.SetActive(false);
            m_inkRing.DOKill();
            m_inkRing.gameObject.SetActive(false);
            m_transform.DOKill();
            m_transform.localPosition = Vector3.zero;
            m_manager.BaseMat.SetFloat(s_discardY, 0.0f);
            m_manager.SideMat.SetFloat(s_discardY, 0.0f);
            for (int i = 0; i < SwordData.PART_COUNT; ++i)
            {
                m_data.SwordPartArray[i].Root.gameObject.SetActive(true);
            }
            m_readyToDragSword = m_dragging = false;
        }
    }

    /// <summary>
    /// Clears effects, crossfades to pose 1 over 0.8 s, starts the particles and blurs the
    /// character.
    /// </summary>
    public void ShowDiffIndicator()
    {
        ClearEffect();
        SwitchPose(1, 0.8f);
        m_characterEffect.Play(true);
        SetBlur(true, 0.5f);
    }

    public void CompletePhase1(System.Action endCallback)
    {
        var sequence = DOTween.Sequence();
        // Auto-kill is off so the sequence survives until its own last callback or ClearEffect
        // kills it.
        sequence.SetAutoKill(false);
        SetBlur(false, 0.5f);
        m_handleRoot.gameObject.SetActive(true);
        m_inkRing.gameObject.SetActive(true);

        var localHandlePos = m_handleRoot.localPosition;
        // The handle starts 5 units out along the appear direction and the ring at the phase-1
        // point scaled by 5. Both later tween to their targets.
        m_handleRoot.position = m_handleRoot.position + m_stepData.m_handleAppearDir * 5.0f;
        m_inkRing.position = m_stepData.m_finalInkRingPointPhase1 * 5.0f;

        var timeOffset = 0.0f;
        // More than one root means MultiPivot had children. Those roots move onto their final
        // pivots, and the 0.4 s offset lengthens the sword move to match.
        if (m_multiRootList.Count > 1)
        {
            for (int i = 0; i < m_multiRootList.Count; ++i)
            {
                var root = m_multiRootList[i];
                sequence.Join(root.DOLocalMove(m_finalRootList[i].localPosition, 0.8f));
                sequence.Join(root.DOLocalRotate(m_finalRootList[i].localEulerAngles, 0.8f));
            }
            timeOffset = 0.4f;
        }
        // With no handle children the sword just settles at the origin in 0.3 s. Otherwise it
        // slides forward while the handle flies in, plays a sound on arrival, then pauses 1 s.
        if (m_handleRoot.childCount == 0)
        {
            sequence.Append(m_transform.DOMove(Vector3.zero, 0.3f).SetEase(Ease.OutQuart));
        }
        else
        {
            sequence.Append(m_transform.DOMove(Vector3.forward * 0.1f, 0.8f + timeOffset).SetEase(Ease.OutQuart));
            sequence.Join(m_handleRoot.DOLocalMove(localHandlePos, 0.8f).SetEase(Ease.InQuart).OnComplete(() => {
                SingletonStatic<AudioManagerStatic>.Instance.PlaySound(ESoundType_Static.Grind_BuildInHandle.ToString());
            }));
            sequence.AppendInterval(1.0f);
        }
        var eulerAngle = GameManager.GetAngle(m_curStep.m_face);
        // The face angle is tweened to the phase-1 angle only when the two differ by more than 5
        // degrees. SetTarget lets DOKill on the sword transform stop it.
        if (Quaternion.Angle(Quaternion.Euler(eulerAngle), Quaternion.Euler(m_stepData.m_finalAnglePhase1)) > 5.0f)
        {
            sequence.Append(DOTween.To(() => eulerAngle, x => { eulerAngle = x; m_transform.localEulerAngles = eulerAngle; }, m_stepData.m_finalAnglePhase1, 1.0f).SetEase(Ease.OutQuart).SetTarget(m_transform));
        }
        // The temporary parent is created now, at build time. The setter rotates it by the change
        // since the last value, so the steps sum to 720 degrees: values 0, 10, 25 rotate by 10
        // then 15.
        var tmpRoot = new GameObject("tmp").transform;
        m_transform.SetParent(tmpRoot, false);
        var angle = 0.0f;
        sequence.Append(DOTween.To(() => angle, x => { tmpRoot.Rotate(0.0f, 0.0f, x - angle); angle = x; }, 720, 1.5f).SetEase(Ease.OutQuart));
        sequence.Join(m_transform.DOMove(m_stepData.m_finalPointOffset, 1.5f).SetEase(Ease.OutQuart));
        sequence.Join(m_inkRing.DOMove(m_stepData.m_finalInkRingPointPhase1, 1.5f).SetEase(Ease.OutQuart));
        // Unparents the sword, destroys the temporary root, shows the ink, applies the first cut
        // and enables dragging. It then drops the sequence, so m_lastCompleteSequence is null for
        // the drag stage.
        sequence.AppendCallback(() => {
            m_transform.SetParent(null, false);
            Object.Destroy(tmpRoot.gameObject);
            m_inkRoot.gameObject.SetActive(true);
            var discardY = m_camera.WorldToViewportPoint(m_inkRing.position).y;
            m_manager.BaseMat.SetFloat(s_discardY, discardY);
            m_manager.SideMat.SetFloat(s_discardY, discardY);
            m_inkRenderer.sharedMaterial.SetFloat(s_discardY, -discardY);
            for (int i = 0; i < m_handleRenderers.Length; ++i)
            {
                m_handleRenderers[i].sharedMaterial.SetFloat(s_discardY, discardY);
            }
            m_readyToDragSword = true;
            m_onBeginInk?.Invoke();
            m_lastCompleteSequence?.Kill();
            m_lastCompleteSequence = null;
        });
        m_completeCallback = endCallback;
        m_lastCompleteSequence = sequence;
    }

    private void CompletePhase2()
    {
        var sequence = DOTween.Sequence();
        sequence.SetAutoKill(false);
        // Hides every sword part, clone root and the handle, and resets all cut values to 0.
        for (int i = 0; i < SwordData.PART_COUNT; ++i)
        {
            m_data.SwordPartArray[i].Root.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_multiRootList.Count; ++i)
        {
            m_multiRootList[i].gameObject.SetActive(false);
        }
        m_handleRoot.gameObject.SetActive(false);
        m_manager.BaseMat.SetFloat(s_discardY, 0.0f);
        m_manager.SideMat.SetFloat(s_discardY, 0.0f);
        m_inkRenderer.sharedMaterial.SetFloat(s_discardY, 0.0f);
        for (int i = 0; i < m_handleRenderers.Length; ++i)
        {
            m_handleRenderers[i].sharedMaterial.SetFloat(s_discardY, 0.0f);
        }
        var angle = m_stepData.m_finalAnglePhase1;
        // Rotates from the phase-1 angle to the phase-2 angle while the ring flies to three times
        // the phase-2 point and the camera changes field of view.
        sequence.Append(DOTween.To(() => angle, x => { angle = x; m_transform.localEulerAngles = angle; }, m_stepData.m_finalAnglePhase2, 1.5f).SetEase(Ease.OutQuart).SetTarget(m_transform));
        sequence.Join(m_inkRing.DOMove(m_stepData.m_finalInkRingPointPhase2 * 3.0f, 1.0f).SetEase(Ease.OutQuart));
        sequence.Join(m_camera.DOFieldOfView(m_stepData.m_finalFovPhase2, 1.0f));
        sequence.AppendCallback(() => {
            m_inkRing.gameObject.SetActive(false);
            // The endless hover between the final offset and 0.05 units further forward lies
            // outside the sequence; ClearEffect stops it through the sword transform.
            m_transform.DOMove(Vector3.forward * 0.05f + m_stepData.m_finalPointOffset, 1.0f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
            m_completeCallback?.Invoke();
            m_completeCallback = null;
        });
        m_lastCompleteSequence = sequence;
    }

    private void SwitchPose(int pose, float time)
    {
        // Fades the current pose's materials from 1 to 0 and the new pose's from 0 to 1. Earlier
        // material tweens are killed and From forces the start values, so rapid switches restart
        // cleanly.
        if (m_currentCharacterPose == pose)
        {
            return;
        }
        var mats = m_characterPoseMatsList[m_currentCharacterPose];
        for (int i = 0; i < mats.Count; ++i)
        {
            mats[i].DOKill();
            mats[i].DOFloat(0, s_alpha, time).From(1);
        }
        m_currentCharacterPose = pose;
        mats = m_characterPoseMatsList[m_currentCharacterPose];
        for (int i = 0; i < mats.Count; ++i)
        {
            mats[i].DOKill();
            mats[i].DOFloat(1, s_alpha, time).From(0);
        }
    }

    private void SetBlur(bool blur, float time)
    {
        // Earlier blur tweens are killed through their target, then blur goes to 5 and iteration
        // to 6, or both to 0. The focus flag changes at once, not when the tween ends.
        m_postRender.DOKill();
        DOTween.To(() => m_postRender.m_blur, x => m_postRender.m_blur = x, blur ? 5 : 0, time).SetTarget(m_postRender);
        DOTween.To(() => m_postRender.m_iteration, x => m_postRender.m_iteration = x, blur ? 6 : 0, time).SetTarget(m_postRender);
        m_characterFocus = blur;
    }
}
