// Stands in for Final IK's HandPoser: a hand's poser component (nothing is posed here).
namespace RootMotion.FinalIK
{
    public class HandPoser : Poser
    {
    }
}
