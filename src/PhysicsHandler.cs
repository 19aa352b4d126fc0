/*
 * Forwards trigger enter and exit callbacks on this GameObject to lists of registered delegates,
 * calling them in registration order and skipping null entries. There is no unregister method, and
 * a delegate registered twice is called twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhysicsHandler : MonoBehaviour
{
    private readonly List<System.Action<Collider>> TriggerEnterHandlerList = new List<System.Action<Collider>>();
    private readonly List<System.Action<Collider>> TriggerExitHandlerList = new List<System.Action<Collider>>();

    public void RegisterTriggerEnter(System.Action<Collider> evnt)
    {
        TriggerEnterHandlerList.Add(evnt);
    }

    public void RegisterTriggerExit(System.Action<Collider> evnt)
    {
        TriggerExitHandlerList.Add(evnt);
    }

    void OnTriggerEnter(Collider other)
    {
        for (var i = 0; i < TriggerEnterHandlerList.Count; i++)
        {
            // 委托
            var handle = TriggerEnterHandlerList[i];
            if (handle == null)
            {
                continue;
            }

            // A handler that registers another handler during this call extends the list, and the
            // loop's live Count check calls the new handler in the same pass.
            handle(other);
        }
    }

    void OnTriggerExit(Collider other)
    {
        for (var i = 0; i < TriggerExitHandlerList.Count; i++)
        {
            // 委托
            var handle = TriggerExitHandlerList[i];
            if (handle == null)
            {
                continue;
            }

            handle(other);
        }
    }
}
