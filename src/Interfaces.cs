/*
 * Declares the contracts the sword-sharpening code is built on. Controllers are initialised with
 * the GameManager and a camera, told the current Step, and updated with a ready flag, the active
 * tool and a time delta. Tools expose a transform, a size and two depth evaluations. Sword parts
 * expose one mesh with its vertices, UVs and index lists for the top, bottom and sharp regions.
 * Step effects are attached to a transform together with SwordData, then set per Step. Only
 * declarations appear here, so every behaviour and call order beyond these signatures belongs to
 * the implementing classes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 控制器（拖拽、镜头跟随、砥刀），由GameManager按添加顺序驱动
/// </summary>
public interface IController
{
    void Init(GameManager manager, Camera camera);

    void Reset();

    void SetStep(Step step);

    /// <param name="ready">步骤是否已准备好且未暂停</param>
    void Update(bool ready, IControlTool tool, float deltaTime);
}

/// <summary>
/// 工具（磨刀轮、磨刀石、锤子）
/// </summary>
public interface IControlTool
{
    /// <summary>
    /// 镜头是否跟随工具
    /// </summary>
    bool CameraFollow { get; }

    Transform Transform { get; }

    Vector3 Size { get; }

    float Evaluate(float t);

    /// <summary>
    /// 工具在距中心delta处的深度
    /// </summary>
    float Evaluate(Vector3 size, float delta);

    void Set(AnimationCurve curve, Vector3 scale, bool mirror);
}

/// <summary>
/// 刀
/// </summary>
public interface ISword
{
}

/// <summary>
/// 刀的部件（一条网格）
/// </summary>
public interface ISwordPart
{
    int Index { get; }
    Transform Root { get; }
    Transform Mirror { get; }
    ESwordDirection Direction { get; }
    ESwordPartType PartType { get; }
    Vector3[] Vertices { get; }
    Vector2[] Uvs { get; }
    Mesh Mesh { get; }

    List<int> GetTopPart();
    List<int> GetBottomPart();
    List<int> GetTopSharpPart();
    List<int> GetBottomSharpPart();
    bool IsSharp(int id);

    /// <summary>
    /// 应用改变
    /// </summary>
    void Refresh();

    /// <summary>
    /// 重置模型
    /// </summary>
    void Reset();
}

/// <summary>
/// 步骤效果
/// </summary>
public interface ISwordEffect
{
    void Attach(Transform root, SwordData data);

    void Detach();

    void RefreshEffect();

    /// <summary>
    /// The extra arguments arrive untyped, so each implementer decides how many it reads and what
    /// their types must be.
    /// </summary>
    void SetEffect(Step step, params object[] extra);
}
