/*
 * Reuses items of type T, each bound to its own clone of a template object. Pop returns the most
 * recently pushed item, or clones the template and calls Init with the clone's transform. Push
 * hands an item back for reuse. Neither call changes the clone's active state or position. The
 * stack has no size limit and no duplicate check.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RalriDorStatic
{
    /// <summary>
    /// 池子元素，绑定在模板物体的一个克隆上
    /// </summary>
    public interface IPoolItem
    {
        void Init(Transform root);
    }

    /// <summary>
    /// 简易池：池空时克隆模板物体并创建一个新元素
    /// </summary>
    public class SimpleItemPool<T> where T : class, IPoolItem, new()
    {
        private readonly GameObject m_template;
        private readonly Stack<T> m_pool = new Stack<T>();

        public SimpleItemPool(GameObject template)
        {
            m_template = template;
        }

        public T Pop()
        {
            if (m_pool.Count > 0)
            {
                return m_pool.Pop();
            }
            GameObject go = Object.Instantiate(m_template);
            T item = new T();
            item.Init(go.transform);
            return item;
        }

        /// <summary>
        /// Pushing the same item twice lets two later Pops return it.
        /// </summary>
        public void Push(T item)
        {
            m_pool.Push(item);
        }
    }
}
