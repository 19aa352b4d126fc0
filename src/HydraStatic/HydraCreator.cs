/*
 * On Start it removes itself, then calls the hot-loaded StartEngine method through
 * wxb.hotMgr.RefType.
 */
using UnityEngine;

namespace HydraStatic
{
    public class HydraCreator : MonoBehaviour
    {
        private void Awake()
        {
        }
        // Use this for initialization
        void Start()
        {
            Destroy(this);
            wxb.hotMgr.RefType.InvokeMethod("StartEngine");
        }
    }
}
