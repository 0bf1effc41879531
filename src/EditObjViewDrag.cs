/*
 * Resizes the currently selected UI item by dragging. The item is captured when a drag begins, and
 * each drag step grows or shrinks it along one axis.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using MVCS;

public class EditObjViewDrag : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    private RectTransform mRect;
    private ControllerManager controller;
    private float mDataSpeed = 0.02f;

    void Start()
    {
        controller = ControllerManager.Instance;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Only a selection tagged "uiselect" is captured for resizing; any other drag resizes nothing.
        mRect = null;
        if (controller.allItemControl.SelectItemGo && controller.allItemControl.SelectItemGo.tag == "uiselect")
        {
            mRect = controller.allItemControl.SelectItemGo.transform as RectTransform;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Nothing was captured at drag start, so the drag is ignored.
        if (mRect == null)
        {
            return;
        }
        float horizontal = eventData.delta.x;
        float vertical = eventData.delta.y;
        float horizontalAbs = Mathf.Abs(horizontal);
        float verticalAbs = Mathf.Abs(vertical);
        // Only the dominant axis changes, and a tie goes to height. A delta of (30, -10) adds
        // 30*0.02 = 0.6 to the width and leaves the height alone.
        if (horizontalAbs > verticalAbs)
        {
            mRect.sizeDelta = new Vector2(mRect.rect.width + eventData.delta.x * mDataSpeed, mRect.rect.height);
        }
        else
        {
            mRect.sizeDelta = new Vector2(mRect.rect.width, mRect.rect.height + eventData.delta.y * mDataSpeed);

        }
    }
}
