/// <summary>
/// 资源缓存：自己不缓存资源，清理时没有要释放的
/// </summary>
public class AssetCacheManager : SingletonStatic<AssetCacheManager>
{
    /// <summary>
    /// Empty body, so calling it any number of times has no effect.
    /// </summary>
    public void ClearUnUsed()
    {
    }
}
