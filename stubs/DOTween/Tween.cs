// Stand-in for DG.Tweening.Tween, Tweener, Ease, LoopType, RotateMode and TweenCallback (DOTween).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad,
        InOutQuad,
        InOutSine,
        InQuart,
        OutQuart,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
    }

    // A tween plays one loop of m_duration seconds, m_loops times (-1 = forever). Root tweens are
    // ticked by DOTween every frame; tweens nested in a Sequence are moved by that sequence only.
    public abstract class Tween
    {
        internal const float Epsilon = 1e-4f;

        internal object m_target;
        internal float m_duration;
        internal int m_loops = 1;
        internal LoopType m_loopType = LoopType.Restart;
        internal Ease m_ease = Ease.OutQuad;
        internal bool m_autoKill = true;
        internal TweenCallback m_onComplete;
        internal Sequence m_sequence;
        internal bool m_active = true;
        internal bool m_started;
        internal bool m_completed;
        internal float m_elapsed;
        internal int m_loop;
        internal int m_createdFrame;

        internal Tween()
        {
            DOTween.Register(this);
        }

        // -1 = infinite; a zero-length tween never loops forever.
        internal int LoopCount => m_loops < 0 && m_duration > 0f ? -1 : Math.Max(1, m_loops);

        internal float FullDuration => LoopCount < 0 ? float.PositiveInfinity : LoopCount * m_duration;

        internal bool IsTargetGone()
        {
            return m_target is UnityEngine.Object obj && obj == null;
        }

        // Called once when the tween begins to play (Tweener captures its start value here).
        internal virtual void Startup()
        {
        }

        // Puts the tween at a position inside one loop (0..m_duration, already mirrored for yoyo).
        internal abstract void ApplyPosition(float position, bool fireCallbacks);

        // Back to the state before the first loop started (used between Restart loops).
        internal virtual void Rewind()
        {
        }

        // Moves to an absolute time (delay excluded, all loops included).
        internal void Goto(float elapsed, bool fireCallbacks)
        {
            int loops = LoopCount;
            int loop;
            float local;
            if (loops > 0 && elapsed >= loops * m_duration)
            {
                loop = loops - 1;
                local = m_duration;
            }
            else
            {
                loop = (int)(elapsed / m_duration);
                local = elapsed - loop * m_duration;
            }
            if (loop > m_loop)
            {
                ApplyPosition(IsBackward(m_loop) ? 0f : m_duration, fireCallbacks);
                if (m_loopType == LoopType.Restart)
                {
                    Rewind();
                }
            }
            m_loop = loop;
            m_elapsed = elapsed;
            ApplyPosition(IsBackward(loop) ? m_duration - local : local, fireCallbacks);
        }

        private bool IsBackward(int loop)
        {
            return m_loopType == LoopType.Yoyo && (loop & 1) == 1;
        }

        // One frame of a root tween.
        internal void Update(float deltaTime)
        {
            if (IsTargetGone())
            {
                Kill();
                return;
            }
            if (!m_started)
            {
                m_started = true;
                Startup();
            }
            if (LoopCount < 0 && m_loop >= 2)
            {
                // Keeps an endless tween's clock small (an even count keeps the yoyo direction).
                int k = m_loop & ~1;
                m_elapsed -= k * m_duration;
                m_loop -= k;
            }
            float full = FullDuration;
            float elapsed = m_elapsed + deltaTime;
            if (elapsed >= full - Epsilon)
            {
                elapsed = full;
            }
            Goto(elapsed, true);
            if (m_active && elapsed >= full)
            {
                Finish();
            }
        }

        private void Finish()
        {
            m_completed = true;
            DOTween.Invoke(m_onComplete);
            if (m_autoKill)
            {
                Kill();
            }
        }

        internal void FireComplete()
        {
            DOTween.Invoke(m_onComplete);
        }

        public void Kill(bool complete = false)
        {
            if (!m_active)
            {
                return;
            }
            if (complete)
            {
                Complete(true);
                if (!m_active)
                {
                    return;
                }
            }
            m_active = false;
            OnKilled();
        }

        internal virtual void OnKilled()
        {
        }

        // Jumps to the end (an infinite tween to the end of one forward loop) and fires OnComplete;
        // withCallbacks also fires a sequence's inner callbacks on the way.
        public void Complete(bool withCallbacks = false)
        {
            if (!m_active || m_completed || m_sequence != null)
            {
                return;
            }
            if (!m_started)
            {
                m_started = true;
                Startup();
            }
            if (LoopCount < 0)
            {
                ApplyPosition(m_duration, withCallbacks);
            }
            else
            {
                Goto(FullDuration, withCallbacks);
            }
            if (m_active)
            {
                Finish();
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            // Like DOTween, loops are locked once the tween has started or was nested.
            if (t.m_started || t.m_sequence != null)
            {
                return t;
            }
            t.m_loops = loops == 0 ? 1 : loops;
            t.m_loopType = loopType;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKill = true) where T : Tween
        {
            t.m_autoKill = autoKill;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.m_target = target;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_onComplete = action;
            return t;
        }
    }

    // Standard (Penner) easing curves over t in 0..1.
    internal static class EaseCurves
    {
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutQuad:
                    return 1f - (1f - t) * (1f - t);
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InOutSine:
                    return -(MathF.Cos(MathF.PI * t) - 1f) * 0.5f;
                case Ease.InQuart:
                    return t * t * t * t;
                case Ease.OutQuart:
                {
                    float u = 1f - t;
                    return 1f - u * u * u * u;
                }
                default:
                    return t;
            }
        }
    }
}
