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

    public void LoadScene(string path)
    {
        SceneManager.LoadScene(path);
    }

    public void CloseScene(string path)
    {
        SceneManager.UnloadSceneAsync(path);
    }
}
