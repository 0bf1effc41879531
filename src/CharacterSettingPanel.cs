using UnityEngine;

public class CharacterSettingPanel : MonoBehaviour
{
    /// <summary>
    /// The garment chosen on the character, if any.
    /// </summary>
    public GameObject mBaseClothes;

    /// <summary>
    /// Called when the panel closes; the preview size it restores exists only in the full program.
    /// </summary>
    public void restoreSize()
    {
    }
}
