// Stands in for EasyTouch Controls' ETCBase: the base of the on-screen controls.
public class ETCBase : UnityEngine.MonoBehaviour
{
}
