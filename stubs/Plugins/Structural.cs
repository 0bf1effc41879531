// Scaffold: structural plug-in types that carry no used members.
namespace DG.Tweening
{
    public delegate void TweenCallback();
    public class Tweener : Tween { }
}
namespace RootMotion.FinalIK
{
    public class SolverManager : UnityEngine.MonoBehaviour { }
    public class IK : SolverManager { }
    public class Poser : SolverManager { }
    public abstract partial class IKSolver { public class Node : Point { } }
}
public class ETCBase : UnityEngine.MonoBehaviour { }
public partial class ETCJoystick
{
    public class OnMoveHandler : UnityEngine.Events.UnityEvent<UnityEngine.Vector2> { }
    public class OnTouchStartHandler : UnityEngine.Events.UnityEvent { }
    public class OnTouchUpHandler : UnityEngine.Events.UnityEvent { }
}
namespace uTools { internal class Marker { } }
namespace DigitalRubyShared { internal class Marker { } }
namespace SEngine { internal class Marker { } }
