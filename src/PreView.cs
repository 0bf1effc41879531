using UnityEngine;

public class PreView : MonoSingleton<PreView>
{
    /// <summary>
    /// The double-click (character setting) panel; set by the scene.
    /// </summary>
    public GameObject m_doubleClickPanel;
}
