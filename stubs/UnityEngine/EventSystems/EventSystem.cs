// Stand-in for UnityEngine.EventSystems.EventSystem: the scene's event system; the pointer is never over UI (nothing is drawn).
namespace UnityEngine.EventSystems
{
    public class EventSystem : UnityEngine.EventSystems.UIBehaviour
    {
        /// <summary>The last event system enabled in the scene.</summary>
        public static EventSystem current { get; set; }

        void OnEnable()
        {
            current = this;
        }

        public bool IsPointerOverGameObject() { return false; }
    }
}
