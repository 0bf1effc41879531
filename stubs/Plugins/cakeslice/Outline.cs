// Stands in for cakeslice's Outline Effect: a renderer's outline switch (nothing is drawn here).
namespace cakeslice
{
    public class Outline : UnityEngine.MonoBehaviour
    {
        public bool eraseRenderer;
    }
}
