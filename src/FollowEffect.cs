/*
 * Flies a GameObject to a world point, either bursting out in a random direction first or heading
 * straight at it, and can destroy it and call back on arrival. SetTarget resets state and starts
 * the flight. SetDelay and OnFinish return this for chaining and must come after SetTarget, which
 * clears both. Each frame the velocity is steered toward the remaining offset, shaped by two
 * curves sampled at the elapsed time, and FixedUpdate moves the object and checks for arrival.
 */
using UnityEngine;
using System;

public class FollowEffect : MonoBehaviour {
    [Header("初速度")]
    public float m_initialSpeed = 8;

    [Header("速度加成")]
    public float m_speedMul = 3;
    [Header("速度")]
    public AnimationCurve m_speedCurve;
    public AnimationCurve m_velocityCurve;
    public Vector2 m_initialSpeedBound = new Vector2(0.5f, 1);

    [Header("其他")]
    public float m_endThreshold = 0.05f;
    public bool m_autoDestroy;

    float m_time;
    bool m_start;
    Vector3 m_endPoint;
    float m_delay;
    Action m_callback;

    Vector3 m_velocity;

    Transform m_transform;

    void Awake()
    {
        m_transform = transform;
    }

    /// <summary>
    /// Velocity is updated per frame in Update while movement is applied in FixedUpdate; the delay
    /// counts down in Update only.
    /// </summary>
    void Update()
    {
        if (!m_start) return;
        if (m_delay > 0)
        {
            m_delay -= Time.deltaTime;
            return;
        }
        // Velocity is pulled toward the remaining offset times m_speedMul, and m_speedCurve sets
        // how strongly it pulls at each moment, so a curve starting near 0 lets the initial burst
        // play out before homing.
        m_velocity = Vector3.Lerp(m_velocity, (m_endPoint - m_transform.position) * m_speedMul, Time.deltaTime * m_speedCurve.Evaluate(m_time));
        // This multiplies velocity every frame, so curve values below 1 damp it again and again
        // and values above 1 compound.
        m_velocity *= m_velocityCurve.Evaluate(m_time);
        m_time += Time.deltaTime;
    }

    void FixedUpdate()
    {
        if (!m_start) return;
        if (m_delay > 0)
        {
            return;
        }
        transform.position += m_velocity * Time.fixedDeltaTime;
        // m_endThreshold is compared with the squared distance, so 0.05 means within about 0.22
        // units.
        if ((m_endPoint - m_transform.position).sqrMagnitude < m_endThreshold)
        {
            // Destroy takes effect after the current frame, so the callback below still runs.
            if (m_autoDestroy) Destroy(gameObject);
            m_start = false;
            m_callback?.Invoke();
            m_callback = null;
        }
    }

    public FollowEffect SetTarget(Vector3 end, bool explode = true)
    {
        m_delay = 0;
        m_callback = null;

        m_endPoint = end;
        m_velocity = Vector3.zero;

        if (explode)
        {
            Vector3 u;
            u = new Vector3();
            // The burst direction lies in the XY plane only, and z velocity starts at 0.
            float angle = UnityEngine.Random.Range(0f, 360f) * Mathf.Deg2Rad;
            // cos和sin在这里的作用相当于单位圆中求圆上的X,Y锚点
            u.x = Mathf.Cos(angle);
            u.y = Mathf.Sin(angle);
            // Burst speed is m_initialSpeed times a random factor within m_initialSpeedBound, so 4
            // to 8 with the defaults.
            m_velocity = u * (m_initialSpeed * UnityEngine.Random.Range(m_initialSpeedBound.x, m_initialSpeedBound.y));
        }
        else
        {
            Vector3 moveDir = end - transform.position; // 方向向量
            // If the object already sits at end, Normalize leaves a zero vector and the flight
            // starts from rest.
            moveDir.Normalize(); // 单位化，使得长度为1
            m_velocity = moveDir * m_initialSpeed;
        }
        m_time = 0;

        m_start = true;
        return this;
    }
    /// <summary>
    /// 延迟运动
    /// </summary>
    /// <param name="delay"></param>
    /// <returns></returns>
    public FollowEffect SetDelay(float delay)
    {
        m_delay = delay;
        return this;
    }
    /// <summary>
    /// 到达目标后的回调
    /// </summary>
    /// <param name="callback"></param>
    /// <returns></returns>
    public FollowEffect OnFinish(Action callback)
    {
        m_callback = callback;
        return this;
    }
}
