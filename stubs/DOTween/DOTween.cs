// Working replacement for DG.Tweening's DOTween: runs the live tweens once a frame (Player.Frame).
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens advance only when Step runs; real DOTween updates them on its own.
    /// </summary>
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            tweens.Add(tween);
        }

        internal static void Step(float dt)
        {
            foreach (var tween in tweens.ToArray())
            {
                if (tween.Advance(dt))
                {
                    tweens.Remove(tween);
                    if (tween.onComplete != null)
                    {
                        tween.onComplete();
                    }
                }
            }
        }

        internal static void Clear()
        {
            tweens.Clear();
        }
    }
}
