// Working replacement for DG.Tweening's Tweener: a Tween of one value.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Tweener(Action<float> apply, float duration) : base(apply, duration)
        {
        }
    }
}
