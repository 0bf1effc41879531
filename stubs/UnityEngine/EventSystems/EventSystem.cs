// Stand-in for UnityEngine.EventSystems.EventSystem: the scene's event system; the host says whether the pointer is over UI.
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

        /// <summary>What the host last set with EngineHost.SetPointerOverUI.</summary>
        public bool IsPointerOverGameObject() { return EngineHost.PointerOverUI; }
    }
}
