using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public partial class ETCJoystick : ETCBase
{
    public ETCJoystick.OnMoveHandler onMove;
    public ETCJoystick.OnTouchStartHandler onTouchStart;
    public ETCJoystick.OnTouchUpHandler onTouchUp;
}
