// Stand-in for DOTween (DG.Tweening): the tween object, the ease curves and the static runner that
// steps every live tween on the engine host's frame tick. Only what the game's scripts call.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InBack,
        OutBack
    }

    public enum AxisConstraint
    {
        None = 0,
        X = 2,
        Y = 4,
        Z = 8,
        W = 16
    }

    /// <summary>
    /// One running tween: a target, the parts of the target's value it drives, and an update that
    /// sets the value for an eased progress (0 = value at creation, 1 = end value).
    /// </summary>
    public class Tween
    {
        internal object target;
        internal int channels;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal System.Action<float> update;
        internal bool killed;

        public bool IsActive()
        {
            return !killed;
        }
    }

    public class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class DOTween
    {
        // Parts of a target's value; a new tween takes over the parts it shares with older ones.
        internal const int ScaleX = 1, ScaleY = 2, ScaleZ = 4, Scale = 7;
        internal const int MoveX = 8, MoveY = 16, MoveZ = 32, Move = 56;
        internal const int Rotation = 64, Volume = 128;

        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Host.Tick += Step;
            Host.Resetting += tweens.Clear;
        }

        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
        }

        /// <summary>Stops every tween of the target where it is (or at its end when complete).</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            for (int i = tweens.Count - 1; i >= 0; i--)
            {
                Tween t = tweens[i];
                if (ReferenceEquals(t.target, targetOrId))
                {
                    tweens.RemoveAt(i);
                    t.killed = true;
                    if (complete && !IsDestroyed(t.target))
                    {
                        t.update(1f);
                    }
                    count++;
                }
            }
            return count;
        }

        internal static Tweener Start(object target, int channels, float duration, System.Action<float> update)
        {
            return Start(target, channels, duration, Ease.OutQuad, update);
        }

        internal static Tweener Start(object target, int channels, float duration, Ease ease, System.Action<float> update)
        {
            for (int i = tweens.Count - 1; i >= 0; i--)
            {
                Tween old = tweens[i];
                if (ReferenceEquals(old.target, target) && (old.channels & channels) != 0)
                {
                    tweens.RemoveAt(i);
                    old.killed = true;
                }
            }
            Tweener t = new Tweener();
            t.target = target;
            t.channels = channels;
            t.duration = duration;
            t.ease = ease;
            t.update = update;
            if (duration <= 0f)
            {
                update(1f);
                t.killed = true;
            }
            else
            {
                tweens.Add(t);
            }
            return t;
        }

        static void Step(float deltaTime)
        {
            Tween[] running = tweens.ToArray();
            foreach (Tween t in running)
            {
                if (t.killed)
                {
                    continue;
                }
                if (IsDestroyed(t.target))
                {
                    tweens.Remove(t);
                    t.killed = true;
                    continue;
                }
                t.elapsed += deltaTime;
                float progress = t.elapsed >= t.duration ? 1f : t.elapsed / t.duration;
                t.update(Evaluate(t.ease, progress));
                if (progress >= 1f)
                {
                    tweens.Remove(t);
                    t.killed = true;
                }
            }
        }

        static bool IsDestroyed(object target)
        {
            UnityEngine.Object unityObject = target as UnityEngine.Object;
            return unityObject is not null && unityObject == null;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI * 0.5f);
                case Ease.InOutSine: return 0.5f * (1f - Mathf.Cos(Mathf.PI * t));
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InBack: return t * t * ((back + 1f) * t - back);
                case Ease.OutBack:
                    float u = t - 1f;
                    return u * u * ((back + 1f) * u + back) + 1f;
                default: return t * (2f - t); // OutQuad
            }
        }

        /// <summary>Exact at both ends: gives a at 0 and b at 1; overshoots beyond them.</summary>
        internal static float Lerp(float a, float b, float e)
        {
            return a * (1f - e) + b * e;
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float e)
        {
            return new Vector3(Lerp(a.x, b.x, e), Lerp(a.y, b.y, e), Lerp(a.z, b.z, e));
        }
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    // Imported by one script but nothing in it is used; a type keeps the namespace in the assembly.
    internal static class PathCoreNamespace
    {
    }
}
