using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { throw new System.NotImplementedException(); }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { throw new System.NotImplementedException(); }
    }
}
