/*
 * Receives begin, during and end drag events for its object, and each handler leaves them without
 * effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using MVCS;

public class EditObjSpriteDrag : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

 
}
