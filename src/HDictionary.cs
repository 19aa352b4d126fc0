/*
 * Maps keys to values by keeping two parallel HLists in step, so a key's position in keys is its
 * value's position in values. Reads and the indexer setter find a key through keys.IndexOf and
 * treat -1 as absent. Add appends to both lists with no duplicate check, while the setter appends
 * only when the key is absent.
 */
using System;
using System.Collections.Generic;

public class HDictionary<K, V>
{
    HList<K> keys;
    HList<V> values;
    public HDictionary()
    {
        keys = new HList<K>();
        values = new HList<V>();
    }
    public int Count
    {
        get
        {

            return keys.Count;
        }
    }
    /// <summary>
    /// Returns the live key list itself, so changing it would put keys out of step with values.
    /// </summary>
    public HList<K> Keys
    {
        get
        {
            return keys;
        }
    }
    public V this[K key]
    {
        get
        {
            int index = keys.IndexOf(key);
            if (index != -1)
            {
                return values[index];
            }
            else
            {
                // Unlike TryGetValue, the getter throws KeyNotFoundException on a missing key.
                throw (new KeyNotFoundException());
            }
        }
        set
        {
            int index = keys.IndexOf(key);
            if (index != -1)
            {
                values[index] = value;
            }
            else
            {
                Add(key, value);
            }
        }
    }
    public void Clear()
    {
        // Both lists must change together to keep their indexes aligned.
        keys.Clear();
        values.Clear();
    }
    public void Add(K key, V value)
    {
        keys.Add(key);
        values.Add(value);
    }
    public bool ContainsKey(K key)
    {
        return keys.Contains(key);
    }
    public bool ContainsValue(V value)
    {
        return values.Contains(value);
    }
    public bool TryGetValue(K key, out V value)
    {
        int index = keys.IndexOf(key);
        if (index != -1)
        {
            value = values[index];
            return true;
        }
        value = default(V);
        return false;
    }
}
