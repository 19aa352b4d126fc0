/*
 * Holds a monster's hit, health-bar and foot anchor transforms plus its renderers as public
 * fields.
 */
using UnityEngine;

public class MonsterRootPack : MonoBehaviour
{
    // 子弹命中点
    public Transform m_hitPoint;
    // 血条挂点
    public Transform m_healthPoint;
    // 脚底点
    public Transform m_footPoint;

    public SkinnedMeshRenderer[] m_skinMeshRenderers;
    public Renderer[] m_renderers;
}
