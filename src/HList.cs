/*
 * A growable list backed by an array: live elements fill the first m_size slots of m_array, and
 * m_cap tracks the array length. When the array is full, Add doubles the capacity through Resize.
 * Count, the indexer, Contains and IndexOf look only at the first m_size slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HList<T>
{
    private T[] m_array;
    private int m_size; //有效元素个数
    private int m_cap; //容量

    public HList()
    {
        m_cap = 4;
        m_array = new T[m_cap];
    }

    public HList(int cap)
    {
        // A requested capacity of 0 or less becomes 1, so doubling in Add never stays at 0; for
        // example, cap 0 grows to 1, then 2, then 4.
        m_cap = Mathf.Max(cap,1);
        m_array = new T[m_cap];
    }

    public int Count
    {
        get
        {
            return m_size;
        }
    }


    public T this[int index]
    {
        get
        {
            // Slots from m_size up to m_cap exist but hold no live element, so they are rejected
            // here even though the array could reach them.
            if (index >= m_size)
            {
                throw new IndexOutOfRangeException();
            }
            return m_array[index];
        }
        set
        {
            if (index >= m_size)
            {
                throw new IndexOutOfRangeException();
            }
            m_array[index] = value;
        }
    }


    public void Add(T t)
    {
        if (m_size >= m_cap)
        {
            // Doubling from the default 4 gives 8, then 16, so a run of adds copies the array only
            // a logarithmic number of times.
            Resize(m_cap * 2);
        }

        m_array[m_size++] = t;
    }

    public void Clear()
    {
        m_size = 0;
        // The whole array is wiped, not just the first m_size slots, so any references it held are
        // released.
        for (var i = 0; i < m_array.Length; i++)
        {
            m_array[i] = default(T);
        }
    }

    public bool Contains(T t)
    {
        var comparer = EqualityComparer<T>.Default;
        for (var i = 0; i < m_size; i++)
        {
            if (comparer.Equals(m_array[i], t))
            {
                return true;
            }
        }

        return false;
    }

    public int IndexOf(T t)
    {
        var comparer = EqualityComparer<T>.Default;
        for (var i = 0; i < m_size; i++)
        {
            if (comparer.Equals(m_array[i], t))
            {
                return i;
            }
        }
        return -1;
    }

    private void Resize(int newCap)
    {
        // Smaller or equal sizes are ignored, so the list never shrinks.
        if (newCap <= m_cap)
        {
            return;
        }

        var newArray = new T[newCap];
        for (var i = 0; i < newCap; i++)
        {
            if (i < m_cap)
            {
                newArray[i] = m_array[i];
            }
            else
            {
                newArray[i] = default(T);
            }
        }
        m_array = newArray;
        m_cap = newCap;
    }
}
