/*
 * Caches one SpriteData per atlas name, loading the prefab named atlName plus ".prefab" through
 * the resource manager on first request and reading sprites from the cached entry afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SpriteManager
{
    private static Dictionary<string, SpriteData> spriteDatas = new Dictionary<string, SpriteData>();

    public static Sprite LoadSprite(string atlName, string spriteName)
    {
        if (!spriteDatas.ContainsKey(atlName))
        {
            var res = SingletonStatic<HydraResourceMgr>.Instance.LoadResource<GameObject>(atlName + ".prefab", ResourceCacheType.rctRefAdd);
            spriteDatas.Add(atlName, res.GetComponent<SpriteData>());
        }
        return spriteDatas[atlName].GetSprite(spriteName);
    }
}
