// Stand-in for UnityEngine.AnimationCurve and UnityEngine.Keyframe (Unity engine): keys sorted by time,
// evaluated as a cubic Hermite spline between neighbouring keys and clamped outside the keyed range.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        [SerializeField] private float m_Time;
        [SerializeField] private float m_Value;
        [SerializeField] private float m_InTangent;
        [SerializeField] private float m_OutTangent;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f)
        {
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = inTangent;
            m_OutTangent = outTangent;
        }

        public float time { get => m_Time; set => m_Time = value; }
        public float value { get => m_Value; set => m_Value = value; }
        public float inTangent { get => m_InTangent; set => m_InTangent = value; }
        public float outTangent { get => m_OutTangent; set => m_OutTangent = value; }
    }

    [Serializable]
    public class AnimationCurve
    {
        // Kept sorted by time; never handed out directly.
        [SerializeField] private List<Keyframe> m_keys = new List<Keyframe>();

        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        // A copy each time, as Unity returns; setting replaces every key.
        public Keyframe[] keys
        {
            get => m_keys.ToArray();
            // OrderBy is stable, so keys at equal times keep their given order.
            set => m_keys = (value ?? Array.Empty<Keyframe>()).OrderBy(k => k.time).ToList();
        }

        // Returns the new key's index, or -1 (nothing added) when a key already sits at that time.
        public int AddKey(Keyframe key)
        {
            int index = 0;
            while (index < m_keys.Count && m_keys[index].time < key.time)
            {
                index++;
            }
            if (index < m_keys.Count && m_keys[index].time == key.time)
            {
                return -1;
            }
            m_keys.Insert(index, key);
            return index;
        }

        public float Evaluate(float time)
        {
            int count = m_keys.Count;
            if (count == 0)
            {
                return 0f;
            }
            if (time <= m_keys[0].time)
            {
                return m_keys[0].value;
            }
            if (time >= m_keys[count - 1].time)
            {
                return m_keys[count - 1].value;
            }

            int right = 1;
            while (m_keys[right].time < time)
            {
                right++;
            }
            Keyframe k0 = m_keys[right - 1];
            Keyframe k1 = m_keys[right];
            float dt = k1.time - k0.time;
            // An infinite tangent on either side makes the segment a step holding the left value.
            if (dt <= 0f || float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
            {
                return k0.value;
            }

            float s = (time - k0.time) / dt;
            float s2 = s * s;
            float s3 = s2 * s;
            float h00 = 2f * s3 - 3f * s2 + 1f;
            float h10 = s3 - 2f * s2 + s;
            float h01 = -2f * s3 + 3f * s2;
            float h11 = s3 - s2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }
    }
}
