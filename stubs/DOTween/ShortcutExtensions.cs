// Stand-in for DOTween (DG.Tweening): the shortcut extensions on Transform, Component and
// AudioSource that the game's scripts call. Each starts a tween from the value at creation.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // ---- Scale ----

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            // Through DOTween.Start, starting this ends any running scale tween on the same
            // transform. In DOTween an earlier tween is not ended by a new one and keeps running
            // alongside it.
            return DOTween.Start(target, DOTween.Scale, duration, e => target.localScale = DOTween.Lerp(start, endValue, e));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleZ(this Transform target, float endValue, float duration)
        {
            float start = target.localScale.z;
            return DOTween.Start(target, DOTween.ScaleZ, duration, e =>
            {
                Vector3 s = target.localScale;
                s.z = DOTween.Lerp(start, endValue, e);
                target.localScale = s;
            });
        }

        // ---- Position (snapping is accepted but not applied) ----

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = target.position;
            return DOTween.Start(target, DOTween.Move, duration, e => target.position = DOTween.Lerp(start, endValue, e));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = target.position.y;
            return DOTween.Start(target, DOTween.MoveY, duration, e =>
            {
                Vector3 p = target.position;
                p.y = DOTween.Lerp(start, endValue, e);
                target.position = p;
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = target.localPosition.y;
            // This uses the MoveY part, as DOMoveY does. So in this stub a local-Y tween and a
            // world-Y tween on one transform end each other, unlike DOTween, where both keep
            // running.
            return DOTween.Start(target, DOTween.MoveY, duration, e =>
            {
                Vector3 p = target.localPosition;
                p.y = DOTween.Lerp(start, endValue, e);
                target.localPosition = p;
            });
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = target.localPosition.z;
            return DOTween.Start(target, DOTween.MoveZ, duration, e =>
            {
                Vector3 p = target.localPosition;
                p.z = DOTween.Lerp(start, endValue, e);
                target.localPosition = p;
            });
        }

        // ---- Rotation ----

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion start = target.localRotation;
            Quaternion end = Quaternion.Euler(endValue);
            return DOTween.Start(target, DOTween.Rotation, duration, e =>
            {
                target.localRotation = e >= 1f ? end : Quaternion.Slerp(start, end, e);
            });
        }

        /// <summary>Turns the transform to face the point; the axis constraint is not applied.</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            Quaternion start = target.rotation;
            Vector3 direction = towards - target.position;
            Quaternion end = start;
            if (direction.x != 0f || direction.y != 0f || direction.z != 0f)
            {
                end = Quaternion.LookRotation(direction, up ?? new Vector3(0f, 1f, 0f));
            }
            return DOTween.Start(target, DOTween.Rotation, duration, e =>
            {
                target.rotation = e >= 1f ? end : Quaternion.Slerp(start, end, e);
            });
        }

        // ---- Punches: swing about the start value vibrato times, decaying to end on it ----

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 start = target.localScale;
            return DOTween.Start(target, DOTween.Scale, duration, Ease.Linear,
                t => target.localScale = start + punch * Punch(t, vibrato, elasticity));
        }

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
        {
            Vector3 start = target.localPosition;
            return DOTween.Start(target, DOTween.Move, duration, Ease.Linear,
                t => target.localPosition = start + punch * Punch(t, vibrato, elasticity));
        }

        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Quaternion start = target.localRotation;
            return DOTween.Start(target, DOTween.Rotation, duration, Ease.Linear,
                t => target.localRotation = t >= 1f ? start : start * Quaternion.Euler(punch * Punch(t, vibrato, elasticity)));
        }

        // ---- Shakes: deterministic (randomness is not applied), end on the start value ----

        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = target.localPosition;
            Vector3 strengths = new Vector3(strength, strength, strength);
            return DOTween.Start(target, DOTween.Move, duration, Ease.Linear,
                t => target.localPosition = start + Shake(t, strengths, vibrato, fadeOut));
        }

        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            return target.DOShakeRotation(duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);
        }

        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Quaternion start = target.localRotation;
            return DOTween.Start(target, DOTween.Rotation, duration, Ease.Linear,
                t => target.localRotation = t >= 1f ? start : start * Quaternion.Euler(Shake(t, strength, vibrato, fadeOut)));
        }

        // ---- Audio ----

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            float start = target.volume;
            return DOTween.Start(target, DOTween.Volume, duration, e => target.volume = DOTween.Lerp(start, endValue, e));
        }

        // ---- Kill ----

        /// <summary>Stops this component's tweens where they are, or at their end when complete.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            // DOTween.Kill matches tweens only by the target they were started on.
            return DOTween.Kill(target, complete);
        }

        // Punch offset factor at progress t: a sine of vibrato half-waves (backswings scaled by
        // elasticity) whose size falls linearly to 0 at the end.
        static float Punch(float t, int vibrato, float elasticity)
        {
            if (t >= 1f)
            {
                return 0f;
            }
            float s = Mathf.Sin(t * Mathf.PI * (vibrato < 1 ? 1 : vibrato));
            if (s < 0f)
            {
                s *= Mathf.Clamp01(elasticity);
            }
            return s * (1f - t);
        }

        // Shake offset at progress t: each axis oscillates at its own rate, vibrato times over the
        // duration, shrinking to 0 when fadeOut, and is 0 at the end.
        static Vector3 Shake(float t, Vector3 strength, int vibrato, bool fadeOut)
        {
            if (t >= 1f)
            {
                return new Vector3(0f, 0f, 0f);
            }
            float a = t * Mathf.PI * 2f * (vibrato < 1 ? 1 : vibrato);
            float size = fadeOut ? 1f - t : 1f;
            return new Vector3(strength.x * Mathf.Sin(a), strength.y * Mathf.Sin(a * 1.3f), strength.z * Mathf.Sin(a * 0.7f)) * size;
        }
    }
}
