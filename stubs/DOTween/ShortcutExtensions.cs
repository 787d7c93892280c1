// Working replacement for DG.Tweening's Transform shortcuts DOLocalMove and DOScaleX.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            // Reads the start now; DOTween reads it when the tween starts.
            var start = target.localPosition;
            return new Tweener(t => target.localPosition = start + (endValue - start) * t, duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            float start = target.localScale.x;
            return new Tweener(t => target.localScale = new Vector3(start + (endValue - start) * t, target.localScale.y, target.localScale.z), duration);
        }
    }
}
