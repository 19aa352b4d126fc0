/*
 * Loads assets by type through ResourceMgr.Instance and keeps a path-keyed cache of GameObject
 * prefabs on top of it. LoadGameObjectCache serves a cached prefab when there is one, and
 * otherwise loads it through LoadResource. It caches only non-null results, so a failed path is
 * tried again on the next call. The cache is never emptied.
 */
using System.Collections.Generic;
using UnityEngine;

public class HydraResourceMgr : SingletonStatic<HydraResourceMgr>
{
    readonly Dictionary<string, GameObject> m_objCacheDict = new Dictionary<string, GameObject>();

    public GameObject LoadGameObjectCache(string path)
    {
        if (m_objCacheDict.ContainsKey(path))
        {
            return m_objCacheDict[path];
        }

        var prefab = LoadResource<GameObject>(path);

        if (prefab != null)
        {
            m_objCacheDict[path] = prefab;
        }

        return prefab;
    }


    public string LoadString(string path)
    {
        return ResourceMgr.Instance.LoadText(path);
    }

    public void LoadScene(string path)
    {
		ResourceMgr.Instance.LoadScene(path);
    }

    public void UnLoadScene(string path)
    {
		ResourceMgr.Instance.CloseScene(path);
    }

	/// <summary>
	/// T must equal one of the listed types exactly; for example, Texture2D matches none, so the
	/// call logs an error and returns null. Sprite takes the first element of LoadSprites and
	/// ignores cachetype. TextAsset wraps the loaded text in a new object on every call.
	/// </summary>
	public T LoadResource<T>(string path, ResourceCacheType cachetype = ResourceCacheType.rctRefAdd) where T : Object
    {
        if (typeof(T) == typeof(GameObject))
			return ResourceMgr.Instance.LoadPrefab(path, cachetype) as T;
        else if (typeof(T) == typeof(AudioClip))
			return ResourceMgr.Instance.LoadAudioClip(path, cachetype) as T;
        else if (typeof(T) == typeof(AnimationClip))
			return ResourceMgr.Instance.LoadAnimationClip(path, cachetype) as T;
        else if (typeof(T) == typeof(Texture))
			return ResourceMgr.Instance.LoadTexture(path, cachetype) as T;
        else if (typeof(T) == typeof(TextAsset))
			return new TextAsset(ResourceMgr.Instance.LoadText(path, cachetype)) as T;
        else if (typeof(T) == typeof(Sprite))
			return ResourceMgr.Instance.LoadSprites(path)[0] as T;
        else if (typeof(T) == typeof(Material))
			return ResourceMgr.Instance.LoadMaterial(path, cachetype) as T;

        Debug.LogError("Cannt Load Resource:" + typeof(T) + "Path:" + path);
        return null;
    }
}
