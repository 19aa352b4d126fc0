/*
 * Pools instances of a prefab, addressed by their component T. The constructor clones count
 * instances up front. Spawn reuses a pooled instance or clones a new one, places it and activates
 * it. Despawn deactivates an instance and stacks it for reuse. Each new clone passes through
 * onCreate exactly once, before it is hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace TM
{
    /// <summary>
    /// 简易组件池：克隆预制体，取出时激活，回收时隐藏
    /// </summary>
    public class SimpleComponentPool<T> where T : Component
    {
        private readonly GameObject m_prefab;
        private readonly Action<T> m_onCreate;
        private readonly Stack<T> m_pool = new Stack<T>();

        /// <param name="prefab">预制体，根节点上需有T组件</param>
        /// <param name="count">预热数量</param>
        /// <param name="onCreate">每个新实例创建时调用一次</param>
        public SimpleComponentPool(GameObject prefab, int count, Action<T> onCreate = null)
        {
            m_prefab = prefab;
            m_onCreate = onCreate;
            for (int i = 0; i < count; i++)
            {
                m_pool.Push(Create());
            }
        }

        private T Create()
        {
            GameObject go = Object.Instantiate(m_prefab);
            // Null when the prefab's root has no T. That null is pooled, and Spawn then throws on
            // item.transform.
            T item = go.GetComponent<T>();
            m_onCreate?.Invoke(item);
            // Hiding right after onCreate means warmed and new instances wait inactive until Spawn
            // places and shows them.
            go.SetActive(false);
            return item;
        }

        public T Spawn(Vector3 position, Quaternion rotation)
        {
            // Stack order: the most recently despawned instance is reused first. A new clone is
            // made only when none are pooled, so the pool grows without limit.
            T item = m_pool.Count > 0 ? m_pool.Pop() : Create();
            Transform tf = item.transform;
            tf.position = position;
            tf.rotation = rotation;
            item.gameObject.SetActive(true);
            return item;
        }

        public void Despawn(T item)
        {
            // Unity's overloaded == also treats a destroyed component as null, so destroyed
            // instances are skipped rather than pooled. Despawning one live instance twice still
            // pushes it twice.
            if (item == null)
            {
                return;
            }
            item.gameObject.SetActive(false);
            m_pool.Push(item);
        }
    }
}
