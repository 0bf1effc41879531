using UnityEngine;

public class WonmanClothes : MonoBehaviour
{
    /// <summary>
    /// Called when the character goes back to the object pool; the clothes it resets exist only in the full program.
    /// </summary>
    public void ResetClothes()
    {
    }
}
