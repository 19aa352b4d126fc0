/*
 * Persists across scene loads; SDKInit stores the ad SDK's native handle in a static field, logs
 * the SDK version and requests needed permissions.
 */
using HydraStatic;
using System;
using UnityEngine;

public class SDKHandler : MonoBehaviour
{
    public static ByteDance.Union.AdNative s_adNative;

    private void Awake()
    {
        // 防止切换场景时对象被销毁
        DontDestroyOnLoad(this);
    }

    public void SDKInit()
    {
        s_adNative = ByteDance.Union.SDK.CreateAdNative();
        Debug.Log("Unity SDK版本: " + ByteDance.Union.SDK.Version);
        ByteDance.Union.SDK.RequestPermissionIfNecessary();
    }
}
