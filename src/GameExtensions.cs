/*
 * Small extension helpers: sampling a float array as an evenly spaced curve, face and range
 * checks, list helpers, and recursive queries over NTree. The three tree helpers walk child keys 1
 * through Count in order. They descend into any node that has children and apply the callback only
 * to leaf nodes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameExtensions
{
    /// <summary>
    /// Treats the array as samples spaced evenly over 0..1. Example: 5 values with t 0.3 give f
    /// 1.2, so values[1] and values[2] blend with weight 0.2. Within 0.001 of either end the
    /// endpoint is returned unclamped, while blended samples below zero are clamped to 0 first.
    /// </summary>
    public static float Evaluate(this float[] values, float t)
    {
        if (t <= 0.001f)
        {
            return values[0];
        }

        if (t >= 0.999f)
        {
            return values[values.Length - 1];
        }

        var f = t * (values.Length - 1);
        var upper = Mathf.CeilToInt(f);
        var lower = Mathf.FloorToInt(f);
        return Mathf.Lerp(Mathf.Max(values[lower], 0), Mathf.Max(values[upper], 0), f - lower);
    }

    /// <summary>
    /// Only the two front faces count; LieBack, StandBack and any other value return false.
    /// </summary>
    public static bool IsFront(this EOperateFace face)
    {
        switch (face)
        {
            case EOperateFace.LieFront:
            case EOperateFace.StandFront:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Inclusive range check with x as the minimum and y as the maximum; if x is greater than y, no
    /// value is contained.
    /// </summary>
    public static bool Contains(this Vector2Int bound, int v)
    {
        return v >= bound.x && v <= bound.y;
    }

    public static bool Contains(this Vector2 bound, float v)
    {
        return v >= bound.x && v <= bound.y;
    }

    /// <summary>
    /// Returns a new list and leaves the input unchanged; each position is swapped with a random
    /// index drawn from the whole list.
    /// </summary>
    public static List<T> Shuffle<T>(this List<T> list)
    {
        var shuffled = new List<T>(list);
        for (var i = 0; i < shuffled.Count; i++)
        {
            var r = UnityEngine.Random.Range(0, shuffled.Count);
            var t = shuffled[i];
            shuffled[i] = shuffled[r];
            shuffled[r] = t;
        }

        return shuffled;
    }

    /// <summary>
    /// List.Contains compares with T's Equals in a linear scan, so an equal item already present is
    /// not added again.
    /// </summary>
    public static void AddIfNoExist<T>(this List<T> list, T item)
    {
        if (list.Contains(item) == false)
        {
            list.Add(item);
        }
    }

    /// <summary>
    /// Depth-first walk: a node with children is recursed into instead of being passed to the
    /// action.
    /// </summary>
    public static void Do<T>(this NTree<T> tree, Action<NTree<T>> action)
    {
        for (var i = 1; i <= tree.Count; i++)
        {
            var node = tree[i];
            if (node.Count > 0)
            {
                node.Do(action);
            }
            else
            {
                action.Invoke(node);
            }
        }
    }

    /// <summary>
    /// Returns the first matching leaf in key order, depth first, or null if none matches.
    /// </summary>
    public static NTree<T> Find<T>(this NTree<T> tree, Func<NTree<T>, bool> condition)
    {
        for (var i = 1; i <= tree.Count; i++)
        {
            var node = tree[i];
            if (node.Count > 0)
            {
                var result = node.Find(condition);
                if (result != null)
                {
                    return result;
                }
            }
            else
            {
                if (condition.Invoke(node))
                {
                    return node;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same walk as Find, but stops with true at the first matching leaf.
    /// </summary>
    public static bool Any<T>(this NTree<T> tree, Func<NTree<T>, bool> condition)
    {
        for (var i = 1; i <= tree.Count; i++)
        {
            var node = tree[i];
            if (node.Count > 0)
            {
                if (node.Any(condition))
                {
                    return true;
                }
            }
            else
            {
                if (condition.Invoke(node))
                {
                    return true;
                }
            }
        }

        return false;
    }
}
