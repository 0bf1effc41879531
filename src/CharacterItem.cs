using UnityEngine;

public class CharacterItem : MonoBehaviour
{
    /// <summary>
    /// Called when the character goes back to the object pool; the character state it resets exists only in the full program.
    /// </summary>
    public void OnReset()
    {
    }
}
