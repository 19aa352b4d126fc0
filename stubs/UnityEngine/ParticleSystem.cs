// Stand-in for UnityEngine.ParticleSystem, its modules, Particle, EmitParams, ParticleCollisionEvent and
// ParticleSystemSimulationSpace (Unity engine): keeps its particles, ages and moves them every frame; particles
// come only from Emit (no emission rate, shapes, forces or physics); collision events are queued by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace
    {
        Local = 0,
        World = 1,
        Custom = 2,
    }

    /// <summary>
    /// Only the intersection can be read here, unlike Unity's ParticleCollisionEvent, which also
    /// exposes normal, velocity and colliderComponent; the other values the constructor stores are
    /// kept but have no public getter.
    /// </summary>
    public struct ParticleCollisionEvent
    {
        internal Vector3 m_Intersection;
        internal Vector3 m_Normal;
        internal Vector3 m_Velocity;
        internal Component m_ColliderComponent;

        // Stand-in only: builds the event a host queues with ParticleSystem.QueueCollisionEvent.
        public ParticleCollisionEvent(Vector3 intersection, Vector3 normal, Vector3 velocity, Component colliderComponent)
        {
            m_Intersection = intersection;
            m_Normal = normal;
            m_Velocity = velocity;
            m_ColliderComponent = colliderComponent;
        }

        public Vector3 intersection => m_Intersection;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// A particle carries only position, velocity, its two lifetimes, start size and start
        /// colour, unlike Unity's Particle, which also has rotation, angular velocity, a random
        /// seed and more.
        /// </summary>
        public struct Particle
        {
            private Vector3 m_Position;
            private Vector3 m_Velocity;
            private float m_Lifetime;
            private float m_StartLifetime;
            private float m_StartSize;
            private Color32 m_StartColor;

            public Vector3 position { get => m_Position; set => m_Position = value; }
            public Vector3 velocity { get => m_Velocity; set => m_Velocity = value; }
            public float remainingLifetime { get => m_Lifetime; set => m_Lifetime = value; }
            public float startLifetime { get => m_StartLifetime; set => m_StartLifetime = value; }
            public float startSize { get => m_StartSize; set => m_StartSize = value; }
            public Color32 startColor { get => m_StartColor; set => m_StartColor = value; }
        }

        // Each value overrides the system's own setting only once it has been set.
        public struct EmitParams
        {
            private Vector3 m_Position;
            private Vector3 m_Velocity;
            private float m_StartLifetime;
            private float m_StartSize;
            private Color32 m_StartColor;
            internal bool m_PositionSet;
            internal bool m_VelocitySet;
            internal bool m_StartLifetimeSet;
            internal bool m_StartSizeSet;
            internal bool m_StartColorSet;

            public Vector3 position
            {
                get => m_Position;
                set
                {
                    m_Position = value;
                    m_PositionSet = true;
                }
            }

            public Vector3 velocity
            {
                get => m_Velocity;
                set
                {
                    m_Velocity = value;
                    m_VelocitySet = true;
                }
            }

            public float startLifetime
            {
                get => m_StartLifetime;
                set
                {
                    m_StartLifetime = value;
                    m_StartLifetimeSet = true;
                }
            }

            public float startSize
            {
                get => m_StartSize;
                set
                {
                    m_StartSize = value;
                    m_StartSizeSet = true;
                }
            }

            public Color32 startColor
            {
                get => m_StartColor;
                set
                {
                    m_StartColor = value;
                    m_StartColorSet = true;
                }
            }
        }

        // Writes through to its system, like Unity's module structs.
        public struct MainModule
        {
            /// <summary>
            /// Only maxParticles and the simulation-space settings are exposed, unlike Unity's
            /// MainModule, which also sets start lifetime, speed, size and colour; in this stub
            /// those come only from the serialized fields.
            /// </summary>
            private readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public int maxParticles
            {
                get => m_System.m_maxParticles;
                set => m_System.m_maxParticles = Mathf.Max(0, value);
            }

            public ParticleSystemSimulationSpace simulationSpace
            {
                get => m_System.m_simulationSpace;
                set => m_System.m_simulationSpace = value;
            }

            public Transform customSimulationSpace
            {
                get => m_System.m_customSimulationSpace;
                set => m_System.m_customSimulationSpace = value;
            }
        }

        // Keeps the colliders it is given; no trigger callbacks run.
        public struct TriggerModule
        {
            private readonly ParticleSystem m_System;

            internal TriggerModule(ParticleSystem system)
            {
                m_System = system;
            }

            public void SetCollider(int index, Component collider)
            {
                Component[] colliders = m_System.m_triggerColliders;
                if (index >= colliders.Length)
                {
                    System.Array.Resize(ref colliders, index + 1);
                    m_System.m_triggerColliders = colliders;
                }
                colliders[index] = collider;
            }
        }

        private struct PendingCollision
        {
            public GameObject other;
            public ParticleCollisionEvent evt;
        }

        // Every ParticleSystem ever constructed; destroyed ones are pruned on each tick.
        private static readonly List<ParticleSystem> s_all = new List<ParticleSystem>();

        // Settings (serialized, so prefabs may set them by these names and Instantiate copies them).
        [SerializeField] private bool m_playOnAwake = true;
        [SerializeField] private int m_maxParticles = 1000;
        [SerializeField] private float m_startLifetime = 5f;
        [SerializeField] private float m_startSpeed = 5f;
        [SerializeField] private float m_startSize = 1f;
        [SerializeField] private Color m_startColor = new Color(1f, 1f, 1f, 1f);
        [SerializeField] private ParticleSystemSimulationSpace m_simulationSpace = ParticleSystemSimulationSpace.Local;
        [SerializeField] private Transform m_customSimulationSpace;
        [SerializeField] private Component[] m_triggerColliders = new Component[0];

        // Runtime state (not copied by Instantiate, as in Unity a clone starts empty).
        private readonly List<Particle> m_particles = new List<Particle>();
        private readonly List<PendingCollision> m_pendingCollisions = new List<PendingCollision>();
        private readonly List<PendingCollision> m_currentCollisions = new List<PendingCollision>();
        private bool m_playing;

        public ParticleSystem()
        {
            s_all.Add(this);
            // Re-hooked on every construction so a host reset that clears the event cannot leave systems unticked.
            EngineLoop.onUpdate -= TickAll;
            EngineLoop.onUpdate += TickAll;
        }

        public MainModule main => new MainModule(this);
        public TriggerModule trigger => new TriggerModule(this);
        public bool isPlaying => m_playing;
        public int particleCount => m_particles.Count;

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.m_playing = true;
            }
        }

        // Stops emitting; particles already alive live out their lifetimes, as Unity's default stop does.
        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.m_playing = false;
            }
        }

        public void Emit(EmitParams emitParams, int count)
        {
            for (int i = 0; i < count && m_particles.Count < m_maxParticles; i++)
            {
                var p = new Particle();
                p.position = emitParams.m_PositionSet ? emitParams.position : EmitOrigin();
                p.velocity = emitParams.m_VelocitySet ? emitParams.velocity : EmitDirection() * m_startSpeed;
                p.startLifetime = emitParams.m_StartLifetimeSet ? emitParams.startLifetime : m_startLifetime;
                p.remainingLifetime = p.startLifetime;
                p.startSize = emitParams.m_StartSizeSet ? emitParams.startSize : m_startSize;
                p.startColor = emitParams.m_StartColorSet ? emitParams.startColor : (Color32)m_startColor;
                m_particles.Add(p);
            }
        }

        // Positions are in the simulation space, as in Unity.
        public int GetParticles(Particle[] particles)
        {
            int n = System.Math.Min(particles.Length, m_particles.Count);
            for (int i = 0; i < n; i++)
            {
                particles[i] = m_particles[i];
            }
            return n;
        }

        // The system then holds exactly these particles; dead ones go on the next tick.
        public void SetParticles(Particle[] particles, int size)
        {
            m_particles.Clear();
            int n = Mathf.Min(Mathf.Min(size, particles.Length), m_maxParticles);
            for (int i = 0; i < n; i++)
            {
                m_particles.Add(particles[i]);
            }
        }

        // Fills the list with this frame's collision events against other; returns their count.
        public int GetCollisionEvents(GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            foreach (PendingCollision c in m_currentCollisions)
            {
                if (c.other == go)
                {
                    collisionEvents.Add(c.evt);
                }
            }
            return collisionEvents.Count;
        }

        // Stand-in only: on this system's next tick the event is delivered as Unity does after a particle hit:
        // OnParticleCollision(other) to this system's GameObject and OnParticleCollision(this GameObject) to other,
        // with GetCollisionEvents(other, ...) returning the events queued for other during that delivery.
        public void QueueCollisionEvent(GameObject other, ParticleCollisionEvent collisionEvent)
        {
            m_pendingCollisions.Add(new PendingCollision { other = other, evt = collisionEvent });
        }

        // Activation starts a playOnAwake system afresh; deactivation stops it and drops its particles.
        private void OnEnable()
        {
            if (m_playOnAwake)
            {
                m_playing = true;
            }
        }

        private void OnDisable()
        {
            m_playing = false;
            m_particles.Clear();
            m_pendingCollisions.Clear();
        }

        private IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            yield return this;
            if (withChildren && !ReferenceEquals(transform, null))
            {
                var stack = new Stack<Transform>();
                stack.Push(transform);
                while (stack.Count > 0)
                {
                    Transform t = stack.Pop();
                    for (int i = t.childCount - 1; i >= 0; i--)
                    {
                        Transform child = t.GetChild(i);
                        ParticleSystem ps = child.GetComponent<ParticleSystem>();
                        if (ps != null)
                        {
                            yield return ps;
                        }
                        stack.Push(child);
                    }
                }
            }
        }

        private Vector3 EmitOrigin()
        {
            switch (m_simulationSpace)
            {
                case ParticleSystemSimulationSpace.World:
                    return transform.position;
                case ParticleSystemSimulationSpace.Custom:
                    return m_customSimulationSpace != null
                        ? m_customSimulationSpace.InverseTransformPoint(transform.position)
                        : transform.position;
                default:
                    return Vector3.zero;
            }
        }

        // The system's +Z axis, in the simulation space.
        private Vector3 EmitDirection()
        {
            switch (m_simulationSpace)
            {
                case ParticleSystemSimulationSpace.World:
                    return transform.forward;
                case ParticleSystemSimulationSpace.Custom:
                    return m_customSimulationSpace != null
                        ? m_customSimulationSpace.InverseTransformDirection(transform.forward)
                        : transform.forward;
                default:
                    return new Vector3(0f, 0f, 1f);
            }
        }

        // Runs once a frame from EngineLoop.onUpdate (after the Updates).
        private static void TickAll()
        {
            s_all.RemoveAll(ps => ps == null);
            float dt = Time.deltaTime;
            foreach (ParticleSystem ps in s_all.ToArray())
            {
                if (ps == null)
                {
                    continue;
                }
                GameObject go = ps.gameObject;
                if (!ReferenceEquals(go, null) && !go.isAsset && go.activeInHierarchy)
                {
                    ps.Tick(dt);
                }
            }
        }

        private void Tick(float dt)
        {
            DeliverCollisions();
            for (int i = m_particles.Count - 1; i >= 0; i--)
            {
                Particle p = m_particles[i];
                p.remainingLifetime -= dt;
                if (p.remainingLifetime <= 0f)
                {
                    m_particles.RemoveAt(i);
                    continue;
                }
                p.position += p.velocity * dt;
                m_particles[i] = p;
            }
        }

        private void DeliverCollisions()
        {
            if (m_pendingCollisions.Count == 0)
            {
                return;
            }
            m_currentCollisions.Clear();
            m_currentCollisions.AddRange(m_pendingCollisions);
            m_pendingCollisions.Clear();
            var targets = new List<GameObject>();
            foreach (PendingCollision c in m_currentCollisions)
            {
                if (!targets.Contains(c.other))
                {
                    targets.Add(c.other);
                }
            }
            foreach (GameObject other in targets)
            {
                if (this == null)
                {
                    break;
                }
                gameObject.SendMessage("OnParticleCollision", other);
                if (other != null)
                {
                    other.SendMessage("OnParticleCollision", gameObject);
                }
            }
            m_currentCollisions.Clear();
        }
    }
}
