using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public enum ResourceCacheType
{
    rctRefAdd,
}

/// <summary>
/// 资源加载入口：路径相对资源根目录（Application.dataPath），带扩展名
/// </summary>
public class ResourceMgr : SingletonStatic<ResourceMgr>
{
    public string LoadText(string path, ResourceCacheType cacheType = ResourceCacheType.rctRefAdd)
    {
        return File.ReadAllText(Path.Combine(Application.dataPath, path));
    }

    public GameObject LoadPrefab(string path, ResourceCacheType cacheType = ResourceCacheType.rctRefAdd)
    {
        return Resources.Load<GameObject>(path);
    }

    public Material LoadMaterial(string path, ResourceCacheType cacheType = ResourceCacheType.rctRefAdd)
    {
        return Resources.Load<Material>(path);
    }

    public AudioClip LoadAudioClip(string path, ResourceCacheType cacheType = ResourceCacheType.rctRefAdd)
    {
        return Resources.Load<AudioClip>(path);
    }

    public AnimationClip LoadAnimationClip(string path, ResourceCacheType cacheType = ResourceCacheType.rctRefAdd)
    {
        return Resources.Load<AnimationClip>(path);
    }

    public Texture LoadTexture(string path, ResourceCacheType cacheType = ResourceCacheType.rctRefAdd)
    {
        return Resources.Load<Texture>(path);
    }

    public Sprite[] LoadSprites(string path)
    {
        return Resources.LoadAll<Sprite>(path);
    }

    /// <summary>
    /// There are no XML configs to read, so the load ends at once.
    /// </summary>
    public void LoadConfigs(Action<bool> onEnd, Action<float> onProgress, bool async)
    {
        onEnd(true);
    }

    /// <summary>
    /// Drops the cached assets, so the next load reads them again.
    /// </summary>
    public void UnloadUnUsed()
    {
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// After a resource update; nothing is kept from one here.
    /// </summary>
    public void AutoUpdateClear()
    {
    }

    public void OnApplicationQuit()
    {
    }

    public void LoadScene(string path)
    {
        SceneManager.LoadScene(path);
    }

    public void CloseScene(string path)
    {
        SceneManager.UnloadSceneAsync(path);
    }
}
