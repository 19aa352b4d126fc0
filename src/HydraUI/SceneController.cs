/*
 * Clears a static flag on the first Start of any instance; later Starts change nothing.
 */
using UnityEngine;

namespace HydraUI
{
    public class SceneController : MonoBehaviour
    {
        private static bool m_firstStart = true;
        private void Start()
        {
            if (m_firstStart)
            {
                m_firstStart = false;
            }
        }
    }
}
