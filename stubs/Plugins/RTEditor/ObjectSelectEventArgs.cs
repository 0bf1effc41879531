// Stands in for Runtime Transform Gizmos' ObjectSelectEventArgs: what a listener is given on a click that selects.
namespace RTEditor
{
    public class ObjectSelectEventArgs
    {
    }
}
