/*
 * Logs an error each time left Command or Backspace is pressed; GetKeyDown is true only on the
 * frame the key goes down.
 */
using UnityEngine;

public class Testing : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftCommand)) {
            Debug.LogError("LeftCommand Down");
        }

        if (Input.GetKeyDown(KeyCode.Backspace)) {
            Debug.LogError("Backspace Down");
        }

    }
}
