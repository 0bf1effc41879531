// Stands in for DOTween's Transform shortcuts: a tween of a Transform's local position.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// snapping (rounding to whole numbers) is not done: no caller asks for it.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = target.localPosition;
            return new Tweener(duration, t => target.localPosition = Vector3.Lerp(start, endValue, t));
        }
    }
}
