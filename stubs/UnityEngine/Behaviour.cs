// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : UnityEngine.Component
    {
        bool enabledField = true;

        /// <summary>Gates Update and the like; on an active object a change sends OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value)
                {
                    return;
                }
                enabledField = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && mb.awoken && !destroyed && gameObject.activeInHierarchy)
                {
                    if (value)
                    {
                        mb.Wake();
                    }
                    else
                    {
                        mb.Sleep();
                    }
                }
            }
        }

        public bool isActiveAndEnabled => enabledField && gameObject != null && gameObject.activeInHierarchy;
    }
}
