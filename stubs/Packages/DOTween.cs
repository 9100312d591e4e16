// Stand-in for DOTween (DG.Tweening): a small working tween engine, moved every frame by the
// engine's loop through a MonoBehaviour of its own on a hidden GameObject.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InOutSine
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public static class DOTween
    {
        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            var start = 0f;
            return new Tween(duration, () => start = getter(), t => setter(start + (endValue - start) * t));
        }

        // Each frame takes a fresh random offset within strength, fading out if asked; vibrato and
        // randomness are taken but not used. The shake ends where it started.
        public static Tween Shake(Func<Vector3> getter, Action<Vector3> setter, float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            var start = new Vector3();
            return new Tween(duration, () => start = getter(), t =>
            {
                var scale = t >= 1 ? 0 : fadeOut ? 1 - t : 1;
                var offset = new Vector3(strength.x * UnityEngine.Random.Range(-1f, 1f), strength.y * UnityEngine.Random.Range(-1f, 1f), strength.z * UnityEngine.Random.Range(-1f, 1f));
                setter(start + offset * scale);
            });
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOColor(this Material target, Color endValue, float duration)
        {
            var start = new Color();
            return new Tween(duration, () => start = target.color, t => target.color = new Color(
                start.r + (endValue.r - start.r) * t,
                start.g + (endValue.g - start.g) * t,
                start.b + (endValue.b - start.b) * t,
                start.a + (endValue.a - start.a) * t));
        }
    }

    public class Tween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private static GameObject driver;

        private readonly float duration;
        private readonly Action begin;
        private readonly Action<float> apply;
        private Ease ease;
        private int loops = 1;
        private LoopType loopType;
        private Action onUpdate;
        private Action onComplete;
        private float elapsed;
        private bool started;

        internal Tween(float duration, Action begin, Action<float> apply)
        {
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            if (driver == null)
            {
                driver = new GameObject("[DOTween]");
                driver.AddComponent<TweenDriver>();
            }
            running.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        // -1 loops forever.
        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tween OnUpdate(Action action)
        {
            onUpdate = action;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        public void Kill()
        {
            running.Remove(this);
        }

        private void Update(float deltaTime)
        {
            if (!started)
            {
                started = true;
                begin();
            }
            elapsed += deltaTime;
            var cycles = duration > 0 ? elapsed / duration : float.MaxValue;
            var done = loops >= 0 && cycles >= loops;
            var cycle = done ? loops - 1 : (int)cycles;
            var t = done ? 1 : cycles - cycle;
            if (loopType == LoopType.Yoyo && cycle % 2 == 1)
            {
                t = 1 - t;
            }
            apply(ease == Ease.InOutSine ? (1 - (float)Math.Cos(Math.PI * t)) / 2 : t);
            onUpdate?.Invoke();
            if (done)
            {
                Kill();
                onComplete?.Invoke();
            }
        }

        private class TweenDriver : MonoBehaviour
        {
            private void Update()
            {
                foreach (var tween in running.ToArray())
                {
                    if (running.Contains(tween))
                    {
                        tween.Update(Time.deltaTime);
                    }
                }
            }
        }
    }
}
