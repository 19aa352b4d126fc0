// Stand-in for DG.Tweening.Sequence (DOTween).
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    // Tweens and callbacks laid out on a timeline; the sequence's playhead moves them. A nested
    // tween starts (reads its start value) when the playhead reaches it, and fires its OnComplete
    // when the playhead passes its end.
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public Tween tween;
            public TweenCallback callback;
            public float time;
            public bool done;
        }

        private readonly List<Item> m_items = new List<Item>();
        private float m_lastAppendTime;
        private float m_position = -1f;

        internal Sequence()
        {
            m_ease = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            float at = m_duration;
            if (Add(t, at))
            {
                m_lastAppendTime = at;
            }
            return this;
        }

        public Sequence Join(Tween t)
        {
            Add(t, m_lastAppendTime);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            if (!m_started)
            {
                m_items.Add(new Item { callback = callback, time = m_duration });
            }
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            if (!m_started)
            {
                m_lastAppendTime = m_duration;
                m_duration += Math.Max(0f, interval);
            }
            return this;
        }

        private bool Add(Tween t, float at)
        {
            if (m_started || t == null || t == this || t.m_sequence != null || t.m_started || !t.m_active)
            {
                return false;
            }
            t.m_sequence = this;
            if (t.m_loops < 0)
            {
                t.m_loops = 1;
            }
            m_items.Add(new Item { tween = t, time = at });
            m_duration = Math.Max(m_duration, at + t.FullDuration);
            return true;
        }

        internal override void ApplyPosition(float position, bool fireCallbacks)
        {
            if (position < m_position)
            {
                MoveBack(position);
                return;
            }
            // Every start, end and callback crossed is visited in time order, so a callback runs
            // after the tweens before it and before the tweens after it read their start values.
            var stops = new List<float>();
            foreach (var item in m_items)
            {
                AddStop(stops, item.time, position);
                if (item.tween != null)
                {
                    AddStop(stops, item.time + item.tween.FullDuration, position);
                }
            }
            stops.Sort();
            foreach (float stop in stops)
            {
                AdvanceTo(stop, fireCallbacks);
                if (!m_active)
                {
                    return;
                }
            }
            AdvanceTo(position, fireCallbacks);
        }

        private void AddStop(List<float> stops, float time, float position)
        {
            if (time > m_position && time < position && !stops.Contains(time))
            {
                stops.Add(time);
            }
        }

        private void AdvanceTo(float position, bool fireCallbacks)
        {
            m_position = position;
            foreach (var item in m_items)
            {
                if (!m_active)
                {
                    return;
                }
                if (item.done || item.time > position)
                {
                    continue;
                }
                if (item.callback != null)
                {
                    item.done = true;
                    if (fireCallbacks)
                    {
                        DOTween.Invoke(item.callback);
                    }
                    continue;
                }
                var t = item.tween;
                if (!t.m_active || t.IsTargetGone())
                {
                    item.done = true;
                    continue;
                }
                if (!t.m_started)
                {
                    t.m_started = true;
                    t.Startup();
                }
                float full = t.FullDuration;
                float local = position - item.time;
                if (local >= full - Epsilon)
                {
                    t.Goto(full, fireCallbacks);
                    item.done = true;
                    if (fireCallbacks)
                    {
                        t.FireComplete();
                    }
                }
                else
                {
                    t.Goto(local, fireCallbacks);
                }
            }
        }

        // Playing backwards (a yoyo loop): tweens are set in reverse order, callbacks do not fire.
        private void MoveBack(float position)
        {
            for (int i = m_items.Count - 1; i >= 0; --i)
            {
                var item = m_items[i];
                if (item.tween != null && item.tween.m_started && item.tween.m_active)
                {
                    float local = Math.Clamp(position - item.time, 0f, item.tween.FullDuration);
                    item.tween.Goto(local, false);
                    item.done = local >= item.tween.FullDuration;
                }
                else if (item.callback != null)
                {
                    item.done = item.time <= position;
                }
            }
            m_position = position;
        }

        internal override void Rewind()
        {
            MoveBack(0f);
            foreach (var item in m_items)
            {
                item.done = false;
            }
            m_position = -1f;
        }

        internal override void OnKilled()
        {
            foreach (var item in m_items)
            {
                if (item.tween != null)
                {
                    item.tween.m_active = false;
                    item.tween.OnKilled();
                }
            }
        }
    }
}
