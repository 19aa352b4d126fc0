// Stand-in for UnityEngine.Coroutine and the yield instructions (Unity engine): YieldInstruction, WaitForSeconds,
// WaitForEndOfFrame, WaitForFixedUpdate, AsyncOperation.
// EngineLoop resumes coroutines: yield null (or any other value) = next frame after the Updates; WaitForSeconds by
// game time; a yielded IEnumerator runs nested to its end before the outer one goes on; a yielded Coroutine or
// AsyncOperation is waited for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    // A background operation; here the stand-ins finish it at a frame boundary and then raise completed.
    public class AsyncOperation : YieldInstruction
    {
        private Action<AsyncOperation> m_completed;

        public bool isDone { get; private set; }

        internal void Complete()
        {
            if (isDone)
            {
                return;
            }
            isDone = true;
            Action<AsyncOperation> handlers = m_completed;
            m_completed = null;
            if (handlers != null)
            {
                foreach (Action<AsyncOperation> handler in handlers.GetInvocationList())
                {
                    try
                    {
                        handler(this);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum WaitKind
        {
            NextFrame,
            Seconds,
            EndOfFrame,
            FixedUpdate,
            Routine
        }

        private static readonly List<Coroutine> s_running = new List<Coroutine>();

        private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal bool m_done;
        private WaitKind m_wait;
        private double m_resumeTime;
        private Coroutine m_waitFor;
        private AsyncOperation m_waitOperation;
        private int m_yieldFrame;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_routine = routine;
            m_stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            GameObject go = owner.gameObject;
            if (ReferenceEquals(go, null) || owner.m_destroyed || go.isAsset || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            s_running.Add(co);
            co.Advance();
            return co;
        }

        internal void Stop()
        {
            m_done = true;
            m_stack.Clear();
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_running)
            {
                if (ReferenceEquals(co.m_owner, owner))
                {
                    co.Stop();
                }
            }
        }

        // Resumes the coroutines waiting for the given point of the frame, in start order.
        internal static void ResumeAll(WaitKind point)
        {
            if (s_running.Count == 0)
            {
                return;
            }
            Coroutine[] snapshot = s_running.ToArray();
            int frame = Time.frameCount;
            foreach (Coroutine co in snapshot)
            {
                if (co.m_done)
                {
                    continue;
                }
                if (co.m_owner.m_destroyed || !co.m_owner.gameObject.activeInHierarchy)
                {
                    co.Stop();
                    continue;
                }
                bool ready;
                switch (co.m_wait)
                {
                    case WaitKind.NextFrame:
                        ready = point == WaitKind.NextFrame && co.m_yieldFrame < frame;
                        break;
                    case WaitKind.Seconds:
                        ready = point == WaitKind.NextFrame && co.m_yieldFrame < frame && Time.preciseTime >= co.m_resumeTime - 1e-6;
                        break;
                    case WaitKind.Routine:
                        ready = point == WaitKind.NextFrame && (co.m_waitFor == null || co.m_waitFor.m_done)
                            && (co.m_waitOperation == null || co.m_waitOperation.isDone);
                        break;
                    default:
                        ready = co.m_wait == point;
                        break;
                }
                if (ready)
                {
                    co.Advance();
                }
            }
            s_running.RemoveAll(c => c.m_done);
        }

        internal static void ResetState()
        {
            foreach (Coroutine co in s_running)
            {
                co.Stop();
            }
            s_running.Clear();
        }

        // Ran to its end: the coroutines waiting for this one go on at once, as in Unity.
        private void Finish()
        {
            m_done = true;
            foreach (Coroutine waiter in s_running.ToArray())
            {
                if (!waiter.m_done && waiter.m_wait == WaitKind.Routine && ReferenceEquals(waiter.m_waitFor, this)
                    && !waiter.m_owner.m_destroyed && waiter.m_owner.gameObject.activeInHierarchy)
                {
                    waiter.m_waitFor = null;
                    waiter.Advance();
                }
            }
        }

        // Runs the innermost routine to its next yield; finished nested routines hand back to their callers at once.
        private void Advance()
        {
            while (!m_done)
            {
                if (m_stack.Count == 0)
                {
                    Finish();
                    return;
                }
                IEnumerator top = m_stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, m_owner);
                    Stop();
                    return;
                }
                if (m_done)
                {
                    return;
                }
                if (!moved)
                {
                    m_stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    m_stack.Push(nested);
                    continue;
                }
                m_yieldFrame = Time.frameCount;
                m_waitFor = null;
                m_waitOperation = null;
                if (yielded is WaitForSeconds seconds)
                {
                    m_wait = WaitKind.Seconds;
                    m_resumeTime = Time.preciseTime + seconds.m_Seconds;
                }
                else if (yielded is WaitForEndOfFrame)
                {
                    m_wait = WaitKind.EndOfFrame;
                }
                else if (yielded is WaitForFixedUpdate)
                {
                    m_wait = WaitKind.FixedUpdate;
                }
                else if (yielded is Coroutine other)
                {
                    if (other.m_done)
                    {
                        continue;
                    }
                    m_wait = WaitKind.Routine;
                    m_waitFor = other;
                }
                else if (yielded is AsyncOperation operation)
                {
                    m_wait = WaitKind.Routine;
                    m_waitOperation = operation;
                }
                else
                {
                    m_wait = WaitKind.NextFrame;
                }
                return;
            }
        }
    }
}
