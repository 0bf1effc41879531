/*
 * Calls action once per frame for as long as the pointer is held down on this UI object. Releasing
 * the pointer or moving it off the object stops the calls.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Runs action every frame while the button is held.
/// </summary>
public class LongPressButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public Action action;
    private bool isPress;

    void Update()
    {
        // action is read every frame, so it may be set or swapped while the button is held. A null
        // action is skipped.
        if (isPress && action != null)
        {
            action();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPress = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPress = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving the object also stops the repeat, so dragging off while still pressed does not
        // keep firing.
        isPress = false;
    }
}
