/*
 * Relays particle collisions from the ParticleSystem on this GameObject to the onCollision
 * delegate, calling it once per collision event.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ParticleCollisionListener : MonoBehaviour
{
    private readonly List<ParticleCollisionEvent> m_collisionEvents =
        new List<ParticleCollisionEvent>();

    public Action<ParticleCollisionEvent> onCollision;

    private ParticleSystem m_particleSystem;

    private void Awake()
    {
        m_particleSystem = GetComponent<ParticleSystem>();
    }

    private void OnParticleCollision(GameObject other)
    {
        // Returning early when nobody listens skips fetching the collision events at all.
        if (onCollision == null)
        {
            return;
        }

        m_particleSystem.GetCollisionEvents(other, m_collisionEvents);

        for (int i = 0; i < m_collisionEvents.Count; i++)
        {
            onCollision(m_collisionEvents[i]);
        }
    }
}
