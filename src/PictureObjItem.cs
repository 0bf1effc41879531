using UnityEngine;

public class PictureObjItem : MonoBehaviour
{
    /// <summary>
    /// Called when the picture item goes back to the object pool; the picture data it resets exist only in the full program.
    /// </summary>
    public void ResetItemData()
    {
    }
}
