// Stand-in for DOTween (DG.Tweening): tweens and sequences that play by themselves on frame time
// and call OnComplete once at their end, with only the members this project calls. Not
// DOTween's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode
    {
        Fast
    }

    public struct Color2
    {
        public Color ca, cb;

        public Color2(Color ca, Color cb)
        {
            this.ca = ca;
            this.cb = cb;
        }
    }

    public class Tween
    {
        internal float duration;
        private float elapsed;
        private bool begun;
        private readonly int createdFrame = Engine.frame;
        private readonly Action begin;
        private readonly Action<float> apply;
        private TweenCallback onComplete;

        /// <summary>begin reads the start value when the tween first moves; apply sets the value
        /// for a share of the way from 0 to 1.</summary>
        internal Tween(float duration, Action begin, Action<float> apply)
        {
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            DOTween.playing.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal virtual void Goto(float time)
        {
            if (!begun)
            {
                begun = true;
                begin?.Invoke();
            }
            apply?.Invoke(duration > 0 ? Math.Min(time / duration, 1f) : 1f);
        }

        /// <summary>Moves on by frame time; true once at the end.</summary>
        internal bool Advance(float deltaTime)
        {
            if (createdFrame == Engine.frame) return false;
            elapsed = Math.Min(elapsed + deltaTime, duration);
            Goto(elapsed);
            return elapsed >= duration - 1e-4f;
        }

        internal void Complete() => onComplete?.Invoke();
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Action begin, Action<float> apply) : base(duration, begin, apply)
        {
        }
    }

    public class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> parts = new List<(float, Tween)>();
        private float interval;

        internal Sequence() : base(0f, null, null)
        {
        }

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.playing.Remove(tween);
            parts.Add((atPosition, tween));
            duration = Math.Max(duration, interval + atPosition + tween.duration);
            return this;
        }

        public Sequence Append(Tween tween) => Insert(duration - interval, tween);

        public Sequence PrependInterval(float interval)
        {
            this.interval += interval;
            duration += interval;
            return this;
        }

        /// <summary>
        /// Play and PlayForward change nothing here, because every tween plays from the frame after
        /// it is made and none can be paused; in DOTween they start or resume a paused tween.
        /// </summary>
        public Sequence Play() => this;

        public Sequence PlayForward() => this;

        internal override void Goto(float time)
        {
            foreach ((float at, Tween tween) in parts)
            {
                if (time >= interval + at) tween.Goto(time - interval - at);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> playing = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        /// <summary>Stops every tween; no OnComplete is called.</summary>
        public static int KillAll()
        {
            int count = playing.Count;
            playing.Clear();
            return count;
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween tween in playing.ToArray())
            {
                if (!playing.Contains(tween) || !tween.Advance(deltaTime)) continue;
                playing.Remove(tween);
                try
                {
                    tween.Complete();
                }
                catch (Exception e)
                {
                    Engine.LogException(e);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(duration, () => start = target.position, p => target.position = Vector3.Lerp(start, endValue, p));
        }

        /// <summary>Fast: each angle turns the short way round.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(duration, () =>
            {
                Vector3 from = target.rotation.eulerAngles;
                start = new Vector3(Nearest(from.x, endValue.x), Nearest(from.y, endValue.y), Nearest(from.z, endValue.z));
            }, p => target.rotation = Quaternion.Euler(Vector3.Lerp(start, endValue, p)));
        }

        private static float Nearest(float angle, float target) => angle + 360f * (float)Math.Round((target - angle) / 360f);

        /// <summary>Shakes the scale, fading out, and ends at the start scale.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Vector3 start = Vector3.one;
            return new Tweener(duration, () => start = target.localScale, p =>
            {
                // The randomness argument is ignored, and the shake is a fixed sine applied
                // equally to x and y with z left alone, where DOTween shakes in random directions.
                float shake = p >= 1f ? 0f : strength * (fadeOut ? 1f - p : 1f) * (float)Math.Sin(p * vibrato * Math.PI);
                target.localScale = start + new Vector3(shake, shake, 0f);
            });
        }

        public static Tweener DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration) =>
            new Tweener(duration, null, p =>
            {
                target.startColor = Color.Lerp(startValue.ca, endValue.ca, p);
                target.endColor = Color.Lerp(startValue.cb, endValue.cb, p);
            });
    }
}
