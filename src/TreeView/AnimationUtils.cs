/*
 * Animates RectTransforms with DOTween over half a second. The MoveTo methods tween the width in
 * sizeDelta and keep its height. The ChildMove methods tween a child's local x by an amount taken
 * from rectTrans's width.
 */
using UnityEngine;
using DG.Tweening;

namespace TreeView
{
    public class AnimationUtils
    {

        public AnimationUtils()
        {

        }

        public static void MoveToLeft(RectTransform rectTrans)
        {
            // Targets double the current width: 200 becomes 400.
            Vector2 targetPos = new Vector2(rectTrans.sizeDelta.x * 2, rectTrans.sizeDelta.y);
            Move(rectTrans, targetPos);
        }

        public static void MoveToRight(RectTransform rectTrans)
        {
            // Targets half the current width: 200 becomes 100, so this after a finished MoveToLeft
            // restores the width. Both methods read the current size, so a call mid-tween starts
            // from the in-between value.
            Vector2 targetPos = new Vector2(rectTrans.sizeDelta.x / 2, rectTrans.sizeDelta.y);
            Move(rectTrans, targetPos);
        }

        private static void Move(RectTransform rectTrans, Vector2 targetPos)
        {
            // Auto-kill discards the tween once it completes.
            rectTrans.DOSizeDelta(targetPos, 0.5f).SetAutoKill(true);
        }

        public static void ChildMoveLeft(RectTransform rectTrans, RectTransform childRectTrans)
        {
            // Shifts the child left by the full width of rectTrans: with width 200, x 50 goes to
            // -150.
            Vector2 targetPos = new Vector2(childRectTrans.localPosition.x - rectTrans.sizeDelta.x, childRectTrans.localPosition.y);
            ChildMove(childRectTrans, targetPos);
        }

        public static void ChildMoveRight(RectTransform rectTrans, RectTransform childRectTrans)
        {
            // Shifts right by only half that width, so with width 200 x grows by 100; one left
            // call and one right call do not cancel out.
            Vector2 targetPos = new Vector2(childRectTrans.localPosition.x + rectTrans.sizeDelta.x / 2, childRectTrans.localPosition.y);
            ChildMove(childRectTrans, targetPos);
        }

        private static void ChildMove(RectTransform childRectTrans, Vector2 targetPos)
        {
            childRectTrans.DOLocalMove(targetPos, 0.5f).SetAutoKill(true);
        }
    }

}
