// Stand-in for DG.Tweening.Core.TweenerCore, DOGetter and DOSetter (DOTween).
using System;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    // A tweener moves one value from its start (read when it starts, or given by From) to its end
    // through a getter, a setter and a lerp function.
    public class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> m_getter;
        private readonly DOSetter<T> m_setter;
        private readonly Func<T, T, float, T> m_lerp;
        private readonly Func<T, T, T> m_add;
        private T m_startValue;
        private T m_endValue;
        private bool m_hasFrom;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, object target)
        {
            m_getter = getter;
            m_setter = setter;
            m_endValue = endValue;
            m_duration = Math.Max(0f, duration);
            m_lerp = lerp;
            m_add = add;
            m_target = target;
        }

        internal override void Startup()
        {
            if (!m_hasFrom)
            {
                m_startValue = m_getter();
            }
        }

        internal override void ApplyPosition(float position, bool fireCallbacks)
        {
            float t = m_duration > 0f ? position / m_duration : 1f;
            m_setter(m_lerp(m_startValue, m_endValue, EaseCurves.Evaluate(m_ease, t)));
        }

        // The tween runs from fromValue to its end value; setImmediately puts the target at
        // fromValue now, isRelative adds fromValue to the target's current value.
        public TweenerCore<T> From(T fromValue, bool setImmediately = true, bool isRelative = false)
        {
            if (m_started)
            {
                return this;
            }
            if (isRelative)
            {
                fromValue = m_add(m_getter(), fromValue);
            }
            m_startValue = fromValue;
            m_hasFrom = true;
            if (setImmediately)
            {
                m_setter(fromValue);
            }
            return this;
        }
    }
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public static class TweenerCoreExtensions
    {
        // A uniform vector from a single number (DOScale(...).From(0f)).
        public static TweenerCore<Vector3> From(this TweenerCore<Vector3> t, float fromValue,
            bool setImmediately = true, bool isRelative = false)
        {
            return t.From(new Vector3(fromValue, fromValue, fromValue), setImmediately, isRelative);
        }
    }
}
