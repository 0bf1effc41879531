using UnityEngine;

public class QuitGame : MonoSingleton<QuitGame>
{
    /// <summary>
    /// Writes what must survive the quit (PlayerPrefs).
    /// </summary>
    public void QuitSaveData()
    {
        PlayerPrefs.Save();
    }
}
