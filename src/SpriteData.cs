/*
 * Holds an atlas's sprite array and returns a sprite by name through a name-to-index map built on
 * the first lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class SpriteData : MonoBehaviour
{
    public Sprite[] sprites;

    private int spriteIndex;

    private Dictionary<string, int> Index = new Dictionary<string, int>();

    public Sprite[] SetSP
    {
        set
        {
            sprites = value;
        }
    }

    public Sprite GetSprite(string spName)
    {
        // Built only while empty, so sprites set later are not indexed; duplicate names make Add
        // throw.
        if (Index.Count == 0)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                Index.Add(sprites[i].name, i);
            }
        }

        if (Index.TryGetValue(spName, out spriteIndex))
        {
            return sprites[spriteIndex];
        }

        return null;
    }
}
