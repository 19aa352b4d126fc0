/*
 * Checks the game's own containers and extension helpers. It covers HList and HDictionary growth,
 * lookups and failing reads, building an NTree and walking only its leaves, and sampling a float
 * array by a 0..1 fraction, inclusive range tests on vectors, shuffling and AddIfNoExist.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CollectionTests
{
    [Fact]
    public void HListAndHDictionaryGrowAndFind()
    {
        // The list starts with capacity 0, so the nine adds also check that it grows from nothing.
        var list = new HList<int>(0);
        for (var i = 0; i < 9; i++)
        {
            list.Add(i * 10);
        }
        Assert.Equal(9, list.Count);
        Assert.Equal(80, list[8]);
        Assert.Equal(3, list.IndexOf(30));
        Assert.False(list.Contains(5));
        // Index 9 equals Count, so it is one past the end; the read throws
        // IndexOutOfRangeException, not ArgumentOutOfRangeException.
        Assert.Throws<System.IndexOutOfRangeException>(() => list[9]);
        list.Clear();
        Assert.Equal(0, list.Count);

        var dict = new HDictionary<string, int>();
        dict["a"] = 1;
        // Setting through the indexer overwrites an existing key rather than adding it again,
        // which is why Count is 2 after three writes.
        dict["a"] = 2;
        dict.Add("b", 3);
        Assert.Equal(2, dict.Count);
        Assert.Equal(2, dict["a"]);
        Assert.True(dict.TryGetValue("b", out var b) && b == 3);
        Assert.False(dict.TryGetValue("c", out _));
        Assert.True(dict.ContainsValue(3) && dict.ContainsKey("b"));
        Assert.Throws<KeyNotFoundException>(() => dict["c"]);
    }

    [Fact]
    public void NTreeWalksLeavesInKeyOrder()
    {
        var root = new NTree<string>("root", null);
        var first = root.AddTree(1, "first");
        first.AddTree(1, "a");
        first.AddTree(2, "b");
        root.AddTree(2, "c");
        // GetOrAddTree on the existing key 1 keeps that node and its two children but replaces its
        // Data, as the next two asserts show.
        root.GetOrAddTree(1, "renamed");
        Assert.Equal("renamed", root[1].Data);
        Assert.Equal(2, root[1].Count);

        var leaves = new List<string>();
        // Do visits only leaves, in key order: first a and b under key 1, then c under key 2; the
        // inner node "first" is never passed.
        root.Do(n => leaves.Add(n.Data));
        Assert.Equal(new[] { "a", "b", "c" }, leaves);
        Assert.Equal("b", root.Find(n => n.Data == "b").Data);
        // Find also searches leaves only, so a predicate that matches only the inner node gives
        // null.
        Assert.Null(root.Find(n => n.Data == "first"));
        Assert.True(root.Any(n => n.Data == "c"));
        Assert.False(root.Any(n => n.Data == "x"));
    }

    [Fact]
    public void GameExtensionsSampleAndTest()
    {
        var values = new[] { 0f, -1f, 2f, 3f, 4f };
        // Fraction 0 gives the first entry and fraction 1 the last; the two asserts after these
        // pin in-between samples to four decimals.
        Assert.Equal(0f, values.Evaluate(0));
        Assert.Equal(4f, values.Evaluate(1));
        Assert.Equal(2.4f, values.Evaluate(0.6f), 4);
        Assert.Equal(1f, values.Evaluate(0.375f), 4);

        Assert.True(EOperateFace.LieFront.IsFront() && EOperateFace.StandFront.IsFront());
        Assert.False(EOperateFace.LieBack.IsFront() || EOperateFace.StandBack.IsFront());
        // Both range checks include their bounds: the upper bound 4 of (2, 4) and the lower bound
        // 0.5 of (0.5, 1) count as inside.
        Assert.True(new Vector2Int(2, 4).Contains(4) && !new Vector2Int(2, 4).Contains(5));
        Assert.True(new Vector2(0.5f, 1f).Contains(0.5f) && !new Vector2(0.5f, 1f).Contains(0.4f));

        var list = Enumerable.Range(0, 20).ToList();
        // Shuffle returns a new list: the source keeps its order, and the result holds the same
        // twenty numbers.
        var shuffled = list.Shuffle();
        Assert.Equal(Enumerable.Range(0, 20), list);
        Assert.Equal(list, shuffled.OrderBy(i => i));
        shuffled.AddIfNoExist(3);
        // Only 20 is added, because 3 is already present, so the count goes from 20 to 21.
        shuffled.AddIfNoExist(20);
        Assert.Equal(21, shuffled.Count);
    }
}
