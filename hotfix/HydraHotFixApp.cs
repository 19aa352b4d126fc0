/*
 * Starts the game at level 1 with each GameManager event logged, then runs a coroutine that calls
 * the manager's Update with the frame time once per frame.
 */
using System.Collections;
using UnityEngine;

namespace HydraHot
{
    /// <summary>
    /// 热更入口：创建 GameManager，开始第 1 关，每帧驱动
    /// </summary>
    public class HydraHotFixApp
    {
        public static void StartEngine()
        {
            var manager = GameManager.Instance;
            // The handlers are subscribed before Start(1), so any event that Start raises already
            // reaches them.
            manager.onStartStepEvent += step => Debug.Log($"step {manager.StepIndex} {step.m_phase} {step.m_face}");
            manager.onFinishStepEvent += (last, next) => Debug.Log($"step finished {last.m_phase}");
            manager.onDiffIndicateEvent += score =>
            {
                Debug.Log($"diff score {score}");
                // The indicator is closed from inside its own event handler, right after the score
                // is logged.
                manager.CloseDiffIndicator();
            };
            manager.onCompleteEvent += score => Debug.Log($"complete {score}");
            manager.onCompleteEffectEndEvent += () => Debug.Log("complete effect end");
            manager.onFailEvent += () => Debug.Log("fail");
            manager.Start(1);
            // StartCoroutine needs a component to run on, so a new object carrying FrameworkHolder
            // hosts Tick.
            new GameObject("HydraHotFixApp").AddComponent<FrameworkHolder>().StartCoroutine(Tick(manager));
        }

        static IEnumerator Tick(GameManager manager)
        {
            // Tick never ends by itself; it keeps running while its host keeps running the
            // coroutine.
            while (true)
            {
                manager.Update(Time.deltaTime);
                yield return null;
            }
        }
    }
}
