// Stands in for DOTween's hidden [DOTween] object: its Update moves every live tween on by the frame's game time.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent instance;
        private readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                instance = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            instance.tweens.Add(tween);
        }

        private void Update()
        {
            // A copy, because an onComplete may start new tweens.
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
