using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// Rendering settings (ambient, light, shadows, vertical sync); the engine stand-in renders nothing, so only the light's shadows are kept.
    /// </summary>
    public class ConfigurationOptions
    {
        public void DontSync(bool isSet)
        {
        }

        public void SetAmbient(bool isSet)
        {
        }

        public void SetLight(Light light, bool isSet)
        {
        }

        public void SetShadowType(Light light, bool isSet)
        {
            light.shadows = isSet ? LightShadows.Soft : LightShadows.None;
        }
    }
}
