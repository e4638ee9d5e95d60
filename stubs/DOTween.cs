// Stand-in for the DOTween plug-in (DG.Tweening): float and transform tweens that advance with
// game time each frame, with ease, OnComplete and Kill.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// This stub has only three eases, where DOTween's Ease enum has many; both default to OutQuad.
    /// </summary>
    public enum Ease { OutQuad, Linear, OutBack }

    public class Tween
    {
        internal Action start;
        internal Action<float> apply;
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;

        public void Kill() { DOTween.tweens.Remove(this); }

        internal float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutBack: { const float c = 1.70158f; float u = t - 1; return 1 + (c + 1) * u * u * u + c * u * u; }
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(UnityEngine.Object target, float duration, Func<Action<float>> from)
        {
            var t = new Tweener { target = target, duration = duration };
            t.start = () => t.apply = from();
            tweens.Add(t);
            return t;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(null, duration, () => { float a = getter(); return k => setter(a + (endValue - a) * k); });
        }

        /// <summary>
        /// Tweens move only when Step is called, unlike DOTween, which updates them itself every
        /// frame.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            foreach (Tween t in tweens.ToList())
            {
                if (!tweens.Contains(t)) continue;
                if (t.target != null && t.target.destroyed) { tweens.Remove(t); continue; }
                if (t.apply == null) t.start();
                t.elapsed += deltaTime;
                float k = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                t.apply(t.Eased(k));
                if (k < 1) continue;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { Vector3 a = target.localScale; return k => target.localScale = a + (endValue - a) * k; });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { float a = target.localPosition.y; return k => target.localPosition.y = a + (endValue - a) * k; });
        }
    }
}
