/*
 * Reads the primary pointer as down, held and up flags plus a screen position: the left mouse
 * button in the Windows and macOS editors, the first touch everywhere else. Results are cached in
 * shared static fields and read from Input once per frame per overload, so repeated calls within a
 * frame agree.
 */
using UnityEngine;

/// <summary>
/// 屏蔽了平台区别的手势输入
/// </summary>
public static class SimpleInput
{
    private static bool s_lastBtnDown;
    private static bool s_lastBtnOn;
    private static bool s_lastBtnUp;
    private static Vector3 s_lastClickPos;

    /// <summary>
    /// Frame stamps for the two overloads; each is compared with Time.frameCount to decide whether
    /// to read Input again.
    /// </summary>
    private static int s_lastInputTick;
    private static int s_lastOnTick;


    /// <summary>
    /// 获取单次输入
    /// </summary>
    /// <param name="down"></param>
    /// <param name="on"></param>
    /// <param name="up"></param>
    /// <param name="clickPos"></param>
    public static void GetInput(out bool down, out bool on, out bool up, out Vector3 clickPos)
    {
        if (Time.frameCount != s_lastInputTick)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                s_lastBtnDown = Input.GetMouseButtonDown(0);
                s_lastBtnOn = Input.GetMouseButton(0);
                s_lastBtnUp = Input.GetMouseButtonUp(0);
                s_lastClickPos = Input.mousePosition;
            }
            else
            {
                if (Input.touchCount > 0)
                {
                    var curTouch = Input.GetTouch(0);
                    var touchPhase = curTouch.phase;
                    s_lastBtnDown = touchPhase == TouchPhase.Began;
                    // Held excludes Began, so on a touch's first frame down is true and on is
                    // false, while the editor's GetMouseButton is already true on the press frame.
                    s_lastBtnOn = touchPhase == TouchPhase.Moved || touchPhase == TouchPhase.Stationary;
                    // A cancelled touch counts as a release.
                    s_lastBtnUp = touchPhase == TouchPhase.Canceled || touchPhase == TouchPhase.Ended;
                    // The Vector2 position widens to a Vector3 with z 0.
                    s_lastClickPos = curTouch.position;
                }
                else
                {
                    // With no touch, all flags clear and the position becomes zero.
                    s_lastBtnUp = s_lastBtnOn = s_lastBtnDown = false;
                    s_lastClickPos = Vector3.zero;
                }
            }
        }

        down = s_lastBtnDown;
        on = s_lastBtnOn;
        up = s_lastBtnUp;
        clickPos = s_lastClickPos;
        s_lastInputTick = Time.frameCount;

    }

    /// <summary>
    /// 持续输入
    /// </summary>
    /// <param name="on"></param>
    /// <param name="clickPos"></param>
    public static void GetInput(out bool on, out Vector3 clickPos)
    {
        if (Time.frameCount != s_lastOnTick)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                // Leaves the cached down and up flags untouched.
                s_lastBtnOn = Input.GetMouseButton(0);
                s_lastClickPos = Input.mousePosition;
            }
            else
            {
                if (Input.touchCount > 0)
                {
                    var curTouch = Input.GetTouch(0);
                    var touchPhase = curTouch.phase;
                    s_lastBtnOn = touchPhase == TouchPhase.Moved || touchPhase == TouchPhase.Stationary;
                    s_lastClickPos = curTouch.position;
                }
                else
                {
                    s_lastBtnUp = s_lastBtnOn = s_lastBtnDown = false;
                    s_lastClickPos = Vector3.zero;
                }
            }
        }

        on = s_lastBtnOn;
        clickPos = s_lastClickPos;
        s_lastOnTick = Time.frameCount;
    }
}
