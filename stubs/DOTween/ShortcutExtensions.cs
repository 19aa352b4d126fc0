// Stand-in for DG.Tweening.ShortcutExtensions (DOTween's DOMove, DORotate, DOColor... on Unity types).
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static Vector3 Add(Vector3 a, Vector3 b) => a + b;

        private static TweenerCore<Vector3> Vector(DOGetter<Vector3> getter, DOSetter<Vector3> setter,
            Vector3 endValue, float duration, object target)
        {
            return DOTween.Create(getter, setter, endValue, duration, Vector3.LerpUnclamped, Add, target);
        }

        private static TweenerCore<float> Float(DOGetter<float> getter, DOSetter<float> setter,
            float endValue, float duration, object target)
        {
            return DOTween.Create(getter, setter, endValue, duration, DOTween.LerpFloat, (a, b) => a + b, target);
        }

        // Transform

        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(() => target.position, v => target.position = v, endValue, duration, target);
        }

        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(() => target.localPosition, v => target.localPosition = v, endValue, duration, target);
        }

        // The single-axis moves tween one coordinate and leave the other two as they are each frame.
        public static TweenerCore<float> DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Float(() => target.localPosition.x, x =>
            {
                var p = target.localPosition;
                p.x = x;
                target.localPosition = p;
            }, endValue, duration, target);
        }

        public static TweenerCore<float> DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            return Float(() => target.localPosition.z, z =>
            {
                var p = target.localPosition;
                p.z = z;
                target.localPosition = p;
            }, endValue, duration, target);
        }

        // Fast: the shortest way between the two rotations. FastBeyond360: the euler angles are
        // tweened by the full difference, so a 360+ degree turn spins all the way.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.FastBeyond360)
            {
                return Vector(() => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, target);
            }
            return DOTween.Create(() => target.rotation, q => target.rotation = q, Quaternion.Euler(endValue), duration,
                Quaternion.SlerpUnclamped, null, target);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.FastBeyond360)
            {
                return Vector(() => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), endValue, duration, target);
            }
            return DOTween.Create(() => target.localRotation, q => target.localRotation = q, Quaternion.Euler(endValue), duration,
                Quaternion.SlerpUnclamped, null, target);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(() => target.localScale, v => target.localScale = v, endValue, duration, target);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        // Camera, AudioSource, Material

        public static TweenerCore<float> DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return Float(() => target.fieldOfView, v => target.fieldOfView = v, endValue, duration, target);
        }

        public static TweenerCore<float> DOFade(this AudioSource target, float endValue, float duration)
        {
            endValue = Mathf.Clamp01(endValue);
            return Float(() => target.volume, v => target.volume = v, endValue, duration, target);
        }

        public static TweenerCore<Color> DOColor(this Material target, Color endValue, int propertyID, float duration)
        {
            return DOTween.Create(() => target.GetColor(propertyID), c => target.SetColor(propertyID, c), endValue, duration,
                Color.LerpUnclamped, (a, b) => a + b, target);
        }

        public static TweenerCore<float> DOFloat(this Material target, float endValue, int propertyID, float duration)
        {
            return Float(() => target.GetFloat(propertyID), v => target.SetFloat(propertyID, v), endValue, duration, target);
        }

        // Text: the end string typed in, a share of its characters that grows with the eased time (the text
        // held at the start is not kept).
        public static TweenerCore<string> DOText(this Text target, string endValue, float duration)
        {
            // Rich-text tags are cut like any other characters here. DOTween's DOText takes a
            // richTextEnabled option, on by default, that keeps tags whole while typing.
            return DOTween.Create(() => target.text, s => target.text = s, endValue, duration,
                (a, b, t) => b.Substring(0, (int)(b.Length * Mathf.Clamp01(t))), null, target);
        }

        // Kill every tween whose target is this object.

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOKill(this Material target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
