/*
 * Static accessors that find each camera on first use and cache it: the main camera comes from
 * Camera.main, the UI and character cameras from GameObjects found by exact name.
 */
using UnityEngine;

/// <summary>
/// 摄像机管理器
/// </summary>
public static class CameraManager
{
    static Camera s_mainCamera;
    static Camera s_uiCamera;
    static Camera s_characterCamera;


    public static Camera MainCamera
    {
        get
        {
            // Unity's equality treats a destroyed camera as null, so after it is destroyed the
            // next access looks it up again.
            if (s_mainCamera != null)
            {
                return s_mainCamera;
            }
            else
            {
                s_mainCamera = Camera.main;
                return s_mainCamera;
            }
        }
    }


    public static Camera UiCamera
    {
        get
        {
            if (s_uiCamera != null)
            {
                return s_uiCamera;
            }
            else
            {
                // Null when no active object has this name; null is not kept, so the search
                // repeats on every access.
                s_uiCamera = GameObject.Find("UI Camera")?.GetComponent<Camera>();
                return s_uiCamera;
            }
        }
    }



    public static Camera CharacterCamera
    {
        get
        {
            if (s_characterCamera != null)
            {
                return s_characterCamera;
            }
            else
            {
                s_characterCamera = GameObject.Find("Character Camera")?.GetComponent<Camera>();
                return s_characterCamera;
            }
        }
    }

}
