using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration) { throw new System.NotImplementedException(); }
        public static Tweener DOColor(this Text target, Color endValue, float duration) { throw new System.NotImplementedException(); }
        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) { throw new System.NotImplementedException(); }
    }
}
