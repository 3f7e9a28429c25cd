// Stand-in for DOTween (DG.Tweening): tweens, sequences and the hidden updater that steps them every frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear, InOutSine, InQuart, OutQuart, OutQuad, OutExpo }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast }

    /// <summary>A timed run: captures its start when first stepped, renders eased progress, loops, completes.</summary>
    public class Tween
    {
        internal object id, target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled, started, killed;
        internal TweenCallback onComplete;

        internal virtual void Begin() { }
        internal virtual void Apply(float t) { }
        internal virtual bool Dead => target is UnityEngine.Object o && o == null;
        internal void Render(float t) => Apply(Eval(ease, t));

        internal void Step()
        {
            if (Dead) { killed = true; return; }
            if (!started) { started = true; Begin(); }
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            bool end = duration <= 0 || (loops >= 0 && elapsed >= duration * Math.Max(loops, 1));
            int k = end ? Math.Max(loops, 1) - 1 : (int)(elapsed / duration);
            float p = end ? duration : elapsed - k * duration;
            if (loopType == LoopType.Yoyo && k % 2 == 1) p = duration - p;
            Render(duration > 0 ? p / duration : 1);
            if (end) { killed = true; onComplete?.Invoke(); }
        }

        static float Eval(Ease e, float t)
        {
            switch (e)
            {
                case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return 1 - Mathf.Pow(1 - t, 4);
                case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
                default: return t;
            }
        }
    }

    /// <summary>A tween of one value of its target between the captured start and the end value.</summary>
    public class Tweener : Tween
    {
        internal Action begin;
        internal Action<float> apply;
        internal override void Begin() => begin();
        internal override void Apply(float t) => apply(t);
    }

    /// <summary>Plays its appended tweens one after another; eases and loops as a whole.</summary>
    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();
        internal Sequence() { ease = Ease.Linear; }
        internal override bool Dead => items.Exists(c => c.Dead);

        internal override void Apply(float t)
        {
            float pos = t * duration, o = 0;
            foreach (var c in items)
            {
                if (!c.started) { c.started = true; c.Begin(); }
                // Items are only rendered here, never stepped, so an appended tween's OnComplete
                // never fires, unlike DOTween, which calls the callbacks of nested tweens.
                c.Render(c.duration > 0 ? Mathf.Clamp01((pos - o) / c.duration) : 1);
                o += c.duration;
                if (pos < o) break;
            }
        }
    }

    /// <summary>Hidden updater on a GameObject kept across scene loads; made again if destroyed (old tweens dropped).</summary>
    internal class TweenUpdater : MonoBehaviour
    {
        static TweenUpdater current;
        readonly List<Tween> tweens = new List<Tween>();

        internal static List<Tween> Tweens
        {
            get
            {
                if (current == null)
                {
                    var go = new GameObject("[DOTween]");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    current = go.AddComponent<TweenUpdater>();
                }
                return current.tweens;
            }
        }

        internal static T Add<T>(T t) where T : Tween { Tweens.Add(t); return t; }

        internal static int Kill(Predicate<Tween> match)
        {
            var list = Tweens;
            list.ForEach(t => { if (match(t)) t.killed = true; });
            return list.RemoveAll(t => t.killed);
        }

        void Update()
        {
            foreach (var t in tweens.ToArray())
                if (!t.killed) t.Step();
            tweens.RemoveAll(t => t.killed);
        }
    }
}
