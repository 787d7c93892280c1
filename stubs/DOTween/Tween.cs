// Working replacement for DG.Tweening's Tween: moves a value from its start to its end over a
// duration with an ease, ends on the end value, then calls onComplete.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        private readonly Action<float> apply;
        private readonly float duration;
        private float elapsed;
        private Ease ease = Ease.Linear;

        public TweenCallback onComplete;

        internal Tween(Action<float> apply, float duration)
        {
            this.apply = apply;
            this.duration = duration;
            DOTween.Add(this);
        }

        public Tween SetUpdate(bool isIndependentUpdate)
        {
            return this;
        }

        public Tween SetEase(Ease value)
        {
            ease = value;
            return this;
        }

        /// <summary>True when the tween has reached its end.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
            apply(ease == Ease.InQuad ? t * t : t);
            return t >= 1f;
        }
    }
}
