// Stands in for DOTween's Tweener: moves one value from its start to its end, linearly, over a duration of game time.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;

        /// <summary>
        /// apply sets the value at a share (0 to 1) of the way; the tween runs on the engine's frames from now on.
        /// </summary>
        internal Tweener(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            DOTweenComponent.Add(this);
        }

        /// <summary>
        /// Moves the value on by one frame's game time; at the end calls onComplete and answers true.
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            apply(Math.Min(elapsed / duration, 1));
            if (elapsed < duration)
            {
                return false;
            }
            onComplete?.Invoke();
            return true;
        }
    }
}
