// Stand-in for DOTween (DG.Tweening): the static entry points, shortcut tweens and chained settings.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => TweenUpdater.Add(new Sequence());

        /// <summary>Kills (without completing) the tweens with this id or target.</summary>
        public static int Kill(object targetOrId) => TweenUpdater.Kill(t => Equals(t.id, targetOrId) || t.target == targetOrId);
    }

    /// <summary>
    /// This stub's DelayedCall defaults ignoreTimeScale to false, so the delay follows
    /// Time.timeScale, whereas DOTween's DelayedCall defaults it to true.
    /// </summary>
    public static class DOVirtual
    {
        /// <summary>Calls back after delay seconds of scaled time, or of real time when ignoreTimeScale.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = false) =>
            TweenUpdater.Add(new Tween { duration = delay, onComplete = callback, unscaled = ignoreTimeScale, ease = Ease.Linear });
    }

    public static class ShortcutExtensions
    {
        static Tweener To<T>(UnityEngine.Object target, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp, float duration)
        {
            T start = default(T);
            return TweenUpdater.Add(new Tweener { target = target, duration = duration, begin = () => start = get(), apply = t => set(lerp(start, end, t)) });
        }

        public static Tweener DOMove(this Transform t, Vector3 end, float duration) => To(t, () => t.position, v => t.position = v, end, Vector3.Lerp, duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration) => To(t, () => t.localPosition, v => t.localPosition = v, end, Vector3.Lerp, duration);
        public static Tweener DOScale(this Transform t, Vector3 end, float duration) => To(t, () => t.localScale, v => t.localScale = v, end, Vector3.Lerp, duration);
        public static Tweener DORotate(this Transform t, Vector3 endEuler, float duration, RotateMode mode) =>
            To(t, () => t.rotation, v => t.rotation = v, Quaternion.Euler(endEuler), Quaternion.Slerp, duration);
        public static Tweener DOLocalRotate(this Transform t, Vector3 endEuler, float duration) =>
            To(t, () => t.localRotation, v => t.localRotation = v, Quaternion.Euler(endEuler), Quaternion.Slerp, duration);
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 end, float duration) => To(t, () => t.sizeDelta, v => t.sizeDelta = v, end, Vector2.Lerp, duration);
        public static Tweener DOColor(this Material m, Color end, float duration) => To(m, () => m.color, v => m.color = v, end, Color.Lerp, duration);
        public static Tweener DOColor(this Light l, Color end, float duration) => To(l, () => l.color, v => l.color = v, end, Color.Lerp, duration);

        /// <summary>Kills (without completing) every tween of this target.</summary>
        public static int DOKill(this Component target) => TweenUpdater.Kill(t => t.target == (object)target);
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>Moves the tween into the sequence, to play after what is already there.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            TweenUpdater.Tweens.Remove(t);
            s.items.Add(t);
            // The sequence here grows by one run of t only, whereas DOTween adds a nested tween's
            // full looped duration.
            s.duration += t.duration;
            return s;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>loops -1 repeats forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        /// <summary>independentUpdate runs the tween on real time, unaffected by Time.timeScale.</summary>
        public static T SetUpdate<T>(this T t, bool independentUpdate) where T : Tween { t.unscaled = independentUpdate; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
