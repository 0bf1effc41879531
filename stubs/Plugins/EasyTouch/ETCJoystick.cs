// Stands in for EasyTouch Controls' ETCJoystick: a joystick's events, invoked by the host (no touch handling here).
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : ETCBase
{
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnTouchStartHandler onTouchStart = new OnTouchStartHandler();
    public OnTouchUpHandler onTouchUp = new OnTouchUpHandler();

    public class OnMoveHandler : UnityEvent<Vector2>
    {
    }

    public class OnTouchStartHandler : UnityEvent
    {
    }

    public class OnTouchUpHandler : UnityEvent
    {
    }
}
