// Stands in for DOTween's UI module: tweens of a RectTransform's size and of an Image's or a Text's colour.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// snapping (rounding to whole numbers) is not done: no caller asks for it.
    /// </summary>
    public static class DOTweenModuleUI
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return ColorTween(target, endValue, duration);
        }

        public static Tweener DOColor(this Text target, Color endValue, float duration)
        {
            return ColorTween(target, endValue, duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 start = target.sizeDelta;
            return new Tweener(duration, t => target.sizeDelta = Vector2.Lerp(start, endValue, t));
        }

        private static Tweener ColorTween(Graphic target, Color endValue, float duration)
        {
            Color start = target.color;
            return new Tweener(duration, t => target.color = Color.Lerp(start, endValue, t));
        }
    }
}
