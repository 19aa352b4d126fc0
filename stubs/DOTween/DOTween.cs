// Stand-in for DG.Tweening.DOTween (DOTween's static API and its tween manager).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> s_tweens = new List<Tween>();

        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Create(getter, setter, endValue, duration, LerpFloat, (a, b) => a + b, null);
        }

        public static TweenerCore<int> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Create(getter, setter, endValue, duration,
                (a, b, t) => (int)MathF.Round(a + (b - a) * t), (a, b) => a + b, null);
        }

        public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Create(getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b, null);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        // Kills (after completing them, if asked) the running tweens whose target is targetOrId,
        // or the tween itself when a tween is passed. Tweens nested in a sequence are left to it.
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null)
            {
                return 0;
            }
            int count = 0;
            foreach (var t in s_tweens.ToArray())
            {
                if (t.m_active && t.m_sequence == null && (ReferenceEquals(t.m_target, targetOrId) || ReferenceEquals(t, targetOrId)))
                {
                    t.Kill(complete);
                    ++count;
                }
            }
            return count;
        }

        // Makes a tweener on any value type; shortcut extensions (e.g. a Text.DOText) build on it.
        internal static TweenerCore<T> Create<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, object target)
        {
            return new TweenerCore<T>(getter, setter, endValue, duration, lerp, add, target);
        }

        internal static float LerpFloat(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        internal static void Register(Tween t)
        {
            t.m_createdFrame = Time.frameCount;
            s_tweens.Add(t);
            // Re-adding keeps exactly one subscription even if the engine loop was reset.
            EngineLoop.onUpdate -= Update;
            EngineLoop.onUpdate += Update;
        }

        // Safe mode: a throwing callback is logged and the tween goes on.
        internal static void Invoke(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: an error inside a tween callback was caught: " + e);
            }
        }

        // One frame: every root tween created before this frame advances by Time.deltaTime.
        private static void Update()
        {
            int frame = Time.frameCount;
            float deltaTime = Time.deltaTime;
            foreach (var t in s_tweens.ToArray())
            {
                if (!t.m_active || t.m_sequence != null || t.m_completed || t.m_createdFrame == frame)
                {
                    continue;
                }
                try
                {
                    t.Update(deltaTime);
                }
                catch (Exception e)
                {
                    // Safe mode: a tween whose target fails is killed instead of breaking the frame.
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e);
                    t.Kill();
                }
            }
            s_tweens.RemoveAll(t => !t.m_active || t.m_sequence != null);
        }
    }
}
