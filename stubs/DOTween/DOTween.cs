// Stand-in for DOTween (DG.Tweening): tweens of position, scale and colour on the engine
// stand-in's clock, with loops, pause and onComplete. Every ease plays linearly.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public enum LoopType { Restart, Yoyo }

    public delegate void TweenCallback();

    public class Tweener : Engine.ITicker
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float elapsed;
        int loops = 1;
        LoopType loopType;
        bool playing = true, killed;
        TweenCallback onPause;

        public TweenCallback onComplete;

        /// <summary>begin reads the start value when the tween first runs and returns how to set a point of it.</summary>
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            Engine.tickers.Add(this);
        }

        /// <summary>
        /// The ease is ignored, so every tween moves linearly, unlike DOTween, which shapes the
        /// progress by the chosen ease.
        /// </summary>
        public Tweener SetEase(Ease ease) => this;

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tweener OnPause(TweenCallback action)
        {
            onPause = action;
            return this;
        }

        public Tweener Play()
        {
            playing = !killed;
            return this;
        }

        public Tweener Pause()
        {
            if (playing)
            {
                playing = false;
                onPause?.Invoke();
            }
            return this;
        }

        public bool IsPlaying() => playing && !killed;

        bool Engine.ITicker.Tick(float deltaTime)
        {
            if (killed || target == null) return false;
            if (!playing) return true;
            apply ??= begin();
            elapsed += deltaTime;
            int loop = duration > 0 ? (int)(elapsed / duration) : int.MaxValue;
            if (loops >= 0 && loop >= loops)
            {
                apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f);
                killed = true;
                playing = false;
                onComplete?.Invoke();
                return false;
            }
            float t = elapsed % duration / duration;
            apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - t : t);
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform transform, Vector3 endValue, float duration) =>
            To(transform, duration, () => transform.localPosition, v => transform.localPosition = v, from => endValue, Vector3.Lerp);

        public static Tweener DOLocalMoveY(this Transform transform, float endValue, float duration) =>
            To(transform, duration, () => transform.localPosition, v => transform.localPosition = v, from => new Vector3(from.x, endValue, from.z), Vector3.Lerp);

        public static Tweener DOScale(this Transform transform, Vector3 endValue, float duration) =>
            To(transform, duration, () => transform.localScale, v => transform.localScale = v, from => endValue, Vector3.Lerp);

        public static Tweener DOColor(this Graphic graphic, Color endValue, float duration) =>
            To(graphic, duration, () => graphic.color, c => graphic.color = c, from => endValue, Color.Lerp);

        public static Tweener DOFade(this Graphic graphic, float endValue, float duration) =>
            To(graphic, duration, () => graphic.color, c => graphic.color = c, from => new Color(from.r, from.g, from.b, endValue), Color.Lerp);

        /// <summary>A tween that reads its start value when it first runs.</summary>
        static Tweener To<T>(UnityEngine.Object target, float duration, Func<T> get, Action<T> set, Func<T, T> end, Func<T, T, float, T> lerp) =>
            new Tweener(target, duration, () =>
            {
                T from = get(), to = end(from);
                return t => set(lerp(from, to, t));
            });
    }
}
